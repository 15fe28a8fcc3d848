/*
 * Assembles the spot frequency measurement's view model tree. Initialize first creates the shared
 * view data. It then attaches the hardkey panels, the input/output panel, the measurement bar and
 * the block diagram to this model. Next it builds four result view models numbered 1 to 4 and
 * arranges them into three named layouts that reuse the same instances. Most panels are built from
 * parts of the shared view data, but the bandwidth panel gets its own view data, and the marker,
 * peak search and trace panels take the measurement directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.SpotFrequency;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.SpotFrequency
{
    public class SpotFrequencyViewModel : MeasurementViewModelBaseEx
    {
        public SpotFrequencyViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(measurement, parent, locator, serviceContext)
        {
            // Exact type check: a subclass instance does not run Initialize from this constructor.
            if (GetType() == typeof(SpotFrequencyViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // ViewData has to be assigned before anything below, since every panel and result view
            // reads it; the value returned by GetInitialized becomes ViewData.
            ViewData = new SpotFreqViewData(base.Measurement, null, ServiceContext).GetInitialized();

            AddHardkeyPanels();
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput", LocatorTokenFlags.None), ServiceContext), true);
            AddMeasBar(ServiceContext);

            AddBlockDiagram();

            // 100 milliseconds: the TimeSpan arguments are days, hours, minutes, seconds and
            // milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 100);

            // The key map points the trace's ScalePerDivision and ReferenceLevel keys at the phase
            // noise scale and reference level names.
            var phaseNoiseInfo = new ValuesInfo();
            phaseNoiseInfo.KeyMap.Add("ScalePerDivision", NameStrings.PhaseNoiseScalePerDiv);
            phaseNoiseInfo.KeyMap.Add("ReferenceLevel", NameStrings.PhaseNoiseYRefValue);
            var phaseNoiseVm = new SpotFrequencyTraceViewModel(ViewData, phaseNoiseInfo, this, ViewLocator.CreateChild("Graph", LocatorTokenFlags.None), ServiceContext);
            // Result numbers: 1 phase noise trace, 2 delta trace, 3 metrics, 4 noise table.
            phaseNoiseVm.ResultNumber = 1;
            AddChild(phaseNoiseVm, true);

            var freqDeltaInfo = new ValuesInfo();
            freqDeltaInfo.KeyMap.Add("ScalePerDivision", NameStrings.FreqDeltaScalePerDiv);
            freqDeltaInfo.KeyMap.Add("ReferenceLevel", NameStrings.FreqDeltaYRefValue);
            var carrierMonitorVm = new SpotFrequencyMetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("Metrics", LocatorTokenFlags.None), ServiceContext);
            carrierMonitorVm.ResultNumber = 3;
            AddChild(carrierMonitorVm, true);

            // A fresh ValuesInfo carrying the frequency delta keys is the one handed to the delta
            // trace view model.
            freqDeltaInfo = new ValuesInfo();
            freqDeltaInfo.KeyMap.Add("ScalePerDivision", NameStrings.FreqDeltaScalePerDiv);
            freqDeltaInfo.KeyMap.Add("ReferenceLevel", NameStrings.FreqDeltaYRefValue);
            var freqDeltaVm = new SpotFrequencyTraceDeltaViewModel(ViewData, freqDeltaInfo, this, ViewLocator.CreateChild("DeltaTrace", LocatorTokenFlags.None), ServiceContext);
            freqDeltaVm.ResultNumber = 2;
            AddChild(freqDeltaVm, true);


            var phaseNoiseMarkerVm = new SpotFreqTableResultViewModel(ViewData, this, ViewLocator.CreateChild("NoiseTable", LocatorTokenFlags.None), ServiceContext);
            phaseNoiseMarkerVm.ResultNumber = 4;
            AddChild(phaseNoiseMarkerVm, true);

            // Graphical layout: the phase noise trace and the metrics result.
            var normalVm = new SpotFrequencyResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal", LocatorTokenFlags.None), ServiceContext);
            normalVm.SetName("Graphical");
            normalVm.SetResults(new List<ResultViewModelEx> { phaseNoiseVm, carrierMonitorVm });
            AddResultView(normalVm);

            // The Signal Track layout places the delta trace between the phase noise trace and the
            // metrics; the same view model objects appear in several layouts.
            var allTraceVm = new SpotFrequencyResultSigTrackViewModel(ViewData, this, ViewLocator.CreateChild("NormalDeltaTrace", LocatorTokenFlags.None), ServiceContext);
            allTraceVm.SetName("Signal Track");
            allTraceVm.SetResults(new List<ResultViewModelEx> { phaseNoiseVm, freqDeltaVm, carrierMonitorVm });
            AddResultView(allTraceVm);

            var noiseVm = new DualVerticalResultViewModel(ViewData, this, ViewLocator.CreateChild("Table", LocatorTokenFlags.None), ServiceContext);
            // SetSize receives 0.25 and 0.75, shares that add up to 1 for the layout's two parts.
            noiseVm.SetSize(.25, .75);
            noiseVm.SetName("Numerical");
            noiseVm.SetResults(new List<ResultViewModelEx> { phaseNoiseMarkerVm, phaseNoiseVm });
            AddResultView(noiseVm);

            // Runs last, once every child and result layout has been added.
            RecallUserViewState();
        }

        protected void AddMeasBar(ServiceContext serviceContext)
        {
            // The meas bar locator uses LocatorTokenFlags.Common, where the other children here
            // use None.
            var measBarVm = new SpotFreqMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Common), ServiceContext);
            AddChild(measBarVm, true);
        }

        protected void AddBlockDiagram()
        {
            var vm = new ToiBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram", LocatorTokenFlags.None), ServiceContext, false);
            AddChild(vm, true);
        }

        private void AddHardkeyPanels()
        {
            // Hardkey panels are added as children in this fixed order.
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTraceHardkeyPanel();
            AddMeasSetupHardkeyPanel();
        }

        private void AddFrequencyHardkeyPanel()
        {
            var hardkeyVm = new PhaseNoiseFreqHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency", LocatorTokenFlags.None), ServiceContext);
            AddChild(hardkeyVm, true);
        }

        private void AddAmplitudeHardkeyPanel()
        {
            // Casting Amplitude to AmplitudeViewData throws InvalidCastException if it is any
            // other type. The Y scale view model is stored in the amplitude view data's MiscItems
            // under AmplitudeYScaleVM before the amplitude panel is built from that same view
            // data, so it is already present when that panel is constructed.
            var yScaleVm = new Xsa.Presentation.Measurements.SpotFrequency.HardkeyPanels.Amplitude.SpotFreqYScalePanelVM(((AmplitudeViewData)ViewData.Amplitude).YScale, this, ViewLocator.CreateChild("YScale", LocatorTokenFlags.None), ServiceContext);
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", yScaleVm);

            var hardkeyVm = new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude", LocatorTokenFlags.None), ServiceContext);
            AddChild(hardkeyVm, true);
        }

        private void AddSweepHardkeyPanel()
        {
            var hardkeyVm = new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep", LocatorTokenFlags.None), ServiceContext);
            AddChild(hardkeyVm, true);
        }

        private void AddBwHardkeyPanel()
        {
            // The bandwidth panel uses its own SpotFrequencyBwViewData, built from the measurement
            // with this key map, rather than the shared ViewData.
            var info = new ValuesInfo();
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            info.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            info.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            info.KeyMap.Add("VbwRbwRatio", NameStrings.VbwRbwRatio);
            info.KeyMap.Add("VbwRbwRatioMode", NameStrings.VbwRbwRatioAuto);

            // RBW, VBW and their auto modes are marked read-only; the VBW/RBW ratio and its auto
            // mode have no entry here.
            info.ReadOnlyState.Add("Rbw", true);
            info.ReadOnlyState.Add("RbwMode", true);
            info.ReadOnlyState.Add("Vbw", true);
            info.ReadOnlyState.Add("VbwMode", true);

            var viewData = new SpotFrequencyBwViewData(Measurement, info, ServiceContext);
            var hardkeyVm = new SpotFrequencyBwHardkeyPanelViewModel(viewData, this, ViewLocator.CreateChild("Bandwidth", LocatorTokenFlags.None), ServiceContext);
            AddChild(hardkeyVm, true);
        }


        private void AddDisplayHardkeyPanel()
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            // The default display key map is written into valuesInfo before the panel is
            // constructed with it.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, false, true);

            var hardkeyVm = new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this, ViewLocator.CreateChild("Display", LocatorTokenFlags.None), ServiceContext);
            AddChild(hardkeyVm, true);
        }

        protected void AddTriggerHardkeyPanel()
        {
            var hardkeyVm = new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger", LocatorTokenFlags.None), ServiceContext);
            AddChild(hardkeyVm, true);
        }

        private void AddMarkerHardkeyPanel()
        {
            // Marker is a blank panel that carries only its title; a separate peak search panel
            // follows. Both take the measurement, not the view data.
            var markerVm = new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker", LocatorTokenFlags.None), ServiceContext, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Marker);
            AddChild(markerVm, true);

            var peakSearchVm = new PeakSearchHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("PeakSearch", LocatorTokenFlags.None), ServiceContext);
            AddChild(peakSearchVm, true);
        }

        private void AddTraceHardkeyPanel()
        {
            // Trace likewise gets a blank titled panel built from the measurement.
            var traceVm = new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace", LocatorTokenFlags.None), ServiceContext, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Trace);
            AddChild(traceVm, true);
        }

        private void AddMeasSetupHardkeyPanel()
        {
            var hardkeyVm = new SpotFreqMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext);
            AddChild(hardkeyVm, true);
        }

        /// <summary>
        /// The save view model is created under a child locator with the given name, uses the
        /// shared ViewData, and passes false and true as its last two arguments.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            // Recall mirrors the save override, with the same view data and flags.
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }
    }
}
