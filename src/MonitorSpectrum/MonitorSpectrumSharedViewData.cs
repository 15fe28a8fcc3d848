/*
 * Assembles the view data behind the monitor spectrum panels. The shared Initialize builds meas
 * setup, amplitude, sweep, display and trigger data, mostly from ValuesInfo objects that map view
 * keys to parameter names, units, enum lists or labels. Frequency, bandwidth, input/output and
 * meas bar data are added by the Pn and WCDMA subclasses after base.Initialize. Those subclasses
 * customize through the virtual AddMeasSetupViewData and AddMeasBarSpecificValuesInfo hooks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;
using NameStrings = Agilent.SA.Measurements.MonitorSpectrum.NameStrings;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class MonitorSpectrumSharedViewData : MeasurementViewDataEx
    {
        public MonitorSpectrumSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// AddMeasSetupViewData is virtual, so a subclass override such as the WCDMA one already
        /// runs inside this call. A subclass's own additions come only after base.Initialize
        /// returns.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            AddMeasSetupViewData();
            AddAmplitudeViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddTriggerViewData();
        }

        protected virtual void AddMeasSetupViewData()
        {
            var viewValuesInfo  = new ValuesInfo();
            viewValuesInfo.KeyMap.Add("Average Number", "Average Number");
            viewValuesInfo.KeyMap.Add("Average State",  "Average State");
            viewValuesInfo.KeyMap.Add("Average Mode",  "Average Mode");
            viewValuesInfo.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            viewValuesInfo.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");
            // The Settings and Advanced parts merged below are built from this same ValuesInfo, so
            // all three share the averaging and immediate-action key mappings.
            var measSetupViewData = new MeasSetupViewData(Measurement, viewValuesInfo, ServiceContext);
            // Common
            measSetupViewData.Merge(new MeasSetupSettingsViewData(Measurement, viewValuesInfo, ServiceContext));
            measSetupViewData.Merge(new MeasSetupAdvancedViewData(Measurement, viewValuesInfo, ServiceContext));
            MeasSetup = measSetupViewData;
        }

        protected void AddDisplayViewData()
        {
            // Display is built with an empty ValuesInfo: no key maps, units or enum lists.
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        [SuppressMessage("Agilent.DotNetReferenceAnalyzers",
            "SA_NoConstantViewLocatorsAttribute",
            Justification = "SA platform-wide suppression. DO NOT USE IN SOAPPS!")]
        protected virtual void AddFrequencyViewData()
        {
            ValuesInfo viewValuesInfo = new ValuesInfo();
            viewValuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            var freqViewData = new FrequencyViewData(Measurement, viewValuesInfo, ServiceContext);
            Frequency = freqViewData;
        }

        protected void AddAmplitudeViewData()
        {
            var viewValuesInfo = new ValuesInfo();
            // Reference level maps to the YRefValue parameter and accepts only dBm unit
            // terminations.
            viewValuesInfo.KeyMap.Add("ReferenceLevel",     "YRefValue");
            viewValuesInfo.Units.Add("ReferenceLevel",      UnitTerminations.DbmOnlyUnits);
            viewValuesInfo.KeyMap.Add("ScalePerDivision",   "YScalePerDiv");
            viewValuesInfo.KeyMap.Add("YRefPosition",       "YRefPosition");
            viewValuesInfo.KeyMap.Add("YAutoScaling",       NameStrings.AutoScale);

            // The two branches differ only in the boolean passed to the default key map, which
            // equals the IoUtils.IsIfioAsRfio setting.
            if(Agilent.SA.Utils.IoUtils.IsIfioAsRfio)
            {
                AmplitudePanelUtils.AddDefaultKeyMap(viewValuesInfo, Measurement.DataDictionary, true);
            }
            else
            {
                AmplitudePanelUtils.AddDefaultKeyMap(viewValuesInfo, Measurement.DataDictionary, false);
            }

            var yRefPositionEnumList = AmplitudePanelUtils.ConstructYRefPositionEntries();
            viewValuesInfo.EnumTypeLists.Add("YRefPosition", yRefPositionEnumList);

            var mechAttenStepEnumList = new List<object>();
            mechAttenStepEnumList.Add(MechAttenStep.MechAttenStepHaveAuto);
            mechAttenStepEnumList.Add(MechAttenStep.MechAttenStepHaveAutoNo01);

            viewValuesInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenStepEnumList);

            Amplitude = new AmplitudeViewData(Measurement, viewValuesInfo, ServiceContext);
        }

        protected override void AddTriggerViewData()
        {
            // Backwards compatibility check:
            bool holdoffExists = Data.Contains("Trigger Holdoff Type", false);
            // The second argument is true only when the measurement's data has a Trigger Holdoff
            // Type entry; the other two flags are always false.
            AddTriggerWithGateAndVideoViewData(false, holdoffExists, false);
        }

        [SuppressMessage("Agilent.DotNetReferenceAnalyzers",
            "SA_NoConstantViewLocatorsAttribute",
            Justification = "SA platform-wide suppression. DO NOT USE IN SOAPPS!")]
        protected void AddBwViewData()
        {
            // Maps RBW, VBW and their auto modes, plus the VBW/RBW and span/RBW ratios with their
            // auto flags. The ratio names come from the monitor spectrum NameStrings.
            ValuesInfo bwIviewValuesInfo = new ValuesInfo();
            bwIviewValuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            bwIviewValuesInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            bwIviewValuesInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            bwIviewValuesInfo.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            bwIviewValuesInfo.KeyMap.Add("VbwRbwRatio", NameStrings.VbwRbwRatio);
            bwIviewValuesInfo.KeyMap.Add("VbwRbwRatioMode", NameStrings.VbwRbwRatioAuto);
            bwIviewValuesInfo.KeyMap.Add("SpanRbwRatio", NameStrings.SpanRbwRatio);
            bwIviewValuesInfo.KeyMap.Add("SpanRbwRatioMode", NameStrings.SpanRbwRatioAuto);

            var bwViewData = new BandwidthViewData(Measurement, bwIviewValuesInfo, ServiceContext);

            BandWidth = bwViewData;
        }

        /// <summary>
        /// Fills one ValuesInfo in a fixed order: the gate-state flag, then the subclass hook, then
        /// the attenuation, IF gain, detector, pause and gate-method entries common to every
        /// subclass.
        /// </summary>
        protected virtual void AddMeasBarViewData()
        {
            var viewValuesInfo = new ValuesInfo();

            // used for all applications
            viewValuesInfo.MiscItems.Add("UsingGateState", true);

            // measurement specific settings added here, overridden by derived classes
            AddMeasBarSpecificValuesInfo(viewValuesInfo);

            viewValuesInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");

            viewValuesInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");

            viewValuesInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");

            viewValuesInfo.KeyMap.Add("IfGainState", "IfPathSelectable");

            viewValuesInfo.EnumTypes.Add("Detector", typeof(Detector));

            viewValuesInfo.KeyMap.Add("Pause", null);

            // GateMethod is hidden on the meas bar even though UsingGateState is set at the top.
            viewValuesInfo.VisibleState.Add("GateMethod", false);

            MeasBarViewData.SetUsingExtGainBtsMs(this, viewValuesInfo);
            var measBarViewData = new MeasBarViewData(Measurement, viewValuesInfo, ServiceContext);
            MeasBar = measBarViewData;
        }

        /// <summary>
        /// The default hook maps only CenterFrequency. An override replaces it entirely, so an
        /// override that still needs the frequency must add the mapping itself, as the Pn one does.
        /// </summary>
        protected virtual void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
        }

        protected override ValuesInfo CreateSweepInfo()
        {
            // Starts from the base sweep info and adds read-only modifiers for sweep time based on
            // the measurement data.
            var info = base.CreateSweepInfo();
            SweepPanelUtils.AddSweepTimeReadOnlyModifiers(info, Data);
            return info;
        }
    }

    /// <summary>
    /// Adds frequency, bandwidth, input/output and meas bar data on top of the shared set, showing
    /// the center frequency under carrier frequency labels.
    /// </summary>
    internal class PnMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        public PnMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            AddMeasBarViewData();
        }

        /// <summary>
        /// Declared without override, so it hides the base AddFrequencyViewData; this class's
        /// Initialize calls this version, which adds the CarrierFrequency label.
        /// </summary>
        protected void AddFrequencyViewData()
        {
            var viewValuesInfo = new ValuesInfo();
            viewValuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            viewValuesInfo.LabelFuncs.Add("CenterFrequency", SoftpanelResources.Methods.CarrierFrequency);
            var freqViewData = new FrequencyViewData(Measurement, viewValuesInfo, ServiceContext);
            Frequency = freqViewData;
        }

        /// <summary>
        /// Replaces the base hook, so it re-adds the CenterFrequency mapping and supplies carrier
        /// labels for both the value and its annotation key.
        /// </summary>
        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.LabelFuncs.Add("CenterFrequency", SoftpanelResources.Methods.CarrierFrequency);
            info.LabelFuncs.Add("CenterFrequencyAnnotationKey", SoftpanelResources.Methods.CarrierFreq);
        }
    }

    /// <summary>
    /// Same additions as the Pn class, but using the base frequency and meas bar hooks, plus WCDMA
    /// measurement standard data.
    /// </summary>
    internal class WcdmaMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        public WcdmaMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            // Merged into this view data with the instance's ValuesInfo, separately from the WCDMA
            // standard data that the override below merges into MeasSetup.
            Merge(new WcdmaMeasStandardViewData(Measurement, ValuesInfo, ServiceContext));
            AddMeasBarViewData();
        }

        /// <summary>
        /// Runs from the shared Initialize through virtual dispatch. It repeats the base key
        /// mappings and merges, then adds WCDMA measurement standard and Global data to MeasSetup.
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            var viewValuesInfo = new ValuesInfo();
            viewValuesInfo.KeyMap.Add("Average Number", "Average Number");
            viewValuesInfo.KeyMap.Add("Average State",  "Average State");
            viewValuesInfo.KeyMap.Add("Average Mode",  "Average Mode");
            viewValuesInfo.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            viewValuesInfo.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");
            var measSetupViewData = new MeasSetupViewData(Measurement, viewValuesInfo, ServiceContext);
            // Common
            measSetupViewData.Merge(new MeasSetupSettingsViewData(Measurement, viewValuesInfo, ServiceContext));
            measSetupViewData.Merge(new MeasSetupAdvancedViewData(Measurement, viewValuesInfo, ServiceContext));
            measSetupViewData.Merge(new WcdmaMeasStandardViewData(Measurement, viewValuesInfo, ServiceContext));
            measSetupViewData.Merge(new GlobalViewData(Measurement, viewValuesInfo, ServiceContext));

            MeasSetup = measSetupViewData;
        }

    }
}
