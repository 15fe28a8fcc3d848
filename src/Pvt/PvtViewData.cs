/*
 * Defines the shared build sequence for power-versus-time view data. Initialize calls one method
 * per panel in a fixed order, and each sets one view data property from a ValuesInfo key map.
 * Amplitude, trigger, sweep and meas bar are built here, with Config hooks letting the LTE and
 * WLAN subclasses add entries before construction. Display, frequency, bandwidth, trace and meas
 * setup are left wholly to the subclasses. Order matters where one panel uses another, as when the
 * WLAN meas setup merges the bandwidth view data.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;
using Xsa.Presentation.Utils.Lte;
using Agilent.SA.Vsa;
using Keysight.XFramework;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Pvt
{
    internal abstract class PvtViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// The Add hooks build their own ValuesInfo and assign one view data property. The Config
        /// hooks receive a ValuesInfo that the base has already partly filled, and only add to it.
        /// </summary>
        protected abstract void AddMeasSetupViewData();
        protected abstract void AddTraceDetectorViewData();
        protected abstract void AddDisplayViewData();
        protected abstract void AddFrequencyViewData();
        protected abstract void AddBwViewData();
        protected abstract void ConfigSweepSpecificValueInfo(ref ValuesInfo info);
        protected abstract void ConfigMeasBarSpecificValueInfo(ref ValuesInfo info);
        protected abstract void ConfigAmplitudeSpecificValueInfo(ref ValuesInfo info);

        /// <summary>
        /// Initialize runs from GetInitialized, once, after the constructors, so every Add and Config
        /// override below runs once the derived constructor body has run.
        /// </summary>
        public PvtViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddDisplayViewData();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            // AddBwViewData must come before AddMeasSetupViewData, because the WLAN meas setup
            // merges the BandWidth view data that this call assigns.
            AddBwViewData();
            AddTriggerViewData();
            AddMeasSetupViewData();
            AddSweepViewData();

            AddInputOutputViewData(true);
            AddTraceDetectorViewData();
            AddMeasBarViewData();
        }

        /// <summary>
        /// Add amplitude viewdata
        /// </summary>
        private void AddAmplitudeViewData()
        {
            ValuesInfo amplitudeValuesInfo = new ValuesInfo();
            // The BBIQ range entries go in first, then AmplitudePanelUtils adds its defaults from
            // the measurement's data dictionary, and the subclass hook runs last.
            amplitudeValuesInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            amplitudeValuesInfo.KeyMap.Add("IRange", "BBIQ I Range");
            amplitudeValuesInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            amplitudeValuesInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            AmplitudePanelUtils.AddDefaultKeyMap(amplitudeValuesInfo, Measurement.DataDictionary, true);

            // Limits the MechanicalAttenStepEnum choices to the 1 dB and 2 dB steps.
            List<Object> mechAttenStepValues = new List<object>();
            mechAttenStepValues.Add(MechAttenStep.Stepped1Db);
            mechAttenStepValues.Add(MechAttenStep.Stepped2Db);
            amplitudeValuesInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenStepValues);

            ConfigAmplitudeSpecificValueInfo(ref amplitudeValuesInfo);

            AmplitudeViewData amplitudeViewData = new AmplitudeViewData(Measurement, amplitudeValuesInfo, ServiceContext);
            Amplitude = amplitudeViewData;
        }

        /// <summary>
        /// Add Trigger viewdata
        /// </summary>
        protected override void AddTriggerViewData()
        {
            AddCommonTriggerViewData(false, true, true, false, false);
        }

        /// <summary>
        /// Add meas bar viewdata
        /// </summary>
        protected virtual void AddMeasBarViewData()
        {
            ValuesInfo measBarViewDataInfo = new ValuesInfo();
            // Pause maps to no parameter name. PassFailVisible is a delegate that always returns
            // true.
            measBarViewDataInfo.KeyMap.Add("Pause", null);            
            measBarViewDataInfo.MiscItems.Add("PassFailVisible", new Func<bool>(() => true));
            measBarViewDataInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            measBarViewDataInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            measBarViewDataInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            measBarViewDataInfo.EnumTypes.Add("Detector", typeof(Detector));

            MeasBarViewData.SetUsingExtGainBtsMs(this, measBarViewDataInfo);
            // The subclass hook runs after SetUsingExtGainBtsMs, so the LTE and WLAN entries are
            // added last.
            ConfigMeasBarSpecificValueInfo(ref measBarViewDataInfo);

            MeasBar = new MeasBarViewData(Measurement, measBarViewDataInfo, ServiceContext);
        }

        protected override void AddSweepViewData()
        {
            ValuesInfo sweepViewDataInfo = new ValuesInfo();
            sweepViewDataInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause map to null, like Pause in the meas bar.
            sweepViewDataInfo.KeyMap.Add("Restart", null);
            sweepViewDataInfo.KeyMap.Add("Pause", null);

            // Only XScaleRef and XScalePerDiv get time unit terminations here; the subclass hook
            // then maps these keys to parameters.
            sweepViewDataInfo.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            sweepViewDataInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);
            ConfigSweepSpecificValueInfo(ref sweepViewDataInfo);
            Sweep = new SweepViewData(this.Measurement, sweepViewDataInfo, ServiceContext);
        }
    }
}
