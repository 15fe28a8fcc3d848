/*
 * Builds the value maps (ValuesInfo) behind each settings panel of the Bluetooth ACP measurement
 * by overriding hooks of InBandEmissionsViewData. Each hook starts a fresh ValuesInfo, or fills
 * the one it is handed. KeyMap pairs a panel value name with a measurement parameter key.
 * EnumTypeLists limits enum choices, and MiscItems attaches extras such as units, actions or
 * modifiers. Some hooks then wrap the info in a panel view data object (Amplitude, BandWidth,
 * MeasSetup), and others return it to the base class. Rbw, Vbw and GateState turn read-only while
 * MeasMethod is PerAggregateSweep.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using Agilent.SA.Measurements.IbspMeasurement;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.BluetoothAcp
{
    class BluetoothAcpViewData : InBandEmissionsViewData
    {
        public BluetoothAcpViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            :base(meas, info, serviceContext)
        {
        }

        
        /// <summary>
        /// Amplitude specific view data will be added here 
        /// </summary>
        protected override void AddAmplitudeViewData()   
        {
            ValuesInfo valueInfo = new ValuesInfo();
            // The left side is the name the panel uses and the right side is the parameter key.
            // For example, the "ScalePerDivision" value is bound to "YScalePerDiv".
            valueInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valueInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valueInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            // These are the spectrum (FFT) keys. BtAcpYScalePanelViewModel later rebinds the same
            // four names to the "_RF" keys when the envelope result is selected.
            valueInfo.KeyMap.Add("YAutoScaling", "YAutoScale_FFT");
            // The defaults are added after the explicit entries above.
            Utils.AmplitudePanelUtils.AddDefaultKeyMap(valueInfo, this.Measurement.DataDictionary, true);

            List<object> yAxisUnitEnums = Utils.AmplitudePanelUtils
                                                .ConstructAntennaAmplitudeUnitEntries();
            // The amplitude unit choices come from the shared antenna unit list.
            valueInfo.EnumTypeLists.Add("YAxisUnit", yAxisUnitEnums);

            List<object> yRefPositionEnums = Utils.AmplitudePanelUtils
                                                         .ConstructYRefPositionEntries();
            valueInfo.EnumTypeLists.Add("YRefPosition", yRefPositionEnums);

            // Only two mechanical attenuator step modes are offered: asynchronous and 10 dB
            // synchronous.
            List<object> mechAttenEnums = new List<object>();
            mechAttenEnums.Add(MechAttenStep.ASync);
            mechAttenEnums.Add(MechAttenStep.Sync10dB);
            valueInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenEnums);

            // This removal runs after AddDefaultKeyMap, so the key is dropped even if the defaults
            // supplied it.
            valueInfo.KeyMap.Remove("MicrowavePathControl");  
            // Remove MicrowavePathControl

            this.Amplitude = new AmplitudeViewData(Measurement, valueInfo, ServiceContext);
        }

        
        /// <summary>
        /// Sweep time specific view data will be added in this method
        /// </summary>
        protected override ValuesInfo CreateSweepInfo()
        {
            // Unlike the other hooks, this one returns its info rather than building the sweep
            // panel data itself.
            var valueInfo = new ValuesInfo();
            valueInfo.KeyMap.Add("SweepTime", "Sweep Time");
            valueInfo.KeyMap.Add("AcquistionTime", "BTModeAcqTime");
            valueInfo.KeyMap.Add("SweepNumber", "SweepNum");
            valueInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause have no backing parameter, so their key maps to null.
            valueInfo.KeyMap.Add("Restart", null);
            valueInfo.KeyMap.Add("Pause", null);
            valueInfo.KeyMap.Add("SweepPoints", "Sweep Points");
            valueInfo.KeyMap.Add("SweepPointsAuto", "SweepPointsAuto");
            valueInfo.KeyMap.Add("MeasMethod", "MeasMethod");


            // These four x-scale keys point at the RF envelope parameters. They are the same
            // entries BluetoothAcpViewModel.CreatXScalePanelValueInfo builds.
            valueInfo.KeyMap.Add("XScaleRef", "XReferenceValue");
            valueInfo.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
            valueInfo.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");
            valueInfo.KeyMap.Add("XScaleAuto", "XAutoScale_RfEnv");

            // Time unit terminations are attached to the reference and per-division values, so
            // they are entered and shown as times.
            valueInfo.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            valueInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);

            return valueInfo;
        }

        /// <summary>
        /// Bandwidth specific view data will be added in this method
        /// </summary>
        protected override void AddBwViewData()
        {
            var valueInfo = new ValuesInfo();
            valueInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            valueInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            valueInfo.KeyMap.Add("RbwFilterType", "Resolution BW Shape");

            Type rbwType = typeof (FilterType);
            // The enum type is registered here, but the selectable entries are limited to Gaussian
            // and FIR below.
            valueInfo.EnumTypes.Add("RbwFilterType", rbwType);
            List<object> rbwFilterTypeEnums = new List<object>();
            rbwFilterTypeEnums.Add(FilterType.Gaussian);
            rbwFilterTypeEnums.Add(FilterType.FIR);
            valueInfo.EnumTypeLists.Add("RbwFilterType", rbwFilterTypeEnums);

            var sources = Data.SafeGet<IEnumParameter>("MeasMethod");
            // The lambda reads sources.Value each time the modifier runs, not when it is built.
            // The MeasMethod parameter is passed as the modifier's source.
            valueInfo.MiscItems.Add("Rbw", new ValueModifier<ParamValue>(pv =>
                        pv.IsReadOnly = (MeasureMethod) sources.Value == MeasureMethod.PerAggregateSweep, sources));

            // Vbw follows the same read-only rule as Rbw.
            valueInfo.MiscItems.Add("Vbw", new ValueModifier<ParamValue>(pv =>
                        pv.IsReadOnly = (MeasureMethod) sources.Value == MeasureMethod.PerAggregateSweep, sources));
            
            this.BandWidth = new BandwidthViewData(Measurement, valueInfo, ServiceContext); 
        }


        /// <summary>
        /// This adds to the measurement bar info passed in by the caller instead of creating a new
        /// one.
        /// </summary>
        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            info.KeyMap.Add("FreqChannel", "Center Frequency");
            info.KeyMap.Add("SweepNumber", "SweepNum");
            info.KeyMap.Add("MeasMethod", "MeasMethod");
            info.KeyMap.Add("LimitTest", "LimitTestState");
        }

        
        /// <summary>
        /// Measurement setup specific view data will be added in this method 
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            var valueInfo = new ValuesInfo();
            // PresetStd is stored as an Action, so the panel invokes
            // SenseStateFactory.StandSetting only when the preset is triggered.
            valueInfo.MiscItems.Add("PresetStd", (Action)(() => SenseStateFactory.StandSetting()));
            
            valueInfo.KeyMap.Add("LimitFar", "FarLimit");
            valueInfo.KeyMap.Add("LimitNear", "NearLimit");
            valueInfo.KeyMap.Add("LimitTest", "LimitTestState");
            valueInfo.KeyMap.Add("MeasMethod", "MeasMethod");
            // The shared in-band emission setup view data is reused with these keys.
            this.MeasSetup = new InbandEmissionMeasSetupViewData(Measurement, valueInfo, ServiceContext);
        }

        /// <summary>
        /// Additional view data that the subclasses would like to 
        /// add to the Trigger panel
        /// </summary>
        protected override ValuesInfo GetTriggerViewDataInfo()
        {
            var valueInfo = new ValuesInfo();

            var measMethod = Data.SafeGet<IEnumParameter>("MeasMethod");

            // GateState becomes read-only under PerAggregateSweep, matching the Rbw and Vbw rule
            // in AddBwViewData.
            valueInfo.MiscItems.Add("GateState", 
                new ValueModifier<ParamValue>(pv =>
                    pv.IsReadOnly = (MeasureMethod) measMethod.Value == MeasureMethod.PerAggregateSweep, measMethod));

            return valueInfo;
        }

    }
}
