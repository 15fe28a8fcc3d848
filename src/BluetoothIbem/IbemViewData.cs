/*
 * Supplies the panel settings for an in-band emissions measurement by overriding base-class hooks
 * for amplitude, sweep, bandwidth, measurement bar, measurement setup and trigger. Each hook fills
 * a ValuesInfo. Its KeyMap ties a view-side key to a measurement parameter name, and its enum
 * lists and MiscItems add allowed choices, unit terminations, actions and value modifiers. The
 * bandwidth and trigger hooks read the "MeasMethod" enum parameter. They make Rbw, Vbw and
 * GateState read-only while it equals MeasureMethod.JQH9095. Most hooks wrap their ValuesInfo in a
 * view data object and store it on the base. CreateSweepInfo and GetTriggerViewDataInfo return
 * theirs instead.
 */
using Xsa.Presentation.Common;
using System.Collections.Generic;

using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;

using Keysight.SA.Data;
using Agilent.SA.Measurements.IbemMeasurement;
using Agilent.SA.Measurements;

using Xsa.Presentation.Utils;
using Agilent.SA.Types;
using Agilent.SA.Measurements.IbspMeasurement;
using Keysight.XFramework.Presentation;


namespace Xsa.Presentation.BluetoothIbem
{
	internal class IbemViewData : InBandEmissionsViewData
    {
        public IbemViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Fills in defaults from the measurement's data dictionary after the four explicit keys
        /// are added. It drops "MicrowavePathControl" only after that, because none of the explicit
        /// Add calls adds that key, so any entry for it comes from the defaults.
        /// </summary>
        protected override void AddAmplitudeViewData()
        {
            var valuesInfo = new ValuesInfo();

            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            valuesInfo.KeyMap.Add("YAutoScaling", "YAutoScale_FFT");
            AmplitudePanelUtils.AddDefaultKeyMap(valuesInfo, this.Measurement.DataDictionary);

            var yAxisUnitEntries = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            valuesInfo.EnumTypeLists.Add("YAxisUnit", yAxisUnitEntries);

            var yRefPosEntries = AmplitudePanelUtils.ConstructYRefPositionEntries();
            valuesInfo.EnumTypeLists.Add("YRefPosition", yRefPosEntries);

            // The mechanical attenuation step choices are limited to the 1 dB and 5 dB formats.
            var mechAttenStepEntries = new List<object>();
            mechAttenStepEntries.Add(MechAttenStep.Fmt_1dB);
            mechAttenStepEntries.Add(MechAttenStep.Fmt_5dB);
            valuesInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenStepEntries);

            valuesInfo.KeyMap.Remove("MicrowavePathControl");

            this.Amplitude = new AmplitudeViewData(this.Measurement, valuesInfo, this.ServiceContext);
        }

        /// <summary>
        /// Returns the ValuesInfo rather than storing view data, so the caller decides how the
        /// sweep panel is built from it.
        /// </summary>
        protected override ValuesInfo CreateSweepInfo()
        {
            var valuesInfo = new ValuesInfo();

            valuesInfo.KeyMap.Add("SweepTime", "Sweep Time");
            valuesInfo.KeyMap.Add("AcquistionTime", "BTModeAcqTime");
            valuesInfo.KeyMap.Add("SweepNumber", "SweepNum");
            valuesInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause are given a null parameter name, so these two keys have no
            // measurement parameter behind them.
            valuesInfo.KeyMap.Add("Restart", null);
            valuesInfo.KeyMap.Add("Pause", null);
            valuesInfo.KeyMap.Add("SweepPoints", "Sweep Points");
            valuesInfo.KeyMap.Add("SweepPointsAuto", "SweepPointsAuto");

            valuesInfo.KeyMap.Add("XScaleRef", "XReferenceValue");
            valuesInfo.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
            valuesInfo.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");
            valuesInfo.KeyMap.Add("XScaleAuto", "XAutoScale_RfEnv");
            valuesInfo.KeyMap.Add("MeasMethod", "MeasMethod"); // Extended Setup: Measure Method

            // Attaches time unit terminations to the X scale reference and per-division entries,
            // so these values are taken as times rather than frequencies.
            valuesInfo.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            valuesInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);

