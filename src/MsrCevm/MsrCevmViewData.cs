/*
 * Builds the CEVM measurement's view data for each panel. Initialize runs the base setup and then
 * one builder per panel. Each builder fills a fresh ValuesInfo with key remappings, visibility,
 * read-only states or exclusions, then constructs that panel's view data from the measurement and
 * assigns it to the matching property. Only the Meas Setup builder reuses one info object, passing
 * it to two view data objects.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using System.Collections.Generic;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.MsrCevm
{
    /// <summary>
    /// Base view data of measurement MsrCEVM
    /// </summary>
    class MsrCevmViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MsrCevmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// initialization
        /// </summary>
        protected override void Initialize()
        {
            // Base setup runs first, so the builders' assignments replace any panel property value
            // it may have set.
            base.Initialize();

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
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary);
            // Restricts the mechanical attenuation step choices to Auto and Manual.
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", new List<object>
            {
                MechAttenStep.Auto,
                MechAttenStep.Manual
            });
            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add(string.Empty, string.Empty);
            // Span and both center-frequency step keys are hidden on the frequency panel.
            info.VisibleState.Add(KeyNames.Span, false);
            info.VisibleState.Add(KeyNames.CenterFrequencyStep, false);
            info.VisibleState.Add(KeyNames.CenterFrequencyStepState, false);
            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            ValuesInfo info = new ValuesInfo();
            // External gain is shown read-only on the input/output panel.
            info.ReadOnlyState.Add(KeyNames.ExtGainDb, true);
            InputOutput = new InputOutputViewData(Measurement, info, ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.VisibleState.Add(KeyNames.Dialog, true);
            MeasSetupViewData measSetup = new MeasSetupViewData(Measurement, info, ServiceContext);

            // Global view data is built from the same info, so the Dialog visibility applies to it
            // too; it is merged before the measurement-standard entries are added, and MeasSetup
            // is assigned only once everything is in place.
            measSetup.Merge(new GlobalViewData(Measurement, info, ServiceContext));
            MsrMeasStandardViewData.AddMeasStandardViewData(measSetup, false);
            MeasSetup = measSetup;
        }

        protected override void AddSweepViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Sweep/Measure is backed by the continuous-mode key, while Restart and Pause are
            // mapped to null rather than to a data key.
            info.KeyMap.Add(KeyNames.SweepMeasure, KeyNames.ContinuousMode);
            info.KeyMap.Add(KeyNames.Restart, null);
            info.KeyMap.Add(KeyNames.Pause, null);
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Meas bar keys are redirected to other data keys, e.g. center frequency to its UI key
            // and IF gain state to the IF-path-selectable key; Pause is unmapped and the NFE
            // annotation is excluded.
            info.KeyMap.Add(KeyNames.CenterFrequency, KeyNames.CenterFrequencyUI);
            info.MiscItems.Add("UsingGateState", true);
            info.KeyMap.Add(KeyNames.MechanicalAttenWithoutAuto, KeyNames.MechanicalAtten);
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add(KeyNames.IfGainState, DataKeyConstants.IfPathSelectable);
            info.KeyMap.Add(KeyNames.Pause, null);
            info.ExcludeKeys.Add(KeyNames.NfeAnnotation);

            // Runs before the constructor, so whatever it adds to info is already there when info
            // is passed to MeasBarViewData.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);
            MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }

        private void AddDisplayViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Display gets an empty info, so no keys are remapped, hidden or excluded.
            Display = new DisplayViewData(Measurement, info, ServiceContext);
        }        
    }
}
