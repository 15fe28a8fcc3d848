/*
 * Shows two noise figure result traces in one graph, with the second trace's Y values converted
 * onto the first trace's axis, together with optional reference traces, limit lines and their
 * extrema markers. Initialize fetches parameters, builds markers, annotation values and context
 * menus in a fixed order. After that, each UpdateResults call redraws every trace slot through
 * UpdateTraces. The slots are fixed: 0–1 results, 2–3 reference traces, 4–7 and 8–11 limit lines
 * for the first and second trace, and 12–19 extrema. Dependency values respond to data type,
 * update-state and display-state changes by swapping Y scale parameters, dimming or hiding traces;
 * the parameters stored by the swap feed TransYValueToYAxis1Scale.
 */
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
namespace Xsa.Presentation.NoiseFigure
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Windows;
    using global::System.Windows.Media;
    using global::System.Windows.Threading;
    using global::Agilent.SA.Application.ResourceCatalog;
    using global::Agilent.SA.Graph.DrawEngine.Wpf;
    using global::Agilent.SA.GPSA;
    using global::Agilent.SA.Measurements;
    using global::Agilent.SA.Measurements.MarkerDepInfos;
    using global::Agilent.SA.Measurements.NoiseFigure;
    using global::Agilent.SA.Types;
    using global::Agilent.SA.Utils;
    using global::Keysight.XFramework.Controls;
    using global::Keysight.XFramework.Controls.Infrastructure;
    using global::Keysight.XFramework.Presentation;
    using global::Xsa.Presentation.Graph;

    /// <summary>
    /// The View attribute pairs this model with OverlaidTracesResultView, and Activated casts View
    /// to that type, so the two must stay matched.
    /// </summary>
    [View(typeof(OverlaidTracesResultView))]
    class OverlaidTracesResultViewModel : OverlayTracesResultViewModelBase
    {
        /// <summary>
        /// Result Y data read from "ResultTraceArray": element 0 is drawn in slot 0 and element 1
        /// in slot 1, both against the display frequency list as X.
        /// </summary>
        private SAListParameterArray<double> _traceArray;
        /// <summary>
        /// X values for the result traces and the span for limit building; its length also decides
        /// the X axis ends, where a single point is widened by ±1%.
        /// </summary>
        private IListParameter _displayFreqList;
        /// <summary>
        /// Count of valid points handed to the graph for both result traces; when a single point is
        /// widened to two, any positive count becomes 2.
        /// </summary>
        private IIntParameter _tablePosition;
        /// <summary>
        /// Data type selector per trace; the selected member's DisplayName labels the trace name
        /// and the compatibility marker Y values, and a change swaps that trace's Y scale
        /// parameters.
        /// </summary>
        private IEnumParameter _trace1DataType;
        private IEnumParameter _trace2DataType;
        /// <summary>
        /// Supplies reference frequencies and Y data plus the RefTracesOn switch that shows or
        /// hides slots 2 and 3.
        /// </summary>
        private INoiseFigureReferenceTrace _refTrace;

        /// <summary>
        /// Assigned in AddLocalViewValues, so it stays null until Initialize has run.
        /// </summary>
        private ComputedValue<string> _trace1Name;
        public ComputedValue<string> Trace1Name
        {
            get { return _trace1Name; }
        }

        /// <summary>
        /// Same as Trace1Name for the second trace, styled with the trace 2 color.
        /// </summary>
        private ComputedValue<string> _trace2Name;
        public ComputedValue<string> Trace2Name
        {
            get { return _trace2Name; }
        }

        /// <summary>
        /// Read by UpdateTraceVisibility to pick which result slots may show; its name is also the
        /// argument watched by the DisplayRepaintList dependency.
        /// </summary>
        private IEnumParameter _dataDisplay;

        /// <summary>
        /// Annotation copies of the Y scale values; the Switch methods rebind them to the same
        /// parameters as ReferenceLevel and ScalePerDivision, and they are colored with their
        /// trace's color.
        /// </summary>
        private NumericParamValue _refLevelAnnot;
        private NumericParamValue _refLevel2Annot;
        private NumericParamValue _scalePerDivAnnot;
        private NumericParamValue _scalePerDiv2Annot;

        /// <summary>
        /// limit handler
        /// </summary>
        private INoiseFigureLimitHandler _limitHandler;

        /// <summary>
        /// Reusable extrema point buffers, reallocated only when shorter than the new list; only
        /// the first extremaCount entries are passed to the graph.
        /// </summary>
        private double[] _limitExtremaTraceX;
        private double[] _limitExtremaTraceY;

        /// <summary>
        /// Reusable limit line point buffers with the same grow-only rule, keyed on the limit's
        /// point count.
        /// </summary>
        private double[] _limitTraceX;
        private double[] _limitTraceY;

        /// <summary>
        /// From MarkerYType: On shows the base MarkerY value, Off shows the two per-trace
        /// compatibility Y values instead.
        /// </summary>
        private IOnOffParameter _markerCompatibility;

        public OverlaidTracesResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(viewData, info, parent, locator, serviceContext)
        {
            // Fetched once; DrawLimitLines asks it to rebuild limit traces and extrema on every
            // redraw.
            _limitHandler = Measurement.GetInterface<INoiseFigureLimitHandler>();
            // Set before Initialize, because AddMarkerYValues and InitializeContextMenus read its
            // Keys and call it.
            MarkerAdapter = new NfigDualResultsMarkerAdapter(viewData, this);

            // Only the exact type initializes here, so a derived class can finish its own
            // construction and then call Initialize itself without a second run.
            if (GetType() == typeof(OverlaidTracesResultViewModel))
            {
                Initialize(info);
            }
        }

        /// <summary>
        /// Created in Initialize and shown by the ShowOverlayResultMenu action.
        /// </summary>
        private OverlayResultPanelTitleMenuViewModel _titleMenu = null;
        /// <summary>
        /// Color source for the graph, handed to the view on activation, and for the annotation
        /// brushes built by GetSytle.
        /// </summary>
        private NfigGraphColorManager _graphColorManager;

        protected void Initialize(ValuesInfo info)
        {
            // The flag is put into info before info is passed to base.Initialize.
            info.MiscItems.Add("TraceAnnotDefault", true);
            base.Initialize(info);

            // The menu gets a child locator named OverlayResultMenu and is registered as a child
            // of this model.
            _titleMenu = new OverlayResultPanelTitleMenuViewModel(this, Data, ViewLocator.CreateChild("OverlayResultMenu"), ServiceContext);
            AddChild(_titleMenu, true, false);
            // Created before AddLocalViewValues, whose StyleFunc lambdas call GetSytle, which
            // reads this manager.
            _graphColorManager = CreateGraphColorManager();

            AddValue(new LocalActionValue("ShowOverlayResultMenu")
            {
                Action = () =>
                {
                    // The ResultPanelTitle element is looked up inside the view each time the
                    // action runs, and the menu is shown against it.
                    FrameworkElement visualParent = View.FindChild<ResultPanelTitle>(false);
                    _titleMenu.Show(visualParent);
                }
            });

            // Clearing first keeps the marker count at exactly four whatever the base set up.
            Markers.Clear();
            // Add Markers for Display two result tables: the first result panel's markers : index 0, 2; the second result panel's markers: index 1, 3;
            for (int i = 0; i < 4; i++)
            {
                Markers.Add(new MarkerInfo());
            }

            // Must come before AddMarkerYValues and AddLocalViewValues: those put
            // _markerCompatibility and the trace data type parameters into dependency arrays when
            // they are built, so unfetched fields would be captured as null.
            InitDataObjects();
            AddMarkerYValues();
            // Fetched before any redraw, since DrawRefTrace and UpdateTraceVisibility read
            // RefTracesOn from it.
            _refTrace = this.Measurement.GetInterface<INoiseFigureReferenceTrace>();

            AddLocalViewValues();

            // Creates the twenty fixed slots that every Draw method and change handler index into.
            InitTraces();

            InitializeContextMenus();

            // When the DisplayRepaintList parameter changes, RepaintResults updates the display
            // sync root time stamp.
            DependencyValue refreshDep = new DependencyValue(this.Data, "DisplayRepaintList", new object[] { NameStrings.DataDisplay })
            {
                ChangedAction = () =>
                {
                    RepaintResults();
                }
            };
            this.Values.Add(refreshDep);
        }

        private void InitTraces()
        {
            // Slot layout: 0–1 results, 2–3 reference traces, 4–7 limit lines drawn for trace 1,
            // 8–11 limit lines for trace 2, 12–19 extrema at limit slot plus 8; all start hidden.
            for (int i = 0; i < 20; i++)
            {
                Traces.Add(new DisplayTrace(i));
                Traces[i].IsVisible = false;
            }

            // the first trace and the upper trace in the second result table are visible default
            Traces[0].IsVisible = true;
            Traces[1].IsVisible = true;

            // Labels count from 1 within each group, e.g. slot 4 gives Limit 1 and slot 7 gives
            // Limit 4; slots 8–11 repeat Limit 1 to 4 for the second trace.
            for (int i = 4; i < 8; i++)
            {
                Traces[i].LabelText = SoftpanelResources.Limit + " " + (i - 3);
            }
            for (int i = 8; i < 12; i++)
            {
                Traces[i].LabelText = SoftpanelResources.Limit + " " + (i - 7);
            }
        }

        private void InitializeContextMenus()
        {
            // Marker mode and selected marker are looked up under the keys the marker adapter
            // exposes.
            IParameterArray markerMode = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // One value backs every marker mode menu item; its Modifier reruns when the selected
            // marker changes and sets ActiveIndex to the 1-based selection minus one, e.g.
            // selected marker 3 gives index 2.
            EnumParamValue markerModeBar = new EnumParamValue(markerMode, 0, typeof(MarkerType), null)
            {
                Modifier = new ValueModifier<ParamValue>((paramValue) => { paramValue.ActiveIndex = selectedMarkerParameter.Value - 1; }, new object[] { selectedMarkerParameter })
            };
            AddValue(markerModeBar);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();

            // The trace properties item applies only to NfigTraceHardkeyPanelViewModel instances.
            ContextMenuViewModel.RegisterTracePropertiesItem(vm => vm is NfigTraceHardkeyPanelViewModel);

            // register noise figure marker mode
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), markerModeBar, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), markerModeBar, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Fixed), markerModeBar, MarkerType.Fixed);
            // Each peak search item runs the marker action of the given name through
            // ExecuteMarkerAction.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => { this.ExecuteMarkerAction("PeakSearchAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeak, () => { this.ExecuteMarkerAction("NextPeakAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => { this.ExecuteMarkerAction("NextPeakRightAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => { this.ExecuteMarkerAction("NextPeakLeftAction"); });

            // Trace writing items are registered only when SelectedTrace exists as an enum
            // parameter; otherwise none are added.
            IEnumParameter selectedTraceParameter = Data[NameStrings.SelectedTrace] as IEnumParameter;
            if (selectedTraceParameter != null)
            {
                // One value backs all four trace writing items; it binds the update and display
                // state arrays, and its Modifier picks which trace they act on.
                TraceModeParamValue selectedTraceModifier = new TraceModeParamValue("TraceViewBlank", 0, Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceUpdateState), Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState), null)
                {
                    Modifier = new ValueModifier<TraceModeParamValue>((paramValue) =>
                    {
                        // TraceMarker1 maps to index 0; every other value maps to index 1, the
                        // second trace.
                        int selectedTrace = (MarkerTraceEnum)selectedTraceParameter.Value == MarkerTraceEnum.TraceMarker1 ? 0 : 1;
                        paramValue.ActiveIndex = selectedTrace;
                    }, new object[] { selectedTraceParameter })
                };

                AddValue(selectedTraceModifier);

                ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Live), selectedTraceModifier, TraceViewBlank.Live);
                ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Blank), selectedTraceModifier, TraceViewBlank.Blank);
                ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.View), selectedTraceModifier, TraceViewBlank.View);
                ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Update), selectedTraceModifier, TraceViewBlank.Update);
            }

            // Called once every item above has been registered.
            ContextMenuViewModel.CreateItems();
        }

        private void AddMarkerYValues()
        {
            // Same marker mode parameter as in InitializeContextMenus, fetched here as an enum
            // array for the dependency lists.
            IEnumParameterArray markerMode = Data.SafeGet<IEnumParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            IParameterArray markerTraceNum = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.TraceNumber);

            //replace the MarkerY value based on marker compatibility
            ResultValueEx markerCompatibilityY1 = new ResultValueEx("CompatibilityMarkerY1")
            {
                LabelFunc = () => _trace1DataType.Members[_trace1DataType.Value].DisplayName,
                GetFunction = () => ((NfigDualResultsMarkerAdapter)MarkerAdapter).GetCompatibilityYString(MarkerAdapter.GetSelectedNumber() - 1, 0),
                Modifier = new ValueModifier<ResultValueEx>((rv) => { rv.IsVisible = _markerCompatibility.Value == OnOffValue.Off && MarkerAdapter.GetState(MarkerAdapter.GetSelectedNumber() - 1); }, new object[] { markerMode, selectedMarkerParameter, markerTraceNum, _markerCompatibility })
            };
            // Y1 reads column 0 and Y2 column 1 for the selected marker (selected number minus
            // one); both show only when compatibility is Off and that marker is on, and are
            // recomputed when mode, selection, trace number or compatibility changes.
            AddValue(markerCompatibilityY1);

            ResultValueEx markerCompatibilityY2 = new ResultValueEx("CompatibilityMarkerY2")
            {
                LabelFunc = () => _trace2DataType.Members[_trace2DataType.Value].DisplayName,
                GetFunction = () => ((NfigDualResultsMarkerAdapter)MarkerAdapter).GetCompatibilityYString(MarkerAdapter.GetSelectedNumber() - 1, 1),
                Modifier = new ValueModifier<ResultValueEx>((rv) => { rv.IsVisible = _markerCompatibility.Value == OnOffValue.Off && MarkerAdapter.GetState(MarkerAdapter.GetSelectedNumber() - 1); }, new object[] { markerMode, selectedMarkerParameter, markerTraceNum, _markerCompatibility })
            };
            AddValue(markerCompatibilityY2);

            // The base MarkerY is the complement, visible only when compatibility is On and the
            // selected marker is on, so it and the compatibility values never show at the same
            // time.
            MarkerY.Modifier = new ValueModifier<ResultValueEx>((rv) => { rv.IsVisible = _markerCompatibility.Value == OnOffValue.On && MarkerAdapter.GetState(MarkerAdapter.GetSelectedNumber() - 1); }, new object[] { markerMode, selectedMarkerParameter, markerTraceNum, _markerCompatibility });
        }

        private void AddLocalViewValues()
        {
            // Each annotation value below calls RefreshMetadata when the Themes parameter changes.
            IEnumParameter themeParam = Data.SafeGet<IEnumParameter>("Themes");

            // add two annotation reference values 
            _refLevelAnnot = new NumericParamValue(ReferenceLevel.Parameter, "ReferenceLevelOverlaidTracsViewAnnot", true)
            {
                LabelFunc = ReferenceLevel.LabelFunc,
                Units = ReferenceLevel.Units,
                StyleFunc = () => GetSytle(true),
                Modifier = new ValueModifier<ParamValue>((v) => { v.RefreshMetadata(); }, new object[] { themeParam })
            };
            AddValue(_refLevelAnnot);

            //remove 2nd Y scale crosstalk
            _refLevel2Annot = new NumericParamValue(ReferenceLevel2.Parameter, "ReferenceLevel2OverlaidTracesViewAnnot", true)
            {
                LabelFunc = ReferenceLevel2.LabelFunc,
                Units = ReferenceLevel2.Units,
                StyleFunc = () => GetSytle(false),
                Modifier = new ValueModifier<ParamValue>((v) => { v.RefreshMetadata(); }, new object[] { themeParam })
            };
            // Second-trace annotations style with GetSytle(false), the trace 2 color; first-trace
            // ones use the trace 1 color.
            AddValue(_refLevel2Annot);

            _scalePerDivAnnot = new NumericParamValue(ScalePerDivision.Parameter, "ScalePerDivisionOverlaidTracesViewAnnot", true)
            {
                LabelFunc = ScalePerDivision.LabelFunc,
                Units = ScalePerDivision.Units,
                StyleFunc = () => GetSytle(true),
                Modifier = new ValueModifier<ParamValue>((v) => { v.RefreshMetadata(); }, new object[] { themeParam })
            };
            AddValue(_scalePerDivAnnot);

            //remove 2nd Y scale crosstalk
            _scalePerDiv2Annot = new NumericParamValue(ScalePerDivision2.Parameter, "ScalePerDivision2OverlaidTracesViewAnnot", true)
            {
                LabelFunc = ScalePerDivision2.LabelFunc,
                Units = ScalePerDivision2.Units,
                StyleFunc = () => GetSytle(false),
                Modifier = new ValueModifier<ParamValue>((v) => { v.RefreshMetadata(); }, new object[] { themeParam })
            };
            AddValue(_scalePerDiv2Annot);

            // The name follows the selector: changing the enum value recomputes the DisplayName of
            // the newly selected member.
            _trace1Name = new ComputedValue<string>(Data, "Trace1Name", true, new object[] { _trace1DataType })
            {
                GetFunction = () => _trace1DataType.Members[_trace1DataType.Value].DisplayName,
                StyleFunc = () => GetSytle(true),
                Modifier = new ValueModifier<ComputedValue<string>>((v) => { v.RefreshMetadata(); }, new object[] { themeParam })

            };
            AddValue(_trace1Name);

            _trace2Name = new ComputedValue<string>(Data, "Trace2Name", true, new object[] { _trace2DataType })
            {
                GetFunction = () => _trace2DataType.Members[_trace2DataType.Value].DisplayName,
                StyleFunc = () => GetSytle(false),
                Modifier = new ValueModifier<ComputedValue<string>>((v) => { v.RefreshMetadata(); }, new object[] { themeParam })

            };
            AddValue(_trace2Name);

            // A data type change on either trace rebinds that trace's Y scale and annotation
            // values and their units through OnTrace1DataChanged or OnTrace2DataChanged.
            AddValue(new DependencyValue(Data, "YScaleAnnotationDep1", true, new object[] { _trace1DataType })
            {
                ChangedAction = () => OnTrace1DataChanged()
            });

            AddValue(new DependencyValue(Data, "YScaleAnnotationDep2", true, new object[] { _trace2DataType })
            {
                ChangedAction = () => OnTrace2DataChanged()
            });

            // Update and display state changes touch only result slots 0 and 1: one dims them, the
            // other shows or hides them.
            IBooleanParameterArray traceUpdateArrayParam = this.Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceUpdateState);
            AddValue(new DependencyValue(Data, "traceUpdateArray", true, new object[] { traceUpdateArrayParam })
            {
                ChangedAction = () => OnTraceUpdateChanged()
            });

            IBooleanParameterArray traceVisibleArrayParam = this.Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState);
            AddValue(new DependencyValue(Data, "traceVisibleArray", true, new object[] { traceVisibleArrayParam })
            {
                ChangedAction = () => OnTraceVisibleChanged()
            });
        }

        private void InitDataObjects()
        {
            // Every field read later by the Draw methods and value lambdas is fetched here once.
            _traceArray = Data.SafeGet<SAListParameterArray<double>>("ResultTraceArray");
            _displayFreqList = Data.SafeGet<IListParameter>(NameStrings.DisplayFreqList);
            _tablePosition = Data.SafeGet<IIntParameter>(NameStrings.TablePosition);
            _trace1DataType = Data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            _trace2DataType = Data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);
            _dataDisplay = Data.SafeGet<IEnumParameter>(NameStrings.DataDisplay);
            _markerCompatibility = Data.SafeGet<IOnOffParameter>(NameStrings.MarkerYType);
        }

        private void RepaintResults()
        {
            UpdateDisplaySyncRootTimeStamp();
        }


        private void UpdateTraces()
        {
            // Redraws results, reference traces and limits; limit and extrema visibility is set
            // inside DrawLimitLines, and UpdateTraceVisibility then sets slots 0–3 from the data
            // display choice and the reference switch.
            DrawResultTrace();
            DrawRefTrace();
            DrawLimitLines();

            UpdateTraceVisibility();

            // Raised once after all slots have changed, for the Traces collection as a whole.
            NotifyOfPropertyChange(() => Traces);
        }

        private void DrawResultTrace()
        {
            // Each of the three arrays must have the same length, or DrawTrace leaves that trace
            // untouched.
            double[] xData = _displayFreqList.Value.ToArray();
            double[] trace1 = _traceArray[0].Value.ToArray();
            double[] trace2 = _traceArray[1].Value.ToArray();
            int validNums = _tablePosition.Value;
            if (xData.Length==1)        // In the case, Graph will mal-behave.
            {
                // A single point becomes a flat two-point segment at 0.99x and 1.01x, e.g. 1 GHz
                // turns into 0.99 GHz and 1.01 GHz with the same Y, matching GetXAxisMin and
                // GetXAxisMax.
                double x = xData[0];
                double y1 = trace1[0];
                double y2 = trace2[0];
                xData = new double[2];
                trace1 = new double[2];
                trace2 = new double[2];

                // Any positive count becomes 2 so both widened points are drawn; zero stays 0.
                validNums = validNums > 0 ? 2 : 0;
                xData[0] = x*0.99;
                xData[1] = x*1.01;
                trace1[0] = trace1[1] = y1;
                trace2[0] = trace2[1] = y2;
            }
            DrawTrace(Traces[0], xData, trace1, validNums);
            // No trace1 scale transition for second trace since they were at the upper and lower region of the same table.
            DrawTrace(Traces[1], xData, trace2, validNums, true);
        }

        private void DrawRefTrace()
        {
            // When reference traces are off nothing is redrawn here; UpdateTraceVisibility hides
            // slots 2 and 3.
            if (_refTrace.RefTracesOn)
            {
                double[] xData = _refTrace.FreqList;
                double[] trace1 = _refTrace.RefTrace1;
                double[] trace2 = _refTrace.RefTrace2;
                // An empty list draws nothing and leaves the previous data in slots 2 and 3.
                if (xData.Length == 0)
                {
                    return;
                }
                if (xData.Length == 1)        // In the case, Graph will mal-behave.
                {
                    double x = xData[0];
                    double y1 = trace1[0];
                    double y2 = trace2[0];
                    xData = new double[2];
                    trace1 = new double[2];
                    trace2 = new double[2];

                    xData[0] = x * 0.99;
                    xData[1] = x * 1.01;
                    trace1[0] = trace1[1] = y1;
                    trace2[0] = trace2[1] = y2;
                }
                // Every reference point counts as valid.
                DrawTrace(Traces[2], xData, trace1, xData.Length);
                // No trace1 scale transition for second ref trace since they were at the upper and lower region of the same table.
                DrawTrace(Traces[3], xData, trace2, xData.Length, true);
            }
        }

        private void DrawLimitLines()
        {
            // Display flag, target trace and limit type are parallel arrays indexed by limit
            // number.
            IBooleanParameterArray displayList = Data.SafeGet<IBooleanParameterArray>("LimitDisplay");
            IIntParameterArray traceList = Data.SafeGet<IIntParameterArray>("LimitTrace");
            IEnumParameterArray limitTypeList = Data.SafeGet<IEnumParameterArray>("LimitType");
            IListParameter freqListParam = this.Data.SafeGet<IListParameter>(NameStrings.DisplayFreqList);
            // An empty display frequency list gives 0 for both ends, as in the split trace view.
            double start = freqListParam.Value.Length > 0 ? freqListParam.Value[0] : 0;
            double stop = freqListParam.Value.Length > 0 ? freqListParam.Value[freqListParam.Value.Length - 1] : 0;

            // Must run before the loop: it clears the limit and margin links on slots 0 and 1 and
            // hides every extrema slot, and the loop turns back on only the ones still needed.
            InitializeLimitLineParameters();

            // Limit traces are rebuilt over the displayed span before _limitHandler[limitNum] is
            // read below.
            _limitHandler.BuildLimitTraces(start, stop);

            // Reset for all traces of limit
            for (int limitNum = 0; limitNum < traceList.Size; limitNum++)
            {
                LimitUpperLower limitType = (LimitUpperLower)limitTypeList[limitNum].Value;
                int trace = traceList[limitNum].Value;
                bool visible = displayList[limitNum].Value;
                // Each limit has one slot per trace: limit 0 uses 4 or 8, limit 3 uses 7 or 11;
                // only the slot for its target trace is shown.
                int upperlimitTraceNum = limitNum + 4;
                int lowerlimitTraceNum = limitNum + 8;

                if (visible)
                {
                    NoiseFigureLimit limit = _limitHandler[limitNum];

                    int traceCount = limit.Trace.Length;
                    // Buffers are reused and reallocated only when shorter than the limit trace;
                    // traceCount bounds what the graph reads.
                    if (_limitTraceX == null || _limitTraceX.Length < traceCount || _limitTraceY == null || _limitTraceY.Length < traceCount)
                    {
                        _limitTraceX = new double[traceCount];
                        _limitTraceY = new double[traceCount];
                    }

                    for (int i = 0; i < traceCount; i++)
                    {
                        _limitTraceX[i] = limit.Trace[i].X;
                        _limitTraceY[i] = limit.Trace[i].Y;
                    }

                    bool isTrace2 = (trace == (int)YRefTarget.Trace2); //trace 1(0) or trace 2(2) panel
                    Traces[upperlimitTraceNum].IsVisible = !isTrace2;
                    Traces[lowerlimitTraceNum].IsVisible = isTrace2;

                    // trace 2 need translate to trace 1 scale
                    if (isTrace2)
                    {
                        // As with the trace 2 result, a trace 2 limit is drawn in trace 1 axis
                        // units.
                        _limitTraceY = TransTraceToYAxis1Scale(_limitTraceY);
                    }

                    // Graph drawing at upper or lower(when trace2 panel) processor traces
                    int limitTraceNumber = isTrace2 ? lowerlimitTraceNum : upperlimitTraceNum;
                    Traces[limitTraceNumber].Buffered = true;
                    Traces[limitTraceNumber].Update(_limitTraceX, _limitTraceY, traceCount, traceCount, 0);

                    // Extrema are built per limit after BuildLimitTraces and copied into their
                    // buffers the same way as the line points.
                    XYList extremaList = _limitHandler.BuildExtrema(limitNum);
                    int extremaCount = extremaList.Length;
                    if (_limitExtremaTraceX == null || _limitExtremaTraceX.Length < extremaCount || _limitExtremaTraceY == null || _limitExtremaTraceY.Length < extremaCount)
                    {
                        _limitExtremaTraceX = new double[extremaCount];
                        _limitExtremaTraceY = new double[extremaCount];
                    }

                    for (int i = 0; i < extremaCount; i++)
                    {
                        _limitExtremaTraceX[i] = extremaList[i].X;
                        _limitExtremaTraceY[i] = extremaList[i].Y;
                    }

                    if (isTrace2)
                    {
                        _limitExtremaTraceY = TransTraceToYAxis1Scale(_limitExtremaTraceY);
                    }

                    // Graph drawing marker traces at upper or lower(when trace2 panel)
                    int markerTraceNumber = (limitTraceNumber + 8);
                    // Extrema go eight slots past the limit slot, e.g. limit 0 on trace 1 uses 4
                    // then 12, and limit 1 on trace 2 uses 9 then 17.
                    Traces[markerTraceNumber].Buffered = true;
                    Traces[markerTraceNumber].Update(_limitExtremaTraceX, _limitExtremaTraceY, extremaCount, extremaCount, 0);
                    Traces[markerTraceNumber].IsVisible = true;

                    // The owning result slot, 0 or 1, records the extrema slot as its upper or
                    // lower limit link; a later limit of the same type on the same trace replaces
                    // the earlier link and LimitType.
                    int limitTracePanelIndex = isTrace2 ? 1 : 0;
                    if (limitType == LimitUpperLower.Upper)
                    {
                        //Upper
                        Traces[limitTracePanelIndex].LimitType = LimitType.Upper;
                        Traces[limitTracePanelIndex].LimitTraceNumberUpper = markerTraceNumber;
                    }
                    else
                    {
                        //Lower
                        Traces[limitTracePanelIndex].LimitType = LimitType.Lower;
                        Traces[limitTracePanelIndex].LimitTraceNumberLower = markerTraceNumber;
                    }
                }
                else
                {
                    // A hidden limit hides both of its line slots; its extrema slot is already
                    // hidden by InitializeLimitLineParameters.
                    Traces[upperlimitTraceNum].IsVisible = false;
                    Traces[lowerlimitTraceNum].IsVisible = false;
                }
            }
        }

        private void InitializeLimitLineParameters()
        {
            // Initialize
            Traces[0].LimitTraceNumberUpper = null;
            Traces[0].LimitTraceNumberLower = null;
            Traces[0].MarginTraceNumberUpper = null;
            Traces[0].MarginTraceNumberLower = null;

            // Both result slots start each pass with no limit or margin links, so a limit that was
            // turned off leaves no stale link behind.
            Traces[1].LimitTraceNumberUpper = null;
            Traces[1].LimitTraceNumberLower = null;
            Traces[1].MarginTraceNumberUpper = null;
            Traces[1].MarginTraceNumberLower = null;

            // This hides extrema slots 12–19. It
            // must run before limits are rebuilt, because the limit loop turns the needed extrema
            // slots back on.
            for (int i = 12; i < 20; i++)
            {
                Traces[i].IsVisible = false;
            }
        }

        /// <summary>
        /// Draw a trace
        /// </summary>
        /// <param name="trace">Trace to be drawn</param>
        /// <param name="xValues">X value array</param>
        /// <param name="yValues">Y value array</param>
        /// <param name="validNums">Number of valid points</param>
        /// <param name="transToTrace1Scale">Whether to translate the Y values to the trace 1 scale</param>
        private void DrawTrace(DisplayTrace trace, double[] xValues, double[] yValues, int validNums, bool transToTrace1Scale = false)
        {
            // Translate nan and -Infinity data - even currently xsa graph handle the nan and -Infinity data as valid data - to double max value to avoid unstable result on xsa graph behavior and screenshot comparition.  - It could change later
            for (int i = 0; i < yValues.Length; i++)
            {
                // The replacement writes into the caller's array; positive infinity is left as it
                // is, and TransYValueToYAxis1Scale returns double.MaxValue unchanged.
                if (double.IsNaN(yValues[i]) || double.IsNegativeInfinity(yValues[i]))
                {
                    yValues[i] = double.MaxValue;
                }
            }

            // Check validation
            if (xValues.Length == yValues.Length)
            {
                // With mismatched lengths the trace keeps its last data; otherwise validNums of
                // the xValues.Length points are marked valid.
                double[] yValues1 = transToTrace1Scale ? TransTraceToYAxis1Scale(yValues) : yValues;
                trace.Update(xValues, yValues1, validNums, xValues.Length, 0);
            }
        }

        private void UpdateTraceVisibility()
        {
            // Only the visibility of slots 0–3 is set here.
            DataDisplay dataDisplaywhich = (DataDisplay)_dataDisplay.Value;
            IBooleanParameterArray traceDisplayArray = this.Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState);
            bool isTrace1Display = traceDisplayArray[0].Value;
            bool isTrace2Display = traceDisplayArray[1].Value;
            // BothTables and Both follow each trace's display state; SecondTable hides both result
            // traces; any other value leaves their visibility as it was.
            switch (dataDisplaywhich)
            {
                case DataDisplay.BothTables:
                    Traces[0].IsVisible = isTrace1Display;
                    Traces[1].IsVisible = isTrace2Display;
                    break;
                case DataDisplay.SecondTable:
                    Traces[0].IsVisible = false;
                    Traces[1].IsVisible = false;
                    break;
                case DataDisplay.Both:
                    Traces[0].IsVisible = isTrace1Display;
                    Traces[1].IsVisible = isTrace2Display;
                    break;
            }

            // Reference slots follow RefTracesOn whatever the data display choice is.
            Traces[2].IsVisible = _refTrace.RefTracesOn;
            Traces[3].IsVisible = _refTrace.RefTracesOn;
        }

        protected override void Activated(object view)
        {
            // After base activation the view's trace control receives this model's color manager;
            // the cast requires View to be an OverlaidTracesResultView.
            base.Activated(view);
            ((OverlaidTracesResultView)View).TraceControl.GraphColorManager = this._graphColorManager;
        }
        protected override void UpdateResults()
        {
            // The base update runs first, then every trace slot is redrawn.
            base.UpdateResults();

            UpdateTraces();
        }

        protected override bool GetSweepIndicatorVisible()
        {
            return true;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.TrIMAGEAV;
        }

        protected override double GetXAxisMax()
        {
            // Mirrors the widening in DrawResultTrace: an empty list gives 0, one point gives
            // 1.01x, otherwise the last frequency.
            if (_displayFreqList.Value.Length == 0)
            {
                return 0;
            }
            if (_displayFreqList.Value.Length == 1)
            {
                return _displayFreqList.Value[0] * 1.01;
            }
            return _displayFreqList.Value[_displayFreqList.Value.Length - 1];
        }

        protected override double GetXAxisMin()
        {
            // An empty list gives 0, one point gives 0.99x, otherwise the first frequency.
            if (_displayFreqList.Value.Length == 0)
            {
                return 0;
            }
            if (_displayFreqList.Value.Length == 1)
            {
                return _displayFreqList.Value[0] * 0.99;
            }
            return _displayFreqList.Value[0];
        }

        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            // Resolved through NfigAmplitudeUtil; TransYValueToYAxis1Scale uses this for both
            // traces' positions.
            return NfigAmplitudeUtil.GetYRefPosition(yRefPositionParameter);
        }

        private void OnTraceUpdateChanged()    //make default color of the changed trace dim
        {
            IBooleanParameterArray traceUpdateArrayParam = this.Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceUpdateState);

            // A trace whose update state is off is dimmed; only slots 0 and 1 are affected.
            Traces[0].IsDim = !traceUpdateArrayParam[0].Value;
            Traces[1].IsDim = !traceUpdateArrayParam[1].Value;

            NotifyOfPropertyChange(() => Traces);
        }

        private void OnTraceVisibleChanged()//make default color of the changed invisible trace dim
        {
            IBooleanParameterArray traceVisiableArrayParam = this.Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState);

            // Visibility comes straight from the display state, ignoring the data display choice;
            // the next UpdateTraceVisibility applies that choice again, e.g. SecondTable hides
            // both.
            Traces[0].IsVisible = traceVisiableArrayParam[0].Value;
            Traces[1].IsVisible = traceVisiableArrayParam[1].Value;

            NotifyOfPropertyChange(() => Traces);
        }

        private void OnTrace1DataChanged()
        {
            // Parameters are swapped before units are updated, so the units go onto the values
            // after they have been rebound.
            SwitchYAnnotParameter();
            UpdateRefLevelUnits();
        }

        private void OnTrace2DataChanged()
        {
            SwitchY2AnnotParameter();
            UpdateRefLevel2Units();
        }

        #region Y scale parameters

        private void SwitchYAnnotParameter()
        {
            IDoubleParameter refLevelData;
            IDoubleParameter scalePerDivData;
            IEnumParameter yRefPositionData;
            // Layout.Double and the trace 1 data type select the reference level, scale per
            // division and reference position parameters for trace 1.
            NfigAmplitudeUtil.GetYScaleParams(Data, Layout.Double, _trace1DataType, out refLevelData, out scalePerDivData, out yRefPositionData);

            // CAL/CORR view's parameters
            ReferenceLevel.SafeSwapParam(refLevelData);
            ScalePerDivision.SafeSwapParam(scalePerDivData);
            // Annotation only view's parameters
            _refLevelAnnot.SafeSwapParam(refLevelData);
            _scalePerDivAnnot.SafeSwapParam(scalePerDivData);

            // Stored as the target scale for TransYValueToYAxis1Scale.
            _refLevelData = refLevelData;
            _yRefPositionData = yRefPositionData;
            _scalePerDivData = scalePerDivData;
        }

        private void SwitchY2AnnotParameter()
        {
            IDoubleParameter refLevelData;
            IDoubleParameter scalePerDivData;
            IEnumParameter yRefPositionData;
            NfigAmplitudeUtil.GetYScaleParams(Data, Layout.Double, _trace2DataType, out refLevelData, out scalePerDivData, out yRefPositionData);

            // CAL/CORR view's parameters
            ReferenceLevel2.SafeSwapParam(refLevelData);
            ScalePerDivision2.SafeSwapParam(scalePerDivData);
            // Annotation only view's parameters
            _refLevel2Annot.SafeSwapParam(refLevelData);
            _scalePerDiv2Annot.SafeSwapParam(scalePerDivData);

            // Stored as the source scale for TransYValueToYAxis1Scale.
            _refLevel2Data = refLevelData;
            _yRefPosition2Data = yRefPositionData;
            _scalePerDiv2Data = scalePerDivData;
        }

        private void UpdateRefLevelUnits()
        {
            // Both the main and the annotation pair get units for the current trace 1 data type.
            NfigAmplitudeUtil.UpdateYScaleUnits(ReferenceLevel, ScalePerDivision, _trace1DataType);
            NfigAmplitudeUtil.UpdateYScaleUnits(_refLevelAnnot, _scalePerDivAnnot, _trace1DataType);
        }

        private void UpdateRefLevel2Units()
        {
            NfigAmplitudeUtil.UpdateYScaleUnits(ReferenceLevel2, ScalePerDivision2, _trace2DataType);
            NfigAmplitudeUtil.UpdateYScaleUnits(_refLevel2Annot, _scalePerDiv2Annot, _trace2DataType);
        }

        #endregion // Y scale parameters

        #region Graph colors

        private NfigGraphColorManager CreateGraphColorManager()
        {
            return new NfigGraphColorManager(true, true);
        }


        private SolidColorBrush GetSytle(bool isTrace1)
        {
            // A new brush is built on each call from the manager's current trace color.
            return new SolidColorBrush(isTrace1 ? _graphColorManager.Trace1Color : _graphColorManager.Trace2Color);
        }

        #endregion // Graph colors

        #region transforT race to y axis-1 scale
        /// <summary>
        /// Converts a trace 2 axis value onto the trace 1 axis: its offset from reference 2 in
        /// trace 2 divisions, times the trace 1 scale, plus reference 1. It reads fields set by
        /// both Switch methods, so both must have run.
        /// </summary>
        public double TransYValueToYAxis1Scale(double yValue)
        {
            double scaleTable1 = _scalePerDivData.Value;
            double scaleTable2 = _scalePerDiv2Data.Value;
            double refTable1 = this._refLevelData.Value;
            double refTable2 = this._refLevel2Data.Value;

            YRefPosition yRefPosition = this.GetYRefPosition(this._yRefPositionData);
            YRefPosition yRefPosition2 = this.GetYRefPosition(this._yRefPosition2Data);

            // When the two reference positions differ, one reference is shifted by five or ten
            // divisions of its own scale; equal positions leave both unchanged.
            switch (yRefPosition)
            {
                case YRefPosition.Bottom:
                    if (yRefPosition2 == YRefPosition.Middle)
                    {
                        // E.g. trace 1 at Bottom and trace 2 at Top: a reference of 30 with 10 per
                        // division becomes 30 − 100 = −70.
                        refTable1 -= (scaleTable1 * 5);
                    }
                    if (yRefPosition2 == YRefPosition.Top)
                    {
                        refTable1 -= (scaleTable1 * 10);
                    }
                    break;
                // In the Middle case it is the trace 2 reference that shifts, by five of its own
                // divisions.
                case YRefPosition.Middle:
                    if (yRefPosition2 == YRefPosition.Bottom)
                    {
                        refTable2 -= (scaleTable2 * 5);
                    }
                    if (yRefPosition2 == YRefPosition.Top)
                    {
                        refTable2 += (scaleTable2 * 5);
                    }
                    break;
                case YRefPosition.Top:
                    if (yRefPosition2 == YRefPosition.Middle)
                    {
                        refTable1 += (scaleTable1 * 5);
                    }
                    if (yRefPosition2 == YRefPosition.Bottom)
                    {
                        refTable1 += (scaleTable1 * 10);
                    }
                    break;
            }

            double yResult;
            // Non-finite values and the double.MaxValue and MinValue markers pass through
            // unchanged, so the MaxValue written by DrawTrace stays MaxValue.
            if (double.IsNaN(yValue) || double.IsInfinity(yValue) || yValue == double.MaxValue || yValue == double.MinValue)
            {
                yResult = yValue;
            }
            else
            {
                // E.g. equal positions, ref1 30, scale1 10, ref2 5, scale2 1 and y 3: (3 − 5) / 1
                // × 10 + 30 = 10.
                yResult = ((yValue - refTable2) / scaleTable2 * scaleTable1) + refTable1;
            }
            return yResult;
        }


        #endregion
    }
}
