/*
 * Builds the generic monitor spectrum screen and serves as the base for the Bluetooth, LTE,
 * phase-noise and WCDMA variants. Initialize first runs the framework setup and sets a 25 ms
 * interval. It then builds a key map from view names to measurement setting names, creates the
 * trace result views and, when zero span is available, a gate view. Last it adds the hardkey
 * panels, the measurement bar and the block diagram. Subclasses assign ViewData before calling
 * this Initialize and change the build through virtual hooks such as CreateValuesInfo,
 * AddResultsViews, AddMeasSetupHardkeyPanel and AddAnnotationPanel. The marker panel is assembled
 * from four factories that share the measurement's data dictionary and common key names such as
 * MarkerXValue.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using DisplayTraceType = Agilent.SA.Measurements.TraceType;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
using MonitorSpectrumMarkerFunctionType = Agilent.SA.Measurements.MonitorSpectrum.MarkerFunctionType;
using NameStrings = Agilent.SA.Measurements.MonitorSpectrum.NameStrings;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    // ****************************************************************************
    public class MonitorSpectrumViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Setup runs only when this exact class is constructed. Subclass constructors call their
        /// own Initialize, which assigns ViewData first and then reaches this class's Initialize
        /// through base.Initialize().
        /// </summary>
        public MonitorSpectrumViewModel(IMeasurementEx measurement, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (GetType() == typeof(MonitorSpectrumViewModel))
            {
                Initialize();
            }
        }

        // ****************************************************************************
        protected void Initialize()
        {
            // Framework setup comes first; everything below expects ViewData to be assigned
            // already.
            base.Initialize();
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            // Maps the gate view's generic axis names to measurement settings. The Y axis uses the
            // same reference and scale settings as the spectrum, and the X axis starts at
            // GateViewStartTime and spans GateViewSweepTime.
            var gateViewValuesInfo = new ValuesInfo();
            gateViewValuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            gateViewValuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            gateViewValuesInfo.KeyMap.Add("XStart", "GateViewStartTime");
            gateViewValuesInfo.KeyMap.Add("XLength", "GateViewSweepTime");
            gateViewValuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
            //no auto scale for Mon-RF
            gateViewValuesInfo.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);

            // The order matters: the values info must exist before the trace views that consume
            // it, and the results views are added before the panels and diagrams.
            var info = CreateValuesInfo();
            AddResultsViews(info, gateViewValuesInfo);
            AddPanelsAndDiagrams();
        }

        /// <summary>
        /// Each KeyMap entry pairs a view-side name (left) with a measurement setting name (right).
        /// SweepTypeHw and SweepType both point to MeasSweepTypeUI. Subclasses call this and add to
        /// the result, as the phase-noise variant does with a label.
        /// </summary>
        protected virtual ValuesInfo CreateValuesInfo()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            info.KeyMap.Add("ViewSpan", "Span");
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            info.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            info.KeyMap.Add("SweepTime", "Sweep Time");
            info.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            info.KeyMap.Add("SweepPoints", "Sweep Points");
            info.KeyMap.Add("SweepTypeHw", "MeasSweepTypeUI");
            info.KeyMap.Add("SweepType", "MeasSweepTypeUI");
            info.KeyMap.Add("Detector", NameStrings.DetectorArray);
            info.KeyMap.Add("TraceUpdateArray", NameStrings.TraceUpdateArray);
            info.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
            info.KeyMap.Add("InputZ", "Impedance");
            // Adds the modifiers that make sweep time read-only, based on the measurement's Data.
            SweepPanelUtils.AddSweepTimeReadOnlyModifiers(info, Data);
            return info;
        }

        /// <summary>
        /// The trace model is registered as a child before it is wrapped in the Normal view. The
        /// gate view reuses that same trace model, so both show one trace source.
        /// </summary>
        protected virtual void AddResultsViews(ValuesInfo info, ValuesInfo gateViewInfo)
        {
            var traceModel = CreateTraceResultViewModel(info);
            AddChild(traceModel);

            var normalView = new SingleResultMetricsViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            normalView.SetName("Normal");
            normalView.SetResults(new List<ResultViewModelEx> { traceModel });
            AddResultView(normalView);


            if (IoUtils.ZeroSpanAvailable())
            {
                var gateViewResult = new MonGateViewViewModel(ViewData, gateViewInfo, this, ViewLocator.CreateChild("GateView"), ServiceContext);
                // The gate view gets result number 9 and the spectrum trace gets 1 (see
                // CreateTraceResultViewModel).
                gateViewResult.ResultNumber = 9;
                AddChild(gateViewResult);
                AddGateView(gateViewResult, traceModel, "Gate");
            }
        }

        /// <summary>
        /// Hook for supplying a different trace result view model. Whatever is returned becomes
        /// result number 1 and is used by both the Normal view and the gate view.
        /// </summary>
        protected virtual MonitorSpectrumTraceResultViewModel CreateTraceResultViewModel(ValuesInfo info)
        {
            var traceModel = new MonitorSpectrumTraceResultViewModel(ViewData, info, this, ViewLocator.CreateChild("Graph"), ServiceContext);
            traceModel.ResultNumber = 1;
            return traceModel;
        }

        /// <summary>
        /// Hardkey panels come first, then the annotation (measurement bar) and then the block
        /// diagram. The latter two are virtual or replaceable per variant.
        /// </summary>
        protected virtual void AddPanelsAndDiagrams()
        {
            AddHardkeyPanels();
            AddAnnotationPanel();
            AddBlockDiagram();
        }

        // ****************************************************************************
        protected virtual void AddAnnotationPanel()
        {
            // The InstanceToken flag is passed when creating the locator child, as the Bluetooth
            // and LTE bars also do.
            var measBarViewModel = new MonMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", Keysight.XFramework.Common.LocatorTokenFlags.InstanceToken), ServiceContext);
            AddChild(measBarViewModel);
        }

        protected void AddBlockDiagram()
        {
            var blockDiagramViewModel = new SweptBlockDiagramSelector(
                ViewData,
                this,
                ViewLocator.CreateChild("BlockDiagram"),
                ServiceContext,
                true,
                true,
                true,
                true);
            AddChild(blockDiagramViewModel);
        }

        // ****************************************************************************
        private void AddHardkeyPanels()
        {
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddTraceDetectorHardkeyPanel();
            AddInputOutputHardkeyPanel();
        }


        // ****************************************************************************
        private void AddMarkerHardkeyPanel()
        {
            //Create a marker mode settings panel
            var markerSettingsFactory = CreateMarkerSettingsFactory();

            //Create a marker props panel
            var markerPropertiesFactory = CreateMarkerPropertiesFactory();

            // All four marker factories take Measurement.DataDictionary and register the same
            // MarkerXValue key, so they act on the same marker X setting.
            var peakSearchFactory = CreateMarkerPeakSearchFactory();

            var functionsFactory = CreateMarkerFunctionsFactory();

            // The array order (settings, peak search, properties, functions) differs from the
            // creation order above. The array order is what the marker panel receives.
            var factories = new MarkerPanelFactoryBase[]
                 {
                     markerSettingsFactory, 
                     peakSearchFactory, 
                     markerPropertiesFactory, 
                     functionsFactory
                 };

            // SelectedMarker and MarkerState are the keys the panel uses for marker selection and
            // state. The value 12 passed here is also passed to SetupBandSpanRightLeftVisiblity
            // below, so the two calls use the same value.
            var markerHardkeyPanelViewModel = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker")
                , ServiceContext, factories, "SelectedMarker", "MarkerState", 12);
            markerHardkeyPanelViewModel.SetDefaultMarkerTraceBrushFunc();
            AddChild(markerHardkeyPanelViewModel);

            // The peak search panel is created from the marker panel, so it can only be added
            // after that panel exists.
            AddChild(markerHardkeyPanelViewModel.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));
            // Ties band span, left and right visibility to the ZSpan function type, using the
            // functions factory built above.
            MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblity(MonitorSpectrumMarkerFunctionType.ZSpan,
                12, functionsFactory);
            // Sets the common marker X label for the PeakAbsolute and PeakDelta marker types. The
            // two remaining arguments are null.
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(MarkerType.PeakAbsolute,
                MarkerType.PeakDelta, markerHardkeyPanelViewModel,
                null, null);
    }

        /// <summary>
        /// Offers four band functions: Off, Noise, Band and ZSpan. The list is registered against
        /// the measurement's marker function key together with the band span, left and right keys.
        /// </summary>
        private MarkerBandFunctionsPanelFactory CreateMarkerFunctionsFactory()
        {
            var functionsFactory = new MarkerBandFunctionsPanelFactory(Measurement.DataDictionary);
            functionsFactory.RegisterMarkerXKey("MarkerXValue");
            var bandTypes = new List<object>
            {
                MonitorSpectrumMarkerFunctionType.Off,
                MonitorSpectrumMarkerFunctionType.Noise,
                MonitorSpectrumMarkerFunctionType.Band,
                MonitorSpectrumMarkerFunctionType.ZSpan
            };
            functionsFactory.RegisterBandFunctionKey(NameStrings.MarkerFunctionType, bandTypes);
            functionsFactory.RegisterBandSpanKey(NameStrings.MarkerBandSpan);
            functionsFactory.RegisterBandLeftKey(NameStrings.MarkerBandLeft);
            functionsFactory.RegisterBandRightKey(NameStrings.MarkerBandRight);
            return functionsFactory;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // ZeroDeltaAction is also registered by the settings factory, so both panels trigger
            // the same delta reset action.
            var peakSearchFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            peakSearchFactory.RegisterMarkerXKey("MarkerXValue");
            peakSearchFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return peakSearchFactory;
        }

        /// <summary>
        /// Offers three marker modes: Normal, PeakAbsolute and PeakDelta. It also wires zero delta,
        /// all-markers-off and marker coupling actions to their measurement keys.
        /// </summary>
        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var markerSettingsPanelFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary,false);
            var markerTypes = new List<object>();
            markerTypes.Add(MarkerType.Normal);
            markerTypes.Add(MarkerType.PeakAbsolute);
            markerTypes.Add(MarkerType.PeakDelta);

            markerSettingsPanelFactory.RegisterMarkerModeKey("MarkerTypeEnum", markerTypes, MarkerType.PeakDelta);
            markerSettingsPanelFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            markerSettingsPanelFactory.RegisterMarkerXKey("MarkerXValue");
            markerSettingsPanelFactory.RegisterAllMarkerOffKey("AllOffAction");
            markerSettingsPanelFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            return markerSettingsPanelFactory;
        }

        /// <summary>
        /// Wires the reference marker, the marker X value and the trace that each marker is placed
        /// on.
        /// </summary>
        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var markerPropertiesFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            markerPropertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");
            markerPropertiesFactory.RegisterMarkerXKey("MarkerXValue");
            markerPropertiesFactory.RegisterMarkerTraceKey(NameStrings.MarkerIntTraceArray);
            return markerPropertiesFactory;
        }

        /// <summary>
        /// Builds the trace/detector hardkey panel. One ValuesInfo is passed to a
        /// TraceHardkeyViewDataManager, which creates the trace control and detector view data; the
        /// panel is then built over that manager. MonitorSpecMeasurement.TRACE_NUM sets both the
        /// number of traces and the number of detectors.
        /// </summary>
        protected virtual void AddTraceDetectorHardkeyPanel()
        {
            var numTraces = MonitorSpecMeasurement.TRACE_NUM;
            var info = new ValuesInfo();
            info.KeyMap.Add("SelectedTrace", NameStrings.SelectedTrace);
            info.KeyMap.Add("TraceViewBlank", "TraceViewBlank");
            info.EnumTypes.Add("TraceViewBlank", typeof(TraceViewBlank));

            var traceViewBlankEnumLabels = TraceDetectorUtils.GetTraceViewBlankEnumLabels();
            info.EnumTypeDictionary.Add("TraceViewBlank", traceViewBlankEnumLabels);

            info.KeyMap.Add("TraceUpdateArray", NameStrings.TraceUpdateArray);
            info.KeyMap.Add("TraceVisibleArray", NameStrings.TraceVisibleArray);
            info.KeyMap.Add("TraceTypeArray", NameStrings.TraceTypeArray);

            // The four trace types that get display labels. The same four also get reset labels
            // further down.
            info.EnumTypeDictionary.Add(
                "TraceTypeLabels",
                new Dictionary<Object, LabelProvider>
                {
                    {DisplayTraceType.ClearWrite, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite}},
                    {DisplayTraceType.Average, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceTraceAverage}},
                    {DisplayTraceType.MaxHold, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold}},
                    {DisplayTraceType.MinHold, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceMinHold}},
                });


            info.KeyMap.Add("ClearAllTracesAction", NameStrings.ClearAllTracesAction);
            info.KeyMap.Add("ClearAndWrite", "ClearAndWrite");
            info.KeyMap.Add("TouchSetting", "TouchSetting");

            info.VisibleState.Add("TraceSettingsTable", true);
            info.MiscItems.Add("NUM_TRACES", numTraces);
            // TraceIndexSync and the NUM_TRACES count travel to the data manager through
            // MiscItems.
            info.MiscItems.Add("TraceIndexSync", true);

            //Detector labels
            info.KeyMap.Add("DetectorArray", NameStrings.DetectorArray);
            info.KeyMap.Add("DetectorAutoArray", NameStrings.DetectorAutoArray);
            info.MiscItems.Add("NumDetectors", numTraces);

            //create data managers
            var hvm = new TraceHardkeyViewDataManager(Measurement, info, ServiceContext);
            // For each trace type, the label of the reset action, for example Average gives
            // Restart Averaging.
            var resetLabelFuncs = new Dictionary<object, Func<string>>
            {
                { DisplayTraceType.ClearWrite, SoftpanelResources.Methods.ClearAndWrite},
                { DisplayTraceType.Average, SoftpanelResources.Methods.RestartAveraging},
                { DisplayTraceType.MaxHold, SoftpanelResources.Methods.RestartMaxHold},
                { DisplayTraceType.MinHold, SoftpanelResources.Methods.RestartMinHold},
            };

            hvm.CreateTraceControlViewData(numTraces, resetLabelFuncs);

            // The detector labels are read from the DetectorArray entry of info, which must
            // already be in the KeyMap when this is called.
            var detectorLabels = TraceDetectorUtils.GetDetectorEnumLabels("DetectorArray", info, false);
            hvm.CreateDetectorViewData(numTraces, detectorLabels, false);

            //create panel view models
            var traceDetectorHardkeyPanelViewModel = new TraceDetHardkeyPanelViewModel(hvm, this, ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(traceDetectorHardkeyPanelViewModel);
        }

        protected void AddInputOutputHardkeyPanel()
        {
            // Built from the whole ViewData rather than from a sub-section like the other panels.
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
        }

        protected virtual void AddFrequencyHardkeyPanel()
        {
            // Default frequency panel. The Bluetooth variant overrides this to use its own panel
            // and title.
            var freqSettingsPanelViewModel = new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this,
                ViewLocator.CreateChild("Frequency"), ServiceContext);

            AddChild(freqSettingsPanelViewModel);
        }


        protected void AddAmplitudeHardkeyPanel()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this,
                ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        protected void AddSweepHardkeyPanel()
        {
            // The sweep config view model is registered in ViewData.Sweep.ValuesInfo under
            // SweepConfigVM before the sweep hardkey panel is built from that same ViewData.Sweep.
            SettingsPanelViewModelEx sweepConfigViewModel = new SweepConfigPanelViewModel(ViewData.Sweep, this,
                ViewLocator.CreateChild(SoftpanelResources.SweepConfig), ServiceContext);
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", sweepConfigViewModel);

            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this,
                ViewLocator.CreateChild("Sweep"), ServiceContext));
            
        }

        protected void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this,
                ViewLocator.CreateChild("Bandwidth"), ServiceContext));
        }

        protected void AddDisplayHardkeyPanel()
        {
            // The subclass hook fills info first. AddDefaultKeyMap then adds the standard display
            // keys before the panel is built.
            var info = new ValuesInfo();

            AddDisplaySpecificValuesInfo(info);

            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, true, true);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this,
                ViewLocator.CreateChild("Display"), ServiceContext));
        }
        
        /// <summary>
        /// Override in derived classes to configure the display hard key panel the way you like.
        /// </summary>
        protected virtual void AddDisplaySpecificValuesInfo(ValuesInfo info)
        {
        }

        /// <summary>
        /// Default measurement setup panel. The Bluetooth, LTE and WCDMA variants each replace it.
        /// </summary>
        protected virtual void AddMeasSetupHardkeyPanel()
        {
            AddChild(new MonitorSpectrumMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this,
                ViewLocator.CreateChild("Trigger"), ServiceContext));
        }

        /// <summary>
        /// Save and recall both act on ViewData, with the save-as or recall-as option disabled and
        /// file selection allowed.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(String childName)
        {
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, supportSaveAs: false, isFileSelectAllowed: true);
        }
        protected override RecallViewModel CreateRecallViewModel(String childName)
        {
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, supportRecallAs: false, isFileSelectAllowed: true);
        }
    }
}
