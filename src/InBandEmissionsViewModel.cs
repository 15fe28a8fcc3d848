/*
 * Assembles the view model tree for an in-band emissions measurement, with the subclass supplying
 * the spectrum, envelope and metric results, the amplitude panel and two marker factories.
 * Initialize numbers the results 1 to 4 and groups them into the "RF Spectrum" and "RF Envelope"
 * result views and the "Gate" view. It then adds the hardkey panels, the measurement bar and the
 * block diagram, and ends by recalling the user view state. Overridable hooks let a subclass
 * extend the gate view key map, the X scale panel values and the marker X labels.
 */
#region

using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.SaveRecall;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;

#endregion

// ReSharper disable CheckNamespace
namespace Xsa.Presentation
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Subclasses must call Initialize, because the constructor does no setup of its own.
    /// </summary>
    public abstract class InBandEmissionsViewModel : MeasurementViewModelBaseEx
    {
        protected abstract InBandEmissionsSpectrumViewModel GetSpectrumResult();
        protected abstract InBandEmissionsEnvelopeViewModel GetEnvelopeResult();
        protected abstract ResultViewModelEx GetMetricResult();
        protected abstract void AddAmplitudeHardkeyPanel();
        protected abstract MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory();
        protected abstract MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory();

        public InBandEmissionsViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {

        }

        protected void Initialize()
        {
            base.Initialize();

            // TimeSpan(days, hours, minutes, seconds, milliseconds) gives an interval of 25
            // milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            var envelopeVM = GetEnvelopeResult();
            // The result numbers are envelope 1, spectrum 2, metric 3 and, further down, gate view
            // 4.
            envelopeVM.ResultNumber = 1;
            AddChild(envelopeVM, allowDuplicates: true);

            var spectrumVM = GetSpectrumResult();
            spectrumVM.ResultNumber = 2;
            AddChild(spectrumVM, allowDuplicates: true);

            // This one metric instance is added once here and then reused in both result sets and
            // in the gate view.
            var metricVM = GetMetricResult();
            metricVM.ResultNumber = 3;
            AddChild(metricVM, allowDuplicates: true);

            // Pairs generic view key names with this measurement's data names; for example
            // "XStart" goes with "GateViewStartTime" and "XLength" with "GateViewSweepTime".
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("XStart", "GateViewStartTime");
            valuesInfo.KeyMap.Add("XLength", "GateViewSweepTime");
            valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

            // The hook runs before the gate view model is built, so any keys a subclass adds are
            // present in the ValuesInfo that the gate view receives.
            SetSpecificGateViewInfo(valuesInfo);
            //Gate Time
            var gateViewVm = new InBandEmissionsGateViewViewModel(ViewData, valuesInfo, this, ViewLocator.CreateChild("GateView"), ServiceContext);
            gateViewVm.ResultNumber = 4;
            AddChild(gateViewVm, allowDuplicates: true);

            //Spectrum Power
            var resultSet1 = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("RF Spectrum"), ServiceContext);
            resultSet1.SetName("RF Spectrum");
            resultSet1.SetLayoutFromText("[V [L 0.5] [L 0.5]]");
            // The spectrum and metric results are shown together here, and the envelope and metric
            // results share the next set in the same layout.
            resultSet1.SetResults(new List<ResultViewModelEx> { spectrumVM, metricVM });
            AddResultView(resultSet1);
            
            //Envelope Power
            var resultSet4 = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("RF Envelope"), ServiceContext);
            resultSet4.SetName("RF Envelope");
            resultSet4.SetLayoutFromText("[V [L 0.5] [L 0.5]]");
            resultSet4.SetResults(new List<ResultViewModelEx> { envelopeVM, metricVM });
            AddResultView(resultSet4);

            AddGateView(gateViewVm, spectrumVM, metricVM, "Gate");
            //Add HK Panels
            AddHardkeyPanels();

            //Add Annotations
            AddAnnotationPanel();

            //Add BlockDiagram
            AddBlockDiagram();

            // Runs last, after every child, result view and panel above has been added.
            RecallUserViewState();
        }

        /// <summary>
        /// Hook for subclasses to add measurement-specific gate view keys; it does nothing by
        /// default.
        /// </summary>
        protected virtual void SetSpecificGateViewInfo(ValuesInfo info)
        {
        }

        protected void AddBlockDiagram()
        {
            var blockDiagram = new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true, true, true, true);
            AddChild(blockDiagram, allowDuplicates: true);
        }

        protected void AddSweepHardkeyPanel()
        {
            // Both sub-panels are stored in ViewData.Sweep.ValuesInfo.ViewModels under fixed keys
            // before the sweep hardkey panel is created from that same ViewData.Sweep.
            var sweepConfig = new SweepConfigPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild(SoftpanelResources.SweepConfig), ServiceContext);
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", sweepConfig);
            var xScaleValueInfo = CreatXScalePanelValueInfo();
            var sweepXScale = new InBandEmissionsXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild(SoftpanelResources.XScale), ServiceContext, xScaleValueInfo);
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepXScaleVM", sweepXScale);

            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext), allowDuplicates: true);
        }

        /// <summary>
        /// Hook whose default returns an empty ValuesInfo, so the X scale panel gets no extra
        /// entries unless a subclass overrides it.
        /// </summary>
        protected virtual ValuesInfo CreatXScalePanelValueInfo()
        {
            return new ValuesInfo();
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext), allowDuplicates: true);
        }
        protected void AddInputOutputHardkeyPanel()
        {
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext), allowDuplicates: true);
        }
        protected void AddTraceDetectorHardkeyPanel()
        {
            // Maps the trace data keys the trace hardkey view data manager looks up.
            var traceEnumInfo = new ValuesInfo();
            traceEnumInfo.KeyMap.Add("TraceTypeArray", "Trace Type");
            traceEnumInfo.KeyMap.Add("Detector", "Detector");
            traceEnumInfo.KeyMap.Add("Detector Auto", "Detector Auto");

            // Display labels for the four trace types offered: clear and write, trace average, max
            // hold and min hold.
            var traceTypeLabels = new Dictionary<object, LabelProvider>
            {
                {TraceType.WriteData, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite }},
                {TraceType.AverageMean, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceTraceAverage }},
                {TraceType.AverageMax, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold }},
                {TraceType.AverageMin, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceMinHold }}
            };
            // Stored under "TraceTypeLabels" in the ValuesInfo passed to the manager below.
            traceEnumInfo.EnumTypeDictionary.Add("TraceTypeLabels", traceTypeLabels);

            var traceViewDataManager = new TraceHardkeyViewDataManager(this.Measurement, traceEnumInfo, ServiceContext);

            // Control labels per trace type, so the restart action reads, for example, "Restart
            // Max Hold" when AverageMax is selected.
            var controlLabel = new Dictionary<object, Func<string>>
            {
                { TraceType.WriteData, SoftpanelResources.Methods.ClearAndWrite },
                { TraceType.AverageMean, SoftpanelResources.Methods.RestartAveraging },
                { TraceType.AverageMax, SoftpanelResources.Methods.RestartMaxHold },
                { TraceType.AverageMin, SoftpanelResources.Methods.RestartMinHold }
            };

            // Control and detector view data are created for trace 1 only.
            traceViewDataManager.CreateTraceControlViewData(1, controlLabel);
            traceViewDataManager.CreateDetectorViewData(1, null, false);
            var hardkeyPanelViewModel = new SingleTraceDetectorHardkeyPanelViewModelNew(traceViewDataManager, this, ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(hardkeyPanelViewModel, allowDuplicates: true);
        }
        protected virtual void AddAnnotationPanel()
        {
            AddChild(new InBandEmissionsMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext), allowDuplicates: true);
        }
        /// <summary>
        /// Sets the order in which the hardkey panels are added as children, with the amplitude
        /// panel supplied by the subclass.
        /// </summary>
        protected void AddHardkeyPanels()
        {
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddTraceDetectorHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddInputOutputHardkeyPanel();
        }
        protected void AddFrequencyHardkeyPanel()
        {
            var freqChPanel = new BluetoothFrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext);
            ((ViewModelBase)freqChPanel).Name.GetFunction = () => SoftpanelResources.FreqChannelTitle;
            AddChild(freqChPanel, allowDuplicates: true);
        }

        protected void AddMarkerHardkeyPanel()
        {
            var markerModeFactory = CreateMarkerSettingsFactory();
            var markerPropertiesFactory = CreateMarkerPropertiesFactory();
            var peakSearchFactory = CreateMarkerPeakSearchFactory();
            var markerFunctionsFactory = CreateMarkerFunctionFactory();

            // The array order is mode, peak search, properties, functions, which differs from the
            // order the factories are created in.
            MarkerPanelFactoryBase[] factories = { markerModeFactory, peakSearchFactory, markerPropertiesFactory, markerFunctionsFactory };

            // The panel uses "SelectedMarker" and "MarkerState" as its keys and is given 12
            // markers.
            var markersHKVM = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext,
                factories, "SelectedMarker", "MarkerState", 12);

            AddChild(markersHKVM, true);

            // The peak search panel is created from the markers panel, so the markers panel must
            // exist first.
            var searchHKVM = markersHKVM.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch"));

            AddChild(searchHKVM, true);

            //Setup markerfunction start/stop visibility based on Band Span function
            MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblity(BluetoothEnums.MarkerFunctionType.BandSpan, 12, markerFunctionsFactory);

            // Marker X labels for the delta and trace types get their units from IsTraceTimeUnit,
            // applied to the "MarkerTraceEnum" data.
            MarkerUIDependencyUtilities.SetupMarkerXLabelWithTraceUnits(MarkerType.Delta, MarkerType.Trace,
                Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum"), markersHKVM, IsTraceTimeUnit);

            // Runs after the shared label setup, so a subclass override sees the fully built
            // markers panel.
            SetMarkerXLabel(markersHKVM);
        }

        protected virtual void SetMarkerXLabel(MarkersHardkeyPanelViewModel makerVM)
        {
        }


        /// <summary>
        /// Trace 1 gets frequency units and any other trace number gets time units; for example, 2
        /// and 0 both return TimeUnits.
        /// </summary>
        protected static Units IsTraceTimeUnit(int traceNumber)
        {
            return traceNumber == 1 ? UnitTerminations.FrequencyUnits : UnitTerminations.TimeUnits;
        }

        protected MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // Registers the data dictionary key each peak search action reads or triggers.
            var peakSearchFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            peakSearchFactory.RegisterMarkerXKey("MarkerXValue");
            peakSearchFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchFactory.RegisterNextPeakKey("NextPeakAction");
            peakSearchFactory.RegisterNextPeakRightKey("NextPeakRightAction");
            peakSearchFactory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            peakSearchFactory.RegisterMinimumPeakKey("MinSearchAction");
            peakSearchFactory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            // Uses the same "ZeroDeltaAction" key that the marker settings factory registers.
            peakSearchFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return peakSearchFactory;
        }

        protected MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // The marker modes offered are Position, Delta and Trace, with Trace registered as the
            // default.
            var markerModeFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            var markerTypes = new List<object> { MarkerType.Position, MarkerType.Delta, MarkerType.Trace };
            markerModeFactory.RegisterMarkerModeKey("MarkerTypeEnum", markerTypes, MarkerType.Trace);
            markerModeFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            markerModeFactory.RegisterMarkerXKey("MarkerXValue");
            markerModeFactory.RegisterAllMarkerOffKey("AllOffAction");
            markerModeFactory.RegisterMarkerCouplingKey("CoupleMarkers");
            return markerModeFactory;
        }

        protected void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext), allowDuplicates: true);
        }

        private void AddDisplayHardkeyPanel()
        {
            var trigInfo = new ValuesInfo();

            // The default display key map is filled into the new ValuesInfo before the display
            // panel is constructed with it.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(trigInfo, true, true);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, trigInfo, this, ViewLocator.CreateChild("Display"), ServiceContext), allowDuplicates: true);
        }

        private void AddMeasSetupHardkeyPanel()
        {
            AddChild(new InBandEmissionsMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext), allowDuplicates: true);
        }

       

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save offers a waveform file but no ADM unit.
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, hasAdmUnitToSave: false, hasWfmFileToSave: true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            // Recall mirrors save, offering a waveform file but no ADM unit.
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, hasAdmUnitToRecall: false, hasWfmFileToRecall: true);
        }

    }
}
