/*
 * Builds the view-model tree for a frequency scan measurement. At construction it creates the
 * measurement's view data, then attaches hardkey panels, a measurement bar, the result views and a
 * block diagram selector as children. Most panels are set up by filling a ValuesInfo with key
 * maps, enum label dictionaries and delegates, or by factories that register keys against
 * parameters named in the measurement's data dictionary. Four result view models are shared by
 * three named layouts. The class also reacts to an amplitude-correction group break by prompting
 * on the dispatcher thread and then pausing or aborting the scan, and it aborts when the
 * measurement is unselected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using Agilent.SA.Measurements;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    public class FreqScanViewModel : MeasurementViewModelBaseEx
    {
        #region Constructors
        public FreqScanViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs here only when the runtime type is exactly this class; a subclass
            // skips it and has to call Initialize from its own constructor, otherwise no children
            // would be built, and the call then happens after the subclass constructor body
            // instead of before it.
            if (GetType() == typeof (FreqScanViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            // The base setup runs first, then ViewData is assigned; ViewData must exist before any
            // panel below, since the panels take ViewData or its sub-parts such as Frequency,
            // Trigger and Amplitude.
            base.Initialize();
            ViewData = new FreqScanViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();

            // Children are added in a fixed order: hardkey panels, measurement bar, results, then
            // the block diagram selector; AddResults needs ViewData and Data but none of the
            // panels.
            AddHardkeyPanels();
            AddChild(new FscMeasBarViewModel(ViewData, this, ViewLocator.CreateChild(FreqScanMeasurement.MeasBarPanel), ServiceContext));
            AddResults();
            AddChild(new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild(NameStrings.SweepBlockPanelName), ServiceContext));
        }
        #endregion

        #region Hardkeys
        private void AddHardkeyPanels()
        {
            // One ValuesInfo is shared by the marker panel setup and the trace/detector setup, so
            // the trace keys are added into the same instance the marker factories were given.
            var info = new ValuesInfo();
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
            AddMarkerHardkeyPanel(info);
            AddChild(new FscSweepHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
            AddChild(new FscMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            AddDisplayHardkeyPanel();
            AddTraceDetectorHardkeyPanel(info, FreqScanMeasurement.TRACE_NUM);
        }

        /// <summary>
        /// totalTraceNum drives NUM_TRACES, the trace-control view data and the copy/exchange trace
        /// labels, while the detector count stored at NumDetectors is always
        /// FreqScanMeasurement.TRACE_NUM.
        /// </summary>
        protected void AddTraceDetectorHardkeyPanel(ValuesInfo info, int totalTraceNum)
        {
            // Each KeyMap entry pairs a view key with a data parameter name; "Detector" is the
            // same parameter name read from Data further down for the detector delegate.
            info.KeyMap.Add("DetectorArray", "Detector");
            info.MiscItems.Add("NumDetectors", FreqScanMeasurement.TRACE_NUM);
            info.KeyMap.Add("SelectedTrace", "SelectedTrace");

            info.KeyMap.Add("TraceViewBlank", "TraceViewBlank");
            info.EnumTypes.Add("TraceViewBlank", typeof (TraceViewBlank));
            var traceViewBlankEnumLabels = TraceDetectorUtils.GetTraceViewBlankEnumLabels();
            info.EnumTypeDictionary.Add("TraceViewBlank",
                                        traceViewBlankEnumLabels);

            info.KeyMap.Add("TraceUpdateArray", "Trace Update");
            info.KeyMap.Add("TraceVisibleArray", "Trace Display");
            
            info.KeyMap.Add("TraceTypeArray", "Trace Type");
            info.EnumTypes.Add("TraceTypeArray", typeof(TraceType));
            // Labels for the four trace types are stored under "TraceTypeLabels", a different key
            // from the "TraceTypeArray" entry used for the enum type.
            var traceTypeEnumLabels = new Dictionary<object, LabelProvider>()
            {
                {TraceType.ClearWrite, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite}},
                {TraceType.Average, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.TraceTraceAverage}},
                {TraceType.MaxHold, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold}},
                {TraceType.MinHold, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.TraceMinHold}},
            };
            info.EnumTypeDictionary.Add("TraceTypeLabels",
                                        traceTypeEnumLabels);

            info.KeyMap.Add("TouchSetting", "TouchSetting");
            info.VisibleState.Add("TraceSettingsTable", true);

            info.MiscItems.Add("NUM_TRACES", totalTraceNum);
            info.MiscItems.Add("TraceIndexSync", true);
            info.KeyMap.Add("ClearAndWrite", "ClearAndWrite");
            
            var viewDataManager = new TraceHardkeyViewDataManager(Measurement, info, ServiceContext);

            // Per trace type, the text of the trace control action: clear-and-write for ClearWrite
            // and a restart label for Average, MaxHold and MinHold; the manager builds this
            // control for totalTraceNum traces.
            var traceControlEnumLabels = new Dictionary<object, Func<string>>()
            {
                {TraceType.ClearWrite, SoftpanelResources.Methods.ClearAndWrite},
                {TraceType.Average, SoftpanelResources.Methods.RestartAveraging},
                {TraceType.MaxHold, SoftpanelResources.Methods.RestartMaxHold},
                {TraceType.MinHold, SoftpanelResources.Methods.RestartMinHold}
            };

            viewDataManager.CreateTraceControlViewData(totalTraceNum, traceControlEnumLabels);

            // Detector
            var detEnumLabels = new Dictionary<object, LabelProvider>();

            detEnumLabels.Add(Detector.Peak, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorPeak });
            detEnumLabels.Add(Detector.QuasiPeak, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorQuasiPeak });
            detEnumLabels.Add(Detector.EmiAverage, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorEmiAverage });
            detEnumLabels.Add(Detector.RmsAverage, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorRmsAverage });
            detEnumLabels.Add(Detector.Average, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorAverage });
            detEnumLabels.Add(Detector.NegPeak, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorNegPeak });

            // The modifier is computed from Data each time the delegate runs for trace index i, so
            // it reflects the data at the moment the detector value is built.
            Func<int, ValueModifier<ParamValue>> detectorModifierFunc = i =>
                DetectorEnumEntriesUtil.GetTraceDetectorModifier(i, Data);
            // The detector parameter array is fetched once and captured by the closure below, so
            // every later call reads the same array object.
            var detectorParam = Data.SafeGet<IParameterArray>("Detector");
            // Builds the enum value shown for trace i from the captured parameter array, the six
            // detector labels and the "DetectorArray" key, applying that trace's modifier.
            Func<int, EnumParamValue> detectorViewValueFunc = i =>
                TraceDetectorUtils.GetDetector(detectorParam, i, detEnumLabels, "DetectorArray", detectorModifierFunc(i));

            info.MiscItems.Add("DetectorViewValueFunc", detectorViewValueFunc);
            // The count is read back from MiscItems and unboxed; the cast succeeds only because
            // the value stored under NumDetectors is an int.
            viewDataManager.CreateDetectorViewData((int)info.MiscItems["NumDetectors"],
                                                   detEnumLabels, false);
            // Deferred as a delegate, so the enum column is built from Data only when the panel
            // asks for it.
            Func<EnumViewValueWrapperColumn> detectorEnumFunction = () => DetectorEnumEntriesUtil.GetEnumViewValueWrapperColumn(Data);
            info.MiscItems.Add("DetectorEnumFunction", detectorEnumFunction);
            // copy/exchange
            info.EnumTypes.Add("WhichTrace", typeof (TraceNames));
            var whichTraceLabels = new Dictionary<object, LabelProvider>();
            // Returns a label factory per trace number; the text is formatted on every call, so it
            // follows the resource string current at that time.
            Func<int, Func<string>> labelTraceNames = i => 
                () => string.Format(SoftpanelResources.Methods.TraceFormat(), i);
            // Range(1, n) yields trace numbers 1..n, each unboxed to TraceNames; with
            // totalTraceNum 3 the labels are built from 1, 2 and 3. A value of 0 gives an empty
            // label dictionary and a negative value makes Range throw.
            var range = Enumerable.Range(1, totalTraceNum).Cast<TraceNames>();
            var selectedRange = range.Select(value => 
                    new Tuple<TraceNames, LabelProvider>(value, new LabelProvider(){LabelFunc = labelTraceNames((int)value)}));

            // Take keeps at most totalTraceNum pairs; since Range gives distinct values, the Add
            // below never meets a duplicate key.
            foreach (var pair in selectedRange.Take(totalTraceNum))
            {
                whichTraceLabels.Add(pair.Item1, pair.Item2);
            }
            info.EnumTypeDictionary.Add("WhichTrace", whichTraceLabels);

            info.KeyMap.Add("FromTrace", NameStrings.FromTrace);
            info.KeyMap.Add("ToTrace", NameStrings.ToTrace);
            info.KeyMap.Add("TraceCopy", NameStrings.CopyTrace);
            info.KeyMap.Add("TraceExchange", NameStrings.ExchangeTrace);

            // Must run after the copy/exchange keys above are added, because the factory inside is
            // built from this info.
            AddCopyExchangeViewData(viewDataManager, info);

            // ViewData.Trace is set before the panel view model is created, so the trace view data
            // is reachable through ViewData as well as through the panel.
            ViewData.Trace = viewDataManager;
            var traceHardkeyViewModel = new TraceDetHardkeyPanelViewModel(viewDataManager, this, ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(traceHardkeyViewModel);
        }

        /// <summary>
        /// Registers copy/exchange view data with the manager, together with a creator that builds
        /// one CopyExchangePanelViewModel for a given trace number under the parent's
        /// "TraceFunction" locator child.
        /// </summary>
        private void AddCopyExchangeViewData(TraceHardkeyViewDataManager viewDataManager, ValuesInfo info)
        {
            var factory = new CopyExchangeViewDataFactory(Measurement, info, ServiceContext);
            var viewDataAndCreator = new TraceHardkeyViewDataManager.ViewDataAndCreator()
            {
                ViewDataList = factory.ViewDataList,
                ViewModelCreator = (traceNumber, parent, viewData) => 
                    new CopyExchangePanelViewModel(viewData, traceNumber, parent, parent.ViewLocator.CreateChild("TraceFunction"), ServiceContext,
                    SoftpanelResources.Methods.TraceFunction)
            };
            viewDataManager.AddViewDataAndCreator(viewDataAndCreator);
        }

        private void AddDisplayHardkeyPanel()
        {
            var info = new ValuesInfo();
            // The measurement display view model is created first and stored in info.ViewModels
            // under "MeasDisplayVM", so it is in place before the display panel receives info.
            var vm = new FscMeasDisplayViewModel(Measurement, info, this, ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            info.ViewModels.Add("MeasDisplayVM", vm);

            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info);

            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddMarkerHardkeyPanel(ValuesInfo info)
        {
            // Six marker panel factories are built; four are kept in fields and two stay local.
            // The array order below is the order passed to the marker hardkey panel.
            _markerSettingsFactory = CreateMarkerSettingsFactory(info);
            var markerPropertiesFactory = CreateMarkerPropertiesFactory(info);
            _markerPeakSearchFactory = CreateMarkerPeakSearchFactory();
            var peakSearchConfigFactory = CreatePeakSearchConfigFactory(info);
            _markerFunctionFactory = CreateMarkerFunctionFactory(info);
            _markerToPanelFactory = CreateMarkerToPanelFactory();

            var factories = new MarkerPanelFactoryBase[]
            {
                _markerSettingsFactory, markerPropertiesFactory, _markerPeakSearchFactory,
                peakSearchConfigFactory, _markerFunctionFactory, _markerToPanelFactory
            };
            var markersHardKey = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), 
                ServiceContext, factories, "SelectedMarker", "MarkerState", 12);
            markersHardKey.SetDefaultMarkerTraceBrushFunc();
            AddChild(markersHardKey);
            // The peak search panel is created from the marker hardkey panel, so it shares that
            // panel's factories and marker state.
            AddChild(markersHardKey.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));
            // Marker numbers run from 1 to TotalMarkerNumber inclusive. For each marker the band
            // function child gets the measure-at-marker configuration and is made visible; the
            // direct casts assume every marker has such a child.
            for (int i = 1; i <= markersHardKey.TotalMarkerNumber; ++i)
            {
                var bandFuncVm =
                    markersHardKey.GetChildViewModel(typeof(MarkerBandFunctionViewModel), i);
                ((MarkerBandFunctionViewModel)bandFuncVm).AddFscMeasureAtMarkerConfig();
                ((MarkerBandFunctionViewModel)bandFuncVm).MAMVisible.Value = true;
            }
        }

        /// <summary>
        /// Besides the marker X key, registers the marker-to-list, measure-at-marker-to-list and
        /// meter/marker exchange keys; it is the only marker factory here given the dialog service.
        /// </summary>
        private FscMarkerToPanelFactory CreateMarkerToPanelFactory()
        {
            var factory = new FscMarkerToPanelFactory(Measurement.DataDictionary, DialogService);
            // Each of the five factories that register a marker X key builds its own converter
            // over the MarkerXValue array and the SelectedMarker index.
            var markerXConverter = new MarkerXValueConverter(Data.SafeGet<IDoubleParameterArray>("MarkerXValue"),
                                                             Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerXValue", null, null, markerXConverter);
            factory.RegisterMarkerToListKey();
            factory.RegisterMamToListKey(NameStrings.MAMToList);
            factory.RegisterMetersToMarkerKey();
            factory.RegisterMarkerToMetersKey();
            return factory;
        }

        private MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory(ValuesInfo info)
        {
            var factory = new MarkerBandFunctionsPanelFactory(Measurement.DataDictionary);
            var markerXConverter = new MarkerXValueConverter(Data.SafeGet<IDoubleParameterArray>("MarkerXValue"),
                                                             Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerXValue", null, null, markerXConverter);
            factory.RegisterMeasureAtMarkerKey("MAMWindow");
            factory.RegisterMarkerZoomKey(NameStrings.SelectedMarkerZoom);
            factory.RegisterMarkerZoomoutKey(NameStrings.MarkerZoomOut);
            return factory;
        }

        private MarkerPeakSearchConfigPanelFactory CreatePeakSearchConfigFactory(ValuesInfo info)
        {
            var factory = new MarkerPeakSearchConfigPanelFactory(Measurement.DataDictionary);
            factory.RegisterPeakThresholdKey("PeakThreshold", "PeakThresholdOn");
            factory.RegisterPeakExcursionKey("PeakExcursion", "PeakExcursionOn");
            factory.RegisterPeakThresholdLineKey("PeakThreshLineState");
            // Peak search may be ordered by amplitude or by frequency; the mode is stored in the
            // "PeakSearchCriteria" parameter.
            var searchModes = new List<object>
                                  {
                                      PeakSearchCriteria.Amplitude,
                                      PeakSearchCriteria.Freq
                                  };
            factory.RegisterPeakSearchModeKey("PeakSearchCriteria", searchModes, typeof (PeakSearchCriteria));
            return factory;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            var factory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            var markerXConverter = new MarkerXValueConverter(Data.SafeGet<IDoubleParameterArray>("MarkerXValue"),
                                                             Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerXValue", null, null, markerXConverter);
            factory.RegisterPeakSearchKey("PeakSearchAction");
            factory.RegisterNextPeakKey("NextPeakAction");
            factory.RegisterNextPeakRightKey("NextPeakRightAction");
            factory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            factory.RegisterMinimumPeakKey("MinSearchAction");
            return factory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory(ValuesInfo info)
        {
            var factory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            var markerXConverter = new MarkerXValueConverter(Data.SafeGet<IDoubleParameterArray>("MarkerXValue"),
                                                             Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerXValue", null, null, markerXConverter);
            factory.RegisterReferenceMarkerKey("ReferenceTo");

            // Markers can be placed on one of three traces, listed in this order in the marker
            // trace key.
            var traceArray = new List<object>
                                      {
                                          MarkerTraceEnum.Trace1,
                                          MarkerTraceEnum.Trace2,
                                          MarkerTraceEnum.Trace3,
                                      };
            factory.RegisterMarkerTraceKey("MarkerTraceEnum", traceArray, false, false);
            return factory;
        }
        #endregion

        #region MarkerHardkey Settings
        /// <summary>
        /// A new list is built on every read, holding the three allowed marker modes; the settings
        /// factory reads it through this override.
        /// </summary>
        public override List<object> MarkerModeEntries
        {
            get
            {
                var markerModes = new List<object>(new object[]
                                                       {
                                                           MarkerType.Position,
                                                           MarkerType.Reference,
                                                           MarkerType.DeltaFixed
                                                       });
                return markerModes;
            }
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory(ValuesInfo info)
        {
            var factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            var markerXConverter = new MarkerXValueConverter(Data.SafeGet<IDoubleParameterArray>("MarkerXValue"),
                                                             Data.SafeGet<IIntParameter>("SelectedMarker"));
            factory.RegisterMarkerXKey("MarkerXValue", null, null, markerXConverter);
            factory.RegisterMarkerModeKey("MarkerTypeEnum", MarkerModeEntries, MarkerType.DeltaFixed,
                    MarkerType.Reference);
            factory.RegisterZeroDeltaKey("ZeroDeltaAction");
            factory.RegisterAllMarkerOffKey("AllOffAction");
            factory.RegisterMarkerCouplingKey("CoupleMarkers");
            return factory;
        }
        #endregion

        #region Results, AMP CORR and Delete Table
        /// <summary>
        /// Four result view models are created once and reused across three layouts; ResultNumber
        /// is set to 2, 3 and 4 for meters, signal list and measure-at-marker, and the spectrum
        /// result keeps its default.
        /// </summary>
        private void AddResults()
        {
            var info = EmiDisplayUtil.GenerateTraceResultValuesInfo(Data);
            _spectrumResult = new ScanResultViewModel(ViewData, info, this, ViewLocator.CreateChild("SpectrumResult"), ServiceContext);
            AddChild(_spectrumResult);

            _signalListResult = new EmiSignalListViewModel(ViewData, this, ViewLocator.CreateChild("SignalListResult"), ServiceContext)
            {
                ResultNumber = 3
            };
            AddChild(_signalListResult);
            
            _metersResult = new EmiMetersViewModel(ViewData, this, ViewLocator.CreateChild("MetersResult"), ServiceContext, false)
            {
                ResultNumber = 2
            };
            AddChild(_metersResult);
            _measureAtMarkerResult = new MeasureAtMarkerViewModel(ViewData, this, ViewLocator.CreateChild("MamResult"), ServiceContext)
            {
                ResultNumber = 4
            };

            AddChild(_measureAtMarkerResult);
        
            var normalResult = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("List"), ServiceContext)
                                   {
                                       ResultSetName = "Normal"
                                   };
            // The first pair and the second pair of sizes each add up to 1 (0.65 + 0.35 and 0.75 +
            // 0.25).
            normalResult.SetSize(0.65, 0.35, 0.75, 0.25);
            normalResult.SetResults(new List<ResultViewModelEx> { _spectrumResult, _metersResult, _signalListResult });
            AddResultView(normalResult);

            var mamResult = new TriVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Mam"), ServiceContext)
                                {
                                    ResultSetName = "MAM"
                                };
            // These sizes add up to 1 in the same way: 0.65 + 0.35, and 0.20 + 0.55 + 0.25.
            mamResult.SetSize(0.65, 0.35, 0.20, 0.55, 0.25);

            // The measure-at-marker result leads this list and the three shared results follow in
            // the same order as in the normal layout.
            mamResult.SetResults(new List<ResultViewModelEx>
                                {
                                    _measureAtMarkerResult,
                                    _spectrumResult, _metersResult, _signalListResult
                                });
            AddResultView(mamResult);

            // The scan layout shows only the spectrum and the signal list.
            var scanResult = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Scan"), ServiceContext);
            scanResult.SetSize(0.65, 0.35);
            scanResult.ResultSetName = "Scan";
            scanResult.SetResults(new List<ResultViewModelEx> { _spectrumResult, _signalListResult });
            AddResultView(scanResult);
        }

        /// <summary>
        /// Save and recall use frequency-scan specific view models, placed under a locator child
        /// named by the caller.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new FscSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new FscRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override void OnIsAmpcorGroupBreakChanged()
        {
            // The break flag is read inside the action, so a call queued through BeginInvoke sees
            // the value current when it runs. When the flag is false nothing happens.
            Action action = () =>
                                {
                                    var breakGroup = Measurement.DataDictionary.SafeGet<IBooleanParameter>("IsAmpcorGroupBreak");
                                    if (breakGroup.Value)
                                    {
                                        // A true answer invokes the pause/resume action with
                                        // false; any other answer invokes abort/restart. Each
                                        // delegate is skipped when unset, and DynamicInvoke throws
                                        // if the argument count does not match the delegate.
                                        if (PromptAmpcorGroupBreakMsg())
                                        {
                                            var overlapPauseResume =
                                                Measurement.DataDictionary.SafeGet<ImmediateAction>(NameStrings.PauseResume);
                                            if (overlapPauseResume.CallbackDelegate != null)
                                                overlapPauseResume.CallbackDelegate.DynamicInvoke(false);
                                        }
                                        else
                                        {
                                            var overlapAbortRestart =
                                                Measurement.DataDictionary.SafeGet<ImmediateAction>(NameStrings.AbortRestart);
                                            if (overlapAbortRestart.CallbackDelegate != null)
                                                overlapAbortRestart.CallbackDelegate.DynamicInvoke(true, false, false, true);
                                        }
                                    }
                                };
            // The prompt must run on the dispatcher thread: from that thread it runs at once,
            // otherwise it is queued and this method returns before it executes.
            if(Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Dispatcher.BeginInvoke(action);
            }
        }

        /// <summary>
        /// Shows the break message with the resume-scan and stop-scan texts and returns the user's
        /// choice as a bool.
        /// </summary>
        protected override bool PromptAmpcorGroupBreakMsg()
        {
            return AmpcorGroupUtil.PromptBreakMessage(Measurement.DataDictionary, SoftpanelResources.ResumeScan, SoftpanelResources.StopScan);
        }

        #endregion
        
        public override void MeasurementUnselected()
        {
            // Base handling runs first, then abort/restart is invoked with the same four arguments
            // used after a declined group-break prompt.
            base.MeasurementUnselected();

            //If the FSC is having a SWEEP:SIG:TRAC, break it.
            ImmediateAction abort = Measurement.DataDictionary.SafeGet<ImmediateAction>(NameStrings.AbortRestart);
            if (abort.CallbackDelegate != null)
            {
                abort.CallbackDelegate.DynamicInvoke(true, false, false, true);
            }
        }

        #region Private members
        /// <summary>
        /// Factory and result references are assigned once during Initialize; the results are kept
        /// so the same instances can be placed in several layouts.
        /// </summary>
        private MarkerSettingsPanelFactory _markerSettingsFactory;
        private MarkerPeakSearchPanelFactory _markerPeakSearchFactory;
        private MarkerBandFunctionsPanelFactory _markerFunctionFactory;
        private FscMarkerToPanelFactory _markerToPanelFactory;
        private ScanResultViewModel _spectrumResult;
        private EmiSignalListViewModel _signalListResult;
        private EmiMetersViewModel _metersResult;
        private MeasureAtMarkerViewModel _measureAtMarkerResult;
        #endregion
    }
}
