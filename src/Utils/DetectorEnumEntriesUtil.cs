/*
 * Keeps the enabled state and disabled-error message of each detector choice shown in the UI in
 * step with the instrument's enum parameter arrays. It does this for meter (bargraph) detectors,
 * measure detectors and trace detectors. Each Get…Modifier method wraps a call to
 * UpdateParamValueProperties in a ValueModifier, together with the parameter names tied to that
 * detector kind. GetEnumViewValueWrapperColumn builds a Detector column in which each row's enum
 * value gets the trace modifier for that row's index.
 */
using System;
using System.Linq;

using Agilent.SA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.SA.Data;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Types;

namespace Xsa.Presentation.Utils
{
    public  static class DetectorEnumEntriesUtil
    {
        public static ValueModifier<ParamValue> GetMeterDetectorModifier(int index, IDataDictionary data)
        {
                var modifier = new ValueModifier<ParamValue>(data, (pv) =>
                {
                    UpdateParamValueProperties(data, index, pv, Names.BargraphDetector);
                }, new object[] { Names.SelectedBargraph, Names.BargraphDetector, Names.BargraphState, GetScanSequenceParams(data) });
            return modifier;
        }

        /// <summary>
        /// Returns the three scan-sequence stop flag names only when the dictionary holds
        /// IsScanStopped. Otherwise it returns null.
        /// </summary>
        private static string[] GetScanSequenceParams(IDataDictionary data)
        {
            if (data.Contains(NameStrings.IsScanStopped))
            {
                return new string[]{ NameStrings.IsScanStopped, NameStrings.IsFMStopped, NameStrings.IsRemeasStopped};
            }
            else
            {
                return null;
            }
        }

        public static ValueModifier<ParamValue> GetMeasureDetectorModifier(int index, IDataDictionary data)
        {
            var modifier = new ValueModifier<ParamValue>(data, (pv) =>
            {
                UpdateParamValueProperties(data, index, pv, "MAMDetector");
            }, new object[] {"MAMDetector", Names.BargraphDetector});

            return modifier;
        }

        public static ValueModifier<ParamValue> GetTraceDetectorModifier(int index, IDataDictionary data)
        {

            var modifier = new ValueModifier<ParamValue>(data, (pv) =>
            {
                UpdateParamValueProperties(data, index, pv, "Detector");
            }, new object[] { "SelectedTrace", "Detector", "Trace Update" });

            return modifier;
        }

        public static EnumViewValueWrapperColumn GetEnumViewValueWrapperColumn(IDataDictionary data)
        {
            EnumViewValueWrapperColumn Col = new EnumViewValueWrapperColumn("Detector", i =>
            {
                // The row index i serves as both the enum value's index and the index passed to
                // the trace modifier. This way each row reads its own element of the Detector
                // array.
                var val = new EnumParamValue(data, "Detector", i, typeof(Detector));
                val.Modifier = GetTraceDetectorModifier(i, data);
                return val;
            });
            return Col;
        }

        /// <summary>
        /// The index picks one element of the enum parameter array stored under key. The pv
        /// argument must be an IEnumViewValue, or the cast throws. The enabled flag and the error
        /// text for every listed enum value are copied from that element's member info.
        /// </summary>
        public static void UpdateParamValueProperties(IDataDictionary data, int index, ParamValue pv, string key)
        {
            var enumParameter = data.SafeGet<IEnumParameterArray>(key)[index];
            foreach (var enumValue in ((IEnumViewValue)pv).Values)
            {
                enumValue.IsEnabled = enumParameter.GetEnumMemberInfo((Enum)enumValue.Value).Enabled;
                enumValue.DisabledErrorMsg = enumParameter.GetEnumMemberInfo((Enum)enumValue.Value).DisabledErrorMessage;
            }
        }
    }
}
