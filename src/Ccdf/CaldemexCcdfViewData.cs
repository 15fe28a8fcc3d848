/*
 * Builds the panel view data for a CCDF measurement. `Initialize` first runs the base setup, then
 * assigns one panel property per `Add` call: frequency, amplitude, bandwidth, measurement setup,
 * trigger, input/output, sweep, measurement bar and display. Each panel gets its own `ValuesInfo`,
 * whose `KeyMap` pairs a view-side key with a measurement parameter name. Amplitude, sweep and
 * input/output come from `CcdfSharedViewData`; the other panels are built here. The measurement
 * setup and measurement bar are composites: several view data objects built on one shared
 * `ValuesInfo` are merged into a root object before that root is assigned.
 */
using Agilent.SA.Measurements.Ccdf;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Ccdf
{
    class CaldemexCcdfViewData : CcdfSharedViewData
    {
        #region Constructors

        public CaldemexCcdfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        #endregion

        #region ViewData

        /// <summary>
        /// The base `Initialize` runs before any panel is assigned. The display panel is created
        /// last here, whereas `LteCcdfViewData` creates it first.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddMeasSetupViewData();
            AddTriggerViewData();
            AddInputOutputViewData();
            AddSweepViewData();
            AddMeasBarViewData();
            AddDisplayViewData();
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        /// <summary>
        /// Virtual, so a derived type can replace the frequency panel. `"CenterFrequency"` maps to
        /// the same `"Center Frequency UI"` parameter that the measurement bar uses, so both panels
        /// show one value.
        /// </summary>
        protected virtual void AddFrequencyViewData()
        {
            ValuesInfo displayInfo = new ValuesInfo();
            displayInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            Frequency = new FrequencyViewData(Measurement, displayInfo, ServiceContext);
        }

        /// <summary>
        /// Only the information bandwidth key is mapped, through the same `NameStrings` constant
        /// that `LteCcdfViewData` uses.
        /// </summary>
        private void AddBwViewData()
        {
            ValuesInfo displayInfo = new ValuesInfo();
            displayInfo.KeyMap.Add("InformationBw", NameStrings.InformationBw);
            BandWidth = new BandwidthViewData(Measurement, displayInfo, ServiceContext);
        }

        /// <summary>
        /// Most keys map to themselves, so the view key and the parameter name match. The three
        /// view data objects merged below share `measInfo`, so they see the same mappings as the
        /// `CcdfMeasSetupViewData` root. Mapping the IF gain keys is what lets
        /// `CcdfMeasSetupViewData` add its optional IF gain entries. No meas offset key is mapped,
        /// so that entry is not added for this variant.
        /// </summary>
        protected virtual void AddMeasSetupViewData()
        {
            ValuesInfo measInfo = new ValuesInfo();
            measInfo.KeyMap.Add(NameStrings.TargetCounts, NameStrings.TargetCounts);
            measInfo.KeyMap.Add(NameStrings.MeasCycles, NameStrings.MeasCycles);
            measInfo.KeyMap.Add(NameStrings.MeasInterval, NameStrings.MeasInterval);
            measInfo.KeyMap.Add("IFGain", "IFGain");
            measInfo.KeyMap.Add("IFGainAuto", "IFGainAuto");
            measInfo.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            measInfo.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");
            CcdfMeasSetupViewData measViewData = new CcdfMeasSetupViewData(Measurement, measInfo, ServiceContext);
            measViewData.Merge(new GlobalViewData(Measurement, measInfo, ServiceContext));
            measViewData.Merge(new MeasStandardViewData(Measurement, measInfo, ServiceContext));
            measViewData.Merge(new MeasSetupAdvancedViewData(Measurement, measInfo, ServiceContext));
            MeasSetup = measViewData;
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo measBarInfo = new ValuesInfo();
            measBarInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            measBarInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            measBarInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            measBarInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            measBarInfo.KeyMap.Add("IfGainState", "IfPathSelectable");
            measBarInfo.ExcludeKeys.Add("Average Number");
            measBarInfo.KeyMap.Add("Pause", null);
            measBarInfo.ExcludeKeys.Add("NfeAnnotation");
            // These four BBIQ range mappings repeat the ones in
            // `CcdfSharedViewData.AddAmplitudeViewData`, so the bar and the amplitude panel
            // resolve to the same parameters.
            measBarInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            measBarInfo.KeyMap.Add("IRange", "BBIQ I Range");
            measBarInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            measBarInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            measBarInfo.AddSigIdVisibleState(false);

            // This must run before the `MeasBarViewData` constructor below, because it edits
            // `measBarInfo`, which that constructor reads.
            MeasBarViewData.SetUsingExtGainBtsMs(this, measBarInfo);

            MeasBarViewData measBarViewData = new MeasBarViewData(Measurement, measBarInfo, ServiceContext);
            // Supplies the `"CountsAnnotation"` and target-count values. After the merge,
            // `CcdfMeasBarBlockFViewModel` looks both up by key in the bar's `Values`.
            CcdfMeasBarCountViewData countViewData = new CcdfMeasBarCountViewData(Measurement, measBarInfo, ServiceContext);
            measBarViewData.Merge(countViewData);
            MeasBar = measBarViewData;
        }

        #endregion ViewData
    }
}
