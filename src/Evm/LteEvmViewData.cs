/*
 * Defines the abstract base that builds every settings panel's view data for LTE EVM measurements.
 * Initialize runs the base setup and then calls one builder per panel in a fixed sequence. Each
 * builder fills a fresh ValuesInfo with key remappings, label functions, enum lists, exclusions or
 * visibility flags, then stores the new view data in a panel property such as Frequency, Amplitude
 * or MeasSetup. Derived classes must supply MergeMeasSetupViewData, and they can override
 * AddDisplayViewData and AddMeasSetupViewData to change those two panels.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.VSA;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;
using Xsa.Presentation.Utils.Lte;
using Keysight.XFramework;

namespace Xsa.Presentation.Evm
{
    public abstract class LteEvmViewData : EvmSharedViewData
    {
        public LteEvmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Each builder below assigns exactly one panel property, so running a builder again would
        /// replace that panel rather than add to it.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            AddDisplayViewData();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddTriggerViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddInputOutputViewData(true);
            AddMeasBarViewData();
            AddTraceConfigurationViewData();
        }

        protected virtual void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // CarrierRefFreq maps to a key of the same name, and SoftpanelResources supplies its
            // label.
            info.KeyMap.Add("CarrierRefFreq", "CarrierRefFreq");
            info.LabelFuncs.Add("CarrierRefFreq", SoftpanelResources.Methods.CarrierRefFreq);
            var vd = new LteFreqViewData(Measurement, info, ServiceContext);
            Frequency = vd;
        }

        private void AddBwViewData()
        {
            var info = new ValuesInfo();
            // The bandwidth panel gets an empty ValuesInfo, so it runs with no remapping or extra
            // items.
            var vd = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = vd;
        }

        private void AddTraceConfigurationViewData()
        {
            var info = new ValuesInfo();
            var vd = new LteTraceConfigViewData(Measurement, info, ServiceContext);
            Trace = vd;
        }

        protected override void AddTriggerViewData()
        {
            var info = new ValuesInfo();
            // The trigger source list starts from TriggerViewData.TriggerSourceListWithVideo and
            // passes through the helper before the periodic and visibility entries are added.
            AddTriggerSourcesCheckBbiqAndProtocol(info, TriggerViewData.TriggerSourceListWithVideo);
            // Four periodic sync sources are offered, listed as enum values in this order.
            info.MiscItems.Add("PeriodicSyncSrc",
                new List<object>()
                {
                    PeriodTrigSyncSource.Internal,
                    PeriodTrigSyncSource.BbiqEvtr1,
                    PeriodTrigSyncSource.Evtr1,
                    PeriodTrigSyncSource.Evtr2
                });

            // The periodic RF burst items are listed by key name, not by enum.
            info.MiscItems.Add("PeriodicRfBurstItems",
                new List<string>()
                {
                    "PeriodicRfBurstAbsoluteTrigLevel",
                    "PeriodicRfBurstTrigSlope"
                });

            // Both gate entries are hidden in the trigger panel, while the holdoff type stays
            // visible.
            info.VisibleState.Add("GateSource", false);
            info.VisibleState.Add("GateSettings", false);
            info.VisibleState.Add("Trigger Holdoff Type", true);

            CreateTrigger(info);
        }

        protected virtual void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            var mvd = new MeasSetupViewData(Measurement, info, ServiceContext);

            // All merged parts share one info instance. The derived hook runs after the common LTE
            // radio, carrier, standard and global parts, so its items are added last.
            mvd.Merge(new LteRadioViewData(Measurement, info, ServiceContext));
            mvd.Merge(new LteCcViewData(Measurement, info, ServiceContext));
            mvd.Merge(new LteMeasStandardViewData(Measurement, info, ServiceContext));
            mvd.Merge(new GlobalViewData(Measurement, info, ServiceContext));
            MergeMeasSetupViewData(mvd, info);
            MeasSetup = mvd;
        }

        /// <summary>
        /// Derived classes add their own measurement-setup items to the merged view data here,
        /// using the same info the common parts used.
        /// </summary>
        protected abstract void MergeMeasSetupViewData(ViewData vd, ValuesInfo info);

        protected override void AddSweepViewData()
        {
            var info = new ValuesInfo();
            // SweepMeasure maps to "Continuous Mode", and Restart and Pause map to null.
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);
            // XScalePerDiv gets the dB unit termination.
            info.MiscItems.Add("XScalePerDiv", UnitTerminations.DbTermination);
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        protected void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            // The four BBIQ range keys are mapped before AmplitudePanelUtils adds its default key
            // map from the measurement's data dictionary.
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);

            // Only the 1 dB and 2 dB mechanical attenuator steps go into the enum list.
            var mechStepAttenEnums = new List<object>();
            mechStepAttenEnums.Add(MechAttenStep.OneDb);
            mechStepAttenEnums.Add(MechAttenStep.TwoDb);
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechStepAttenEnums);
            Amplitude = new LteAmplitudeViewData(Measurement, info, ServiceContext);
        }

        protected void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("Pause",null);
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.EnumTypes.Add("Detector", typeof(Detector));
            // The generic average number and state keys are excluded, and the LTE-A EVM average
            // keys are mapped in their place.
            info.ExcludeKeys.Add("Average Number");
            info.ExcludeKeys.Add("Average State");
            info.KeyMap.Add("LteaEvmAvgKeys", "LteaEvmAvgKeys");
            // Both helpers edit the same info before MeasBarViewData is built, so anything they
            // add must be in place before the constructor runs.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);
            LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(info, this.Data);
            MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }
    }
}
