/*
 * Answers hardware availability and control visibility questions for panels by reading the
 * "PlatformDatabase" hashtable from a data dictionary. Small getters read single entries by direct
 * cast, and the visibility methods combine them with input port and path state. The direct-cast
 * getters need the key present and holding the cast type. IsPreampPresent and
 * NoiseCorrectionAvailable handle a missing database instead. SetVbwAnnotationVisible differs from
 * the rest: it registers a modifier in a ValuesInfo rather than returning a result.
 */
using Xsa.Measurement.Core;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument;
using Agilent.SA.Measurements;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using System;
using System.Collections;
using System.Linq;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Utils
{
    internal class HardwareAvailabilityUtils
    {
        public static Hashtable GetPlatformDatabase(IDataDictionary data)
        {
            var pdb = data.SafeGet<Hashtable>("PlatformDatabase");
            return pdb;
        }

        /// <summary>
        /// Unboxes the entry directly. A missing key yields null, and unboxing null to bool throws,
        /// so callers rely on the database holding this key. The same holds for the next two
        /// getters.
        /// </summary>
        public static bool IsSingleAtten(Hashtable pdb)
        {
            var singleAtten = (bool)pdb["SingleAttenuator"];
            return singleAtten;
        }

        public static bool AvailableElecAtten(Hashtable pdb)
        {
            var availableElecAtten = (bool)pdb["Electrical Atten"];
            return availableElecAtten;
        }

        public static bool PreselHwExists(Hashtable pdb)
        {
            var preselHwExists = (bool)pdb["PreselHwExists"];
            return preselHwExists;
        }

        /// <summary>
        /// Returns true only for an exact step size of 2; any other stored double, such as 1 or
        /// 2.5, gives false.
        /// </summary>
        public static bool IsMechAttenStep2dB(Hashtable pdb)
        {
            var mechAttenStep = (double)pdb["MechAttenStepSize"];
            var shouldSelButtonVisible = false;

            if (mechAttenStep == 2)
            {
                shouldSelButtonVisible = true;
            }

            return shouldSelButtonVisible;
        }

        /// <summary>
        /// VisibilityLogic- Elec Atten
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsElecAttenVisible(IDataDictionary data)
        {
            var pdb = GetPlatformDatabase(data);
            var singleAtten = IsSingleAtten(pdb);
            var availableElecAtten = AvailableElecAtten(pdb);

            // Example: single attenuator false and electrical attenuator true gives true. A
            // single-attenuator platform always hides it, whatever the electrical flag says.
            var visible = !singleAtten && availableElecAtten;

            return visible;
        }

        /// <summary>
        /// VisibilityLogic- Pre AdjustMe Atten
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsPreAdjustAttenVisible(IDataDictionary data)
        {
            var pdb = GetPlatformDatabase(data);
            var singleAtten = IsSingleAtten(pdb);
            var availableElecAtten = AvailableElecAtten(pdb);

            // A single-attenuator platform always shows it; otherwise it follows electrical
            // attenuator availability.
            var visible = singleAtten || availableElecAtten;

            return visible;
        }

        /// <summary>
        /// VisibilityLogic- Mech Atten Step
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsMechAttenStepVisible(IDataDictionary data)
        {
            var pdb = GetPlatformDatabase(data);
            return IsMechAttenStep2dB(pdb);
        }

        /// <summary>
        /// Preamp hardware availability, based on the hardware database.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsPreampPresent(IDataDictionary data)
        {
            // Starts false and becomes true only when the database exists, holds PreampMaxFreq,
            // and that frequency is nonzero.
            bool isPreampPresent = false;
            var pdb = GetPlatformDatabase(data);
            if (pdb != null && pdb.Contains("PreampMaxFreq"))
            {
                var preampFrq = (double)pdb["PreampMaxFreq"];
                if (preampFrq != 0)
                {
                    isPreampPresent = true;
                }
            }

            return isPreampPresent;
        }

        /// <summary>
        /// VisibilityLogic- Preamp - controls "Input Gain" option in GUI 
        /// It's based on HW availability in hardware database and what input (IQ or RF) the user selects.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsPreampVisible(IDataDictionary data)
        {
            var isPreampPresent = IsPreampPresent(data);
            if (isPreampPresent)
            {
                // Present hardware is still hidden when any one of three conditions holds:
                // baseband IQ is the active input, front-end gain is available, or RF input power
                // ranging is available.
                isPreampPresent = (!BbiqActive(data) && !IoUtils.FeGainAvailable() && !IoUtils.RFInputPowerRangingAvailable);
            }

            return isPreampPresent;
        }

        public static bool BbiqActive(IDataDictionary data)
        {
            var paramSupportedInputs = data.SafeGet<ISupportedInputParameter>("SupportedInputs");
            var paramInputSelect = data.SafeGet<IEnumParameter>("Input Port");
            return BbiqActive(paramSupportedInputs, paramInputSelect);
        }

        public static bool BbiqActive(ISupportedInputParameter supportedInput, IEnumParameter inputPort)
        {
            var bbiQActive = false;
            // A null port gives false. With BBIQ selected, the result is whether the supported
            // inputs allow it, so supportedInput must be non-null in that case.
            if (inputPort != null && (SignalInput)inputPort.Value == SignalInput.BBIQ)
            {
                bbiQActive = supportedInput.SupportsBBIQ;
            }

            return bbiQActive;
        }

        public static bool IsMwPathControlVisible(IDataDictionary data)
        {
            bool visible;

            // Shown when either the LNP path or the MPB path is enabled.
            visible = MicrowavePathStateUtility.GetLnpPathEnabled(data)
                || MicrowavePathStateUtility.GetMpbPathEnabled(data);

            return visible;
        }

        public static bool NoiseCorrectionAvailable(IDataDictionary data)
        {
            // Defaults to true when the data or the database is missing; only a present database
            // can turn it off.
            var isNoiseCorrectionAvaialble = true;
            if (data is object)
            {
                var pdb = GetPlatformDatabase(data);
                if (pdb is object)
                {
                    isNoiseCorrectionAvaialble = pdb.SafeGet<bool>("NoiseCorrectionSupported");
                }
            }

            return isNoiseCorrectionAvaialble;
        }

        /// <summary>
        /// VisibilityLogic - PeakToAverage
        /// [SEM-25]
        /// </summary>
        public static bool IsPeakToAverageVisible(IDataDictionary data)
        {
            var pdb = GetPlatformDatabase(data);
            var measConfig = data.SafeGet<MeasConfig>("MeasConfig");
            // Key presence is checked before the cast, so a database without this entry yields
            // false. Through short-circuiting, measConfig is read only when the flag is true, and
            // stepped-bucket support then hides the control.
            if (pdb.Contains("SupportPeakToMeanRatioSet") &&
                (bool)pdb["SupportPeakToMeanRatioSet"] && !measConfig.SupportSteppedBuckets)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Need to show vbwAnnotation only if NOT in zero span
        /// </summary>
        /// <param name="data"></param>
        /// <param name="info"></param>
        public static void SetVbwAnnotationVisible(IDataDictionary data, ValuesInfo info)
        {
            // Null inputs make this a no-op.
            if (data == null || info == null)
            {
                return;
            }

            // The modifier is registered only when stepped-bucket mode is supported; otherwise
            // VbwMode gets no modifier from here.
            if (InputOutputUtility.IsSteppedBucketsModeSupported(data))
            {
                var zeroSpanOn = data["ZeroSpanBoolean"] as IBooleanParameter;
                info.MiscItems.Add(
                                   "VbwMode",
                                   new ValueModifier<ComputedValue<string>>(
                                                               e =>
                                                               {
                                                                   // Hides the annotation while zero span is on. The
                                                                   // lambda reads zeroSpanOn's current value each time
                                                                   // the modifier tied to that parameter runs.
                                                                   e.IsVisible = !zeroSpanOn.Value;
                                                               },
                                                               zeroSpanOn)
                                  );
            }
        }
    }
}
