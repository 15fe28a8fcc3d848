/*
 * Builds the view data for the LTE-Advanced CEVM measurement, one section per panel: amplitude,
 * frequency, input/output, meas setup, sweep, trigger, display and measurement bar. Each section
 * is a ValuesInfo that maps UI keys to measurement data names and sets labels, allowed enum values
 * and visibility. That ValuesInfo goes into the view-data class for that section. The constructor
 * reads the duplex mode from the data dictionary before any section is built.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;
using LteMeasSetupUtils = Xsa.Presentation.Utils.Lte.LteMeasSetupUtils;
using Keysight.XFramework.Common;
using Keysight.XFramework;

// ReSharper disable once CheckNamespace
namespace Xsa.Presentation.LteAdvCevm
{
    internal class LteAdvCevmViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// FDD is only the starting value, and the constructor replaces it with the
        /// "DemodLTEDuplexMode" value from the measurement.
        /// </summary>
        private LteDuplexDivisionMode duplexMode = LteDuplexDivisionMode.FDD;
        public LteAdvCevmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
        : base(meas, info, serviceContext)
        {
            this.duplexMode = meas.DataDictionary.SafeGetValue<LteDuplexDivisionMode>("DemodLTEDuplexMode");
            AddAmplitudeViewData();
            AddFrequencyViewData();
            AddInputOutputViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddTriggerViewData();
            AddDisplayViewData();
            AddMeasBarViewData();
        }

        private void AddAmplitudeViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // The default amplitude keys are added first, and the four baseband IQ range keys
            // below are added on top of them.
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // The mechanical attenuator step list offers only 5 dB and 1 dB, in that order.
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", new List<object>
            {
              MechAttenStep.Step5dB, MechAttenStep.Step1dB
            });
            this.Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CarrierRefFreq", "CarrierRefFreq");
            info.LabelFuncs.Add("CarrierRefFreq", SoftpanelResources.Methods.CarrierRefFreq);
            // Frequency uses the LTE-specific LteFreqViewData, with the carrier reference
            // frequency key and its label.
            FrequencyViewData viewData = new LteFreqViewData(Measurement, info, ServiceContext);
            this.Frequency = viewData;
        }

        private void AddInputOutputViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // External gain is shown but marked read-only for this measurement.
            info.ReadOnlyState.Add("ExtGainDb", true);
            this.InputOutput = new InputOutputViewData(Measurement, info, ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Meas setup starts with the generic MeasSetupViewData, and six more view-data objects
            // are merged into it. All of them are built from the same empty ValuesInfo.
            MeasSetupViewData measSetupViewData = new MeasSetupViewData(Measurement, info, ServiceContext);
            measSetupViewData.Merge(new MeasSetupSettingsViewData(Measurement, info, ServiceContext));
            measSetupViewData.Merge(new LteCevmMeasSetupViewData(Measurement, info, ServiceContext));
            measSetupViewData.Merge(new LteRadioViewData(Measurement, info, ServiceContext));
            measSetupViewData.Merge(new LteCcViewData(Measurement, info, ServiceContext));
            measSetupViewData.Merge(new LteMeasStandardViewData(Measurement, info, ServiceContext));
            measSetupViewData.Merge(new GlobalViewData(Measurement, info, ServiceContext));
            this.MeasSetup = measSetupViewData;
        }

        private void AddSweepViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause are mapped to null instead of to a data name.
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);
            this.Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// This overrides the base trigger setup. It uses the trigger source list that includes
        /// video, checked for baseband IQ and protocol, plus the default periodic sync sources and
        /// the default RF burst items.
        /// </summary>
        protected override void AddTriggerViewData()
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            AddTriggerSourcesCheckBbiqAndProtocol(valuesInfo, TriggerViewData.TriggerSourceListWithVideo);
            valuesInfo.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
            valuesInfo.MiscItems.Add("PeriodicRfBurstItems", PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(false));
            // The zero-span delay compensation controls are hidden for External1, External2 and RF
            // burst, and the holdoff type is shown.
            valuesInfo.VisibleState.Add("External1 Trigger Zero Span Delay Comp", false);
            valuesInfo.VisibleState.Add("External2 Trigger Zero Span Delay Comp", false);
            valuesInfo.VisibleState.Add("RFBurst Trigger Zero Span Delay Comp", false);
            valuesInfo.VisibleState.Add("Trigger Holdoff Type", true);
            this.CreateTrigger(valuesInfo);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("Pause", null);
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.EnumTypes.Add("Detector", typeof(Detector));
            // The measurement bar's external gain handling is set up from this view data before
            // the LTE-specific key maps are added.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);
            LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(info, Data, false);
            this.MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }

        private void AddDisplayViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // These names must match the names LteCevmViewModel gives its result windows
            // ("Measurement List", "Parameter List", "Result Metrics").
            info.MiscItems.Add("MeasListViewName", (object)"Measurement List");
            info.MiscItems.Add("ParameterListViewName", (object)"Parameter List");
            info.MiscItems.Add("ResultMetricsViewName", (object)"Result Metrics");
            info.MiscItems.Add("SelectedComponentCarrier", (object)"SelectedComponentCarrier");
            ViewData viewData = new DisplayViewData(Measurement, info, ServiceContext);
            this.Display = viewData;
        }
    }
}
