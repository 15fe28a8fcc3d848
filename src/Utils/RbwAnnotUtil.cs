/*
 * Makes RBW numeric display values follow the RBW parameter's format string. It handles two cases:
 * the single RBW parameter, or the per-range RBW array at the selected display range. Each setter
 * assigns the current format string once, then attaches a modifier that reapplies it. The
 * Get…DependentParams methods collect the parameter objects handed to those modifiers.
 */
using Agilent.SA;
using Agilent.SA.InstInterfaces;

using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Application.ResourceCatalog;


using Agilent.SA.Types;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Utils
{
    public static class RbwAnnotUtil
    {
        public static void SetRbwNumericParam(IDataDictionary data, NumericParamValue rbw, string freqKey)
        {
            IFrequencyParameter rbwParam = data.SafeGet<IFrequencyParameter>("Resolution Band Width");
            rbw.FormatString = rbwParam.FormatString;
            // The assignment above only captures the current format. This callback re-reads
            // rbwParam.FormatString each time the modifier runs.
            rbw.Modifier = new ValueModifier<ParamValue>((pv) =>
            {
                ((NumericParamValue)pv).FormatString = rbwParam.FormatString; 
            }, GetRbwDependentParams(data, freqKey));
        }

        public static void SetRangeRbwNumericParam(IDataDictionary data, NumericParamValue rbw)
        {
            IFrequencyParameterArray rbwParam = data.SafeGet<IFrequencyParameterArray>(NameStrings.RangeRBW);
            IIntParameter selectedRange = data.SafeGet<IIntParameter>(NameStrings.SelectedDisplayRange);
            // SelectedDisplayRange is 1-based while the array is 0-based. For example, range 1
            // reads element 0, and range 3 reads element 2.
            rbw.FormatString = rbwParam[selectedRange.Value - 1].FormatString;
            rbw.Modifier = new ValueModifier<ParamValue>((pv) =>
            {
                // ActiveIndex is set to the same 0-based element whose format string is read on
                // the next line.
                pv.ActiveIndex = selectedRange.Value - 1;
                ((NumericParamValue)pv).FormatString = rbwParam[selectedRange.Value - 1].FormatString;
            }, GetRangeRbwDependentParams(data));
        }

        /// <summary>
        /// The freqKey argument chooses which frequency parameter is included. The other five are
        /// fixed keys, so the set covers the RBW value, its mode, the EMC standard, filter shape
        /// and filter bandwidth.
        /// </summary>
        public static object[] GetRbwDependentParams(IDataDictionary data, string freqKey)
        {
            IFrequencyParameter rbwParam = data.SafeGet<IFrequencyParameter>("Resolution Band Width");
            IBooleanParameter rbwModeParam = data.SafeGet<IBooleanParameter>("RbwMode");
            IEnumParameter standardParam = data.SafeGet<IEnumParameter>(Names.EmcStandard);
            IEnumParameter shapeParam = data.SafeGet<IEnumParameter>("Resolution Bandwidth Shape");
            IEnumParameter fbwModeParam = data.SafeGet<IEnumParameter>("Resolution Bandwidth Filter Bandwidth");
            IFrequencyParameter frequencyParam = data.SafeGet<IFrequencyParameter>(freqKey);
           
            return new object[] { rbwParam, rbwModeParam, standardParam, shapeParam, fbwModeParam, frequencyParam };
        }

        public static object[] GetRangeRbwDependentParams(IDataDictionary data)
        {
            IFrequencyParameterArray rbwParam = data.SafeGet<IFrequencyParameterArray>(NameStrings.RangeRBW);
            IBooleanParameterArray rbwModeParam = data.SafeGet<IBooleanParameterArray>(NameStrings.RangeRBWMode);
            IIntParameter selectedRange = data.SafeGet<IIntParameter>(NameStrings.SelectedDisplayRange);
            IEnumParameter standardParam = data.SafeGet<IEnumParameter>(Names.EmcStandard);
            IEnumParameter shapeParam = data.SafeGet<IEnumParameter>("Resolution Bandwidth Shape");
            IEnumParameter fbwModeParam = data.SafeGet<IEnumParameter>("Resolution Bandwidth Filter Bandwidth");
            // Unlike GetRbwDependentParams, the frequency parameter here is always the center
            // frequency. The selected-range parameter is also included, since the RBW element in
            // use depends on it.
            IFrequencyParameter frequencyParam = data.SafeGet<IFrequencyParameter>("Center Frequency UI");
            return new object[] { rbwParam, rbwModeParam, selectedRange, standardParam, shapeParam, fbwModeParam, frequencyParam };
        }

    }
}