			return valuesInfo;
        }

        protected override void AddBwViewData()
        {
            var valuesInfo = new ValuesInfo();

            valuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            valuesInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            valuesInfo.KeyMap.Add("RbwFilterType", "Resolution Bandwidth Shape");
            // Registers the enum type for the filter shape, then narrows the offered choices to
            // Gaussian_EMC and Flat_EMC.
            var filterType = typeof(FilterType);
            valuesInfo.EnumTypes.Add("RbwFilterType", filterType);
            var filterTypeEntries = new List<object>();
            filterTypeEntries.Add(FilterType.Gaussian_EMC);
            filterTypeEntries.Add(FilterType.Flat_EMC);
            valuesInfo.EnumTypeLists.Add("RbwFilterType", filterTypeEntries);

            // The "MeasMethod" parameter is fetched once here and captured by both modifiers
            // below, which read its current Value each time they run.
            var measMethod = this.Data.SafeGet<IEnumParameter>("MeasMethod");

            // Rbw becomes read-only whenever MeasMethod is JQH9095. measMethod is passed to the
            // ValueModifier along with the lambda.
            valuesInfo.MiscItems.Add("Rbw", new ValueModifier<ParamValue>(
                pv =>
                {
                    pv.IsReadOnly = (MeasureMethod)measMethod.Value == MeasureMethod.JQH9095;
                }, measMethod));

            valuesInfo.MiscItems.Add("Vbw", new ValueModifier<ParamValue>(
                pv =>
                {
                    pv.IsReadOnly = (MeasureMethod)measMethod.Value == MeasureMethod.JQH9095;
                }, measMethod));

            this.BandWidth = new BandwidthViewData(this.Measurement, valuesInfo, this.ServiceContext);
            
        }

        /// <summary>
        /// Adds its keys to the ValuesInfo the caller passes in instead of creating a new one.
        /// </summary>
        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            info.KeyMap.Add("FreqChannel", "Center Frequency");
            info.KeyMap.Add("SweepNumber", "SweepNum");
            info.KeyMap.Add("MeasMethod", "MeasMethod");
            info.KeyMap.Add("LEPhy", "LEPhy");
            info.KeyMap.Add("LimitTest", "LimitTestState");
        }

        /// <summary>
        /// The LEPhy key is added to the shared valuesInfo only after
        /// InbandEmissionMeasSetupViewData has been constructed from it. It is added before
        /// BluetoothMeasStandardViewData is built from the same object, and that view data is then
        /// merged into the first.
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            var valuesInfo = new ValuesInfo();

            // "PresetStd" is stored as an action rather than a key, and running it calls
            // SenseStateFactory.StandSetting.
            valuesInfo.MiscItems.Add("PresetStd", new System.Action(() =>
            {
                SenseStateFactory.StandSetting();
            }));

            valuesInfo.KeyMap.Add("LimitFar", "FarLimit");
            valuesInfo.KeyMap.Add("LimitNear", "NearLimit");
            valuesInfo.KeyMap.Add("NearLimitsLabel", string.Empty);
            valuesInfo.KeyMap.Add("LimitNear4M", "NearLimit4M");
            valuesInfo.KeyMap.Add("LimitNear5M", "NearLimit5M");
            valuesInfo.KeyMap.Add("LimitTest", "LimitTestState");
            valuesInfo.KeyMap.Add("MeasMethod", "MeasMethod");

            var ibemMeasSetupInfo = new InbandEmissionMeasSetupViewData(this.Measurement, valuesInfo, this.ServiceContext);

            valuesInfo.KeyMap.Add("LEPhy", "LEPhy");
            ibemMeasSetupInfo.Merge(new BluetoothMeasStandardViewData(this.Measurement, valuesInfo, this.ServiceContext));
            this.MeasSetup = ibemMeasSetupInfo;
        }

        /// <summary>
        /// Gives only GateState a modifier, which makes it read-only under the same MeasMethod
        /// condition used for Rbw and Vbw.
        /// </summary>
        protected override ValuesInfo GetTriggerViewDataInfo()
        {
            var bluetoothTriggerInfo = new ValuesInfo();

            var measMethod = this.Data.SafeGet<IEnumParameter>("MeasMethod");
            bluetoothTriggerInfo.MiscItems.Add("GateState", new ValueModifier<ParamValue>(
               pv =>
               {
                   pv.IsReadOnly = (MeasureMethod)measMethod.Value == MeasureMethod.JQH9095;
               }, measMethod));

            return bluetoothTriggerInfo;
        }
    }
}
