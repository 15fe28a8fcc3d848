/*
 * Supplies a graph result view model for digital demodulation traces. It allocates a fixed bank of
 * display traces, optionally wires the limit-test parameters from its data dictionary, and redraws
 * limit lines, margins and pass/fail annotations when those parameters change. Initialize
 * registers dependency values whose change actions call the limit methods, and builds the result
 * menu child. In cascading mode it also replaces the ShowResultMenu action so that a menu choice
 * is written back into the per-window result selection and format arrays. UpdateResults calls the
 * overridable UpdateTraces and then rebuilds limit traces under the shared data lock, using a
 * fixed trace layout computed by the index helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System.Windows;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Vsa;
using DataObject = Keysight.SA.Data.DataObject;

namespace Xsa.Presentation.DDemod
{
    public class DDemodTraceResultViewModelBase : TraceResultViewModelBase, IDDemodResultViewModel
    {
        /// <summary>
        /// Six result trace slots; the limit-line count and the lengths of TraceStatus and
        /// LimitPassFailStates all derive from this value.
        /// </summary>
        private const int MaxNumOfResultTraces = 6;

        #region Private Members

        private DDemodResultPanelTitleMenuViewModel _resultPanelTitleMenue;
        private WindowDropDownParameterSet _params;
        private bool _isSupportLimitLine;
        /// <summary>
        /// One limit line per result trace, so each of the six limits has its own limit, margin and
        /// two extrema slots.
        /// </summary>
        private const int NumOfLimitLines = MaxNumOfResultTraces;
        private IBooleanParameter _limitTestOn;
        private IBooleanParameterArray _limitDisplay;
        private IBooleanParameterArray _limitIsChanged;
        private IIntParameter _selectedLimit;
        #endregion

        #region Public Properties

        public int ResultIndex { get; private set; }
        public List<TraceStatusRenderCallback.TraceStatus> TraceStatus { get; set; }
        public List<LimitAnnotationsRenderCallback.PassFailState> LimitPassFailStates { get; private set; }
        
        //Set this to true to force limit line displaying to on when the selected limit has points.
        public Boolean ForceLimitDisplayToOn { get; set; }

        #endregion

        /// <summary>
        /// When true, Initialize replaces the inherited ShowResultMenu action with the cascading
        /// data/format menu.
        /// </summary>
        private bool _isCascadingResultMenu = true;
        /// <summary>
        /// Per-limit buffers filled by BuildExtrema, grown lazily in UpdateLimitTraces so entry i
        /// exists once limit i has been visited.
        /// </summary>
        private List<double[]> _limitExtremaTraceList = new List<double[]>();
        private List<double[]> _limitMarginExtremaTraceList = new List<double[]>();

        public DDemodTraceResultViewModelBase(IViewDataEx viewData, ValuesInfo info, IViewModel parent,
                                              Locator locator, ServiceContext serviceContext, TraceDataType traceData,
                                              TraceFormatType traceFormat, bool isCascadingResultMenu = true,
                                              bool isSupportLimitLine = false)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // Packs data type and format into one id, e.g. data 3 with format 2 gives 302; limits
            // match it against ResultUID and the menu treats it as a taken selection.
            ResultIndex = (int)traceData * 100 + (int)traceFormat;
            _isCascadingResultMenu = isCascadingResultMenu;
            _isSupportLimitLine = isSupportLimitLine;
            _params = new WindowDropDownParameterSet { ResultData = traceData, SelectedFormat = traceFormat };
            // Only the exact base type initializes here; for a subclass this is skipped, so the
            // subclass must call Initialize itself or Traces and TraceStatus stay unset.
            if (GetType() == typeof(DDemodTraceResultViewModelBase))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // Every result trace starts with no status so the status list always has six entries
            // for the renderer.
            TraceStatus = new List<TraceStatusRenderCallback.TraceStatus>();
            for (int i = 0; i < MaxNumOfResultTraces; i++)
            {
                TraceStatus.Add(TraceStatusRenderCallback.TraceStatus.None);
            }

            // The limit parameter fields are only assigned when limit support was requested; the
            // limit methods read them without null checks.
            if (_isSupportLimitLine)
            {
                _limitTestOn = Data.SafeGet<IBooleanParameter>("IsLimitTestOn");
                AddValue(new DependencyValue(Data, "LimitTestOn",
                    true, _limitTestOn) { ChangedAction = UpdateLimitPassFailStatus });
                _limitDisplay = Data.SafeGet<IBooleanParameterArray>("LimitDisplay");
                AddValue(new DependencyValue(Data, "LimitDisplay",
                    true, _limitDisplay) { ChangedAction = UpdateLimitTraces });
                _selectedLimit = Data.SafeGet<IIntParameter>("SelectedLimit");
                AddValue(new DependencyValue(Data, "SelectedLimit",
                    true, _selectedLimit) { ChangedAction = UpdateLimitDisplayState });
                _limitIsChanged = Data.SafeGet<IBooleanParameterArray>("LimitIsChanged");
                AddValue(new DependencyValue(Data, "LimitIsChanged",
                    true, _limitIsChanged) { ChangedAction = UpdateChangedLimitTraces });
            }
            // Created regardless of limit support because UpdateLimitTraces and the reset methods
            // index it by limit number.
            LimitPassFailStates = Enumerable.Repeat(LimitAnnotationsRenderCallback.PassFailState.NotTested,
                                                              MaxNumOfResultTraces).ToList();

            _resultPanelTitleMenue = new DDemodResultPanelTitleMenuViewModel(this, ViewLocator.CreateChild("ResultsMenu"), ServiceContext, Measurement.DataDictionary);
            AddChild(_resultPanelTitleMenue);

            var winTraceData = Measurement.DataDictionary.SafeGet<IEnumParameterArray>("WindowResultSelection");
            var winTraceFormat = Measurement.DataDictionary.SafeGet<IEnumParameterArray>("WindowResultFormat");
            var winTraceTypes = Measurement.DataDictionary.SafeGet<Dictionary<int, WindowTraceType>>("WindowTraceTypes");
            
            if (_isCascadingResultMenu)
            {
                // The inherited action is removed first so AddValue can register the replacement
                // under the same name.
                Values.Remove("ShowResultMenu");
                AddValue(new LocalActionValue("ShowResultMenu")
                {
                    Action = () =>
                    {
                        var menu = ChildViewModels.OfType<DDemodResultPanelTitleMenuViewModel>().FirstOrDefault();
                        if (menu == null)
                            return;
                        
                        menu.UpdateTraceFormatSelection(_params.ResultData);
                        menu.UpdateTraceFormatComboBoxVisibility(_params.ResultData);

                        // Every DDemod result already in the selected set contributes its
                        // ResultIndex, so the menu can refuse a data/format pair shown elsewhere.
                        var selectedResultSet = (ResultSetViewModel)(GetService<INavigationService>().SelectedResultSet);
                        List<int> disabledSelections = new List<int>();
                        disabledSelections.Clear();
                        selectedResultSet.Results.ForEach(result =>
                        {
                            var ddemodResult = result as IDDemodResultViewModel;
                            if (ddemodResult != null)
                            {
                                disabledSelections.Add(ddemodResult.ResultIndex);
                            }
                        });
                        // The first callback applies the chosen data and format to the selected
                        // window; the second mirrors the menu's edit-mode toggle into the result
                        // set.
                        menu.Show(((DependencyObject)View).FindChild<ResultPanelTitle>(), true, selectedResultSet.EditModeEnabled.Value, _params, disabledSelections, paras =>
                        {
                            var result = (ResultViewModel)GetService<INavigationService>().SelectedResult;
                            // The ordinal keys winTraceTypes directly, while the selection and
                            // format arrays are indexed by ordinal minus one.
                            var index = selectedResultSet.GetOrdinalFromContent(result);

                            TraceDataType winTraceType;
                            TraceFormatType winTraceFormatType;
                            // A window without a recorded trace type is left unchanged.
                            if (winTraceTypes.ContainsKey(index))
                            {
                                winTraceType = winTraceTypes[index].TraceDataType;
                                winTraceFormatType = winTraceTypes[index].TraceFormatType;
                            }
                            else
                            {
                                return;
                            }
                         
                            // Only one parameter is written per choice: a changed data type takes
                            // priority, and the format is written only when the data type is
                            // unchanged.
                            if (winTraceType != paras.ResultData)
                            {
                                winTraceData[index - 1].Value = paras.ResultData;
                            }
                            else if (winTraceFormatType != paras.SelectedFormat)
                            {
                                winTraceFormat[index - 1].Value = paras.SelectedFormat;
                            }
                        }, editMode =>
                        {
                            selectedResultSet.EditModeEnabled.Value = editMode;
                        });
                    }
                });
            }

            CreateDisplayTraces();

            var lst = new List<string>();
            PopulateRepaintStateList(lst);
            // Names from PopulateRepaintStateList that are absent from Data are dropped, so the
            // dependency watches only existing parameters.
            var dataArray = (from s in lst
                             select Data[s]
                             into d
                             where d != null
                             select d).ToArray();
            // Any change to the watched parameters calls RepaintResults, which only bumps the
            // display timestamp.
            var repaintDependency = new DependencyValue(Data, "DisplayRepaintList",
                                           dataArray)
            {
                ChangedAction = RepaintResults
            };
            Values.Add(repaintDependency);
        }

        private void CreateDisplayTraces()
        {
            for (var i = 0; i < MaxNumOfResultTraces; i++)
            {
                // Slots 0 to 5 are the result traces that derived classes fill in UpdateTraces.
                Traces.Add(new DisplayTrace(i));
            }

            if (_isSupportLimitLine)
            {
                // Slots 6 to 11 hold limit lines and 12 to 17 margin lines, matching
                // GetLimitTraceIndex and GetLimitMarginTraceIndex.
                for (var i = 0; i < 2 * NumOfLimitLines; i++)
                {
                    Traces.Add(new DisplayTrace(i + MaxNumOfResultTraces));
                }
                
                // Slots 18 and 19 come between the two blocks, so the extrema blocks start at 20.
                Traces.Add(new DisplayTrace(18));
                Traces.Add(new DisplayTrace(19));
                
                // Slots 20 to 25 hold limit extrema and 26 to 31 margin extrema, giving 32 traces
                // in all.
                for (var i = 0; i < 2 * NumOfLimitLines; i++)
                {
                    Traces.Add(new DisplayTrace(i + MaxNumOfResultTraces + 2 * NumOfLimitLines + 2));
                }
            }
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            var currentWindownParam = Measurement.DataDictionary.SafeGet<IIntParameter>("CurrentWindow");
            var currentWindow = currentWindownParam.Value; 

            // Each activation re-runs Y auto-scale for whichever window the measurement reports as
            // current.
            ScaleImmediate.DoYAutoScale(Measurement.DataDictionary, currentWindow);
        }

        protected override double GetXAxisMax()
        {
            // Both X bounds are NaN here; GetXAxisMin does the same.
            return double.NaN;
        }

        protected override double GetXAxisMin()
        {
            return double.NaN;
        }

        protected override void UpdateResults()
        {
            // Result traces are refreshed before the limits so that limit settings are applied to
            // the current trace objects.
            UpdateTraces();

            if (_isSupportLimitLine)
            {
                UpdateLimitTraces();
            }

            // Both notifications fire after all updates, so bindings see one consistent set of
            // traces and statuses.
            this.NotifyOfPropertyChange(() => Traces);
            this.NotifyOfPropertyChange(() => TraceStatus);
        }

        /// <summary>
        /// Empty here; derived classes fill the result trace slots.
        /// </summary>
        protected virtual void UpdateTraces()
        {
        }

        /// <summary>
        /// Overrides can add parameter names that should trigger a repaint; the limit names are
        /// added only when limits are supported.
        /// </summary>
        protected virtual void PopulateRepaintStateList(IList<string> l)
        {
            if (_isSupportLimitLine)
            {
                l.Add("LimitTest");
                l.Add("LimitDisplay");
                l.Add("LimitIsChanged");
            }
        }

        protected void RepaintResults()
        {
            UpdateDisplaySyncRootTimeStamp();
        }

        private void UpdateChangedLimitTraces()
        {
            UpdateLimitTraces();
            // SelectedLimit is one-based, so limit 1 clears flag 0 after the traces are rebuilt.
            var index = _selectedLimit.Value - 1;
            _limitIsChanged[index].Value = false;
        }

        private void UpdateLimitTraces()
        {
            // Limit geometry and trace contents are read and written under the shared data lock;
            // the property notification is raised only after it is released.
            lock (DataObject.SyncRoot)
            {
                // Every limit trace is hidden and every link from result traces is cleared first,
                // so a limit switched off or reassigned disappears on this pass.
                InitializeLimitLineParameters();
                var limitTraces = Data.SafeGet<IListParameterArray>("LimitTraceArray");
                var limitsHandler = Measurement.GetInterface<IVmaLimitsHandler>();

                for (var i = 0; i < NumOfLimitLines; i++)
                {
                    var limitAccessor = limitsHandler[i];
                    // These two checks grow each buffer list by one entry per limit, sized to that
                    // limit's current point count.
                    if (_limitExtremaTraceList.Count < i + 1)
                        _limitExtremaTraceList.Add(new double[limitAccessor.NumberOfTracePoints]);
                    if (_limitMarginExtremaTraceList.Count < i + 1)
                        _limitMarginExtremaTraceList.Add(new double[limitAccessor.NumberOfTracePoints]);

                    // Only limits that are displayed and tied to this view's ResultIndex are drawn
                    // or tested; the rest stay hidden from the reset.
                    if (limitAccessor.LimitDisplayOn && limitAccessor.ResultUID == ResultIndex)
                    {
                        var limitTrace = _limitExtremaTraceList[i];
                        if (limitTrace.Length != (Int32)limitAccessor.NumberOfTracePoints)
                            Array.Resize(ref limitTrace, (Int32)limitAccessor.NumberOfTracePoints);
                        var limitMarginTrace = _limitMarginExtremaTraceList[i];
                        if (limitMarginTrace.Length != (Int32)limitAccessor.NumberOfTracePoints)
                            Array.Resize(ref limitMarginTrace, (Int32)limitAccessor.NumberOfTracePoints);
                        // Fills the extrema and margin-extrema buffers for limit i in place.
                        limitsHandler.BuildExtrema(i, limitTrace, limitMarginTrace);
                        var numberOfLimitSegments = limitTraces[i].Value.Length;

                        // A limit with a single segment or none gets no drawn traces, but its
                        // pass/fail is still evaluated below.
                        if (numberOfLimitSegments > 1)
                        {
                            var limitTraceIndex = GetLimitTraceIndex(i);
                            var limitExtremaTraceIndex = GetLimitExtremaTraceIndex(i);
                            var marginLimitTraceIndex = GetLimitMarginTraceIndex(i);
                            var marginExtremaTraceIndex = GetMarginExtremaTraceIndex(i);
                            var resultTrace = limitAccessor.ResultTraceIndex;

                            var traceStart = limitAccessor.TraceStart;
                            // Spacing divides the span by the point count, e.g. start 0, stop 100
                            // and 50 points gives 2 per point.
                            var xspacing = (limitAccessor.TraceStop - limitAccessor.TraceStart) / limitAccessor.NumberOfTracePoints;
                            Traces[limitTraceIndex].Update(limitAccessor.LimitYArray,
                                                           limitAccessor.LimitYArray.Length, Int32.MaxValue,
                                                           traceStart, xspacing);
                            Traces[limitTraceIndex].IsVisible = true;
                            Traces[limitTraceIndex].IsYAxisFixed = false;
                            // The result trace learns which extrema slot bounds it and from which
                            // side, which is how its comparison against the limit is linked.
                            if (limitAccessor.Upper)
                            {
                                Traces[resultTrace].LimitType = LimitType.Upper;
                                Traces[resultTrace].LimitTraceNumberUpper = limitExtremaTraceIndex;
                            }
                            else
                            {
                                Traces[resultTrace].LimitType = LimitType.Lower;
                                Traces[resultTrace].LimitTraceNumberLower = limitExtremaTraceIndex;
                            }


                            Traces[limitExtremaTraceIndex].Update(limitTrace,
                                                                  limitTrace.Length, Int32.MaxValue,
                                                                  traceStart, xspacing);
                            Traces[limitExtremaTraceIndex].IsVisible = true;
                            // Extrema traces are visible for lookup by the result trace but not
                            // painted.
                            Traces[limitExtremaTraceIndex].IsDrawnOnGraph = false;
                            Traces[limitExtremaTraceIndex].IsYAxisFixed = false;
                            // Margin traces are drawn only when the limit defines a margin array.
                            if (limitAccessor.MarginYArray != null)
                            {
                                //draw margin limt traces
                                Traces[marginLimitTraceIndex].Update(limitAccessor.MarginYArray,
                                                       limitAccessor.MarginYArray.Length, Int32.MaxValue,
                                                       traceStart, xspacing);
                                Traces[marginLimitTraceIndex].IsVisible = true;
                                Traces[marginLimitTraceIndex].IsYAxisFixed = false;
                                if (limitAccessor.Upper)
                                {
                                    Traces[resultTrace].MarginTraceNumberUpper = marginExtremaTraceIndex;
                                }
                                else
                                {
                                    Traces[resultTrace].MarginTraceNumberLower = marginExtremaTraceIndex;
                                }
                                Traces[marginExtremaTraceIndex].Update(limitMarginTrace,
                                                     limitMarginTrace.Length, Int32.MaxValue,
                                                     traceStart, xspacing);
                                Traces[marginExtremaTraceIndex].IsVisible = true;
                                Traces[marginExtremaTraceIndex].IsDrawnOnGraph = false;
                            }
                        }

                        // With testing on, the state is written at the limit's result trace slot;
                        // with testing off, slot i is reset.
                        if (_limitTestOn.Value)
                        {
                            UpdateLimitAnnotations(limitAccessor, LimitPassFailStates);
                        }
                        else
                        {
                            LimitPassFailStates[i] = LimitAnnotationsRenderCallback.PassFailState.NotTested;
                        }
                    }
                }
            }
            this.NotifyOfPropertyChange(() => LimitPassFailStates);
        }

        /// <summary>
        /// Resets all six limits: clears the four limit links on result traces 0 to 5, hides the
        /// limit, margin and both extrema slots, and marks each limit untested.
        /// </summary>
        private void InitializeLimitLineParameters()
        {
            for (var i = 0; i < NumOfLimitLines; i++)
            {
                Traces[i].LimitTraceNumberUpper = null;
                Traces[i].LimitTraceNumberLower = null;
                Traces[i].MarginTraceNumberUpper = null;
                Traces[i].MarginTraceNumberLower = null;
                var limitTraceIndex = GetLimitTraceIndex(i);
                var limitExtremaTraceIndex= GetLimitExtremaTraceIndex(i);
                var limitMarginTraceIndex = GetLimitMarginTraceIndex(i);
                var marginExtremaTraceIndex = GetMarginExtremaTraceIndex(i);
                var limitTrace = Traces[limitTraceIndex];
                limitTrace.IsVisible = false;
                Traces[limitExtremaTraceIndex].IsVisible = false;
                Traces[limitMarginTraceIndex].IsVisible = false;
                Traces[marginExtremaTraceIndex].IsVisible = false;
                // A default label such as Limit 1 is set only once, so a label assigned later is
                // kept.
                if (limitTrace.LabelText == null)
                {
                    limitTrace.LabelText = string.Format(SoftpanelResources.LimitFormat, i + 1);
                }
                LimitPassFailStates[i] = LimitAnnotationsRenderCallback.PassFailState.NotTested;
            }
        }

        /// <summary>
        /// Limit i maps to slot 6 + i, e.g. limit 2 to slot 8.
        /// </summary>
        private int GetLimitTraceIndex(int indexOfLimitTrace)
        {
            return NumOfLimitLines + indexOfLimitTrace;
        }

        /// <summary>
        /// Margin i maps to slot 12 + i.
        /// </summary>
        private int GetLimitMarginTraceIndex(int indexOfMarginTrace)
        {
            return 2 * NumOfLimitLines + indexOfMarginTrace;
        }

        /// <summary>
        /// Limit extrema i maps to slot 20 + i.
        /// </summary>
        private int GetLimitExtremaTraceIndex(int indexOfExtremaLimitTrace)
        {
            return 3 * NumOfLimitLines + 2 + indexOfExtremaLimitTrace;
        }

        /// <summary>
        /// Margin extrema i maps to slot 26 + i.
        /// </summary>
        private int GetMarginExtremaTraceIndex(int indexOfExtremaTrace)
        {
            return 4 * NumOfLimitLines + 2 + indexOfExtremaTrace;
        }
        
        /// <summary>
        /// Merges one limit's verdict into its result trace's state so the worst outcome wins
        /// across limits sharing a trace: Fail overrides everything, FailMargin overrides Pass, and
        /// Pass only fills a state that has not failed.
        /// </summary>
        private void UpdateLimitAnnotations(VmaLimit limit, IList<LimitAnnotationsRenderCallback.PassFailState> passFailStates)
        {     
            // A hidden result trace keeps its current annotation.
            if (!limit.ResultTraceDisplayOn)
            {
                return;
            }
            
            var tracenumber = limit.ResultTraceIndex;
            var currentState = passFailStates[tracenumber];
            // For example, limit 1 Fail then limit 2 Pass on trace 0 leaves Fail, because Pass is
            // only written when no failure is recorded.
            var newStateDoesNotUpdateState = (currentState != LimitAnnotationsRenderCallback.PassFailState.FailMargin && currentState != LimitAnnotationsRenderCallback.PassFailState.Fail);
            var newStateDoesNotUpdateFailState = (currentState != LimitAnnotationsRenderCallback.PassFailState.Fail);
            if (limit.PassFail == LimitPassEnum.Pass && newStateDoesNotUpdateState)
            {
                passFailStates[tracenumber] = LimitAnnotationsRenderCallback.PassFailState.Pass;
            }
            else if (limit.PassFail == LimitPassEnum.Margin && newStateDoesNotUpdateFailState)
            {
                passFailStates[tracenumber] = LimitAnnotationsRenderCallback.PassFailState.FailMargin;
            }
            else if (limit.PassFail == LimitPassEnum.Fail)
            {
                passFailStates[tracenumber] = LimitAnnotationsRenderCallback.PassFailState.Fail;
            }
        }

        private void UpdateLimitDisplayState()
        {
            //display active limit when selected limit has changed
            var selectedLimitIndex = _selectedLimit.Value - 1;
            var limitsHandler = Measurement.GetInterface<IVmaLimitsHandler>();
            // A limit with no XY parameters leaves the display and timestamp unchanged.
            if (limitsHandler[selectedLimitIndex].LimitXYParameters == null) return;
            // Display is forced on only when the option is set and the limit has at least one
            // point.
            if (ForceLimitDisplayToOn && limitsHandler[selectedLimitIndex].LimitXYParameters.Length > 0)
            {
                _limitDisplay[selectedLimitIndex].Value = true;
            }
            
            UpdateDisplaySyncRootTimeStamp();
        }

        /// <summary>
        /// Turning the limit test on or off clears all six annotations and only requests a repaint;
        /// the states are recomputed on the next limit update.
        /// </summary>
        private void UpdateLimitPassFailStatus()
        {
            //reset the limit annotaions to be blank
            for (var i = 0; i < NumOfLimitLines; i++)
            {
                LimitPassFailStates[i] = LimitAnnotationsRenderCallback.PassFailState.NotTested;
            }
            UpdateDisplaySyncRootTimeStamp();
        }
    }
}
