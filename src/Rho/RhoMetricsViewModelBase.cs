/*
 * Turns W-CDMA modulation-quality results held in the view's Data parameters into display strings
 * for a results table, and supplies helpers that derived view models call while building their
 * rows. Each Add method registers a named value whose GetFunction closure reads its keyed
 * parameter only when the value is evaluated, so the text follows the latest data rather than the
 * data present at construction. A reading equal to the sentinel -999 is shown as "---", found by a
 * relative-tolerance comparison. Other helpers derive unit text, labels and code-channel
 * annotations from the "Radio Device", sync-type and "Time Offset Unit" parameters.
 */
using Agilent.SA.Measurements.WcdmaRho;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Measurements.WcdmaEnums;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Linq;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    class RhoMetricsViewModelBase : ResultViewModelEx
    {
        protected const string InvalidValueString = "---";
        /// <summary>
        /// Sentinel meaning no result; doubles are matched against it through AlmostEqual, while
        /// the int code fields are compared with == after promotion to double.
        /// </summary>
        protected const double InvalidValue = -999;
        /// <summary>
        /// Rebuilt by every ConvertDoubleResultValueToString call with that call's precision, so it
        /// always carries the precision of the most recent conversion.
        /// </summary>
        ValueConverter _noUnitValueConverter;
        readonly ValueConverter _frequencyValueConverter;

        public RhoMetricsViewModelBase(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
           
        {
            _frequencyValueConverter = new NumericConverter(Units.Hz, 2);
            // Only an exact base instance initializes here; a derived class such as the
            // peak/average model sets ResultName first and then calls Initialize itself, keeping
            // that call after the name is set.
            if (this.GetType() == typeof (RhoMetricsViewModelBase))
            {
                base.Initialize();
            }
        }

        /// <summary>
        /// Empty here; derived classes override it to expand one name into their own fail-indicator
        /// values.
        /// </summary>
        protected virtual void AddFailIndicator(string name, int index)
        {

        }

        /// <summary>
        /// The closure reads the key on every evaluation; a null or empty unitStrings yields the
        /// bare number with no unit suffix.
        /// </summary>
        protected void AddResultValueForDouble(string name, string key, int precision, string unitStrings = null)
        {
            var value = new ResultValueEx(name);
            value.GetFunction = () => GetResultValueForDouble(key, precision, unitStrings);
            AddValue(value);
        }

        protected void AddResultValueForFreq(string name, string key)
        {
            var value = new ResultValueEx(name);
            value.GetFunction = () => GetResultValueForFreq(key);
            AddValue(value);
        }

        protected void AddResultValueForTimeOffset(string name, string key, int precision, Func<string> unitStringFunc)
        {
            // unitStringFunc is invoked on every evaluation, so the unit text can change with the
            // current settings without re-registering the value.
            AssertUtil.DebugAssert("Null Reference", unitStringFunc != null, "unitStringFunc cannot be null");
            var value = new ResultValueEx(name);
            value.GetFunction = () => GetTimeOffsetResult(key, precision, unitStringFunc);
            AddValue(value);
        }

        private string GetTimeOffsetResult(string timeOffsetKey, int precision, Func<string> unitStringFunc)
        {
            var timeOffsetResult = Data.SafeGet<IDoubleParameter>(timeOffsetKey).Value;
            // The sentinel is left unscaled so the conversion below still recognises it and
            // returns "---".
            if (!AlmostEqual(timeOffsetResult, InvalidValue))
                timeOffsetResult = UnitControlTimeOffset(timeOffsetResult);
            return ConvertDoubleResultValueToString(precision, unitStringFunc.Invoke(), false, timeOffsetResult);
        }

        /// <summary>
        /// The result is treated as chips; in microsecond mode it is divided by the chip rate and
        /// scaled by 10^6, e.g. 384 chips at a chip rate of 3.84e6 gives 0.0001 s, shown as 100.
        /// Any other unit returns the value unchanged.
        /// </summary>
        private double UnitControlTimeOffset(double timeOffsetResult)
        {
            var timeOffsetUnitChange = Data.SafeGet<IEnumParameter>("Time Offset Unit");
            var chipRate = Data.SafeGet<IFrequencyParameter>("Chip Rate").Value;          
            
            if ((TimeOffsetUnit)timeOffsetUnitChange.Value == TimeOffsetUnit.Microsecond)
            {
                timeOffsetResult = (timeOffsetResult / chipRate) * Math.Pow(10, 6);
            }
            return timeOffsetResult;
        }

        protected void AddLabel(string name, Func<string> func)
        {
            AddValue(new LocalLabel(name) {LabelFunc = func});
        }

        protected void AddFailIndicator(string name, int index, string keyForIndicatorList, int maxLength)
        {
            var value = new ResultValueEx(name);
            // Shows "F" in red while the indicator is visible and an empty string otherwise.
            value.GetFunction = () => IsFailIndicatorVisible(index, keyForIndicatorList, maxLength) ? "F" : string.Empty;
            value.StyleFunc = FilledColorMethods.Red;
            AddValue(value);
        }

        /// <summary>
        /// Returns true, meaning fail, when the list is null or shorter than maxLength, so absent
        /// data reads as failed; otherwise the entry at index fails when non-zero. Because
        /// AlmostEqual scales its tolerance by the larger magnitude, comparing with 0.0 matches
        /// only an exact zero, so 1e-20 still counts as a fail.
        /// </summary>
        protected bool IsFailIndicatorVisible(int index, string name, int maxLength)
        {
            var failIndicatorList = Data.SafeGet<IListParameter>(name);
            if (failIndicatorList.Value == null) return true;
            // This cast succeeds only when ToArray yields a double[].
            var arrayTest = (double[])failIndicatorList.Value.ToArray();
            if (arrayTest.Length < maxLength) return true;
            return !AlmostEqual(arrayTest[index], 0.0d);
        }

        protected string GetFreqErrorLabel()
        {
            return SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc;
        }

        protected string GetResultValueForFreq(string dataObjKeyName)
        {
            var value = Data.SafeGet<IFrequencyParameter>(dataObjKeyName).Value;
            if (!AlmostEqual(value, InvalidValue)) 
            {
                return _frequencyValueConverter.ConvertToString(value);
            }
            return InvalidValueString;
        }

        protected string GetResultValueForDouble(string dataObjKeyName, int precision, string unit, bool skipCheck = false)
        {
            var value = Data.SafeGet<IDoubleParameter>(dataObjKeyName).Value;
            return ConvertDoubleResultValueToString(precision, unit, skipCheck, value);
        }

        private string ConvertDoubleResultValueToString(int precision, string unit, bool skipCheck, double result)
        {
            // Creates a converter for this call's precision and stores it in the shared field
            // before use.
            _noUnitValueConverter = new NumericConverter(Units.NoUnits, precision);
            // skipCheck bypasses the sentinel test, so -999 itself is then formatted as a number.
            if (skipCheck || (!AlmostEqual(result, InvalidValue))) 
            {
                if (string.IsNullOrEmpty(unit)) 
                {
                    return _noUnitValueConverter.ConvertToString(result);
                }
                return _noUnitValueConverter.ConvertToString(result) + " " + unit;
            }

            return InvalidValueString;
        }

        /// <summary>
        /// On a BTS, level 5 and index 3 give "at C5 (3)"; other devices append the I/Q part, e.g.
        /// "at C5 (3):Q". A sentinel level or index gives "C(-)" or "C(-):-" instead.
        /// </summary>
        protected string GetPeakCdeCodeInfo(string codeLevelKey, string codeIndexKey, string codeIqKey)
        {
            var currentRadioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            var isBts = currentRadioDevice.Value == RadioDevice.Bts;
            var codeLevel = Data.SafeGet<IIntParameter>(codeLevelKey).Value;
            var codeIndex = Data.SafeGet<IIntParameter>(codeIndexKey).Value;
            var codeIq = Data.SafeGet<IStringParameter>(codeIqKey).Value;

            if (codeLevel == InvalidValue || codeIndex == InvalidValue)
                if (isBts)
                    return "C(-)";
                else
                    return "C(-):-";
            if (isBts)
                return string.Format("at C{0:D} ({1:D})", codeLevel, codeIndex);
            else
                return string.Format("at C{0:D} ({1:D}):{2:S}", codeLevel, codeIndex, codeIq);
        }

        protected string GetOffsetTimeUnit()
        {
            var correctionType = Data.SafeGet<IEnumParameter>("Time Offset Unit");
            var correctionValue = correctionType.Value;
            // Every unit other than Chip shows "µs", matching the scaling done in
            // UnitControlTimeOffset.
            return (TimeOffsetUnit)correctionValue != TimeOffsetUnit.Chip ? "µs" : SoftpanelResources.ChipsUnit;
        }

        protected string GetSwitchTimeOffsetLabel()
        {
            var correctionType = Data.SafeGet<IEnumParameter>("Sync Type for BTS");
            var correctionValue = (DemodSyncTypeBs) correctionType.Value;
            // The STTD antenna-2 sync type uses the diversity time error label; all other BTS sync
            // types use the time offset label.
            return correctionValue != DemodSyncTypeBs.SyncTypeTdAntenna2Sttd ? SoftpanelResources.TimeOffset : SoftpanelResources.DiversityTimeErr;
        }

        protected bool IsPrachPreamble()
        {
            var currentRadioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            var isBts = currentRadioDevice.Value == RadioDevice.Bts;
            object currSyncTypeObj = Data.SafeGet<IEnumParameter>("Sync Type for MS").Value;
            // True only when the device is not a BTS and the MS sync type is PRACH; the MS sync
            // type is read even on a BTS.
            return !isBts && (DemodSyncTypeMs)currSyncTypeObj == DemodSyncTypeMs.SyncTypeMsPrach;
        }

        /// <summary>
        /// Tolerance is 1e-15 of the larger magnitude: for -999 against -999.0000000000005 the
        /// allowance is about 1e-12, so they match, while a comparison with zero matches only an
        /// exact zero.
        /// </summary>
        protected static bool AlmostEqual(double x, double y)
        {
            double diff = Math.Max(Math.Abs(x), Math.Abs(y)) * 1e-15;
            return Math.Abs(x - y) <= diff;
        }
    }
}
