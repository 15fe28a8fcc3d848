/*
 * Builds the view data for the Spot Frequency measurement, which is the groups of values that each
 * settings panel binds to. Initialize runs the base setup and then each Add method in a fixed
 * order. Each Add method fills a ValuesInfo, whose KeyMap pairs view keys with names and whose
 * LabelFuncs replace labels. It then passes that ValuesInfo to a group view data object and stores
 * the result in a property such as Frequency, Amplitude, MeasSetup or MeasBar.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.SpotFrequency;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using MeasCore;
using Xsa.Presentation.Utils;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Presentation;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.SpotFrequency
{
    internal class SpotFreqViewData : MeasurementViewDataEx
    {
        public SpotFreqViewData(IMeasurementEx measurement, ValuesInfo info, ServiceContext serviceContext)
            : base(measurement, info, serviceContext)
        {

        }

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddTriggerViewData();
            AddAmplitudeViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddMeasBarViewData();
            // Passes true, the same value as the override's default, so the input/output group is
            // built read-only.
            AddInputOutputViewData(true);
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.KeyMap.Add("SignalTrackState", "SignalTracking");
            info.KeyMap.Add("AutoTune", "AutoTuneAction");
            info.KeyMap.Add("TrackingSpan", "TrackingSpan");
            info.KeyMap.Add("TrackingSpanAuto", "TrackingSpanAuto");
            info.KeyMap.Add("TrackingAccuracy", "TrackingAccuracy");

            // The center frequency and signal tracking keys get carrier-frequency and
            // signal-tracking labels from the resource catalog.
            info.LabelFuncs.Add("CenterFrequency", () => SoftpanelResources.Methods.CarrierFrequency());
            info.LabelFuncs.Add("SignalTrackState", () => SoftpanelResources.Methods.SignalTracking());

            FrequencyViewData freqViewData = new FrequencyViewData(Measurement, info, ServiceContext);

            this.Frequency = freqViewData;
        }

        /// <summary>
        /// Overrides the base trigger setup so that only the basic trigger group is created.
        /// </summary>
        protected override void AddTriggerViewData()
        {
            AddBasicTriggerViewData();
        }

        private void AddAmplitudeViewData()
        {
            ValuesInfo ampInfo = new ValuesInfo();
            // Reference level, scale per division and auto scaling point at the phase-noise Y-axis
            // names. AddDefaultKeyMap is called afterwards with the same info and the
            // measurement's data dictionary.
            ampInfo.KeyMap.Add("ReferenceLevel", NameStrings.PhaseNoiseYRefValue);
            ampInfo.KeyMap.Add("ScalePerDivision", NameStrings.PhaseNoiseScalePerDiv);
            ampInfo.KeyMap.Add("YAutoScaling", NameStrings.AutoScalingSSB);
            AmplitudePanelUtils.AddDefaultKeyMap(ampInfo, this.Measurement.DataDictionary, true);
            // Limits the mechanical attenuation step enum to the two listed values.
            List<object> mechAttenSteps = new List<object>();
            mechAttenSteps.Add(MechAttenStep.Ch);
            mechAttenSteps.Add(MechAttenStep.Fixed);
            ampInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenSteps);
            // The reference level units can only be set after this group exists, because the value
            // is looked up through AmplitudeViewData and cast to NumericParamValue.
            this.Amplitude = new AmplitudeViewData(Measurement, ampInfo, ServiceContext);
            ((NumericParamValue)this.Amplitude["ReferenceLevel"]).Units = Units.NoUnits;
        }

        private void AddMeasSetupViewData()
        {
            // The spot-frequency setup group gets no ValuesInfo, and the advanced setup group is
            // merged into it so that one MeasSetup holds both.
            SpotFreqMeasSetupViewData measSetupViewData = new SpotFreqMeasSetupViewData(Measurement, null, ServiceContext);
            measSetupViewData.Merge(new MeasSetupAdvancedViewData(Measurement, null, ServiceContext), null, null);
            this.MeasSetup = measSetupViewData;
        }

        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // Uses an empty ValuesInfo and passes false for the three remaining flags.
            this.InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), false, false, false);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo measBarInfo = new ValuesInfo();
            // The measurement bar repeats the frequency group's carrier-frequency and
            // signal-tracking keys and labels, and adds shorter labels for their annotations.
            measBarInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            measBarInfo.LabelFuncs.Add("CenterFrequency", () => SoftpanelResources.Methods.CarrierFrequency());
            measBarInfo.LabelFuncs.Add("CenterFrequencyAnnotationKey", () => SoftpanelResources.Methods.CarrierFreq());

            measBarInfo.KeyMap.Add("SignalTrackState", "SignalTracking");
            measBarInfo.LabelFuncs.Add("SignalTrackState", () => SoftpanelResources.Methods.SignalTracking());
            measBarInfo.LabelFuncs.Add("SigTrackAnnotation", () => SoftpanelResources.Methods.SigTracking());

            measBarInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            measBarInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            measBarInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            measBarInfo.KeyMap.Add("IfGainState", "IfPathSelectable");

            measBarInfo.KeyMap.Add("Pause", null);

            // Both sig-ID visibility flags are passed as false.
            InputExtViewData.AddSigIdVisibleState(measBarInfo, false, false);

            MeasBarViewData measBarViewData = new MeasBarViewData(Measurement, measBarInfo, ServiceContext);
            this.MeasBar = measBarViewData;
        }

        private void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }
    }
}
