/*
 * Draws one noise-figure result in either the upper or the lower pane of a split graph, and
 * IsUpperTrace decides which half of every two-entry parameter it reads. It keeps ten display
 * traces: the result at index 0, the reference trace at 1, four limit lines at 2–5 and their
 * extrema at 6–9. Initialize builds the markers, traces, dependency values and context menus.
 * After that, each UpdateResults call refreshes the color manager, redraws the result, reference
 * and limit traces, and then settles visibility. Marker trace numbers, trace state arrays and
 * limit assignments are all mapped to this pane's half through IsUpperTrace.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Linq;
using Xsa.Presentation.Graph;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(SplitTraceResultView))]
    public class SplitTraceResultViewModel : NfigTraceResultViewModelBase
    {
   		/// <summary>
   		/// Per-channel result data: channel 0 holds the upper pane's values and channel 1 the
   		/// lower's, as chosen in DrawResultTrace.
   		/// </summary>
   		private SAListParameterArray<double> _traceArray;
        private IListParameter _displayFreqList;
        private IIntParameter _tablePosition;
        private IEnumParameter _dataDisplay;
        private INoiseFigureReferenceTrace _refTrace;

        private IEnumParameter _trace1Data;
        private IEnumParameter _trace2Data;
        private IOnOffParameter _markerCompatibility;

        /// <summary>
        /// Two fixed color managers, one per pane. GetCreateGraphColorManager returns the one that
        /// matches IsUpperTrace.
        /// </summary>
        private NfigGraphColorManager _upperTraceColorMgr;
        private NfigGraphColorManager _lowerTraceColorMgr;

        private INoiseFigureLimitHandler _limitHandler;

        /// <summary>
        /// Reusable point buffers for limit lines and their extrema. DrawLimitLines grows them only
        /// when a limit needs more points than they hold, and passes the point count alongside
        /// them.
        /// </summary>
        private double[] _limitExtremaTraceX;
        private double[] _limitExtremaTraceY;
        private double[] _limitTraceX;
        private double[] _limitTraceY;

        /// <summary>
        /// This pane counts as upper when its ResultType equals the Trace1 data type, and also
        /// while _trace1Data is still null because it has not been read yet. Every other case
        /// counts as lower.
        /// </summary>
        public bool IsUpperTrace { get { return (_trace1Data == null || (NFTraceDataType)_trace1Data.Value == ResultType); } }

        public SplitTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, NFTraceDataType resultType)
            : base(viewData, info, parent, locator, serviceContext, resultType)
        {
            // Measurement interfaces are fetched once here and read on every redraw of the
            // reference and limit traces.
            _refTrace = Measurement.GetInterface<INoiseFigureReferenceTrace>();
            _limitHandler = Measurement.GetInterface<INoiseFigureLimitHandler>();
            MarkerAdapter = new NfigMarkerAdapter(viewData, this);
            _markerCompatibility = Data.SafeGet<IOnOffParameter>(NameStrings.MarkerYType);
            // Maps a marker's trace number to an offset. It returns 0 when the number names this
            // pane (1 for upper, 2 for lower) or when the MarkerYType switch is Off, and -1
            // otherwise. For example, the lower pane with the switch On gives -1 for trace 1 and 0
            // for trace 2. IsUpperTrace and the switch are read at each call, so the mapping
            // follows later changes.
            MarkerAdapter.TraceNumberConverter = n =>
            {
                int markerOffset = -1;
                if (IsUpperTrace && n == 1 || (IsUpperTrace == false && n == 2))
                {
                    markerOffset = 0;
                }
                if (_markerCompatibility.Value == OnOffValue.Off)
                {
                    markerOffset = 0;
                }
                return markerOffset;
            };

            // As in the set view model, Initialize runs here only for this exact type, so derived
            // classes can initialize after their own construction.
            if (GetType() == typeof(SplitTraceResultViewModel))
                Initialize(ValuesInfo);

            _upperTraceColorMgr = new NfigGraphColorManager(false, true);
            _lowerTraceColorMgr = new NfigGraphColorManager(false, false);
        }

        protected void Initialize(ValuesInfo info)
        {
            // The entry is added before base.Initialize so that the base initialization receives
            // it with the rest of info.
            info.MiscItems.Add("TraceAnnotDefault", true);

            base.Initialize(info);

            // Any markers already present are dropped, and exactly four empty MarkerInfo slots are
            // created.
            Markers.Clear();
            for (int i = 0; i < 4; i++)
            {
                Markers.Add(new MarkerInfo());
            }

            // InitTraces appends ten traces and then indexes them from 0, so Traces must be empty
            // at this point for the indexes to line up.
            InitTraces();

            var traceUpdateArray = Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceUpdateState);
            // The update-state and display-state arrays each hold one flag per pane. The handlers
            // pick index 0 or 1 through IsUpperTrace.
            AddValue(new DependencyValue(Data, "traceUpdateArray", true, traceUpdateArray)
            {
                ChangedAction = OnTraceUpdateChanged
            });
            var traceDisplayArray = Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState);
            AddValue(new DependencyValue(Data, "traceVisibleArray", true, traceDisplayArray)
            {
                ChangedAction = OnTraceVisibleChanged
            });

            InitializeContextMenus();

            // Only a DelegateResultSelectionComboBoxConfig receives the callback. With any other
            // config type, no callback is set.
            var selectionComboBoxConfig = ResultSelectionComboBoxConfig as DelegateResultSelectionComboBoxConfig;
            if (selectionComboBoxConfig != null)
            {
                selectionComboBoxConfig.CallbackOnResultSelected = CallbackOnResultSelected;
            }

            // A change of DataDisplay only refreshes the display timestamp. Which traces show for
            // each DataDisplay mode is decided in UpdateTraceVisibility.
            var dataDisplayDep = new DependencyValue(Data, "DisplayRepaintList", NameStrings.DataDisplay)
            {
                ChangedAction = RepaintResults
            };
            Values.Add(dataDisplayDep);
        }

        private void CallbackOnResultSelected(string result)
        {
            // With a parent of any other type this does nothing. Otherwise the parent receives the
            // chosen result name together with the Trace1 or Trace2 data-type parameter, whichever
            // belongs to this pane.
            var nfVm = Parent as NoiseFigureMeasViewModel;
            if (nfVm == null)
                return;

            nfVm.UpdateTraceDataParam(IsUpperTrace ? _trace1Data : _trace2Data, result);
        }

		public DependencyValue traceUpdateArray
		{
			get { return (DependencyValue)Values["traceUpdateArray"]; }
		}

		public DependencyValue traceVisibleArray
		{
			get { return (DependencyValue)Values["traceVisibleArray"]; }
		}

		private void InitializeContextMenus()
        {
            // marker mode context menu items
            var markerModeParams = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = this.Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // The active index follows the selected-marker parameter minus one. For example,
            // selected marker 3 gives ActiveIndex 2.
            EnumParamValue markerModeParamValue = new EnumParamValue(markerModeParams, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(
                    paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
            };
            AddValue(markerModeParamValue);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem(vm => vm is NfigTraceHardkeyPanelViewModel);

            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.Normal),
                markerModeParamValue, MarkerType.Normal);

            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.Delta),
                markerModeParamValue, MarkerType.Delta);

            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.Fixed),
                markerModeParamValue, MarkerType.Fixed);

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(
                SoftpanelResources.Methods.PeakSearch,
                () => ExecuteMarkerAction("PeakSearchAction"));

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(
                SoftpanelResources.Methods.NextPeak,
                () => ExecuteMarkerAction("NextPeakAction"));

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(
                SoftpanelResources.Methods.NextPeakRight,
                () => ExecuteMarkerAction("NextPeakRightAction"));

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(
                SoftpanelResources.Methods.NextPeakLeft,
                () => ExecuteMarkerAction("NextPeakLeftAction"));

            // trace context menu items
            IEnumParameter selectedTraceParameter = this.Data[NameStrings.SelectedTrace] as IEnumParameter;
            // Without a SelectedTrace enum parameter, no trace writing items are registered.
            if (selectedTraceParameter != null)
            {
                var traceWritingParam = new TraceModeParamValue("TraceViewBlank",
                                    0,
                                    this.Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceUpdateState),
                                    Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState))
                {
                    Modifier = new ValueModifier<TraceModeParamValue>(
                         paramValue =>
                         {
                             NoiseFigureEnums.MarkerTraceEnum val = (NoiseFigureEnums.MarkerTraceEnum)selectedTraceParameter.Value;
                             // Upper selects slot 0 of the update and display arrays, and any
                             // other value selects slot 1. This matches the index the state
                             // handlers use for each pane.
                             paramValue.ActiveIndex = (val == NoiseFigureEnums.MarkerTraceEnum.Upper) ? 0 : 1;
                         }, selectedTraceParameter)
                };

                AddValue(traceWritingParam);

                ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Writing), traceWritingParam, TraceViewBlank.Writing);
                ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Blank), traceWritingParam, TraceViewBlank.Blank);
                ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.Average), traceWritingParam, TraceViewBlank.Average);
                ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.ViewAverage), traceWritingParam, TraceViewBlank.ViewAverage);
            }

            // Create context menu items.  Must happen last.
            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// Initializes the display traces.
        /// </summary>
        private void InitTraces()
        {
            // Ten traces are created, all hidden. Index 1 later receives the reference trace, and
            // indexes 6–9 receive the limit extrema.
            for (int i = 0; i < 10; i++)
            {
                Traces.Add(new DisplayTrace(i));
                Traces[i].IsVisible = false;
            }

            // Trace1 - noise figure, gain or y-factor.
            Traces[0].IsVisible = true;

            // Labels run from Limit 1 on trace 2 to Limit 4 on trace 5, which is the 0-based limit
            // index shown 1-based.
            for (int i = 2; i < 6; i++)
            {
                Traces[i].LabelText = $"{SoftpanelResources.Limit} {i - 1}";
            }
        }

        /// <summary>
        /// Initializes all DataObject members.
        /// </summary>
        protected override void InitDataObjects()
        {
            _traceArray = Data.SafeGet<SAListParameterArray<double>>("ResultTraceArray");
            _displayFreqList = Data.SafeGet<IListParameter>(NameStrings.DisplayFreqList);
            _tablePosition = Data.SafeGet<IIntParameter>(NameStrings.TablePosition);
            _dataDisplay = Data.SafeGet<IEnumParameter>(NameStrings.DataDisplay);

            _trace1Data = Data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            _trace2Data = Data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);
        }

        // Update the graph color manager when the view is (re)activated.
        protected override void Activated(object view)
        {
            base.Activated(view);
            UpdateGraphColorManager();
        }

        protected override void UpdateResults()
        {
            base.UpdateResults();

            // The color manager is refreshed on every update because IsUpperTrace changes when the
            // Trace1 data type changes, which moves this result to the other pane.
            UpdateGraphColorManager();
            UpdateTraces();
        }

        protected override double GetXAxisMax()
        {
            // An empty list collapses the axis to 0. A single frequency is widened by 1% on each
            // side; for example, 2 GHz gives 1.98 to 2.02 GHz, the same span DrawResultTrace
            // builds. Otherwise the last entry is the maximum.
            if (_displayFreqList.Value.Length == 0)
                return 0;

            if (_displayFreqList.Value.Length == 1)
                return (double)_displayFreqList.Value[0] * 1.01;

            return (double)_displayFreqList.Value[_displayFreqList.Value.Length - 1];
        }

        protected override double GetXAxisMin()
        {
            // Mirrors GetXAxisMax: 0 when the list is empty, 99% of a lone frequency, and
            // otherwise the first entry.
            if (_displayFreqList.Value.Length == 0)
                return 0;

            if (_displayFreqList.Value.Length == 1)
                return (double)_displayFreqList.Value[0] * 0.99;

            return (double)_displayFreqList.Value[0];
        }

        protected override bool GetSweepIndicatorVisible()
        {
            return true;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            // A single frequency is drawn as a filled circle rather than as a line.
            if (_displayFreqList.Value.Length == 1)
                return GraphDrawType.FilledCircle;

            return GraphDrawType.Line;
        }

        protected void OnTraceUpdateChanged()
        {
            var traceUpdateArray = Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceUpdateState);
            // When updating is off for this pane's slot, the result trace is dimmed.
            var index = IsUpperTrace ? 0 : 1;
            Traces[0].IsDim = !traceUpdateArray[index].Value;
            NotifyOfPropertyChange(() => Traces);
        }

        protected void OnTraceVisibleChanged()
        {
            var traceDisplayArray = Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState);
            var index = IsUpperTrace ? 0 : 1;
            // Only the result trace's visibility follows the display state here. Reference and
            // limit traces are handled in UpdateTraces.
            Traces[0].IsVisible = traceDisplayArray[index].Value;
            NotifyOfPropertyChange(() => Traces);
        }

        private void RepaintResults()
        {
            UpdateDisplaySyncRootTimeStamp();
        }

        private void UpdateGraphColorManager()
        {
            ((SplitTraceResultView)View).TraceControl.GraphColorManager = GetCreateGraphColorManager();
        }

        // Update the traces by actually changing their appearance parameters.
        private void UpdateTraces()
        {
            // Visibility is settled last, after DrawLimitLines has shown or hidden traces 2–9.
            // UpdateTraceVisibility itself touches only traces 0 and 1.
            DrawResultTrace();
            DrawRefTrace();
            DrawLimitLines();
            UpdateTraceVisibility();
            NotifyOfPropertyChange(() => Traces);
        }

        private void DrawResultTrace()
        {
            double[] frequencies = (double[])_displayFreqList.Value.ToArray();
            int ch = IsUpperTrace ? 0 : 1;
            // Channel 0 of ResultTraceArray feeds the upper pane and channel 1 the lower.
            double[] yData = (double[])_traceArray[ch].Value.ToArray();

            // Check if the incoming data is a single point. If so, build another point
            // so we can have a valid graph.
            if (frequencies.Length == 1)
            {
                // For one frequency at 1 GHz with value 3.2, the trace becomes two points at 0.99
                // and 1.01 GHz, both 3.2. This fills the axis range that GetXAxisMin and
                // GetXAxisMax report.
                var firstFreq = frequencies[0];
                var firstValue = yData[0];

                frequencies = new double[2];
                yData = new double[2];

                frequencies[0] = firstFreq * 0.99;
                frequencies[1] = firstFreq * 1.01;

                yData[0] = yData[1] = firstValue;
            }

            // The table position value is passed as the count argument to DrawTrace, whereas the
            // reference trace passes its frequency count.
            var count = _tablePosition.Value;
            DrawTrace(Traces[0], frequencies, yData, count);
        }

        private void DrawRefTrace()
        {
            // Nothing is drawn here when reference traces are off or the reference frequency list
            // is empty.
            if (_refTrace.RefTracesOn)
            {
                // Reference trace 1 belongs to the upper pane and reference trace 2 to the lower.
                var refTrace = IsUpperTrace ? _refTrace.RefTrace1 : _refTrace.RefTrace2;
                var frequencies = _refTrace.FreqList;

                if (frequencies.Length != 0)
                {
                    // Check if the incoming data is a single point. If so, build another point
                    // so we can have a valid graph.
                    if (frequencies.Length == 1)
                    {
                        var firstFreq = frequencies[0];
                        var firstValue = refTrace[0];

                        frequencies = new double[2];
                        refTrace = new double[2];

                        frequencies[0] = firstFreq * 0.99;
                        frequencies[1] = firstFreq * 1.01;

                        refTrace[0] = refTrace[1] = firstValue;
                    }

                    // After widening, a single reference point is drawn with a count of 2.
                    DrawTrace(Traces[1], frequencies, refTrace, frequencies.Length);
                }
            }
        }

        // Draws the traces for the limit lines.
        private void DrawLimitLines()
        {
            var limitOnOffs = Data.SafeGet<IBooleanParameterArray>("LimitDisplay");
            var limitTraces = Data.SafeGet<IIntParameterArray>("LimitTrace");
            var limitTypes = Data.SafeGet<IEnumParameterArray>("LimitType");
            var displayFreqList = Data.SafeGet<IListParameter>(NameStrings.DisplayFreqList);

            // An empty display frequency list gives 0 for both ends, as the axis methods do.
            double startFreq = displayFreqList.Value.Length > 0 ? displayFreqList.Value[0] : 0;
            double stopFreq = displayFreqList.Value.Length > 0 ? displayFreqList.Value[displayFreqList.Value.Length - 1] : 0;

            // The result trace's limit and margin links are cleared and the extrema traces hidden
            // before the loop, so limits turned off since the last draw leave nothing behind.
            // BuildLimitTraces is called with the current span before any limit is read from
            // _limitHandler.
            InitializeLimitLineParameters();
            _limitHandler.BuildLimitTraces(startFreq, stopFreq);

            for (int limitIndex = 0; limitIndex < limitTraces.Size; ++limitIndex)
            {
                LimitUpperLower limitType = (LimitUpperLower)limitTypes[limitIndex].Value;
                int limitTrace = limitTraces[limitIndex].Value;
                bool limitOnOff = limitOnOffs[limitIndex].Value;

                // Limit index i uses display trace i + 2 and extrema trace i + 6. With ten traces,
                // this leaves room for limit indexes 0 to 3.
                int traceIndex = limitIndex + 2;
                // A LimitTrace value of 1 assigns a limit to the upper pane and 2 to the lower.
                // For example, limit 0 set to 2 is drawn only in the lower pane.
                int traceParamIndex = IsUpperTrace ? 1 : 2;

                if (limitTrace == traceParamIndex && limitOnOff)
                {
                    Traces[traceIndex].IsVisible = true;

                    NoiseFigureLimit limit = _limitHandler[limitIndex];
                    int pointCount = limit.Trace.Length;
                    // The shared buffers are reallocated only when they are too short, so they
                    // keep the size of the largest limit seen so far.
                    if (_limitTraceX == null || _limitTraceX.Length < pointCount || _limitTraceY == null || _limitTraceY.Length < pointCount)
                    {
                        _limitTraceX = new double[pointCount];
                        _limitTraceY = new double[pointCount];
                    }
                    for (int i = 0; i < pointCount; ++i)
                    {
                        _limitTraceX[i] = limit.Trace[i].X;
                        _limitTraceY[i] = limit.Trace[i].Y;
                    }
                    Traces[traceIndex].Buffered = true;
                    Traces[traceIndex].Update(_limitTraceX, _limitTraceY, pointCount, pointCount, 0);

                    XYList extrema = _limitHandler.BuildExtrema(limitIndex);
                    int extremaCount = extrema.Length;
                    if (_limitExtremaTraceX == null || _limitExtremaTraceX.Length < extremaCount || _limitExtremaTraceY == null || _limitExtremaTraceY.Length < extremaCount)
                    {
                        _limitExtremaTraceX = new double[extremaCount];
                        _limitExtremaTraceY = new double[extremaCount];
                    }
                    for (int i = 0; i < extremaCount; ++i)
                    {
                        _limitExtremaTraceX[i] = extrema[i].X;
                        _limitExtremaTraceY[i] = extrema[i].Y;
                    }

                    int extremaTraceIndex = traceIndex + 4;
                    Traces[extremaTraceIndex].Buffered = true;
                    Traces[extremaTraceIndex].Update(_limitExtremaTraceX, _limitExtremaTraceY, extremaCount, extremaCount, 0);
                    Traces[extremaTraceIndex].IsVisible = true;

                    // Only the extrema trace is linked to the result trace, as its upper or lower
                    // limit. If two displayed limits share a type, the later limit index wins.
                    if (limitType == LimitUpperLower.Upper)
                    {
                        Traces[0].LimitType = LimitType.Upper;
                        Traces[0].LimitTraceNumberUpper = extremaTraceIndex;
                    }
                    else
                    {
                        Traces[0].LimitType = LimitType.Lower;
                        Traces[0].LimitTraceNumberLower = extremaTraceIndex;
                    }
                }
                else
                    Traces[traceIndex].IsVisible = false;
            }
        }

        // Initializes the parameters for the limit line.
        private void InitializeLimitLineParameters()
        {
            // Clearing these links first means the result trace carries only the limits linked
            // during the current DrawLimitLines pass.
            Traces[0].LimitTraceNumberUpper = null;
            Traces[0].LimitTraceNumberLower = null;
            Traces[0].MarginTraceNumberUpper = null;
            Traces[0].MarginTraceNumberLower = null;

            // Hides the four extrema traces; DrawLimitLines shows again only those whose limit is
            // on and assigned to this pane.
            for (int i = 6; i < 10; ++i)
            {
                Traces[i].IsVisible = false;
            }
        }

        // Update the visibility of the results trace.
        private void UpdateTraceVisibility()
        {
            var dataDisplay = (NoiseFigureEnums.DataDisplay)_dataDisplay.Value;
            var traceDisplayArray = Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState);
            var index = IsUpperTrace ? 0 : 1;
            var doShowTrace = traceDisplayArray[index].Value;

            // Under Trace1Data the reference trace is hidden and the result follows its display
            // flag. Under Trace2Data only the reference trace shows. Under Both, the reference
            // trace shows and the result follows its flag. Any other value leaves traces 0 and 1
            // as they were.
            switch (dataDisplay)
            {
                case NoiseFigureEnums.DataDisplay.Trace1Data:
                    Traces[0].IsVisible = doShowTrace;
                    Traces[1].IsVisible = false;
                    break;
                case NoiseFigureEnums.DataDisplay.Trace2Data:
                    Traces[0].IsVisible = false;
                    Traces[1].IsVisible = true;
                    break;
                case NoiseFigureEnums.DataDisplay.Both:
                    Traces[0].IsVisible = doShowTrace;
                    Traces[1].IsVisible = true;
                    break;
            }
        }

        // Returns the graph color manager of the upper or lower trace.
        private GraphColorManagerBase GetCreateGraphColorManager()
        {
            // A pane that is not upper gets the lower manager. Because IsUpperTrace is true while
            // _trace1Data is null, a pane read before InitDataObjects gets the upper one.
            if (IsUpperTrace == false)
                return _lowerTraceColorMgr;
            return _upperTraceColorMgr;
        }
    }
}
