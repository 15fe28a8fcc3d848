/*
 * Builds the view-model tree for a log-plot measurement. It creates the shared view data first,
 * then the hardkey panels, measurement bar and block diagram, then four result view models (graph,
 * decade table, marker table, spur table). Those results are grouped into four named result
 * layouts, and the user's saved view state is recalled last. Every child receives the same
 * ViewData and a child locator of this view model's locator. A nested converter turns the selected
 * marker's X value to and from text according to that marker's delta-marker scale: frequency,
 * octave or decade.
 */
using Agilent.SA.Measurements.LogPlot;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation.InterPlugin;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.LogPlot
{
    #region LogPlotViewModel
    /// <summary>
    /// Root view model of the log-plot measurement. It owns every hardkey panel and result view
    /// created below as a child, and it supplies the save and recall view models.
    /// </summary>
    public class LogPlotViewModel :
        MeasurementViewModelBaseEx
    {
        #region Constructor

        public LogPlotViewModel(IMeasurementEx theMeas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(theMeas, parent, locator, serviceContext)
        {
            // Initialize runs from here only when the runtime type is exactly LogPlotViewModel. A
            // derived class gets no automatic call and must run its own initialization.
            if (GetType() == typeof(LogPlotViewModel))
            {
                Initialize();
            }
            // Set after Initialize and for every type, derived ones included. The value is 25
            // milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);
        }

        #endregion

        #region Initialize

        protected void Initialize()
        {
            // The base setup runs first, and ViewData is assigned before any panel is built.
            // AddHardkeyPanels and the Add methods that follow read ViewData.Frequency,
            // ViewData.Sweep and the other sections, so moving this assignment later breaks them.
            base.Initialize();
            ViewData = new LogPlotViewData(this.Measurement, null, this.ServiceContext).GetInitialized();
            AddHardkeyPanels();
            AddMeasBar(this.ServiceContext);
            AddBlockDiagram();

            // A single ValuesInfo is shared by the graph and the marker table. It maps the
            // result's key names to data names, supplies label functions and units for the X start
            // and stop offsets, and records a default of true for trace annotation.
            ValuesInfo traceValuesInfo = new ValuesInfo();
            traceValuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            traceValuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            traceValuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            traceValuesInfo.KeyMap.Add("CarrierPower", NameStrings.CarrierPower);
            traceValuesInfo.KeyMap.Add("XStart", NameStrings.StartOffset);
            traceValuesInfo.KeyMap.Add("XStop", NameStrings.StopOffset);
            traceValuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
            traceValuesInfo.LabelFuncs.Add("XStart", SoftpanelResources.Methods.StartOffset);
            traceValuesInfo.LabelFuncs.Add("XStop", SoftpanelResources.Methods.StopOffset);
            // One frequency Units object is parsed once and attached to both the XStart and XStop
            // keys.
            Units frequencyUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            traceValuesInfo.Units.Add("XStart", frequencyUnits);
            traceValuesInfo.Units.Add("XStop", frequencyUnits);
            ((IDictionary<string, object>)traceValuesInfo.MiscItems).Add("TraceAnnotDefault", true);

            //GraphViewModel
            LogPlotTraceViewModel graph = new LogPlotTraceViewModel(ViewData, traceValuesInfo, this, this.ViewLocator.CreateChild("Graph", LocatorTokenFlags.None), base.ServiceContext);
            // Result numbers are handed out in creation order: graph 1, decade table 2, marker
            // table 3, spur table 4.
            graph.ResultNumber = 1;
            // This same graph instance is added once as a child here and then reused inside the
            // Normal, Decade Table, Spurious Table and Marker Table layouts.
            AddChild(graph, true, ownsParentsRemember: false);

            // The Normal layout shows the graph alone.
            SingleResultMetricsViewModel normal = new SingleResultMetricsViewModel(ViewData, this, this.ViewLocator.CreateChild("Normal", LocatorTokenFlags.None), base.ServiceContext);
            normal.SetName("Normal");
            normal.SetResults(new List<ResultViewModelEx> { graph });
            AddResultView(normal);

            //DecadeTableViewModel
            LogPlotDecadeTableViewModel decade = new LogPlotDecadeTableViewModel(ViewData, this, this.ViewLocator.CreateChild("DecadeTable", LocatorTokenFlags.None), base.ServiceContext);
            decade.ResultNumber = 2;
            AddChild(decade, true, ownsParentsRemember: false);

            //MarkerTableViewModel
            LogPlotMarkerTableViewModel marker = 
                new LogPlotMarkerTableViewModel(
                new LogPlotMarkerAdapter(ViewData), 
                ViewData, 
                traceValuesInfo, 
                this, this.ViewLocator.CreateChild("MarkerTable", LocatorTokenFlags.None),
                base.ServiceContext);
            marker.ResultNumber = 3;
            AddChild(marker, true, ownsParentsRemember: false);

            //GraphDecadeTableViewModel
            DualHorizontalResultViewModel graph_decade = new DualHorizontalResultViewModel(
                ViewData, this, this.ViewLocator.CreateChild("GraphDecadeTable", LocatorTokenFlags.None), base.ServiceContext);
            // This layout pairs the graph with the decade table, in that list order.
            graph_decade.SetName("Decade Table");
            graph_decade.SetResults(new List<ResultViewModelEx> { graph, decade });
            AddResultView(graph_decade);

            LogPlotSpurTableViewModel spurTable
                = new LogPlotSpurTableViewModel(
                    ViewData, this,
                    this.ViewLocator.CreateChild("SpurTable", LocatorTokenFlags.None),
                    base.ServiceContext);
            spurTable.ResultNumber = 4;
            AddChild(spurTable, true, ownsParentsRemember: false);

            // This layout pairs the graph with the spur table, in that list order.
            DualHorizontalResultViewModel graph_spurTable = new DualHorizontalResultViewModel(
                ViewData, this, this.ViewLocator.CreateChild("GraphSpurTable", LocatorTokenFlags.None), base.ServiceContext);
            graph_spurTable.SetName("Spurious Table");
            graph_spurTable.SetResults(new List<ResultViewModelEx> { graph, spurTable });
            AddResultView(graph_spurTable);

            //GraphMarkerTableVM
            var graphMarkerViewModel = new DualHorizontalResultViewModel(
               ViewData, this, this.ViewLocator.CreateChild("GraphMarkerTable", LocatorTokenFlags.None), base.ServiceContext);
            // Unlike the other two dual layouts, this one is named through ResultSetName rather
            // than SetName. It is also given an explicit size before its results are set.
            graphMarkerViewModel.ResultSetName = "Marker Table";
            graphMarkerViewModel.SetSize(5, 2);
            graphMarkerViewModel.SetResults(new List<ResultViewModelEx> { graph, marker });
            AddResultView(graphMarkerViewModel);

            // Runs after every result view and layout has been added, so the recalled state is
            // applied to the complete set.
            this.RecallUserViewState();
        }

        protected void AddMeasBar(ServiceContext serviceContext)
        {
            // Only the measurement-bar locator uses KeepTokenConnectionsBeforRefresh. Every other
            // child locator in this class uses LocatorTokenFlags.None.
            LogPlotMeasBarViewModel logPlotMeasBar = new LogPlotMeasBarViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.KeepTokenConnectionsBeforRefresh), base.ServiceContext);
            AddChild(logPlotMeasBar);
        }

        protected void AddBlockDiagram()
        {
            // The four boolean arguments are passed through to SweptBlockDiagramSelector
            // unchanged.
            var blockDiagram = new SweptBlockDiagramSelector(this.ViewData, this, this.ViewLocator.CreateChild("BlockDiagram", LocatorTokenFlags.None), base.ServiceContext, false, true, true, true);
            AddChild(blockDiagram);
        }

        #endregion

        #region AddHardkeyPanels

        /// <summary>
        /// Each panel is added as a child of this view model in the order below. The input/output
        /// panel is created inline, and the bandwidth panel is a blank panel.
        /// </summary>
        private void AddHardkeyPanels()
        {
            this.AddFrequencyHardkeyPanel();
            this.AddAmplitudeHardkeyPanel();
            this.AddSweepHardkeyPanel();
            this.AddDisplayHardkeyPanel();
            this.AddMarkerHardkeyPanel();
            this.AddTriggerHardkeyPanel();
            this.AddMeasSetupHardkeyPanel();
            this.AddBandwidthHardkeyPanel();
            this.AddTraceDetectorHardkeyPanel();
            this.AddChild(new InputOutputHardkeyPanelViewModel(this.ViewData, this, this.ViewLocator.CreateChild("InputOutput", LocatorTokenFlags.None), base.ServiceContext));
        }

        private void AddFrequencyHardkeyPanel()
        {
            PhaseNoiseFreqHardkeyPanelViewModel freqPanel = new PhaseNoiseFreqHardkeyPanelViewModel(this.ViewData.Frequency, this, this.ViewLocator.CreateChild("Frequency", LocatorTokenFlags.None), base.ServiceContext);
            AddChild(freqPanel);
        }

        private void AddMarkerHardkeyPanel()
        {
            // The three marker parameters are fetched once by name from Data. They go to all four
            // factories, so every DeltaMarkerValueConverter reads the same delta-scale,
            // selected-marker and marker-X parameters.
            IEnumParameterArray deltaMarkerScale = Data.SafeGet<IEnumParameterArray>(NameStrings.DeltaMarkerScale);
            IIntParameter selectedMarker = Data.SafeGet<IIntParameter>("SelectedMarker");
            IDoubleParameterArray markerXArray = Data.SafeGet<IDoubleParameterArray>("MarkerXValue");

            var settingsFactory = CreateMarkerSettingsFactory(markerXArray, deltaMarkerScale, selectedMarker);
            var peakSearchFactory = CreateMarkerPeakSearchFactory(markerXArray, deltaMarkerScale, selectedMarker);
            var propertiesFactory = CreateMarkerPropertiesFactory(markerXArray, deltaMarkerScale, selectedMarker);
            var functionsFactory = CreateMarkerFunctionsFactory(markerXArray, deltaMarkerScale, selectedMarker);
            // All four factories are handed to the markers panel together, and functionsFactory is
            // also used by the two visibility setups below.
            var allMarkerPanelFactories = new MarkerPanelFactoryBase[] { settingsFactory, peakSearchFactory, propertiesFactory, functionsFactory };

            // "SelectedMarker" and "MarkerState" are data names, and the value 12 given here is
            // repeated in both Setup calls below. Change the three together.
            var markersHardkeyPanelVm = new MarkersHardkeyPanelViewModel(
                Measurement,
                this,
                ViewLocator.CreateChild("Marker", LocatorTokenFlags.None),
                ServiceContext,
                allMarkerPanelFactories,
                "SelectedMarker",
                "MarkerState",
                12);


            markersHardkeyPanelVm.SetDefaultMarkerTraceBrushFunc();
            AddChild(markersHardkeyPanelVm);
            // The peak-search panel is produced by the markers panel view model but is added as a
            // separate child under its own "PeakSearch" locator.
            AddChild(markersHardkeyPanelVm.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch", LocatorTokenFlags.None)));

            // BandPower is the band function whose span, left and right keys get visibility rules.
            // The rules come from functionsFactory, which registered those three keys.
            MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblity(
                MarkerFunctionType.BandPower,
                12,
                functionsFactory);

            // RmsNoise is the band function whose noise-unit key gets a visibility rule. That
            // key's four choices are registered in CreateMarkerFunctionsFactory.
            MarkerUIDependencyUtilities.SetupRmsNoiseUnitVisiblity(
                MarkerFunctionType.RmsNoise,
                12,
                functionsFactory);

            //If the marker mode is delata, then show marker [X] value as a number.
            MarkerUIDependencyUtilities.SetupLogPlotMarkerXLabel(
                MarkerType.Fixed,
                MarkerType.Offset,
                DeltaMarkerScale.Octave,
                DeltaMarkerScale.Decade,
                markersHardkeyPanelVm,
                null,
                null);
        }

        /// <summary>
        /// Registers the marker-settings keys on a factory over the measurement's data dictionary.
        /// The keys are the mode choices (Tracking, Fixed, Offset), zero delta, marker table, X
        /// value with the delta-aware converter, all off, and coupling.
        /// </summary>
        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory(IDoubleParameterArray markerXArray, IEnumParameterArray deltaMarkerScale, IIntParameter markerNum)
        {
            var settingsFactory = new MarkerSettingsPanelFactory(this.Measurement.DataDictionary, false);

            settingsFactory.RegisterMarkerModeKey("MarkerTypeEnum", new List<object> 
            { 
                MarkerType.Tracking, 
                MarkerType.Fixed,
                MarkerType.Offset
            }, MarkerType.Offset, null);

            // Both this factory and the peak-search factory bind their reset-delta keys to the
            // same "ZeroDeltaAction" data name.
            settingsFactory.RegisterZeroDeltaKey("ZeroDeltaAction");

            settingsFactory.RegisterMarkerTableKey(NameStrings.MarkerTable);

            // Each factory gets its own converter instance, but all of them read the same three
            // parameters passed in.
            settingsFactory.RegisterMarkerXKey("MarkerXValue", null, null, new DeltaMarkerValueConverter(markerXArray, deltaMarkerScale, markerNum));

            settingsFactory.RegisterAllMarkerOffKey("AllOffAction");

            settingsFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            return settingsFactory;
        }

        /// <summary>
        /// Registers the peak-search keys: X value, peak search, next spur overall, next spur right
        /// and left, reset delta, and the marker trace choice.
        /// </summary>
        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory(IDoubleParameterArray markerXArray, IEnumParameterArray deltaMarkerScale, IIntParameter markerNum)
        {
            var factory = new MarkerPeakSearchPanelFactory(this.Measurement.DataDictionary);

            factory.RegisterMarkerXKey("MarkerXValue", null, null, new DeltaMarkerValueConverter(markerXArray, deltaMarkerScale, markerNum));

            factory.RegisterPeakSearchKey(NameStrings.PeakSpurSearch);

            factory.RegisterNextSpurKey(NameStrings.NextSpurSearch);
            factory.RegisterNextSpurRightKey(NameStrings.NextSpurRight);
            factory.RegisterNextSpurLeftKey(NameStrings.NextSpurLeft);

            factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            // The trace choices Graph1 to Graph3 are listed again in the properties factory, and
            // Graph3 also sets up the trace controls in AddTraceDetectorHardkeyPanel. Keep these
            // lists in step.
            factory.RegisterMarkerTraceKey("MarkerTraceEnum", new List<object>
            { 
                MarkerTraceEnum.Graph1,
                MarkerTraceEnum.Graph2,
                MarkerTraceEnum.Graph3
            });

            return factory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory(IDoubleParameterArray markerXArray, IEnumParameterArray deltaMarkerScale, IIntParameter markerNum)
        {
            var factory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);

            factory.RegisterReferenceMarkerKey("ReferenceTo");

            factory.RegisterMarkerXKey("MarkerXValue", null, null, new DeltaMarkerValueConverter(markerXArray, deltaMarkerScale, markerNum));

            // These three scales are exactly the cases DeltaMarkerValueConverter handles. A scale
            // added here without a converter case falls to its default branches.
            factory.RegisterDeltaMarkerScaleKey(NameStrings.DeltaMarkerScale, new List<object>
            { 
                DeltaMarkerScale.Frequency, 
                DeltaMarkerScale.Octave,
                DeltaMarkerScale.Decade,
            });

            factory.RegisterMarkerTraceKey("MarkerTraceEnum", new List<object>
            { 
                MarkerTraceEnum.Graph1,
                MarkerTraceEnum.Graph2,
                MarkerTraceEnum.Graph3
            });

            return factory;
        }

        private MarkerBandFunctionsPanelFactory CreateMarkerFunctionsFactory(IDoubleParameterArray markerXArray, IEnumParameterArray deltaMarkerScale, IIntParameter markerNum)
        {
            // Registers the band-function keys: X value, function type, RMS noise unit, and band
            // span, left and right.
            var factory = new MarkerBandFunctionsPanelFactory(Measurement.DataDictionary);

            factory.RegisterMarkerXKey("MarkerXValue", null, null, new DeltaMarkerValueConverter(markerXArray, deltaMarkerScale, markerNum));

            // The final null is passed straight to RegisterBandFunctionKey, as are the nulls on
            // the band span, left and right registrations.
            factory.RegisterBandFunctionKey(NameStrings.MarkerFunctionType,
                new List<object>
                {
                    MarkerFunctionType.RmsNoise,
                    MarkerFunctionType.PeakExcursion,
                    MarkerFunctionType.NFactor,
                    MarkerFunctionType.BandPower,
                }, null);

            factory.RegisterRmsNoiseUnitKey(NameStrings.MarkerRmsNoiseType,
                new List<object>
                {
                    MarkerRmsNoiseType.I,
                    MarkerRmsNoiseType.Q,
                    MarkerRmsNoiseType.Amplitude,
                    MarkerRmsNoiseType.Phase
                });

            factory.RegisterBandSpanKey(NameStrings.MarkerBandSpan, null, null, null);
            factory.RegisterBandLeftKey(NameStrings.MarkerBandLeft, null, null, null);
            factory.RegisterBandRightKey(NameStrings.MarkerBandRight, null, null, null);

            return factory;
        }

        private void AddAmplitudeHardkeyPanel()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(this.ViewData.Amplitude, this, this.ViewLocator.CreateChild("Amplitude", LocatorTokenFlags.None), base.ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            // The sweep configuration view model is not added as a child. It is stored in
            // Sweep.ValuesInfo.ViewModels under "SweepConfigVM" before the sweep hardkey panel is
            // built from the same Sweep view data.
            SettingsPanelViewModelEx sweepConfigPanelViewModel = new SweepConfigPanelViewModel(this.ViewData.Sweep, this, this.ViewLocator.CreateChild("SweepConfig", LocatorTokenFlags.None), base.ServiceContext);
            this.ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", sweepConfigPanelViewModel);
            AddChild(new SweepHardkeyPanelViewModel(this.ViewData.Sweep, this, this.ViewLocator.CreateChild("Sweep", LocatorTokenFlags.None), base.ServiceContext));
        }

        private void AddDisplayHardkeyPanel()
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            // A fresh ValuesInfo is filled with the display panel's default key map before it is
            // passed to the panel.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, true, true);
            AddChild(new DisplayHardkeyPanelViewModel(this.ViewData.Display, valuesInfo, this, this.ViewLocator.CreateChild("Display", LocatorTokenFlags.None), base.ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(this.ViewData.Trigger, this, this.ViewLocator.CreateChild("Trigger", LocatorTokenFlags.None), base.ServiceContext));
        }


        private void AddMeasSetupHardkeyPanel()
        {
            AddChild(new LogPlotMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), base.ServiceContext));
        }

        private void AddBandwidthHardkeyPanel()
        {
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Bandwidth", LocatorTokenFlags.None), base.ServiceContext, SoftpanelResources.Methods.BandWidth));
        }

        private void AddTraceDetectorHardkeyPanel()
        {
            // Maps the trace panel's key names to measurement data names, and gives each of the
            // four TraceType values a label provider for display.
            ValuesInfo valuesInfo = new ValuesInfo();       
            valuesInfo.KeyMap.Add("SelectedTrace", NameStrings.SelectedTrace);
            valuesInfo.KeyMap.Add("TraceTypeArray", NameStrings.TraceType);
            valuesInfo.KeyMap.Add("FromTrace", NameStrings.FromTrace);
            valuesInfo.KeyMap.Add("ToTrace", NameStrings.ToTrace);
            valuesInfo.KeyMap.Add("TraceCopy", NameStrings.TraceCopy);
            valuesInfo.KeyMap.Add("TraceExchange", NameStrings.TraceExchange);
            valuesInfo.EnumTypeDictionary.Add("TraceTypeLabels", new Dictionary<object, LabelProvider>
                {
                    {TraceType.Raw, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceRaw}},
                    {TraceType.Smoothed, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceSmoothed}},
                    {TraceType.Ref, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceReference}},
                    {TraceType.Blank, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceBlank}}
                });

            // The order matters here. Trace control view data is created first, then the
            // copy/exchange view data is registered, and only then is the panel view model built
            // from the fully populated manager.
            var viewdataManager = new TraceHardkeyViewDataManager(Measurement, valuesInfo,  ServiceContext);
            viewdataManager.CreateTraceControlViewData((int)(MarkerTraceEnum.Graph3));
            this.AddCopyExchangeViewData(viewdataManager, valuesInfo);
            TraceDetHardkeyPanelViewModel tracesVM = new TraceDetHardkeyPanelViewModel(viewdataManager, this, ViewLocator.CreateChild("Trace", LocatorTokenFlags.None), ServiceContext);
            AddChild(tracesVM);

        }

        /// <summary>
        /// Registers the copy/exchange view data together with a creator lambda on the manager. The
        /// manager calls the lambda later with a trace number, a parent and one of the view data
        /// items, and each panel's locator is made under that parent, not under this view model.
        /// </summary>
        private void AddCopyExchangeViewData(TraceHardkeyViewDataManager viewDataManager, ValuesInfo info)
        {
            var copyExchangeFactory = new CopyExchangeViewDataFactory(
                Measurement, info, ServiceContext);

            var copyExchangeVDandCreator = new TraceHardkeyViewDataManager.ViewDataAndCreator
            {
                ViewDataList = copyExchangeFactory.ViewDataList,

                ViewModelCreator = (traceNum, parent, viewData) =>
                    new CopyExchangePanelViewModel(viewData, traceNum, parent, parent.ViewLocator.CreateChild("CopyExchange", LocatorTokenFlags.None), this.ServiceContext)
            };
            viewDataManager.AddViewDataAndCreator(copyExchangeVDandCreator);
        }
        #endregion

        #region Save Recall

        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            // The save view model is built on the same ViewData under a child locator named by
            // childName.
            return new SaveRecall.LogPlotSaveViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }

        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            // Mirrors CreateSaveViewModel for recall: same ViewData, with the locator child named
            // by childName.
            return new SaveRecall.LogPlotRecallViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }

        #endregion

        /// <summary>
        /// Converts a marker X value to and from display text. The format is chosen from the
        /// delta-marker scale of the currently selected marker. The selected-marker parameter is
        /// read as 1-based, so marker 3 reads element 2 of both arrays.
        /// </summary>
        class DeltaMarkerValueConverter : ValueConverter
        {
            IEnumParameterArray _deltaMarkerParamArray;
            IDoubleParameterArray _markerXArray;
            IIntParameter _markerIndex;

            /// <summary>
            /// The suffix includes a leading space. ConvertFromString removes exactly this string,
            /// so text must keep the same suffix to parse back.
            /// </summary>
            string unitStrOctave = " " + SoftpanelResources.Octaves;
            string unitStrDecade = " " + SoftpanelResources.Decades;

            public DeltaMarkerValueConverter(IDoubleParameterArray markerXArray, IEnumParameterArray deltaMarkerParamArray, IIntParameter markerIndex)
            {
                this._markerXArray = markerXArray;
                this._deltaMarkerParamArray = deltaMarkerParamArray;
                this._markerIndex = markerIndex;
            }
            public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null)
            {
                // The scale is re-read on every call, so switching the scale changes the format
                // immediately.
                switch ((DeltaMarkerScale)(this._deltaMarkerParamArray[_markerIndex.Value-1].Value))
                {
                    case DeltaMarkerScale.Frequency:
                        // In Frequency scale the passed value is ignored, and the marker-X
                        // parameter's own formatted text is returned.
                        return this._markerXArray[_markerIndex.Value - 1].FormattedValue;

                    case DeltaMarkerScale.Octave:
                        // The value must be a boxed double and is printed with three decimals, so
                        // 1.5 becomes "1.500" followed by the octave suffix.
                        return string.Format("{0:f3}", (double)value) + unitStrOctave;

                    case DeltaMarkerScale.Decade:
                        return string.Format("{0:f3}", (double)value) + unitStrDecade;
                }

                // A scale outside the three handled cases falls back to the value's own ToString.
                return value.ToString();
            }
            public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null)
            {
                switch ((DeltaMarkerScale)(this._deltaMarkerParamArray[_markerIndex.Value - 1].Value))
                {
                    case DeltaMarkerScale.Frequency:
                        // In Frequency scale parsing is left to the parameter. The text is
                        // assigned to FormattedValue, and the resulting Value is read back. This
                        // also writes the marker X as a side effect.
                        this._markerXArray[_markerIndex.Value - 1].FormattedValue = value;

                        return this._markerXArray[_markerIndex.Value - 1].Value;

                    case DeltaMarkerScale.Octave:
                        return Convert.ToDouble(value.Replace(unitStrOctave, string.Empty));

                    case DeltaMarkerScale.Decade:
                        return Convert.ToDouble(value.Replace(unitStrDecade, string.Empty));
                }

                // An unhandled scale yields null instead of a value.
                return null;
            }
        }
    }
    #endregion
}
