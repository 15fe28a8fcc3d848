/*
 * Assembles every settings panel for the Rtsa measurement. Initialize runs the base setup and then
 * calls one builder per panel in a fixed order. Each builder fills a fresh ValuesInfo with key
 * renames, label overrides, hidden entries and extra items, then constructs that panel's view data
 * and assigns it to the matching property. Some panels depend on runtime data. The "Freq Mask
 * Trigger Available" flag decides whether the frequency-mask trigger source and its setup appear.
 * A platform database flag decides whether stream-mark view data is attached. The trigger source
 * drives the read-only state of two measurement-setup entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xsa.Presentation.SweptSA;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Presentation;


namespace Xsa.Presentation
{
    internal class RtsaViewData : SweptSharedViewData
    {
        public RtsaViewData(IMeasurementEx meas, ServiceContext serviceContext)
            : base(meas, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // The base setup runs first, and only then are the panels built and assigned.
            base.Initialize();

            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddInputOutputViewData();
            AddMeasSetupViewData();
            AddMeasBarViewData();
            AddTriggerViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddMiscViewData();
        }

        private void AddAmplitudeViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            // Starts from the default amplitude key map, then removes the preselector centre and
            // adjust keys so those entries are left out of this measurement's amplitude panel.
            Xsa.Presentation.Utils.AmplitudePanelUtils.AddDefaultKeyMapGpsa(vi, Measurement.DataDictionary);
            vi.KeyMap.Remove(PropertyNames.PreselectorCenter);
            vi.KeyMap.Remove(PropertyNames.PreselectorAdjust);

            AddRestofAmplitudeviewData(vi);
        }

        private void AddBwViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            // Both keys are required. RtsaBandwidthViewData.AddParameters returns without adding
            // anything when the key map is empty, and it looks up its RBW readout under "Rbw".
            vi.KeyMap.Add("RbwMode", "RbwMode");
            vi.KeyMap.Add("Rbw", "Resolution Band Width");

            RtsaBandwidthViewData vd = new RtsaBandwidthViewData(Measurement, vi, ServiceContext);
            this.BandWidth = vd;
        }

        private void AddDisplayViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            // One ValuesInfo is shared by the swept display and the two merged Rtsa and Pvt
            // display view data, so the result is a single display panel.
            SweptDisplayViewData vdDisplay = new SweptDisplayViewData(Measurement, vi, ServiceContext);
            vdDisplay.Merge(new RtsaDisplayViewData(Measurement, vi, ServiceContext));
			vdDisplay.Merge(new PvtDisplayViewData(Measurement, vi, ServiceContext));
            this.Display = vdDisplay;
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            vi.KeyMap.Add(PropertyNames.CenterFrequency, "Center Frequency UI");
            vi.KeyMap.Add(PropertyNames.StartFrequency, "Start Frequency UI");
            vi.KeyMap.Add(PropertyNames.StopFrequency, "Stop Frequency UI");
            vi.KeyMap.Add(PropertyNames.FullSpan, "FullSpanAction");
            // Span gets the span/acquisition-bandwidth label. The zero-span toggle is excluded
            // from the frequency panel entirely.
            vi.LabelFuncs.Add(PropertyNames.Span, SoftpanelResources.Methods.SpanAcqBW);
            vi.ExcludeKeys.Add("ZeroSpanBoolean");
            FrequencyViewData vd = new FrequencyViewData(Measurement, vi, ServiceContext);
            this.Frequency = vd;
        }

        private void AddMeasSetupViewData()
        {
            var vi = new ValuesInfo();
            // These measurement-setup entries are hidden for this measurement, including averaging
            // type, dither, noise-correction settings and video bandwidth.
            vi.VisibleState.Add("Average Type", false);
            vi.VisibleState.Add("Adc Dither", false);
            vi.VisibleState.Add("FftIFGain", false);
            vi.VisibleState.Add("NoiseCorrections", false);
            vi.VisibleState.Add("NoiseSourceType", false);
            vi.VisibleState.Add("NoiseSourceState", false);
            vi.VisibleState.Add("MeasSetupSummaryTable", false);
            vi.VisibleState.Add("Video Bandwidth", false);

            vi.KeyMap.Add(PropertyNames.SweepTime, "Sweep Time");
            vi.KeyMap.Add(PropertyNames.SweepTimeAuto, "Sweep Time Auto");
            vi.LabelFuncs.Add("Swept IF Gain", SoftpanelResources.Methods.IfGain);
            // Sweep time is labelled as acquisition time here, matching the label used on the
            // sweep panel.
            vi.LabelFuncs.Add(PropertyNames.SweepTime, SoftpanelResources.Methods.AcqTime);
            vi.LabelFuncs.Add(PropertyNames.AverageHoldTraceNote, SoftpanelResources.Methods.AverageHoldTraceNote);
            vi.LabelFuncs.Add(PropertyNames.CaptureTime, SoftpanelResources.Methods.CaptureTime);
            vi.LabelFuncs.Add(PropertyNames.CoupleTrigToNumTraces, SoftpanelResources.Methods.CoupleTrigToNumTraces);

            vi.LabelFuncs.Add(PropertyNames.AcqsPerTrigger, SoftpanelResources.Methods.AcqPerTrigger);
            vi.LabelFuncs.Add(PropertyNames.MaxCaptureTraces, SoftpanelResources.Methods.MaxTraces);

            // Both lookups may return null, so each modifier is registered only when the
            // parameters it watches exist. The capture-time rule also needs the coupling flag.
            var triggerSource = Data.SafeGetIfExists<IEnumParameter<TriggerSource>>("TriggerSource");
            var coupleTrigToNumTrace = Data.SafeGetIfExists<BooleanParameter>("CoupleTrigToNumTraces");

            //When `Trigger Source` changes, switch the readonly status of 'Acqs Per Trigger'
            if (triggerSource != null)
            {
                // Acqs Per Trigger is read-only exactly when the trigger source is Immediate, and
                // it is re-evaluated whenever the trigger source changes.
                vi.MiscItems.Add(PropertyNames.AcqsPerTrigger, new ValueModifier<ParamValue>(pv => pv.IsReadOnly = triggerSource.Value == TriggerSource.Immediate, triggerSource));

                if (coupleTrigToNumTrace != null)
                {
                    // Capture time is read-only only when the source is not Immediate and
                    // trigger-to-trace coupling is off. Video with coupling off makes it
                    // read-only. Video with coupling on, or any case with Immediate, leaves it
                    // editable.
                    vi.MiscItems.Add(PropertyNames.CaptureTime, new ValueModifier<ParamValue>(pv => pv.IsReadOnly = triggerSource.Value != TriggerSource.Immediate && !coupleTrigToNumTrace.Value, triggerSource, coupleTrigToNumTrace));
                }
            }
                        
            MeasSetup = new RtsaMeasSetupViewData(Measurement, vi, ServiceContext);
        }

        protected  override void AddTriggerViewData()
        {
            var vi = new ValuesInfo();
            // Both lookups are expected to succeed: the flag must exist, and the platform
            // Hashtable must hold a bool under DigBusWidebandAvail for the unboxing cast to work.
            bool availableFreqMaskTrigger = Data.SafeGet<IBooleanParameter>("Freq Mask Trigger Available").Value;
            Hashtable platformDatabase = (Hashtable)Data.SafeGet("PlatformDatabase");
            bool digBusWidebandAvail = (bool)platformDatabase["DigBusWidebandAvail"];

            //add trigger source
            Dictionary<object, LabelProvider> triggerSourceActivator = new Dictionary<object, LabelProvider>();
            // The keys of this dictionary are the trigger sources the panel offers. Video's label
            // provider also receives the Level label method.
            triggerSourceActivator.Add(TriggerSource.Immediate,
                                       new EnumLabelProvider(TriggerSource.Immediate));
            triggerSourceActivator.Add(TriggerSource.Video,
                                       new EnumLabelProvider(TriggerSource.Video, EnumDisplayNames.Methods.Level));
            triggerSourceActivator.Add(TriggerSource.Ext1,
                                       new EnumLabelProvider(TriggerSource.Ext1));
            triggerSourceActivator.Add(TriggerSource.Ext2,
                                       new EnumLabelProvider(TriggerSource.Ext2));
            triggerSourceActivator.Add(TriggerSource.RFBurst,
                                       new EnumLabelProvider(TriggerSource.RFBurst));
            triggerSourceActivator.Add(TriggerSource.LineAc,
                                       new EnumLabelProvider(TriggerSource.LineAc));
            triggerSourceActivator.Add(TriggerSource.AmPmPower,
                                       new EnumLabelProvider(TriggerSource.AmPmPower));
            if (availableFreqMaskTrigger)
            {
                // The frequency-mask source is offered only when the measurement reports it as
                // available.
                triggerSourceActivator.Add(TriggerSource.FrequencyMask,
                                           new EnumLabelProvider(TriggerSource.FrequencyMask));
            }
            vi.MiscItems.Add(PropertyNames.TriggerSource, triggerSourceActivator);
            vi.LabelFuncs.Add(PropertyNames.LevelTrigger, SoftpanelResources.Methods.Level);

            // Supplies the default periodic-sync source list and the three RF-burst keys that
            // periodic sync settings expose.
            vi.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
            vi.MiscItems.Add("PeriodicRfBurstItems", new List<string>
                                                         {
                                                             PropertyNames.PeriodicRfBurstAbsoluteTrigLevel,
                                                             PropertyNames.PeriodicRfBurstTrigDelay,
                                                             PropertyNames.PeriodicRfBurstTrigSlope
                                                         });
            // Hides gate, frame-sync holdoff, automatic trigger time and the zero-span delay
            // compensation entries for this measurement.
            vi.VisibleState.Add(PropertyNames.GateFrameSyncHoldoff, false);
            vi.VisibleState.Add(PropertyNames.GateFrameSyncHoldoffState, false);
            vi.VisibleState.Add("Automatic Trigger Time", false);
            vi.VisibleState.Add("External1 Trigger Zero Span Delay Comp", false);
            vi.VisibleState.Add("External2 Trigger Zero Span Delay Comp", false);
            vi.VisibleState.Add("RFBurst Trigger Zero Span Delay Comp", false);
            vi.VisibleState.Add(PropertyNames.GateSource, false);
            vi.VisibleState.Add("GateSettings", false);

            if (availableFreqMaskTrigger)
            {
                // FmtSetup is made explicitly visible only when the frequency-mask trigger exists.
                // Otherwise no visibility entry is added for it.
                vi.VisibleState.Add(PropertyNames.FmtSetup, true);
            }
            // The trigger view data and its periodic-sync part are built from the same ValuesInfo,
            // so they see the same keys and items.
            var vd = new TriggerViewData(Measurement, vi, ServiceContext, true)
            {
                PeriodicSyncViewData = new PeriodicSyncViewData(Measurement, vi, ServiceContext),
                
            };
            if (digBusWidebandAvail)
            {
                // Stream-mark settings are attached only when the platform reports wideband
                // digital bus support.
                vd.StreamMarkViewData = new StreamMarkViewData(Measurement, vi, ServiceContext);
            }
            Trigger = vd;
        }

        protected override void AddSweepViewData()
        {
            var vi = new ValuesInfo();
            // Sweep time is mapped and relabelled the same way as on the measurement-setup panel.
            vi.KeyMap.Add(PropertyNames.SweepTime, "Sweep Time");
            vi.KeyMap.Add(PropertyNames.SweepTimeAuto, "Sweep Time Auto");
            vi.KeyMap.Add(PropertyNames.SweepMeasure, "Continuous Mode");
            // Restart and Pause are kept in the key map but given a null target.
            vi.KeyMap.Add(PropertyNames.Restart, null);
            vi.KeyMap.Add(PropertyNames.Pause, null);
            vi.KeyMap.Add(PropertyNames.SweepPoints, "Sweep Points");
            vi.LabelFuncs.Add(PropertyNames.SweepTime, SoftpanelResources.Methods.AcqTime);

            // The X-scale keys are mapped onto the Pvt X-axis parameters. Reference and
            // per-division values are given time units, so entries like 10 ms parse as times.
            vi.KeyMap.Add(PropertyNames.XScaleRef, "PvtXRefValue");
            vi.KeyMap.Add(PropertyNames.XScalePerDiv, "PvtXScalePerDiv");
            vi.KeyMap.Add(PropertyNames.XScaleRefPos, "PvtXRefPosition");
            vi.KeyMap.Add(PropertyNames.XScaleAuto, "PvtXAutoScale");
            vi.MiscItems.Add(PropertyNames.XScaleRef, UnitTerminations.TimeTerminations);
            vi.MiscItems.Add(PropertyNames.XScalePerDiv, UnitTerminations.TimeTerminations);

            // The sweep view data adds the pause/resume entry on top of the common sweep controls.
            Sweep = new RtsaSweepViewData(Measurement, vi, ServiceContext);
        }


        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // Builds the input/output panel from an empty ValuesInfo and passes readOnlyState
            // through, which defaults to true.
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), false, false, false);
        }
    }
}
