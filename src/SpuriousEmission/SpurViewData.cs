/*
 * Builds the settings panel data for the spurious emission measurement. The shared base class
 * provides builders for the measurement bar, sweep, amplitude and trigger panels. Each builder
 * fills a ValuesInfo with key renames, visibility flags, unit lists and enum choices, then
 * constructs that panel's view data. CommonSpurViewData.Initialize calls the base Initialize and
 * then builds every panel in a fixed order. The measurement setup panel merges global, standard
 * and advanced setup into one panel.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.MAC.SpuriousEmission;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Xsa.Presentation.Utils;



using HeatMapNameStrings = Agilent.SA.Measurements.HttMs.HeatMapNameStrings;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
using SpurDataName = Agilent.SA.Measurements.SpuriousEmission.SpuriousEmissionNameStrings;
using Keysight.XFramework.Common;


namespace Xsa.Presentation.SpuriousEmission
{
    internal class SpuriousEmissionSharedViewData : MeasurementViewDataEx
    {
        public SpuriousEmissionSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Returns the ValuesInfo shared by measurement bar variants. Callers add their own keys
        /// before building the bar.
        /// </summary>
        protected ValuesInfo AddMeasBarCommonValueInfos()
        {
            var info = new ValuesInfo();
            // Gate state is used, but the GateMethod entry is hidden.
            info.MiscItems["UsingGateState"] = true;
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("IfGainState", "IfPathSelectable");
            // Pause is mapped to null rather than to a dictionary entry name.
            info.KeyMap.Add("Pause", null);

            info.VisibleState.Add("GateMethod", false);

            // Pass/fail visibility is given as a function that always returns true.
            info.MiscItems["PassFailVisible"] = new Func<bool>(() => true);

            // Adds external gain settings to info before it is returned.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);

            return info;
        }

        protected virtual void AddMeasBarViewData()
        {
            var info = AddMeasBarCommonValueInfos();
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");

            // The noise corrections control is visible only when the dictionary has a
            // "NoiseCorrectionsAdaptive" entry.
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
            MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }

        protected override void AddSweepViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);
            // The sweep type and sweep time rule controls map to the auto-related dictionary
            // names.
            info.KeyMap.Add("SweepTypeWithoutAuto", SpurDataName.SweepTypeAuto);
            info.KeyMap.Add("SweepTimeRuleWithoutAuto", SpurDataName.AutoSweepTimeRules);
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        protected void AddAmplitudeviewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.KeyMap.Add("YAutoScaling", SpurDataName.AutoScaling);

            // Unit termination is added before AddDefaultKeyMap runs on the same info. Derived
            // classes can change it by overriding the hook.
            SetRefValueUnitermination(info);
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);

            var amplitudeYAxisUnits = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            info.EnumTypeLists.Add("YAxisUnit", amplitudeYAxisUnits);

            var yRefPositionItems = AmplitudePanelUtils.ConstructYRefPositionEntries();
            info.EnumTypeLists.Add("YRefPosition", yRefPositionItems);

            // The mechanical attenuation step choices are limited to Manual and Low.
            var mechAttenSteps = new List<object> { MechAttenStep.Manual, MechAttenStep.Low };
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenSteps);

            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        protected override void AddTriggerViewData()
        {
            // The second argument to the trigger panel builder is true only when the dictionary
            // contains "Trigger Holdoff Type".
            var canGateViewDataAdded = Data.Contains("Trigger Holdoff Type", false);
            AddTriggerWithGateAndVideoViewData(false, canGateViewDataAdded, false);
        }

    }

    internal class CommonSpurViewData : SpuriousEmissionSharedViewData
    {
        public CommonSpurViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// base.Initialize runs first, then each panel is built in order. AddMeasBarViewData and
        /// AddFrequencyViewData are virtual, so subclasses can replace them.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Main views:
            AddFrequencyViewData();
            AddAmplitudeviewData();
            AddTriggerViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddMeasBarViewData();
            AddInputOutputViewData(true);
            AddDisplayViewData();
        }

        protected virtual void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        protected virtual void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            // One info object is shared by all four setup objects below, so this unit list and
            // visibility flag reach each of them.
            info.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);

            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
            // The global, standard and advanced setup objects are merged into the spur setup one
            // after another. The merged result becomes MeasSetup.
            var measSetup = new SpurMeasSetupViewData(Measurement, info, ServiceContext);

            var globalSetup = new GlobalViewData(Measurement, info, ServiceContext);
            measSetup.Merge(globalSetup, null, null);

            var standardSetup = new MeasStandardViewData(Measurement, info, ServiceContext);
            measSetup.Merge(standardSetup, null, null);

            var advancedSetup = new MeasSetupAdvancedViewData(Measurement, info, ServiceContext);
            measSetup.Merge(advancedSetup, null, null);

            MeasSetup = measSetup;
        }
        /// <summary>
        /// The display panel is built with an empty ValuesInfo, with no key renames or visibility
        /// overrides.
        /// </summary>
        private void AddDisplayViewData()
        {
            var info = new ValuesInfo();
            Display = new DisplayViewData(Measurement, info, ServiceContext);
        }
    }
}
