/*
 * Builds the view model for a real-time spectrum measurement that shows spectrum traces and
 * power-versus-time (PvT) traces side by side. Initialize drives setup in a fixed order: trace
 * naming, view data, hardkey panels, result views, the measurement bar and block diagram, and then
 * recall of the saved user view state. Callbacks registered under "ResultSetOrResultChanged"
 * rebind shared panel values (reference level, scale, sweep time, detector) to either the PvT or
 * the spectrum parameters when the user picks a result. Selection handlers keep the trace panel,
 * the copy and limit controls and the marker coupling source in step with the kind of result
 * selected. These handlers read _measSetupVM, _tracePanelVM and _zoomResult, so they rely on
 * Initialize having finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation.Controls;
using System.Windows;
using Xsa.Presentation.SweptSA;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Measurements.Rtsa;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa
{
    /// <summary>
    /// Real-time spectrum measurement view model with twelve trace slots. As used in
    /// ToggleVisibility, indices 1 to 6 are spectrum traces and 7 to 12 are PvT traces.
    /// </summary>
    public class RtsaMeasurementViewModel : Xsa.Presentation.SweptSA.SweptSABaseViewModel
    {
        /// <summary>
        /// Set by AddMeasSetupHardkeyPanel. ToggleVisibility reads its limit and settings values,
        /// so it must be assigned before any selection change arrives.
        /// </summary>
        protected RtsaMeasSetupHardkeyPanelViewModel _measSetupVM;
        /// <summary>
        /// Density result created in AddResults and shared by the Density and Density Spectrogram
        /// result sets.
        /// </summary>
        protected DensityResultViewModel _densityResult;
        /// <summary>
        /// PvT trace result created in AddResults. It is reused by several result sets and by the
        /// powergram spectrograms, and it is bound to the powergram color-adjust page.
        /// </summary>
        private PvtResultViewModel _pvtResult;
        /// <summary>
        /// Last PvT trace chosen, numbered 1 to 6 within the PvT group. ToggleVisibility adds 6 to
        /// it to reselect the matching panel item, so PvT trace 3 is item 9.
        /// </summary>
        int _selectedPVTTrace = 1;
        /// <summary>
        /// Last spectrum trace chosen, 1 to 6. It is restored when the user switches back to a
        /// spectrum result.
        /// </summary>
        int _selectedSpectrumTrace = 1;
        // 2.1.0.0 T6563 hide POWERGRAM menu
        bool _usePowergramFeature = true;

        /// <summary>
        /// Runs the base construction and then runs Initialize only when the object is exactly this
        /// class. A derived class therefore has to call Initialize itself, after its own fields are
        /// ready.
        /// </summary>
        public RtsaMeasurementViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(RtsaMeasurementViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Hides the base Initialize, calls it first, and then layers on the real-time specific
        /// setup. The order of the later steps matters: ViewData must exist before the panels and
        /// results are built, and the result views must exist before the user view state is
        /// recalled.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // Trace count read from the measurement data. It is cast directly to int, so the entry
            // must be present and hold an int.
            int totalTraceNum = (int)base.Data["NUM_TRACES"];

            // 2.1.0.0 T6563 hide POWERGRAM menu
            _usePowergramFeature = UnsupportedFeature.Enabled("POWERGRAM");

            // Maps the generic trace detector keys to the real-time detector parameters, exposes
            // one detector, and gives the four detector enum values their display labels.
            ValuesInfo valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("Detector", "RtsDetector");
            valuesInfo.KeyMap.Add("Detector Auto", "RtsDetectorAuto");
            valuesInfo.MiscItems.Add("NumDetectors", 1);
            valuesInfo.MiscItems.Add("IgnoreNumDetectors", true);
            Dictionary<object, LabelProvider> detectorLabels = new Dictionary<object, LabelProvider>();
            detectorLabels.Add(Detector.Average, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.AverageVoltage });
            detectorLabels.Add(Detector.Peak, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Peak });
            detectorLabels.Add(Detector.Sample, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Sample });
            detectorLabels.Add(Detector.NegativePeak, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.NegativePeak });
            valuesInfo.EnumTypeDictionary.Add("Detector", detectorLabels);
            // The marker-to-frequency key visibility follows the SelectedMarkerIsTime parameter,
            // and two marker keys are excluded from the generated values.
            valuesInfo.KeyMap.Add("MkrtoFreqKeyVisibleBool", "SelectedMarkerIsTime");
            valuesInfo.ExcludeKeys.Add("MeasureAtMarker"); // SeG-125200
            valuesInfo.ExcludeKeys.Add("MarkerCountState"); // SeG-125200
            // Two name lists are built: short names for the trace selector, and table names that
            // also show the absolute trace number for PvT traces.
            List<string> traceIndexNames = new List<string>();
            List<string> traceTableIndexNames = new List<string>();

            // With NUM_TRACES equal to 12, this loop adds spectrum trace names 1 to 6 for indices
            // 0 to 5.
            for (int i = 0; i < totalTraceNum / 2; i++)
            {
                traceIndexNames.Add(string.Format(SoftpanelResources.SpectrumTrace, i + 1));
                traceTableIndexNames.Add(string.Format(SoftpanelResources.SpectrumTrace, i + 1));
            }
            // The PvT loop starts at index 6. With 12 traces, i runs from 6 to 11, v runs from 1
            // to 6, and the table names read "1 = 7" up to "6 = 12", pairing each PvT trace with
            // its absolute slot.
            for (int i = 6; i < totalTraceNum; i++)
            {
                int v = i + 1 - totalTraceNum / 2;
                traceIndexNames.Add(string.Format(SoftpanelResources.PvtTrace, v));
                String traceName = v.ToString() + " = " + (i + 1).ToString();
                traceTableIndexNames.Add(string.Format(SoftpanelResources.PvtTrace, traceName));
            }
            valuesInfo.MiscItems.Add("TraceNames", traceIndexNames);
            valuesInfo.MiscItems.Add("TraceTableNames", traceTableIndexNames);

            // Replaces the view data with a real-time specific instance. AddHardkeyPanels,
            // AddResults and AddMeasBar all read ViewData, so this assignment has to come before
            // them.
            ViewData = new RtsaViewData(Measurement, ServiceContext).GetInitialized();

            // The panels come before the results. The meas setup and trace panels that later
            // handlers use are created here, and AddResults passes _measDisplayVM into the result
            // ValuesInfo.
            AddHardkeyPanels(valuesInfo, totalTraceNum);
            AddResults(Measurement);

            // Loads the short trace names into the trace panel. The panel must already exist at
            // this point, after AddHardkeyPanels.
            _tracePanelVM.LoadTraceName((List<string>)valuesInfo.MiscItems["TraceNames"]);
            // For trace indices 6 through totalTraceNum, which are the PvT traces, this hides the
            // trace-type control and the trace-math controls.
            _tracePanelVM.ToggleVisibility("TraceTypeArray", false, "TraceControl", 6, totalTraceNum);
            _tracePanelVM.ToggleMathVM(false, 6, totalTraceNum);

            AddMeasBar(this.Measurement);
            AddBlockDiagram();
            // The measurement name is supplied lazily through a function that always returns the
            // same fixed string.
            Name.GetFunction = () => { return "Spectrum & PvT"; };

            // Maps each view-menu enum value to its display name. The Multi Grams entry is added
            // only when the powergram feature flag is on.
            Dictionary<object, string> viewList = new Dictionary<object, string>();
            viewList.Add(RtsaViewMenu.Density, "Density");
            viewList.Add(RtsaViewMenu.Normal, "Normal");
            viewList.Add(RtsaViewMenu.PvT, "PvT");
            viewList.Add(RtsaViewMenu.Spectrogram, "Spectrogram");
            viewList.Add(RtsaViewMenu.RBWFilter, "Trace Zoom");
            viewList.Add(RtsaViewMenu.PvT_Spectrum, "PvT Spectrum");
            viewList.Add(RtsaViewMenu.PvT_Spectrogram, "PvT Spectrogram");
            // INTMODSCA-3 : add new views for PvT Spectrogram
            viewList.Add(RtsaViewMenu.PvT_Grams, "PvT Grams");
            // SST Demo
            if (_usePowergramFeature)
            {
                // 2.1.0.0 T6563 hide POWERGRAM menu 
                viewList.Add(RtsaViewMenu.Multigram, "Multi Grams"); 
            }
            viewList.Add(RtsaViewMenu.Density_Spectrogram, "Density Spectrogram");
            viewList.Add(RtsaViewMenu.PeakTable, "Peak Table");
            viewList.Add(RtsaViewMenu.MarkerTable, "Marker Table");
            // Binds the two color-adjust pages to the spectrum result and the PvT result. Both
            // fields are set by AddResults, which must run first so that these are not null.
            _measDisplayVM.ColorAdjustDialogViewModel.ColorAdjustPageViewModel.ResultView = _sweptResult;
            _measDisplayVM.ColorAdjustDialogPgram.ColorAdjustPageViewModel.ResultView = _pvtResult;

            // The saved view state is recalled first and the user views are initialized
            // afterwards, once every result view has been registered by AddResults.
            RecallUserViewState();
            InitializeUserViews();
        }

        /// <summary>
        /// Builds the base trace/detector panel and then forces TraceIndexSync and
        /// UseDetectorEnumEntries to false. Each flag is overwritten if present or added if absent,
        /// so a caller's earlier value never survives. It also registers the callback that swaps
        /// the detector parameters between PvT and spectrum.
        /// </summary>
        protected void AddTraceDetectorHardkeyPanel(ValuesInfo info, int totalTraceNum)
        {
            base.AddTraceDetectorHardkeyPanel(info, totalTraceNum);

            if (info.MiscItems.ContainsKey("TraceIndexSync"))
            {
                info.MiscItems["TraceIndexSync"] = false;
            }
            else
            {
                info.MiscItems.Add("TraceIndexSync", false);
            }
            if (info.MiscItems.ContainsKey("UseDetectorEnumEntries"))
            {
                info.MiscItems["UseDetectorEnumEntries"] = false;
            }
            else
            {
                info.MiscItems.Add("UseDetectorEnumEntries", false);
            }
            info.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnPvtResultSetOrResultChanged));
        }

        /// <summary>
        /// Acts only when the UseWBDIFDuplex parameter exists and is true; otherwise both span
        /// values keep their current visibility. If neither PvT nor spectrum results are on, both
        /// spans are shown, so the panel never ends up with no span.
        /// </summary>
        protected void ToggleSpanVisibility(bool isPvtVisible, bool isSpanVisible)
        {
            IBooleanParameter parameter = base.Measurement.DataDictionary.SafeGetIfExists<IBooleanParameter>("UseWBDIFDuplex");
            if (parameter == null || !parameter.Value)
            {
                return;
            }
            if (!isPvtVisible && !isSpanVisible)
            {
                // Example: with both flags false, both become true and PvtSpan and Span are both
                // shown. With PvT false and spectrum true, PvtSpan is hidden and Span is shown.
                isPvtVisible = isSpanVisible = true;
            }
            // Each span value is looked up by key and cast with as. A missing cast target is
            // skipped, so only entries that are ParamValue instances are changed.
            var pvtSpan = ViewData.Frequency.Values["PvtSpan"] as ParamValue;
            if (pvtSpan != null)
            {
                pvtSpan.IsVisible = isPvtVisible;
            }

            var span = ViewData.Frequency.Values["Span"] as ParamValue;
            if (span != null)
            {
                span.IsVisible = isSpanVisible;
            }
        }

        /// <summary>
        /// After the base handling, this refreshes trace and panel visibility for the new result
        /// set and then calls ResultsChange.
        /// </summary>
        protected override void OnSelectedResultSetChanged(Keysight.XFramework.Presentation.SelectionChangeInfo e)
        {
            base.OnSelectedResultSetChanged(e);
            ToggleVisibility(e);
            ResultsChange();
        }

        /// <summary>
        /// ResultsChange is called only when the new selection is non-empty, its leaf token name
        /// does not contain "Blank", and there was no previous selection. Moving between two real
        /// results does not call it.
        /// </summary>
        protected override void OnSelectedResultChanged(Keysight.XFramework.Presentation.SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
            ToggleVisibility(e);
            base.OnSelectedResultChanged(e);
            if (e.Selection != null && e.Selection.Count > 0)
            {
                if (!e.Selection.LeafTokenName.Contains("Blank"))
                {
                    if (e.PreviousSelection == null || e.PreviousSelection.Count == 0)
                    {
                        ResultsChange();
                    }
                }
            }
        }

        /// <summary>
        /// Remembers the current trace in its group, then sets the trace-panel mask, the selected
        /// trace and the marker coupling source for the kind of result selected, and finally shows
        /// or hides the copy, normalize, limit, bandwidth and span controls.
        /// </summary>
        void ToggleVisibility(SelectionChangeInfo e)
        {
            // SelectedTrace is an absolute index. Values below 7 are spectrum traces; for example,
            // 9 is PvT trace 3.
            IIntParameter selectedTrace = base.Data.SafeGet<IIntParameter>("SelectedTrace");
            int index = selectedTrace.Value;
            if (index < 7)
            {
                _selectedSpectrumTrace = index;
            }
            else
            {
                _selectedPVTTrace = index - 6;
            }

            // Set result viewmodel visibility
            bool copyTraceVisible = true;
            // Both flags stay true unless the selected result is PvT-like, so a null result view
            // model leaves every control shown.
            bool normalizeVisible = true;

            // The result view model is looked up from the new selection. When it is null, the
            // trace mask, the selected trace and the coupling source are left unchanged.
            IViewModel resultVM = NavigationService.GetViewModel(e.Selection);
            if (resultVM != null)
            {
                // PvT-like means any PvT result or result set, or a spectrogram whose gram type is
                // IntraAcqGram or AcqInterval.
                if (resultVM is PvtResultSetViewModel || resultVM is PvtDualResultSetViewModel ||
                    resultVM is PvtTriResultSetViewModel || resultVM is PvtResultViewModel || resultVM is PvtQuadResultSetViewModel ||
                    (resultVM is SpectrogramResultViewModel && (((SpectrogramResultViewModel)resultVM).GramType == StoredGramType.IntraAcqGram ||
                                                               ((SpectrogramResultViewModel)resultVM).GramType == StoredGramType.AcqInterval)))
                {
                    copyTraceVisible = false;
                    // Normalize stays visible for the PvT result, the tri and quad sets and the
                    // PvT-type spectrograms. It is hidden only for the single PvT set and the dual
                    // PvT/spectrum set.
                    normalizeVisible = resultVM is PvtResultSetViewModel || resultVM is PvtDualResultSetViewModel ? false : true;
                    // The twelve flags enable only slots 7 to 12, and the remembered PvT trace is
                    // reselected in absolute numbering.
                    _tracePanelVM.ToggleSelectTraceVisibility(new List<bool>()
                    { false, false, false, false, false, false, true, true, true, true, true, true });
                    _tracePanelVM.ChangeSelectedItem(_selectedPVTTrace + 6);
                }
                // Set trace panel visibility
                else if (resultVM is DensityResultViewModel || resultVM is DensityViewModel || resultVM is DensitySpectrogramResultSetViewModel)
                {
                    // Density views enable only trace 1 and select it.
                    _tracePanelVM.ToggleSelectTraceVisibility(new List<bool>()
                    { true, false, false, false, false, false, false, false, false, false, false, false });
                    _tracePanelVM.ChangeSelectedItem(1);
                }
                else
                {
                    // Every other result enables the six spectrum slots and reselects the
                    // remembered spectrum trace.
                    _tracePanelVM.ToggleSelectTraceVisibility(new List<bool>()
                    { true, true, true, true, true, true, false, false, false, false, false, false });
                    _tracePanelVM.ChangeSelectedItem(_selectedSpectrumTrace);
                }
                // For Trace
                IIntParameter sourceParam = base.Data.SafeGet<IIntParameter>("TraceMarkerPositionCoupleSource");
                // The coupling source becomes 0 for the spectrogram result or an exact
                // SweptResultViewModel, and 1 for the powergram result or an exact
                // PvtResultViewModel. The exact-type checks skip the write when the value already
                // matches; subclasses of those types do not match.
                if (resultVM.Description.Name == "SpectrogramResult" || (resultVM.GetType() == typeof(SweptResultViewModel) && sourceParam.Value != 0))
                {
                    sourceParam.Value = 0;
                }
                // For Powergram
                else if (resultVM.Description.Name == "PowergramResult" || (resultVM.GetType() == typeof(PvtResultViewModel) && sourceParam.Value != 1))
                {
                    sourceParam.Value = 1;
                }
            }
            // Bandwidth values are hidden together with the copy controls, so they disappear on
            // PvT-like results.
            ViewModelUtils.ToggleVMVisibility(copyTraceVisible, ViewData.BandWidth.Values);
            // The range 0 to 999 covers every trace, so the copy and exchange functions are
            // toggled for all traces at once.
            _tracePanelVM.ToggleVisibility("CopyFromTrace", copyTraceVisible, "TraceFunction", 0, 999);
            _tracePanelVM.ToggleVisibility("CopyToTrace", copyTraceVisible, "TraceFunction", 0, 999);
            _tracePanelVM.ToggleVisibility("TraceCopy", copyTraceVisible, "TraceFunction", 0, 999);
            _tracePanelVM.ToggleVisibility("TraceExchange", copyTraceVisible, "TraceFunction", 0, 999);
            var normalisePVM = _tracePanelVM.GetNormalizePanelViewModel();
            if (normalisePVM != null)
            {
                ViewModelUtils.ToggleVMVisibility(copyTraceVisible, normalisePVM.Values);
                // The EscOSCalcControl action is hidden on every call, whatever the result type.
                var action = normalisePVM.Values["EscOSCalcControl"] as ActionValue;
                if (action != null)
                    action.IsVisible = false;
            }

            // Limit values follow the copy-trace visibility.
            ViewModelUtils.ToggleVMVisibility(copyTraceVisible, _measSetupVM.LimitVW.Values);

            // As limit values are bypassed if the trace type is not set to normal then we need to hide the values manually
            _measSetupVM.LimitVW.Values["LimitsVisible"].Value = copyTraceVisible;
            // Set measset visibility, total average
            ViewModelUtils.ToggleVMVisibility(normalizeVisible, _measSetupVM.SettingsVM.Values, "Average Number");

            // Span visibility depends on whether PvT or spectrum results are currently on in the
            // measurement data, not on which result is selected.
            bool isPvtTrigger = RtsaCommon.IsPvtRelatedResultOn(Measurement.DataDictionary);
            bool isSpectrumTrigger = RtsaCommon.IsSpectrumRelatedResultOn(Measurement.DataDictionary);
            ToggleSpanVisibility(isPvtTrigger, isSpectrumTrigger);
        }

        protected void AddMeasBar(IMeasurementEx measurement)
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            valuesInfo.MiscItems.Add("UsingGateState", false);
            valuesInfo.KeyMap.Add("MechanicalAtten", "Mechanical Atten");
            valuesInfo.KeyMap.Add("MechanicalAttenAuto", "Mechanical Atten Auto");
            valuesInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            valuesInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            valuesInfo.LabelFuncs.Add("Swept IF Gain", SoftpanelResources.Methods.IfGain);
            // Each of RtsDetector and PvtDetector is given an enum list that holds only
            // Detector.Normal.
            valuesInfo.EnumTypeLists.Add("RtsDetector", new List<object>() { Detector.Normal });
            valuesInfo.EnumTypeLists.Add("PvtDetector", new List<object>() { Detector.Normal });
            valuesInfo.KeyMap.Add("Pause", null);
            valuesInfo.KeyMap.Add("IRange", "BBIQ I Range");
            valuesInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            InputExtViewData.AddSigIdVisibleState(valuesInfo, false, false);
            
            // The measurement-bar view data is stored on ViewData before the view model is created
            // from ViewData, so the new child sees it.
            RtsaMeasBarViewData viewData = new RtsaMeasBarViewData(measurement, valuesInfo, ServiceContext);
            this.ViewData.MeasBar = viewData;
            RtsaMeasBarViewModel vm = new RtsaMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("RTSA MeasBar", LocatorTokenFlags.ExtendsLeaf), ServiceContext);
            AddChild(vm);
        }

        /// <summary>
        /// Adds the IQ block diagram selector as a child, built from the current ViewData with its
        /// final flag set to true.
        /// </summary>
        protected void AddBlockDiagram()
        {
            var vm = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true);
            AddChild(vm);
        }

        /// <summary>
        /// Creates every result view model and result set. The base keys in info are shared by most
        /// results, while the zoom and PvT results get altered copies. The results are added as
        /// children, and the result sets that group them are registered with AddResultView.
        /// </summary>
        protected void AddResults(IMeasurementEx measurement)
        {
            // Dynamically configure result view model by swapping underlying parameters
            ValuesInfo info = new ValuesInfo();
            // Each KeyMap entry binds a result-view key to the measurement data parameter of the
            // given name; for example, ViewSpan is bound to Span.
            info.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            info.KeyMap.Add("ViewSpan", "Span");
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("SweepTime", "Sweep Time");
            info.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            info.KeyMap.Add("SweepPoints", "Sweep Points");
            info.KeyMap.Add("SweepType", "Sweep Type");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            info.KeyMap.Add("YScaleType", "Y Scale Type"); // 2.0 Y Axis Scaling
            info.LabelFuncs.Add("SweepTime", SoftpanelResources.Methods.AcqTime);
            info.ViewModels.Add("MeasDisplayVM", _measDisplayVM);
            // The RBW value is made read-only on every result that is built from this info.
            info.MiscItems.Add("Rbw", new ValueModifier<ParamValue>(
                                                value => { value.IsReadOnly = true; }));

            // SweptData will reside in the main view of the RTSA panel
            _sweptResult = new SweptResultViewModel((IViewDataEx)this.ViewData, info, this,
                ViewLocator.CreateChild("SweptTraceResult"), ServiceContext);
            AddChild(_sweptResult);
            // The sweep-time annotation is given the spectrum and PvT sweep-time and auto
            // parameters together with PvtResultState, so it is linked to both sweep modes.
            _sweptResult.AddAnnotationViewValue(_sweptResult.SweepTime, "SweepTimeAuto", "SweepTimeAnnotation", null,
                new object[] { Data["Sweep Time"], Data["PvtSweepTime"], Data["Sweep Time Auto"], Data["PvtSweepTimeAuto"], Data["PvtResultState"] });

            // The plain spectrogram reads from the spectrum result and stores grams of type Gram.
            SpectrogramResultViewModel spectrogramVM = new SpectrogramResultViewModel(ViewData, info, this,
                ViewLocator.CreateChild("SpectrogramResult"), ServiceContext, _sweptResult, StoredGramType.Gram);
            AddChild(spectrogramVM);
            _densityResult = new DensityResultViewModel(ViewData, info, this,
                ViewLocator.CreateChild("DensityResult"), ServiceContext);
            AddChild(_densityResult);
            MarkerTableViewModel mktVM = new MarkerTableViewModel(
                new GpsaMarkerAdapter(ViewData, null), ViewData, info, this, ViewLocator.CreateChild("MarkerTableResult"), ServiceContext);
            AddChild(mktVM);
            PeakTableViewModel pkVM = new PeakTableViewModel(ViewData, this, ViewLocator.CreateChild("PeakTableResult"), ServiceContext);
            AddChild(pkVM);

            // The zoom result works on a clone, so remapping its center, span, points and time to
            // the TraceZoom parameters leaves the shared info untouched.
            ValuesInfo zoomResultInfo = info.Clone();
            zoomResultInfo.KeyMap["ViewCenterFreq"] = "TraceZoomCF";
            zoomResultInfo.KeyMap["ViewSpan"] = "TraceZoomSpan";
            zoomResultInfo.KeyMap["SweepPoints"] = "TraceZoomPoints";
            zoomResultInfo.KeyMap["SweepTime"] = "TraceZoomTime";
            _zoomResult = new TraceZoomZoomWindowViewModel(ViewData, zoomResultInfo, this,
                ViewLocator.CreateChild("ZoomTraceResult"), ServiceContext);

            // BE#LTDD-6401 : hide ZoomTrace menu
            _zoomResult.Navigable.Value = false;
            AddChild(_zoomResult);
            // The zone-span bar and zoom windows use the shared info unchanged; the zoom window is
            // kept out of navigation.
            ZoneSpanBarWindowVM zoneSpanBarVM = new ZoneSpanBarWindowVM(ViewData, info, this,
                ViewLocator.CreateChild("ZoneSpanBarWindowVM"), ServiceContext);
            AddChild(zoneSpanBarVM);
            ZoneSpanZoomWindowVM zoneSpanZoomVM = new ZoneSpanZoomWindowVM(ViewData, info, this,
                ViewLocator.CreateChild("ZoneSpanZoomWindowVM"), ServiceContext);

            // BE#LTDD-6401 : hide ZoneSpan menu
            zoneSpanZoomVM.Navigable.Value = false;
            AddChild(zoneSpanZoomVM);

            // PVT : SST
            ValuesInfo pvtResultInfo = PvtResultSetUtil.GetPvtValuesInfo(info);
            pvtResultInfo = PvtResultSetUtil.AddAllPvtKeys(pvtResultInfo);
            // PVT data will reside in the main view of the PVT panel
            _pvtResult = new PvtResultViewModel(ViewData, pvtResultInfo, this,
                ViewLocator.CreateChild("PvtTraceResult"), ServiceContext);
            // BE#LTDD-6401 : Add back PvtTrace menu
            _pvtResult.Navigable.Value = true;
            AddChild(_pvtResult);
            // SST 
            SpectrogramResultViewModel powergramVM = new SpectrogramResultViewModel(ViewData, info, this,
               ViewLocator.CreateChild("PowergramResult"), ServiceContext, _pvtResult, StoredGramType.Powergram);
            // BE#LTDD-6401 : hide Powergram menu
            powergramVM.Navigable.Value = false;
            AddChild(powergramVM);

            // INTMODSCA-3 - Spectrum, Spectrogram, PvT
            SpectrogramResultViewModel spectrogramRtVM = new SpectrogramResultViewModel(ViewData, info, this,
                ViewLocator.CreateChild("RtSpectrogramResult"), ServiceContext, _sweptResult, StoredGramType.RtSpectrumGram);
            // BE#LTDD-6401 : hide SpectrogramResult menu
            spectrogramRtVM.Navigable.Value = false;
            AddChild(spectrogramRtVM);
            SpectrogramResultViewModel powergramRtVM = new SpectrogramResultViewModel(ViewData, info, this,
                ViewLocator.CreateChild("RtPowergramResult"), ServiceContext, _pvtResult, StoredGramType.RtPowergram);
            // BE#LTDD-6401 : hide PowergramResult menu
            powergramRtVM.Navigable.Value = false;
            AddChild(powergramRtVM);

            // Density
            DensityViewModel densityVM = new DensityViewModel(ViewData, this,
                ViewLocator.CreateChild("SweptDensity"), ServiceContext);
            densityVM.SetName("Density");
            densityVM.SetResults(new List<ResultViewModelEx> { _densityResult });
            AddResultView(densityVM);

            SingleResultMetricsViewModel normalVM = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("Normal"), ServiceContext);
            normalVM.SetName("Normal");
            normalVM.SetResults(new List<ResultViewModelEx> { _sweptResult });
            AddResultView(normalVM);

            // INTMODSCA-3 : PvT
            PvtResultSetViewModel sinPVTVM = new PvtResultSetViewModel(ViewData, this,
                ViewLocator.CreateChild("RtsaPvT"), ServiceContext);
            sinPVTVM.SetName("PvT");
            sinPVTVM.SetResults(new List<ResultViewModelEx> { _pvtResult });
            AddResultView(sinPVTVM);
            // INTMODSCA-3 : Spectrum, PvT
            PvtDualResultSetViewModel duoSpecPVTVM = new PvtDualResultSetViewModel(ViewData, this,
                ViewLocator.CreateChild("RtsaPvtSpectrum"), ServiceContext);
            // Each result set's SetSize takes one fraction per split. The dual set divides its
            // space 0.5/0.5 between the PvT and spectrum results, in the order given to
            // SetResults.
            duoSpecPVTVM.SetSize(0.5, 0.5);
            duoSpecPVTVM.SetName("PvT Spectrum");
            duoSpecPVTVM.SetResults(new List<ResultViewModelEx> { _pvtResult, _sweptResult });
            AddResultView(duoSpecPVTVM);
            // INTMODSCA-3 : Spectrum, Spectrogram, PvT
            PvtTriResultSetViewModel triSpecgramPVTVM = new PvtTriResultSetViewModel(ViewData, this,
                ViewLocator.CreateChild("RtsaPvTSpectrogram"), ServiceContext);
            // The tri set's order is spectrogram, PvT, then spectrum, with sizes 0.3/0.7 and
            // 0.5/0.5.
            triSpecgramPVTVM.SetSize(0.3, 0.7, 0.5, 0.5);
            triSpecgramPVTVM.SetName("PvT Spectrogram");
            triSpecgramPVTVM.SetResults(new List<ResultViewModelEx> { spectrogramVM, _pvtResult, _sweptResult });
            AddResultView(triSpecgramPVTVM);
            // INTMODSCA-3 : Spectrum, Spectrogram, PvT : One big 4 vertical view
            PvtQuadResultSetViewModel quadGramPVTVM = new PvtQuadResultSetViewModel(ViewData, this,
                ViewLocator.CreateChild("RtsaPvTGrams"), ServiceContext);
            quadGramPVTVM.SetSize(0.5, 0.5, 0.5, 0.5, 0.5, 0.5);
            quadGramPVTVM.SetName("PvT Grams");
            quadGramPVTVM.SetResults(new List<ResultViewModelEx> { _sweptResult, _pvtResult, spectrogramVM, powergramVM });
            AddResultView(quadGramPVTVM);
            // SST
            PvtDualResultSetViewModel powergramVM2 = new PvtDualResultSetViewModel(ViewData, this,
                ViewLocator.CreateChild("Powergram"), ServiceContext);
            powergramVM2.SetSize(0.5, 0.5);
            powergramVM2.SetName("Powergram");
            powergramVM2.SetResults(new List<ResultViewModelEx> { _pvtResult, powergramVM });
            AddResultView(powergramVM2);
            // SST Demo
            if (_usePowergramFeature)
            {
                MultigramResultSetVM multigramVM = new MultigramResultSetVM(ViewData, this,
                    ViewLocator.CreateChild("RtsaMultiGrams"), ServiceContext);
                // BE#LTDD-2465-Making-multi-measurements-to-look-comparable
                multigramVM.SetSize(0.2, 0.8, 0.2, 0.5, 0.5, 0.5, 0.5, 0.5, 0.5);
                multigramVM.SetName("Multi Grams");
                multigramVM.SetResults(new List<ResultViewModelEx> { spectrogramRtVM, _sweptResult, _pvtResult, spectrogramVM, powergramVM, powergramRtVM });
                AddResultView(multigramVM);
            }
            // The spectrogram view is stored in a field instead of a local and pairs the spectrum
            // trace with the plain spectrogram.
            _spectrogramView = new SpectrogramViewModel(ViewData, this,
                ViewLocator.CreateChild("Spectrogram"), ServiceContext);
            _spectrogramView.SetSize(0.5, 0.5);
            _spectrogramView.SetName("Spectrogram");
            _spectrogramView.SetResults(new List<ResultViewModelEx> { _sweptResult, spectrogramVM });
            AddResultView(_spectrogramView);

            // 2.1.0.0 New Results
            DensitySpectrogramResultSetViewModel densitySpecgramVM = new DensitySpectrogramResultSetViewModel(ViewData, this,
                ViewLocator.CreateChild("RtsaDensitySpectrogram"), ServiceContext);
            densitySpecgramVM.SetSize(0.5, 0.5);
            densitySpecgramVM.SetName("Density Spectrogram");
            densitySpecgramVM.SetResults(new List<ResultViewModelEx> { _densityResult, spectrogramVM });
            AddResultView(densitySpecgramVM);

            // SST : Performance Items 2.1
            TraceZoomViewModel traceZoomVM = new TraceZoomViewModel(ViewData, this,
                ViewLocator.CreateChild("TraceZoom"), ServiceContext);
            traceZoomVM.SetSize(0.5, 0.5);
            traceZoomVM.SetName("Trace Zoom");
            traceZoomVM.SetResults(new List<ResultViewModelEx> { _sweptResult, _zoomResult });
            AddResultView(traceZoomVM);

            // SST : Performance Items 2.1
            ZoneSpanViewModel zoneSpanVM = new ZoneSpanViewModel(ViewData, this,
                ViewLocator.CreateChild("ZoneSpan"), ServiceContext);
            zoneSpanVM.SetSize(0.5, 0.5);
            zoneSpanVM.SetName("Zone Span");
            zoneSpanVM.SetResults(new List<ResultViewModelEx> { zoneSpanBarVM, zoneSpanZoomVM });
            AddResultView(zoneSpanVM);

            // Marker Table
            DualHorizontalResultViewModel mktTableVM = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("MarkerTable"), ServiceContext);
            // The marker table and peak table sets take size values 5, 3 and 2, 5 instead of the
            // fractions used by the other sets.
            mktTableVM.SetSize(5, 3);
            mktTableVM.ResultSetName = "Marker Table";
            mktTableVM.SetResults(new List<ResultViewModelEx> { _sweptResult, mktVM });
            AddResultView(mktTableVM);

            // Peak Table
            DualVerticalResultViewModel pkTableVM = new DualVerticalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("PeakTable"), ServiceContext);
            pkTableVM.SetSize(2, 5);
            pkTableVM.ResultSetName = "Peak Table";
            pkTableVM.SetResults(new List<ResultViewModelEx> { pkVM, _sweptResult });
            AddResultView(pkTableVM);
            // This runs last, so that every result child exists. The maximum of each
            // selected-window entry is set to the number of child view models that are
            // ResultViewModelEx.
            _viewAdapter.SelectedWindowCollection.ForEach(swc => { swc.Value.MaxValue = this.ChildViewModels.Count(vm => vm is ResultViewModelEx); });
        }

        /// <summary>
        /// Adds the panels in a fixed order. The meas setup panel sets _measSetupVM, and the
        /// trace/detector panel writes the flags and callback into the shared info.
        /// </summary>
        protected void AddHardkeyPanels(ValuesInfo info, int totalTraceNum)
        {
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddBwHardkeyPanel(info);
            // InputOutputPanel
            AddChild(new InputOutputHardkeyPanelViewModel(this.ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddMeasSetupHardkeyPanel();
            AddSweepHardkeyPanel();
            AddDisplayHardkeyPanel();

            AddMarkerHardkeyPanel(info);
            AddTraceDetectorHardkeyPanel(info, totalTraceNum);
            AddTriggerHardkeyPanel();
        }

        // RTSA Specific HKP VMs

        protected override void AddAmplitudeHardkeyPanel()
        {
            ValuesInfo ampValuesInfo = base.ViewData.Amplitude.ValuesInfo;
            ampValuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnYScaleResultSetOrResultChanged));

            AddChild(new AmplitudeHardkeyPanelViewModel(base.ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        /// <summary>
        /// Stores the real-time bandwidth panel in _bwPanelVM and adds it as a child.
        /// </summary>
        private void AddBwHardkeyPanel(ValuesInfo info)
        {
            _bwPanelVM = new RtsaBwHardkeyPanelViewModel(this.ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), this.ServiceContext);
            AddChild(_bwPanelVM);
        }

        /// <summary>
        /// Builds the display view models into a fresh ValuesInfo and adds the display panel from
        /// it.
        /// </summary>
        private void AddDisplayHardkeyPanel()
        {
            ValuesInfo info = new ValuesInfo();
            CreateDisplayVMs(info, false, false/*Swept SA = true, RTSA = false*/);
            AddDisplayPanel(info);
        }

        // RTSA Specific Display Settings
        protected override void OnDisplayResultSetOrResultChanged(IViewModel viewModel)
        {
            // Gram contexts are: a spectrogram main panel, a spectrogram result, the dual set
            // named Powergram, a tri set with a non-PvT result, and any quad set or Multigram set.
            if (NavigationService.CurrentMainPanel is SpectrogramViewModel ||
                viewModel is SpectrogramResultViewModel ||
                (NavigationService.CurrentMainPanel is PvtDualResultSetViewModel &&
                 NavigationService.CurrentMainPanel.Description.Name == "Powergram") ||
                (NavigationService.CurrentMainPanel is PvtTriResultSetViewModel && !(viewModel is PvtResultViewModel)) ||
                NavigationService.CurrentMainPanel is PvtQuadResultSetViewModel ||
                NavigationService.CurrentMainPanel is MultigramResultSetVM)
            {
                // The powergram side is chosen for a PvT-type spectrogram (IntraAcqGram or
                // AcqInterval), or for the PvT result inside a quad, dual or Multigram set. For
                // example, selecting the PvT trace in the quad set shows the powergram controls.
                if (((viewModel as SpectrogramResultViewModel) != null &&
                        (((SpectrogramResultViewModel)viewModel).GramType == StoredGramType.IntraAcqGram ||
                         ((SpectrogramResultViewModel)viewModel).GramType == StoredGramType.AcqInterval)) ||
                    ((NavigationService.CurrentMainPanel is PvtQuadResultSetViewModel ||
                      NavigationService.CurrentMainPanel is PvtDualResultSetViewModel ||
                      NavigationService.CurrentMainPanel is MultigramResultSetVM) && viewModel is PvtResultViewModel))
                {
                    _measDisplayVM.ToggleSpectrogramVisibility(false, "TraceMarker", "TraceMarkerTimeUI");
                    _measDisplayVM.ToggleRtSpectrogramVisibility(false);
                    // AcqInterval grams and the RtPowergramResult leaf use the real-time powergram
                    // controls; any other powergram case uses the regular ones.
                    if (((viewModel as SpectrogramResultViewModel) != null &&
                            ((SpectrogramResultViewModel)viewModel).GramType == StoredGramType.AcqInterval) ||
                        viewModel.ViewLocator.LeafTokenName == "RtPowergramResult") // RealTimePowergram
                    {
                        _measDisplayVM.TogglePowergramVisibility(false, "TraceMarkerPgram", "TraceMarkerTimeUIPgram");
                        _measDisplayVM.ToggleRtPgramVisibility(true);
                    }
                    else // powergram
                    {
                        _measDisplayVM.ToggleRtPgramVisibility(false);
                        _measDisplayVM.TogglePowergramVisibility(true, "TraceMarkerPgram", "TraceMarkerTimeUIPgram");
                    }
                }
                else
                {
                    _measDisplayVM.TogglePowergramVisibility(false, "TraceMarkerPgram", "TraceMarkerTimeUIPgram");
                    _measDisplayVM.ToggleRtPgramVisibility(false);
                    // On the spectrum side, an RtSpectrumGram or the RtSpectrogramResult leaf
                    // shows the real-time spectrogram controls; everything else falls to the
                    // regular spectrogram.
                    if (((viewModel as SpectrogramResultViewModel) != null &&
                            ((SpectrogramResultViewModel)viewModel).GramType == StoredGramType.RtSpectrumGram) ||
                        viewModel.ViewLocator.LeafTokenName == "RtSpectrogramResult")
                    {
                        _measDisplayVM.ToggleSpectrogramVisibility(false, "TraceMarker", "TraceMarkerTimeUI");
                        _measDisplayVM.ToggleRtSpectrogramVisibility(true);
                    }
                    else // default - spectrogram
                    {
                        _measDisplayVM.ToggleRtSpectrogramVisibility(false);
                        _measDisplayVM.ToggleSpectrogramVisibility(true, "TraceMarker", "TraceMarkerTimeUI");
                    }
                }

                // Shows the Z-view and peak-search-all entries for marker indices 0 to 11. The
                // count is fixed at 12 and does not depend on NUM_TRACES.
                for (int i = 0; i < 12; ++i)
                {
                    ParamValue val = _markerSettingsFactory.GetMarkerZViewParameter(i)as ParamValue;
                    val.IsVisible = true;
                    ActionValue val2 = _peakSearchFactory.GetPeakSearchAllParameter(i);
                    val2.IsVisible = true;
                }
            }
            else
            {
                _measDisplayVM.TogglePowergramVisibility(false, "TraceMarkerPgram", "TraceMarkerTimeUIPgram");
                _measDisplayVM.ToggleSpectrogramVisibility(false, "TraceMarker", "TraceMarkerTimeUI");
                _measDisplayVM.ToggleRtSpectrogramVisibility(false);
                _measDisplayVM.ToggleRtPgramVisibility(false);

                for (int i = 0; i < 12; ++i)
                {
                    ParamValue val = _markerSettingsFactory.GetMarkerZViewParameter(i) as ParamValue;
                    val.IsVisible = false;
                    ActionValue val2 = _peakSearchFactory.GetPeakSearchAllParameter(i);
                    val2.IsVisible = false;
                }
            }
            // The density controls follow the selected view model, not the main panel.
            if (viewModel is DensityViewModel || viewModel is DensityResultViewModel || viewModel is DensitySpectrogramResultSetViewModel)
            {
                _measDisplayVM.ToggleDensityVisibility(true);
            }
            else
            {
                _measDisplayVM.ToggleDensityVisibility(false);
            }

            // The zoom result is navigable only when the main panel is a spectrogram view or a
            // single-result view such as Normal; every other main panel hides it.
            if (NavigationService.CurrentMainPanel is DensityViewModel ||
                NavigationService.CurrentMainPanel is PvtResultSetViewModel)
            {
                // BE#LTDD-6401 : hide ZoomTrace menu
                _zoomResult.Navigable.Value = false;
            }
            else if (NavigationService.CurrentMainPanel is SpectrogramViewModel ||
                     NavigationService.CurrentMainPanel is SingleResultMetricsViewModel)
            {
                // BE#LTDD-6401 : show Zoomtrace menu
                _zoomResult.Navigable.Value = true;
            }
            else
            {
                _zoomResult.Navigable.Value = false;
            }
        }

        /// <summary>
        /// The meas-setup callback is added to the shared ValuesInfo before the panel is built, and
        /// the panel is kept in _measSetupVM for ToggleVisibility.
        /// </summary>
        protected void AddMeasSetupHardkeyPanel()
        {
            ValuesInfo valuesInfo = base.ViewData.MeasSetup.ValuesInfo;
            valuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnMeasSetupResultSetOrResultChanged));

            AddChild(_measSetupVM = new RtsaMeasSetupHardkeyPanelViewModel(base.ViewData.MeasSetup, this, ViewLocator.CreateChild(SoftpanelResources.MeasSetup), ServiceContext));
        }

        /// <summary>
        /// The X-scale panel view model is created first and put into the sweep ValuesInfo under
        /// SweepXScaleVM, so the sweep panel built afterwards can find it.
        /// </summary>
        protected void AddSweepHardkeyPanel()
        {
            ValuesInfo valuesInfo = base.ViewData.Sweep.ValuesInfo;
            SettingsPanelViewModelEx vm = new SweepXScalePanelViewModel(base.ViewData.Sweep, this, ViewLocator.CreateChild(SoftpanelResources.XScale), ServiceContext);
            valuesInfo.ViewModels.Add("SweepXScaleVM", vm);
            valuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnSweepXScaleResultSetOrResultChanged));

            AddChild(new SweepHardkeyPanelViewModel(base.ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        // NOTE: We need these callback functions so the param values update when a result
        // is selected. They also perform all actual updates on the XScale/YScale panel VMs
        private void OnYScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            NumericParamValue rlVal = base.ViewData.Amplitude.SafeGetValue<NumericParamValue>("ReferenceLevel");
            NumericParamValue sdVal = base.ViewData.Amplitude.SafeGetValue<NumericParamValue>("ScalePerDivision");

            bool wantsPvtValues = false;
            if (viewModel is PvtDualResultSetViewModel || viewModel is PvtResultViewModel || viewModel is PvtResultSetViewModel || viewModel is PvtTriResultSetViewModel)
            {
                wantsPvtValues = true;
            }
            if (wantsPvtValues)
            {
                rlVal.SafeSwapParam<IAmplitudeParameter>(Data, "PvtReferenceLevelUI");
                sdVal.SafeSwapParam<IRelativeAmplitudeParameter>(Data, "PvtScalePerDivison");
            }
            else
            {
                rlVal.SafeSwapParam<IAmplitudeParameter>(Data, "YRefValue");
                sdVal.SafeSwapParam<IRelativeAmplitudeParameter>(Data, "YScalePerDiv");
            }
        }

        /// <summary>
        /// Rebinds the sweep-time values on the sweep view data, then shows the four X-scale values
        /// only when IsPvtViewModel accepts the selection and hides them otherwise.
        /// </summary>
        private void OnSweepXScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            ParamValue sweepXRefVal = base.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRef");
            ParamValue sweepXRefScale = base.ViewData.Sweep.SafeGetValue<ParamValue>("XScalePerDiv");
            ParamValue sweepXRefPosVal = base.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRefPos");
            ParamValue sweepXScaleAutoVal = base.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleAuto");

            ModifySweepXScaleResults(viewModel, base.ViewData.Sweep);

            bool wantsPvtValues = false;
            bool isPvt = IsPvtViewModel(viewModel);
            if (isPvt)
            {
                wantsPvtValues = true;
            }

            sweepXRefVal.IsVisible = wantsPvtValues;
            sweepXRefScale.IsVisible = wantsPvtValues;
            sweepXRefPosVal.IsVisible = wantsPvtValues;
            sweepXScaleAutoVal.IsVisible = wantsPvtValues;
        }

        /// <summary>
        /// Returns true for a PvtResultViewModel or for a spectrogram whose gram type is
        /// IntraAcqGram or AcqInterval. Result sets, including PvT sets, return false. Derived
        /// classes can override this to widen the rule.
        /// </summary>
        protected virtual bool IsPvtViewModel(IViewModel viewModel)
        {
            bool isPvt = false;
            if (viewModel is SpectrogramResultViewModel)
            {
                StoredGramType type = ((SpectrogramResultViewModel)viewModel).GramType;
                if (type == StoredGramType.IntraAcqGram || type == StoredGramType.AcqInterval)
                {
                    isPvt = true;
                }
            }
            else if (viewModel is PvtResultViewModel)
            {
                isPvt = true;
            }

            return isPvt;
        }

        /// <summary>
        /// Applies the same sweep-time rebinding to the meas-setup view data, so both panels show
        /// the same parameter.
        /// </summary>
        private void OnMeasSetupResultSetOrResultChanged(IViewModel viewModel)
        {
            ModifySweepXScaleResults(viewModel, base.ViewData.MeasSetup);
        }

        /// <summary>
        /// Chooses the binding from the PvtResultState data parameter instead of from the selected
        /// view model. When it is true, the PvT sweep-time parameters are used even if a blank
        /// result is selected.
        /// </summary>
        private void ModifySweepXScaleResults(IViewModel viewModel, IViewDataEx viewData)
        {
            ParamValue sweepTimeVal = viewData.SafeGetValue<ParamValue>("SweepTime");
            ParamValue sweepTimeAutoVal = viewData.SafeGetValue<ParamValue>("SweepTimeAuto");

            bool fromPvt = base.Data.SafeGet<IBooleanParameter>("PvtResultState").Value;

            if (fromPvt)
            {
                sweepTimeVal.SafeSwapParam<ITimeParameter>(Data, "PvtSweepTime");
                sweepTimeAutoVal.SafeSwapParam<IBooleanParameter>(Data, "PvtSweepTimeAuto");
            }
            else
            {
                // When the PvT state is off, a blank result leaves the current binding as it is
                // instead of switching back to the spectrum sweep time.
                if (viewModel is BlankResultViewModel)
                    return;

                sweepTimeVal.SafeSwapParam<ITimeParameter>(Data, "Sweep Time");
                sweepTimeAutoVal.SafeSwapParam<IBooleanParameter>(Data, "Sweep Time Auto");
            }
        }

        /// <summary>
        /// Switches the trace panel's Detector and Detector Auto values between the PvT and
        /// real-time spectrum parameters, depending on whether the selection is a
        /// PvtResultViewModel.
        /// </summary>
        private void OnPvtResultSetOrResultChanged(IViewModel viewModel)
        {
            PvtResultViewModel pvtResultVM = viewModel as PvtResultViewModel;
            EnumParamValue detectorEnumVal = base.ViewData.Trace.SafeGetValue<EnumParamValue>("Detector");
            BooleanParamValue detectorAutoVal = base.ViewData.Trace.SafeGetValue<BooleanParamValue>("Detector Auto");

            if (pvtResultVM != null) // show pvt params only when pvt result selected
            {
                IEnumParameter paramEnum = base.Data.SafeGet<IEnumParameter>("PvtDetector");
                IBooleanParameter paramBool = base.Data.SafeGet<IBooleanParameter>("PvtDetectorAuto");
                // A swap happens only when the enum value is bound to a different key. The auto
                // flag is swapped along with it and is not compared on its own.
                if (detectorEnumVal.Parameter.Key != paramEnum.Key)
                {
                    detectorEnumVal.SafeSwapParam(paramEnum);
                    detectorAutoVal.SafeSwapParam(paramBool);
                }
            }
            else // show swept sa params
            {
                IEnumParameter paramEnum = base.Data.SafeGet<IEnumParameter>("RtsDetector");
                IBooleanParameter paramBool = base.Data.SafeGet<IBooleanParameter>("RtsDetectorAuto");
                if (detectorEnumVal.Parameter.Key != paramEnum.Key)
                {
                    detectorEnumVal.SafeSwapParam(paramEnum);
                    detectorAutoVal.SafeSwapParam(paramBool);
                }
            }
        }

        /// <summary>
        /// Save and recall use the real-time specific view models, each created under a child
        /// locator with the given name.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new SaveRecall.RtsaSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new SaveRecall.RtsaRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }
    }
}
