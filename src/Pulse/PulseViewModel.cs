/*
 * Hosts the pulse measurement page: it builds nine paired graph and table result view models, one
 * pair per window index, places them in four fixed result sets plus a raster set, and keeps each
 * window showing whichever of the pair fits its entry in the "WindowResultSelection" parameter
 * array. A per-result-set table remembers which result each window shows. It is seeded with
 * defaults for the fixed sets, saved before view names change, pushed back into the parameter
 * array on activation, set switches and layout restores, exported and imported as XML, and pruned
 * of names that no longer exist. Dependency values react to measurement parameters: marker trace
 * or type changes re-unit every marker X key, the recording and full-range-analysis flags open or
 * close one shared modal busy box whose close action aborts the work, and a zero pulse count posts
 * a status message. The constructor's call order matters, because later steps look up children and
 * fields that earlier steps create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.Pulse;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// This is the view model of Pulse measurement page. It hosts the result views, the hardkey panels,
    /// the measurement bar and the block diagram of the measurement.
    /// </summary>
    public sealed class PulseViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Sizes the graph and table arrays, the per-set selection rows and the free-window scan;
        /// every ResultIndex read from a pulse result is used to index arrays of this length, so it
        /// must stay in 0..8.
        /// </summary>
        private const int NumWindow = 9;
        /// <summary>
        /// Marker loops run 0..11 over the marker parameter arrays, while the marker panel API
        /// numbers markers from 1, hence the i + 1 and markerIndex + 1 calls below.
        /// </summary>
        private const int NumMarkers = 12;

        /// <summary>
        /// Graph-variant view model for each window index; a window is switched between this entry
        /// and the table entry at the same index with ChangeResult.
        /// </summary>
        private ResultViewModel[] _graphResults = new ResultViewModel[NumWindow];
        /// <summary>
        /// Table-variant counterpart of _graphResults, indexed the same way, so index 3 here and
        /// index 3 there are the two faces of one window.
        /// </summary>
        private ResultViewModel[] _tableResults = new ResultViewModel[NumWindow];
        /// <summary>
        /// Kept so UpdateMarkerX can fetch each marker's "MarkerX" view values after the panel has
        /// been built.
        /// </summary>
        private MarkersHardkeyPanelViewModel _markersHardkeyPanelViewModel;
        /// <summary>
        /// Created on the first marker trace dialog request, added as a child once, then reused for
        /// every marker.
        /// </summary>
        private PulseMarkerTraceDialogViewModel _markerTraceDialogViewModel;
        /// <summary>
        /// Created on the first playback dialog request and reused afterwards; null until then.
        /// </summary>
        private IViewModel _playbackDialogViewModel;
        /// <summary>
        /// One modal box shared by the recording and full-range-analysis states; only the message
        /// and progress change between uses, and Dispose releases it.
        /// </summary>
        private XMessageBox _busyMessageBox;
        /// <summary>
        /// A single instance is kept so HidePulseNotFoundMessage can recognise its own entry in the
        /// status collection by comparison with this field.
        /// </summary>
        private StatusInfo _pulseNotFoundStatusInfo = new StatusInfo
        {
            Message = MessageResource.Common_PulseNotFound,
            Type = StatusType.Information
        };

        /// <summary>
        /// Maps a result set name to an int[NumWindow] row of ResultData values cast to int, where
        /// -1 means nothing is stored for that window.
        /// </summary>
        private readonly Dictionary<string, int[]> _resultSelectionTable = new Dictionary<string, int[]>();

        /// <summary>
        /// Set while RecallWindowResultSelection writes the parameter array, so each write's
        /// WindowResultDependency callback returns at once instead of swapping windows nine times;
        /// callers run UpdateWindowContent once afterwards.
        /// </summary>
        private bool _isUpdatingResultSelection = false;
        /// <summary>
        /// True only while the original restore-layout action runs, so any
        /// SaveWindowResultSelection call made during it returns without overwriting stored
        /// selections.
        /// </summary>
        private bool _isRestoringLayout = false;
        /// <summary>
        /// Name of the selected result set at the last deactivation; Activated recalls the stored
        /// selection only when the same set is still selected.
        /// </summary>
        private string _previousSelectedResultName;
        /// <summary>
        /// Set by MarkScansUpdated and consumed by the next Refresh, which resets it.
        /// </summary>
        private bool _scansUpdated;
        /// <summary>
        /// True only during base.Activated, so the busy-box dependencies do not close the box while
        /// the page is attaching.
        /// </summary>
        private bool _isAttaching;

        /// <summary>
        /// Static, so the value written by the most recently constructed instance is what the
        /// static CreateCascadingListRoot reads.
        /// </summary>
        internal static bool SupportsRecordAndPlayback { get; private set; }

        /// <summary>
        /// Construction order: ViewData must exist before any child is built, the display panel
        /// must exist before InitializeUserViewValues looks it up, and the stored selections are
        /// seeded inside AddResults.
        /// </summary>
        public PulseViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(measurement, parent, locator, serviceContext)
        {
            // Detect whether the measurement supports record and playback.
            SupportsRecordAndPlayback = PulseMeasurement.SupportsRecordAndPlayback(Data);

            Initialize();

            // Every Add* step below passes ViewData to its children, so it has to be assigned
            // first.
            ViewData = new PulseViewData(Measurement, null, ServiceContext).GetInitialized();

            AddResults();
            // The hardkey panels, including the display panel and the markers panel, are created
            // here and are required later by InitializeUserViewValues and UpdateMarkerX.
            AddHardkeyPanels();
            AddMeasurementBar();
            AddBlockDiagram();
            // The dependency actions registered here read _markersHardkeyPanelViewModel, which
            // AddHardkeyPanels has just created, and _busyMessageBox, which is created further
            // down.
            AddValues();
            ShowResultSelection.Value = true;

            // This will recall the previous user view state.
            RecallUserViewState();

            InitializeUserViewValues();
            // The busy box is built only now, so the recording and analysis callbacks registered
            // in AddValues rely on not being run before this line.
            InitializeBusyMessageBox();
            // Runs last; it only changes the raster view info's selectability.
            InitializeViewInfos();
        }

        /// <summary>
        /// Makes the "Raster" view selectable only when record and playback is supported and the
        /// 2Fp license check passes; otherwise IsSelectable is left as it was, not forced to false.
        /// </summary>
        private void InitializeViewInfos()
        {
            if (SupportsRecordAndPlayback && PulseMeasurement.Is2FpLicenseAvailable())
            {
                // FirstOrDefault yields null when no view info is named "Raster", and the null
                // check below then skips the change.
                ViewInfo rasterViewInfo = Measurement.MeasurementInfo.ViewInfos.OfType<ViewInfo>().FirstOrDefault(viewInfo => viewInfo.Name == "Raster");
                if (rasterViewInfo != null)
                {
                    rasterViewInfo.IsSelectable = true;
                }
            }
        }

        /// <summary>
        /// Builds the shared busy box as a modal hourglass with an OK button that does not take
        /// focus; its CloseAction reverses whichever long-running state is still flagged.
        /// </summary>
        private void InitializeBusyMessageBox()
        {
            _busyMessageBox = new XMessageBox
            {
                Style = MessageBoxStyle.Modal,
                Icon = MessageBoxIcon.Hourglass,
                Buttons = DialogButtons.OK,
                TakeFocus = false,
                CloseAction = () =>
                {
                    // If recording is still flagged when the box closes, the recording is aborted,
                    // the flag cleared and the measurement restarted.
                    var isRecordingParameter = Data.SafeGet<IBooleanParameter>("IsRecording");
                    if (isRecordingParameter.Value)
                    {
                        // Run the FRA to abort recording.
                        Data.SafeGet<ImmediateAction>("AbortFullRangeAnalysis").CallbackDelegate.DynamicInvoke();

                        // Restore the recording parameter if aborted.
                        isRecordingParameter.Value = false;

                        // Restart the measurement
                        SweepPanelUtils.RestartMeasurement();
                    }

                    // Checked on its own, after the recording check: if both flags are set, the
                    // abort action and the restart both run twice in one close.
                    var isFullRangeAnalysisPendingParameter = Data.SafeGet<IBooleanParameter>("IsFullRangeAnalysisPending");
                    if (isFullRangeAnalysisPendingParameter.Value)
                    {
                        // Run the FRA to abort.
                        Data.SafeGet<ImmediateAction>("AbortFullRangeAnalysis").CallbackDelegate.DynamicInvoke();

                        // Restore the parameter if aborted.
                        isFullRangeAnalysisPendingParameter.Value = false;

                        // Restart the measurement
                        SweepPanelUtils.RestartMeasurement();
                    }
                }
            };
        }

        /// <summary>
        /// Wraps the display panel's "RestoreLayout" action so that a layout restore also resets
        /// and re-applies the window selections of the selected result set.
        /// </summary>
        private void InitializeUserViewValues()
        {
            // First() throws when no such child exists, so this must run after AddHardkeyPanels
            // has added the display panel and its view tab.
            DisplayHardkeyPanelViewModel displayHardkeyPanelViewModel = ChildViewModels.OfType<DisplayHardkeyPanelViewModel>().First();
            DisplayViewPanelViewModel displayViewPanelViewModel = displayHardkeyPanelViewModel.UpperTabs.OfType<DisplayViewPanelViewModel>().First();

            // Hijack the restore layout action.
            LocalActionValue restoreLayoutActionValue = (LocalActionValue)displayViewPanelViewModel.Values["RestoreLayout"];
            // The original delegate is captured before the property is replaced; reading it after
            // the assignment would make the wrapper call itself without end.
            Action restoreLayoutAction = restoreLayoutActionValue.Action;
            // Order inside the wrapper: run the original with saving blocked, reset the stored
            // defaults, push them into the parameters, swap the widgets, then re-derive the
            // default marker trace.
            restoreLayoutActionValue.Action = () =>
            {
                // Blocks SaveWindowResultSelection while the original action runs, so the stored
                // table keeps its earlier contents.
                _isRestoringLayout = true;

                // Call back the original action.
                restoreLayoutAction();

                // Cleared before the reset below, so later saves behave normally again.
                _isRestoringLayout = false;

                // Rewrites the stored row for the selected set's name; only the four fixed names
                // have defaults, so a user-defined set keeps its stored row.
                ResetWindowResultSelection();
                // Writes the stored values into "WindowResultSelection" under the update guard,
                // which suppresses the per-write swaps.
                RecallWindowResultSelection();

                // Important: When restore the layout, the current result may not be changed, so the existing widget
                // contents in the restored layout need to be updated.
                UpdateWindowContent();

                // Check for the corner case that the default marker is about to move to nowhere if the result is table.
                // However, the result can be changed and the marker trace should not be changed.
                UpdateDefaultMarkerTrace(NavigationService.SelectedResult);
            };
        }

        /// <summary>
        /// Registers the parameter watchers that drive marker units, window contents, the busy box
        /// and the pulse-not-found status.
        /// </summary>
        private void AddValues()
        {
            // Either a marker's trace or its type changing recomputes the X units of all twelve
            // markers, not just the one that changed.
            AddValue(new DependencyValue(Data, "TraceDataDependency", Data["MarkerTraceEnum"], Data["MarkerTypeEnum"])
            {
                ChangedAction = UpdateMarkerX
            });
            // Any write to a window's result selection swaps that window between its graph and
            // table variant, unless a recall is in progress.
            AddValue(new DependencyValue(Data, "WindowResultDependency", Data["WindowResultSelection"])
            {
                ChangedAction = UpdateWindowContent
            });
            // Raising IsRecording opens the busy box with the recording message; lowering it
            // closes the box only if it is shown and the page is not attaching.
            AddValue(new DependencyValue(Data, "IsRecordingDependency", Data["IsRecording"])
            {
                ChangedAction = () =>
                {
                    // Checked again inside the action, so one callback handles both the raising
                    // and the lowering edge.
                    if (Data.SafeGetValue<bool>("IsRecording"))
                    {
                        _busyMessageBox.Message = SoftpanelResources.RecordingDisplayNotUpdating;
                        ServiceContext.Get<IDialogService>().Show(_busyMessageBox);
                    }
                    else
                    {
                        // A non-null DialogHost is used as the sign that the box is on screen;
                        // _isAttaching keeps activation from closing it.
                        if (_busyMessageBox.DialogHost != null && !_isAttaching)
                        {
                            _busyMessageBox.Close();
                        }
                    }
                }
            });
            // Same open and close pattern as recording, but with the progress message used for
            // full-range analysis.
            AddValue(new DependencyValue(Data, "IsFullRangeAnalysisPendingDependency", Data["IsFullRangeAnalysisPending"])
            {
                ChangedAction = () =>
                {
                    if (Data.SafeGetValue<bool>("IsFullRangeAnalysisPending"))
                    {
                        // Progress is reset to zero each time analysis starts, so the box does not
                        // show the last run's percentage.
                        _busyMessageBox.WorkComplete = 0;
                        _busyMessageBox.Message = "PROCESSING... ({0} % complete), Display not updating";
                        ServiceContext.Get<IDialogService>().Show(_busyMessageBox);
                    }
                    else
                    {
                        if (_busyMessageBox.DialogHost != null && !_isAttaching)
                        {
                            _busyMessageBox.Close();
                        }
                    }
                }
            });
            // Watches the parameter by name; each change copies the progress into the box and
            // resets its message text.
            AddValue(new DependencyValue(Data, "ProgreessPercentageDependency", "ProgressPercentage")
            {
                ChangedAction = () =>
                {
                    // The double is truncated by the cast, so 99.7 percent shows as 99.
                    _busyMessageBox.WorkComplete = (int)Data.SafeGetValue<double>("ProgressPercentage");
                    _busyMessageBox.Message = "PROCESSING... ({0} % complete), Display not updating";
                }
            });
            // A count of exactly zero posts the pulse-not-found status; any other count removes it
            // if it is the only entry.
            AddValue(new DependencyValue(Data, "DetectedPulseCountDependency", "DetectedPulseCount")
            {
                ChangedAction = () =>
                {
                    if (Data.SafeGetValue<int>("DetectedPulseCount") == 0)
                    {
                        ShowPulseNotFoundMessage();
                    }
                    else
                    {
                        HidePulseNotFoundMessage();
                    }
                }
            });
        }

        /// <summary>
        /// Walks the pulse results of the selected set and swaps each one whose kind disagrees with
        /// its window's parameter: a trace view whose parameter names a table result becomes
        /// _tableResults at the same index, and a table view whose parameter names a graph result
        /// becomes the matching _graphResults entry.
        /// </summary>
        private void UpdateWindowContent()
        {
            // Suppressed during RecallWindowResultSelection; the caller runs this method itself
            // once all nine writes are done.
            if (_isUpdatingResultSelection)
            {
                return;
            }

            // The parameter array is indexed by each result's ResultIndex, so window 2's content
            // is decided by element 2.
            var windowResultSelection = Data.SafeGet<IParameterArray>("WindowResultSelection");
            var selectedResultSet = (ResultSetViewModel)NavigationService.SelectedResultSet;
            foreach (var pulseResultView in selectedResultSet.Results.OfType<IPulseResultViewModel>())
            {
                // Results whose kind already matches their parameter are left in place, so a call
                // with nothing changed swaps nothing.
                if (PulseMeasurement.IsTable((ResultData)((IDataObject)windowResultSelection[pulseResultView.ResultIndex]).Value))
                {
                    if (pulseResultView is PulseTraceViewModel)
                    {
                        selectedResultSet.ChangeResult((ResultViewModel)pulseResultView, _tableResults[pulseResultView.ResultIndex]);
                    }
                }
                else if (pulseResultView is PulseTableViewModel)
                {
                    selectedResultSet.ChangeResult((ResultViewModel)pulseResultView, _graphResults[pulseResultView.ResultIndex]);
                }
            }
        }

        /// <summary>
        /// For each of the twelve markers it reads the trace and marker type, then updates the
        /// units of every view of that marker's X key.
        /// </summary>
        private void UpdateMarkerX()
        {
            // markerIndex is 0-based for the parameter arrays and is shifted to 1-based for the
            // panel lookup.
            for (int markerIndex = 0; markerIndex < NumMarkers; ++markerIndex)
            {
                var traceData = (TraceData)((IDataObject)Data.SafeGet<IParameterArray>("MarkerTraceEnum")[markerIndex]).Value;
                var markerType = (MarkerType)((IDataObject)Data.SafeGet<IEnumParameterArray>("MarkerTypeEnum")[markerIndex]).Value;

                // A marker may have several X views, one per factory that registered
                // "MarkerXValue", and each one is updated.
                foreach (var markerXViewValue in _markersHardkeyPanelViewModel.GetMarkerViewValuesList(markerIndex + 1, "MarkerX"))
                {
                    // Scatter traces are tested first, so a delta marker on a scatter trace still
                    // gets no units rather than relative units.
                    if (PulseMeasurement.IsScatter(traceData))
                    {
                        // The scatter case forces a unitless value with a PulseNumericConverter
                        // built for no units and argument 0, then refreshes the metadata so the
                        // change shows.
                        var numericParamValue = (NumericParamValue)markerXViewValue;
                        numericParamValue.Units = Units.NoUnits;
                        numericParamValue.Converter = new PulseNumericConverter(Units.NoUnits, 0);
                        markerXViewValue.RefreshMetadata();
                    }
                    else if (markerType == MarkerType.Delta)
                    {
                        // Update the unit for delta markers.
                        PulseViewData.UpdateRelativeXUnit(markerXViewValue, traceData, Data);
                    }
                    else
                    {
                        // Update the unit for normal markers.
                        PulseViewData.UpdateAbsoluteXUnit(markerXViewValue, traceData, Data);
                    }
                }
            }
        }

        /// <summary>
        /// Creates both variants for all nine windows, then builds the four fixed result sets and
        /// the raster set; each fixed set is followed by seeding its default window selections
        /// under the same name.
        /// </summary>
        private void AddResults()
        {
            // Both variants of a window are created and added as children up front, so a later
            // swap only exchanges existing view models.
            for (int windowIndex = 0; windowIndex < NumWindow; ++windowIndex)
            {
                ResultViewModel result;

                // Locator names carry the window index, for example "PulseTraceView3" and
                // "PulseTableView3".
                _graphResults[windowIndex] = result = new PulseTraceViewModel(ViewData, ValuesInfo.Empty, this,
                    ViewLocator.CreateChild("PulseTraceView" + windowIndex), ServiceContext, windowIndex);
                AddChild(result);

                _tableResults[windowIndex] = result = new PulseTableViewModel(ViewData, this,
                    ViewLocator.CreateChild("PulseTableView" + windowIndex), ServiceContext, windowIndex);
                AddChild(result);
            }

            // Result set for the classic graph views.
            var basicResultSet = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild("Basic View"), ServiceContext);
            // This name is the key of the set's row in _resultSelectionTable, so it must match the
            // case label in ResetWindowResultSelection.
            basicResultSet.ResultSetName = "Basic View";
            // Two panes addressed by "0" and "1": window 0 starts as a graph and window 1 as a
            // table, in step with the defaults PowerOnLine and MarkerTable.
            basicResultSet.SetLayoutFromText("[V [L 0.4] [L 0.6]]");
            basicResultSet.SetResultByIndex(_graphResults[0], "0");
            basicResultSet.SetResultByIndex(_tableResults[1], "1");
            AddResultView(basicResultSet);
            // Seeds the stored row for "Basic View" so a later recall has values for windows 0 and
            // 1.
            ResetWindowResultSelection("Basic View");

            // Four panes addressed "0, 0" through "1, 1", holding graph windows 0 to 3.
            var frequencyResultSet = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild("Frequency View"), ServiceContext);
            frequencyResultSet.ResultSetName = "Frequency View";
            frequencyResultSet.SetLayoutFromText("[V [H 0.5 [L 0.5] [L 0.5]] [H 0.5 [L 0.5] [L 0.5]]]");
            frequencyResultSet.SetResultByIndex(_graphResults[0], "0, 0");
            frequencyResultSet.SetResultByIndex(_graphResults[1], "0, 1");
            frequencyResultSet.SetResultByIndex(_graphResults[2], "1, 0");
            frequencyResultSet.SetResultByIndex(_graphResults[3], "1, 1");
            AddResultView(frequencyResultSet);
            ResetWindowResultSelection("Frequency View");

            // Both panes start as table variants, in step with the table defaults seeded below.
            var tableResultSet = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild("Table View"), ServiceContext);
            tableResultSet.ResultSetName = "Table View";
            tableResultSet.SetLayoutFromText("[V [L 0.5] [L 0.5]]");
            tableResultSet.SetResultByIndex(_tableResults[0], "0");
            tableResultSet.SetResultByIndex(_tableResults[1], "1");
            AddResultView(tableResultSet);
            ResetWindowResultSelection("Table View");

            // Same four-pane grid as the frequency set, but seeded with scatter and power
            // defaults.
            var scatterResultSet = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild("Scatter View"), ServiceContext);
            scatterResultSet.ResultSetName = "Scatter View";
            scatterResultSet.SetLayoutFromText("[V [H 0.5 [L 0.5] [L 0.5]] [H 0.5 [L 0.5] [L 0.5]]]");
            scatterResultSet.SetResultByIndex(_graphResults[0], "0, 0");
            scatterResultSet.SetResultByIndex(_graphResults[1], "0, 1");
            scatterResultSet.SetResultByIndex(_graphResults[2], "1, 0");
            scatterResultSet.SetResultByIndex(_graphResults[3], "1, 1");
            AddResultView(scatterResultSet);
            ResetWindowResultSelection("Scatter View");

            // The raster view model is not stored in either window array, and
            // ResetWindowResultSelection has no "Raster" case, so no stored selection is seeded
            // for it.
            var rasterViewModel = new PulseRasterViewModel(ViewData, this);
            AddChild(rasterViewModel);

            // Result set for raster view.
            var rasterView = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild("Raster"), ServiceContext);
            // A single-pane layout holding only the raster view model.
            rasterView.ResultSetName = "Raster";
            rasterView.SetLayoutFromText("[L]");
            rasterView.SetResults(new PulseRasterViewModel[] { rasterViewModel });
            AddResultView(rasterView);
        }

        /// <summary>
        /// Adds window assignment to the base layout handling, but only for window-selection
        /// changes.
        /// </summary>
        protected override void OnLayoutChanged(object sender, LayoutEventArgs e)
        {
            base.OnLayoutChanged(sender, e);

            if (e.LayoutChange == LayoutChange.WindowSelection)
            {
                AssignWindowContent();
            }
        }

        /// <summary>
        /// Fills a blank pane with the lowest window index that the set is not using yet. Example:
        /// a set shows windows 0 and 1 plus one blank pane, so index 2 is chosen and parameter
        /// element 2 decides whether the graph or the table variant goes in.
        /// </summary>
        private void AssignWindowContent()
        {
            ResultSetViewModel resultSet = (ResultSetViewModel)NavigationService.SelectedResultSet;
            if (resultSet == null)
            {
                return;
            }

            // Find the result to be replaced.
            ResultViewModel replacableResult = null;
            // An entry is true when that window index is already shown in the selected set.
            bool[] availableWindows = new bool[NumWindow];
            foreach (var result in resultSet.Results)
            {
                // When several blank panes exist, the last one found is the one replaced; the
                // others wait for later layout events.
                if (result is BlankResultViewModel)
                {
                    replacableResult = result;
                }
                else
                {
                    var pulseResult = result as IPulseResultViewModel;
                    if (pulseResult != null)
                    {
                        availableWindows[pulseResult.ResultIndex] = true;
                    }
                }
            }

            // No blank pane means there is nothing to fill.
            if (replacableResult == null)
            {
                return;
            }

            // Find the free window index.
            int freeWindowIndex = -1;
            for (int windowIndex = 0; windowIndex < NumWindow; ++windowIndex)
            {
                if (!availableWindows[windowIndex])
                {
                    freeWindowIndex = windowIndex;
                    break;
                }
            }

            // All nine indexes are already in use, so the blank pane is left as it is.
            if (freeWindowIndex < 0)
            {
                return;
            }

            // The free window's current parameter value decides which variant fills the pane, as
            // UpdateWindowContent would.
            var windowResultSelectionParameters = Data.SafeGet<IParameterArray>("WindowResultSelection");
            if (PulseMeasurement.IsTable((ResultData)((IDataObject)windowResultSelectionParameters[freeWindowIndex]).Value))
            {
                resultSet.ChangeResult(replacableResult, _tableResults[freeWindowIndex]);
            }
            else
            {
                resultSet.ChangeResult(replacableResult, _graphResults[freeWindowIndex]);
            }
        }

        /// <summary>
        /// Re-applies the stored selection when the page comes back to the same result set it was
        /// left on.
        /// </summary>
        protected override void Activated(object view)
        {
            // Held only around base.Activated so the busy-box callbacks do not close the box
            // during attachment.
            _isAttaching = true;
            base.Activated(view);
            _isAttaching = false;

            // On the first activation the stored name is still null, so no recall happens for a
            // named set.
            var selectedResultSet = NavigationService.SelectedResultSet as ResultSetViewModel;
            if (selectedResultSet != null && selectedResultSet.Name.Value == _previousSelectedResultName)
            {
                // Restore the result selection parameters.
                RecallWindowResultSelection();
                UpdateWindowContent();
            }
        }

        /// <summary>
        /// Remembers the selected set, closes the busy box if it is shown, and clears the
        /// pulse-not-found status when it is the only one.
        /// </summary>
        protected override void Deactivated(object view)
        {
            base.Deactivated(view);

            var selectedResultSet = NavigationService.SelectedResultSet as ResultSetViewModel;
            if (selectedResultSet != null)
            {
                _previousSelectedResultName = selectedResultSet.Name.Value;
            }

            // DialogHost being non-null is the same shown-check used by the dependency callbacks.
            if (_busyMessageBox.DialogHost != null)
            {
                _busyMessageBox.Close();
            }

            HidePulseNotFoundMessage();
        }

        /// <summary>
        /// The busy box is disposed and released only on the disposing path, after the base class
        /// has finished.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            if (isDisposing)
            {
                _busyMessageBox.Dispose();
                _busyMessageBox = null;
            }
        }

        /// <summary>
        /// Runs the base refresh, then, once per MarkScansUpdated call, sets Cleared to false on
        /// the spectrum scan collection and drops the flag.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();
            if (_scansUpdated)
            {
                Measurement.GetInterface<IPulseScanCollectionProvider>().GetSpectrumScans().Cleared = false;
                _scansUpdated = false;
            }
        }

        /// <summary>
        /// On switching sets, the new set's stored selection is pushed into the parameters first,
        /// the panes are then matched to it, and rows for names that no longer exist are removed.
        /// </summary>
        protected override void OnSelectedResultSetChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultSetChanged(e);
            RecallWindowResultSelection();
            UpdateWindowContent();
            RemoveUnnecessaryResultSelectionItem();
        }

        /// <summary>
        /// Keeps the default marker trace in step with the newly selected result.
        /// </summary>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);

            UpdateDefaultMarkerTrace(e.ViewModel);
        }

        /// <summary>
        /// Sets "DefaultMarkerTrace" to the primary trace of a selected pulse graph; non-pulse
        /// results and table results leave the parameter unchanged.
        /// </summary>
        private void UpdateDefaultMarkerTrace(IViewModel selectedResultViewModel)
        {
            if (!(selectedResultViewModel is IPulseResultViewModel)) return;

            // Reads the result kind from the view model's own "Result" value, not from the window
            // parameter array.
            ResultData resultData = (ResultData)((ViewModelBase)selectedResultViewModel).Values["Result"].Value;
            if (PulseMeasurement.IsTable(resultData))
            {
                return;
            }

            ((IDataObject)Data.SafeGet<IParameter>("DefaultMarkerTrace")).Value = PulseMeasurement.GetPrimaryTrace(resultData);
        }

        /// <summary>
        /// Creates every hardkey panel; several items are registered on the view data before the
        /// panel that reads that view data is built.
        /// </summary>
        private void AddHardkeyPanels()
        {
            // Registers the amplitude y scale panel view model as a misc item.
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM",
                new PulseYScalePanelViewModel(ViewData.Amplitude, this));

            // The amplitude panel is built right after the y-scale panel was registered as a misc
            // item on the same ViewData.Amplitude values info.
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));

            // The display panel gets its own ValuesInfo holding the default key map plus the pulse
            // display panel under "MeasDisplayVM".
            var displayValuesInfos = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(displayValuesInfos, false, true);
            displayValuesInfos.ViewModels.Add("MeasDisplayVM", new PulseMeasDisplayPanelViewModel(ViewData.Display, this));
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, displayValuesInfos, this, ViewLocator.CreateChild("Display"), ServiceContext));

            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddMarkerHardkeyPanel();
            AddChild(new PulseMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            // Cast to the concrete ViewData type so the extra action value can be added to the
            // sweep data.
            var sweepViewData = (ViewData)ViewData.Sweep;
            // Adds a "Dialog" action on the sweep data that opens the playback dialog; the
            // modifier keeps it read-only while "IsLongPulseTableAvailable" is false and
            // re-evaluates it whenever that parameter changes.
            sweepViewData.AddValue(new ActionValue("Dialog", null)
            {
                LabelFunc = SoftpanelResources.Methods.PlaybackConfig,
                Action = ShowPlaybackDialog,
                DisabledMessageFunc = () => "Run Full Range Analysis to show this dialog.",
                Modifier = new ValueModifier<ActionValue>(Data, actionValue =>
                {
                    actionValue.IsReadOnly = !Data.SafeGetValue<bool>("IsLongPulseTableAvailable");
                }, "IsLongPulseTableAvailable")
            });
            // The x-scale panel is registered on the sweep values info before the sweep hardkey
            // panel is created below.
            ViewData.Sweep.ValuesInfo.ViewModels.Add("XScale", new PulseXScalePanelViewModel(ViewData.Sweep, this));
            // The recording and playback setting panels exist only when the measurement reports
            // record and playback support.
            if (SupportsRecordAndPlayback)
            {
                ViewData.Sweep.ValuesInfo.ViewModels.Add("R", CreateSettingPanelViewModel<RecordingPanelView>(ViewData.Sweep, "Recording", SoftpanelResources.Methods.Recording));
                ViewData.Sweep.ValuesInfo.ViewModels.Add("P", CreateSettingPanelViewModel<PlaybackPanelView>(ViewData.Sweep, "Playback", SoftpanelResources.Methods.Playback));
            }
            // Built after all sweep items above have been registered, so they are present when it
            // is constructed.
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
            AddChild(new PulseTraceHardkeyPanelViewModel(ViewData, this));
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
        }

        /// <summary>
        /// Wraps a standard settings panel for the view type T under a child locator; the name is
        /// bound to nameFunc so the label is evaluated when read.
        /// </summary>
        private IViewModel CreateSettingPanelViewModel<T>(IViewDataEx viewData, string locatorName, Func<string> nameFunc) where T : View
        {
            return new StdSettingsPanelViewModel<T>(viewData, this, ViewLocator.CreateChild(locatorName), ServiceContext)
            {
                Name = { GetFunction = nameFunc }
            };
        }

        /// <summary>
        /// Builds three panel factories over the measurement's data dictionary, gives them to the
        /// markers hardkey panel for twelve markers, derives the peak-search panel from it, and
        /// finally attaches the marker X modifiers.
        /// </summary>
        private void AddMarkerHardkeyPanel()
        {
            var markerSettingsPanelFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            // The modes offered on the marker mode key, in this order.
            List<object> markerTypes = new List<object>() { MarkerType.Normal, MarkerType.Delta, MarkerType.Tvoff };
            // Tvoff is passed as the extra argument of the mode key registration, alongside the
            // list above.
            markerSettingsPanelFactory.RegisterMarkerModeKey("MarkerTypeEnum", markerTypes, MarkerType.Tvoff, null);
            markerSettingsPanelFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            markerSettingsPanelFactory.RegisterMarkerXKey("MarkerXValue", SoftpanelResources.Methods.MarkerX);
            markerSettingsPanelFactory.RegisterAllMarkerOffKey("AllOffAction");
            markerSettingsPanelFactory.RegisterMarkerCouplingKey("CoupleMarkers");


            // "MarkerXValue" and "ZeroDeltaAction" are registered in more than one factory, which
            // is why a marker can have several X views.
            var markerPeakSearchPanelFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            markerPeakSearchPanelFactory.RegisterMarkerXKey("MarkerXValue", SoftpanelResources.Methods.MarkerX);
            markerPeakSearchPanelFactory.RegisterPeakSearchKey("PeakSearchAction");
            markerPeakSearchPanelFactory.RegisterNextPeakKey("NextPeakAction");
            markerPeakSearchPanelFactory.RegisterMinimumPeakKey("MinSearchAction");
            markerPeakSearchPanelFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            // The properties factory adds a reference-marker key, the X key, and a marker trace
            // label and button backed by the two methods below.
            var markerPropertiesPanelFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            markerPropertiesPanelFactory.RegisterReferenceMarkerKey("ReferenceTo");
            markerPropertiesPanelFactory.RegisterMarkerXKey("MarkerXValue", SoftpanelResources.Methods.MarkerX);
            // The label is recomputed per marker by GetMarkerTraceLabel, so it follows the current
            // MarkerTraceEnum value.
            markerPropertiesPanelFactory.RegisterMarkerTraceLabel("MarkerTraceEnum", GetMarkerTraceLabel);
            markerPropertiesPanelFactory.RegisterMarkerTraceButton(ShowMarkerTraceDialog);

            // "SelectedMarker" and "MarkerState" name the parameters the panel uses to pick and
            // switch markers; NumMarkers fixes the marker count at twelve.
            _markersHardkeyPanelViewModel = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext,
                new MarkerPanelFactoryBase[] { markerSettingsPanelFactory, markerPeakSearchPanelFactory, markerPropertiesPanelFactory },
                "SelectedMarker", "MarkerState", NumMarkers);

            AddChild(_markersHardkeyPanelViewModel);

            // The peak-search panel is created by the markers panel with its own child locator.
            var peakSearchVM = _markersHardkeyPanelViewModel.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch"));
            AddChild(peakSearchVM);

            // Must run after the markers panel exists, because it reads that panel's per-marker
            // view values.
            SetupMarkerXModifier(_markersHardkeyPanelViewModel);
        }

        /// <summary>
        /// Updates the read-only state and the label of the marker X keys when the marker mode changes.
        /// </summary>
        private void SetupMarkerXModifier(MarkersHardkeyPanelViewModel viewModel)
        {
            // For every marker, each X view gets a modifier action tied to that marker's
            // "MarkerModeEnum" view value, so a mode change re-evaluates the X key.
            for (int i = 0; i < NumMarkers; i++)
            {
                // Every X view of this marker is cast to NumericParamValue to reach its Modifier.
                var markerXList = viewModel.GetMarkerViewValuesList(i + 1, "MarkerX").Cast<NumericParamValue>();
                var markerModeViewValue = viewModel.GetMarkerViewValue(i + 1, "MarkerModeEnum");
                foreach (var markerXViewValue in markerXList)
                {
                    // The mode view value is passed as the dependency, so the action runs again
                    // when the mode changes.
                    markerXViewValue.Modifier.AddAction((pv) =>
                    {
                        // Tvoff makes the X key read-only, and any other mode makes it editable
                        // again.
                        pv.IsReadOnly = (MarkerType)markerModeViewValue.Value == MarkerType.Tvoff;
                        // Delta mode switches the label to the delta-X text; every other mode uses
                        // the plain X text.
                        pv.LabelFunc = ((MarkerType)markerModeViewValue.Value == MarkerType.Delta) ? (Func<string>)SoftpanelResources.Methods.MarkerDeltaXValue : SoftpanelResources.Methods.MarkerXValue;
                        pv.RefreshMetadata();
                    }, markerModeViewValue);
                }
            }
        }

        /// <summary>
        /// Gets the text to display for the given marker's trace.
        /// Can change with measurement state.
        /// </summary>
        private string GetMarkerTraceLabel(int markerIndex)
        {
            // Builds the label text, then a colon, a line break, an empty line, and the GUI name
            // of the marker's current trace.
            var builder = new StringBuilder();
            builder.Append(SoftpanelResources.MarkerTrace);
            builder.Append(":");
            builder.AppendLine();
            builder.AppendLine();
            // markerIndex is 0-based and indexes MarkerTraceEnum directly.
            builder.Append(EnumUtils.GetGuiName((TraceData)((IDataObject)Data.SafeGet<IParameterArray>("MarkerTraceEnum")[markerIndex]).Value));

            return builder.ToString();
        }

        /// <summary>
        /// Opens the marker trace selection menu for the given marker.
        /// </summary>
        /// <param name="markerIndex">The 0 based marker index</param>
        private void ShowMarkerTraceDialog(int markerIndex)
        {
            // Created on first use and added as a child only then; later calls reuse the same
            // dialog.
            if (_markerTraceDialogViewModel == null)
            {
                _markerTraceDialogViewModel = new PulseMarkerTraceDialogViewModel(ViewData, this);
                AddChild(_markerTraceDialogViewModel);
            }

            ((EnumParamValue)_markerTraceDialogViewModel.Values["MarkerTraceEnum"]).ActiveIndex = markerIndex;
            // The ActiveIndex assignment above points the shared dialog at this marker's element
            // before it opens, so one instance serves all twelve markers.
            NavigationService.OpenDialog(_markerTraceDialogViewModel);
        }

        /// <summary>
        /// Lazily creates the playback dialog on first request and opens the same instance every
        /// time.
        /// </summary>
        private void ShowPlaybackDialog()
        {
            if (_playbackDialogViewModel == null)
            {
                _playbackDialogViewModel = new PulsePlaybackDialogViewModel(ViewData, this);
                AddChild(_playbackDialogViewModel);
            }

            NavigationService.OpenDialog(_playbackDialogViewModel);
        }

        /// <summary>
        /// Adds the standard measurement bar over the shared view data.
        /// </summary>
        private void AddMeasurementBar()
        {
            AddChild(new MeasBarViewModelStandard(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext));
        }

        /// <summary>
        /// Adds the block diagram selector; the final argument is passed as true.
        /// </summary>
        private void AddBlockDiagram()
        {
            AddChild(new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true));
        }

        /// <summary>
        /// Save uses the pulse-specific view model over the shared view data.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new PulseSaveViewModel(ViewData, this, childName);
        }

        /// <summary>
        /// Recall uses the pulse-specific view model over the shared view data.
        /// </summary>
        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new PulseRecallViewModel(ViewData, this, childName);
        }

        /// <summary>
        /// Creates the measurement level result selection combo box configuration, which offers no results.
        /// </summary>
        public override DelegateResultSelectionComboBoxConfig CreateResultSelectionComboBoxConfig()
        {
            // The measurement-level combo box offers only the NoData entry, and selecting it does
            // nothing.
            return new DelegateResultSelectionComboBoxConfig
            {
                CallbackOnResultSelected = (result) => { },
                GetResultNamesFunc = () => new string[] { SoftpanelResources.NoData },
                GetCurrentResultNameFunc = () => SoftpanelResources.NoData,
                GetResultNamesToBeDisabledFunc = () => Enumerable.Empty<string>(),
                GetCascadingListNodeRootFunc = () => null
            };
        }

        /// <summary>
        /// Gives a result view model a combo box whose selection writes the view model's "Result"
        /// value, picks the graph or table counterpart as needed, and marks the selected set dirty.
        /// </summary>
        internal static void SetupResultSelectionComboBox(ResultViewModel resultViewModel)
        {
            // The same enum view value backs the name list, the current name and the selection
            // callback.
            var resultViewValue = resultViewModel.Values["Result"] as IEnumViewValue;
            resultViewModel.ResultSelectionComboBoxConfig = (new DelegateResultSelectionComboBoxConfig
            {
                CallbackOnResultSelected = (result) =>
                {
                    // Choosing the entry already shown does nothing, so the set is not marked
                    // dirty.
                    if (resultViewValue.ValueAsString != result)
                    {
                        resultViewValue.ValueAsString = result;
                        // Hands the newly written result kind to SelectResult, which may select
                        // the other variant of the same window.
                        SelectResult(resultViewModel, (ResultData)resultViewValue.Value);

                        // The cast requires the result's parent to be a PulseViewModel, which
                        // holds for the results created in AddResults.
                        var pulseViewModel = (PulseViewModel)resultViewModel.Parent;
                        var selectedResultSet = pulseViewModel.NavigationService.SelectedResultSet as ResultSetViewModel;
                        if (selectedResultSet != null)
                        {
                            // A dirty set is skipped by SaveWindowResultSelection, so its stored
                            // row is not overwritten while it is unsaved.
                            selectedResultSet.IsDirty.Value = true;
                        }
                    }
                },
                GetResultNamesFunc = () => resultViewValue.Values.Select(value => resultViewValue.Converter.ConvertToString(value.Value)),
                GetCurrentResultNameFunc = () => resultViewValue.ValueAsString,
                GetResultNamesToBeDisabledFunc = () => Enumerable.Empty<string>(),
                GetCascadingListNodeRootFunc = CreateCascadingListRoot
            });
        }

        /// <summary>
        /// Builds a new tree on each call: a root with three column titles and four groups, namely
        /// basic graphs, result tables, trend lines and histograms.
        /// </summary>
        private static XCascadingListNode CreateCascadingListRoot()
        {
            // Column titles for the levels of the cascading list.
            XCascadingListNodeParams type = new XCascadingListNodeParams(new Func<string>[]
                {
                    SoftpanelResources.Methods.Type,
                    SoftpanelResources.Methods.GroupWithoutSymbol,
                    SoftpanelResources.Methods.Result

                }, null);

            // The tables node is built first so the classic-view table can be appended when
            // supported, before it is nested under result tables.
            var tables = new XCascadingListNode(null, SoftpanelResources.Methods.Tables)
            {
                CreateCascadingListNode(ResultData.MarkerTable),
                CreateCascadingListNode(ResultData.TableGeneralSettingDisplay),
                CreateCascadingListNode(ResultData.ResultTable)
            };
            // Read from the static flag, so it follows the most recently constructed page.
            if (SupportsRecordAndPlayback)
            {
                tables.Add(CreateCascadingListNode(ResultData.ClassicViewTable));
            }

            // Group nodes carry only a label; leaves are made by CreateCascadingListNode.
            var root = new XCascadingListNode(null, SoftpanelResources.Methods.RootString, type)
            {
                new XCascadingListNode(null, SoftpanelResources.Methods.BasicGraphs)
                {
                    // Graph leaves pass no metric, so their second label function is null.
                    new XCascadingListNode(null, SoftpanelResources.Methods.Graphs)
                    {
                        CreateCascadingListNode(ResultData.PowerOnLine),
                        CreateCascadingListNode(ResultData.Phase),
                        CreateCascadingListNode(ResultData.PowerOnCont),
                        CreateCascadingListNode(ResultData.PowerOnPdw),
                        CreateCascadingListNode(ResultData.FreqOnLine),
                        CreateCascadingListNode(ResultData.Spectrum),
                        CreateCascadingListNode(ResultData.PowerOnPulse),
                        CreateCascadingListNode(ResultData.PowerOnScan),
                        CreateCascadingListNode(ResultData.StatisticalWaveform),
                        CreateCascadingListNode(ResultData.ScatterIntraPulseTrue2Dfm),
                        CreateCascadingListNode(ResultData.ScatterIntraPulseRecovered2Dfm),
                        CreateCascadingListNode(ResultData.ScatterIntraPulseErr2Dfm)
                    }
                },
                new XCascadingListNode(null, SoftpanelResources.Methods.ResultTables)
                {
                    tables
                },
                new XCascadingListNode(null, SoftpanelResources.Methods.TrendLines)
                {
                    new XCascadingListNode(null, SoftpanelResources.Methods.Decode)
                    {
                        // Each trend-line leaf pairs a result with a TableMetric whose GUI name
                        // becomes the leaf's second, lazily evaluated label.
                        CreateCascadingListNode(ResultData.DecodeTrend, TableMetric.DecodeErrorRatio),
                        CreateCascadingListNode(ResultData.OutputTrend, TableMetric.OutputErrorRatio),
                        CreateCascadingListNode(ResultData.PdwTrend, TableMetric.PdwErrorRatio)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Level)
                    {
                        CreateCascadingListNode(ResultData.VidTop, TableMetric.VidTime),
                        CreateCascadingListNode(ResultData.VidSettled, TableMetric.VidSettled),
                        CreateCascadingListNode(ResultData.VidWidth, TableMetric.VidGreater),
                        CreateCascadingListNode(ResultData.VidDecay, TableMetric.VidLess),
                        CreateCascadingListNode(ResultData.Vid, TableMetric.VidRiseRatio),
                        CreateCascadingListNode(ResultData.VidFall, TableMetric.VidFallRatio),
                        CreateCascadingListNode(ResultData.VidRise, TableMetric.VidFromTop)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Droop)
                    {
                        CreateCascadingListNode(ResultData.AvgDroop, TableMetric.ToptoVid),
                        CreateCascadingListNode(ResultData.Droop, TableMetric.TopAtMax),
                        CreateCascadingListNode(ResultData.BottomAtMin, TableMetric.TopAtMin),
                        CreateCascadingListNode(ResultData.BottomDroop, TableMetric.TopAtPct),
                        CreateCascadingListNode(ResultData.TopDroop, TableMetric.Vtop)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Overshoot)
                    {
                        CreateCascadingListNode(ResultData.FallOvershoot, TableMetric.PeakSettled),
                        CreateCascadingListNode(ResultData.RiseOvershoot, TableMetric.ToptoRipple)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Ripple)
                    {
                        CreateCascadingListNode(ResultData.TopAtMax, TableMetric.RipplePeakFreq),
                        CreateCascadingListNode(ResultData.RippleP2P, TableMetric.SettledRipple)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Time)
                    {
                        CreateCascadingListNode(ResultData.DutyCycle, TableMetric.Fall40Time),
                        CreateCascadingListNode(ResultData.Duty, TableMetric.Fall50Time),
                        CreateCascadingListNode(ResultData.FallPercent, TableMetric.Fall70Time),
                        CreateCascadingListNode(ResultData.FallTime, TableMetric.Fall80Time),
                        CreateCascadingListNode(ResultData.FallUncertainty, TableMetric.Fall90Time),
                        CreateCascadingListNode(ResultData.Period, TableMetric.MaxPRI),
                        CreateCascadingListNode(ResultData.PeriodPRD, TableMetric.MinPRI),
                        CreateCascadingListNode(ResultData.PRFUncertainty, TableMetric.PRI),
                        CreateCascadingListNode(ResultData.Width, TableMetric.RecurPeriod)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Freq)
                    {
                        CreateCascadingListNode(ResultData.Chirp, TableMetric.FieldQuality),
                        CreateCascadingListNode(ResultData.FreqDeviationP2P, TableMetric.PeakError),
                        CreateCascadingListNode(ResultData.FreqDeviationRMS, TableMetric.RisePercent),
                        CreateCascadingListNode(ResultData.Carrier, TableMetric.RiseTime),
                        CreateCascadingListNode(ResultData.DeltaCarrier, TableMetric.RiseUncertainty),
                        CreateCascadingListNode(ResultData.MarkerFrequency, TableMetric.PulseWidth)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Phase)
                    {
                        CreateCascadingListNode(ResultData.PhaseError, TableMetric.MarkerFreq),
                        CreateCascadingListNode(ResultData.PhaseErrorPP, TableMetric.MarkerLevel),
                        CreateCascadingListNode(ResultData.PhaseErrorRMS, TableMetric.MarkerTime),
                        CreateCascadingListNode(ResultData.DeltaPhase, TableMetric.QualityFactor),
                        CreateCascadingListNode(ResultData.PhaseOffset, TableMetric.Power),
                        CreateCascadingListNode(ResultData.PhaseOffsetBegin, TableMetric.VidAVG)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.BestFitFM)
                    {
                        CreateCascadingListNode(ResultData.DSE_av, TableMetric.IdentationGreater),
                        CreateCascadingListNode(ResultData.DSE_max, TableMetric.IdentationLess),
                        CreateCascadingListNode(ResultData.DSE_min, TableMetric.IdentationMetric),
                        CreateCascadingListNode(ResultData.RipplePk_00_10, TableMetric.Max_00_10),
                        CreateCascadingListNode(ResultData.RipplePk_10_90, TableMetric.Max_10_90),
                        CreateCascadingListNode(ResultData.RipplePk_90_100, TableMetric.Max_90_100),
                        CreateCascadingListNode(ResultData.RMS_00_10, TableMetric.Min_00_10),
                        CreateCascadingListNode(ResultData.RMS_10_90, TableMetric.Min_10_90),
                        CreateCascadingListNode(ResultData.RMS_90_100, TableMetric.Min_90_100),
                        CreateCascadingListNode(ResultData.RMS_Max, TableMetric.RMS_00_10),
                        CreateCascadingListNode(ResultData.RMS_Mean, TableMetric.RMS_10_90),
                        CreateCascadingListNode(ResultData.RMS_Min, TableMetric.RMS_90_100)
                    }
                },
                new XCascadingListNode(null, SoftpanelResources.Methods.Histograms)
                {
                    new XCascadingListNode(null, SoftpanelResources.Methods.Decode)
                    {
                        // The histogram groups use the same group names and the same TableMetric
                        // sequence as the matching trend-line groups, with the Hist results in
                        // place of the trend results.
                        CreateCascadingListNode(ResultData.DecodeHist, TableMetric.DecodeErrorRatio),
                        CreateCascadingListNode(ResultData.OutputHist, TableMetric.OutputErrorRatio),
                        CreateCascadingListNode(ResultData.PdwHist, TableMetric.PdwErrorRatio)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Level)
                    {
                        CreateCascadingListNode(ResultData.MagEvm, TableMetric.VidTime),
                        CreateCascadingListNode(ResultData.AmplitudeMeHist, TableMetric.VidSettled),
                        CreateCascadingListNode(ResultData.BottomMeHist, TableMetric.VidGreater),
                        CreateCascadingListNode(ResultData.DecayHist, TableMetric.VidLess),
                        CreateCascadingListNode(ResultData.MaxOffPower, TableMetric.VidRiseRatio),
                        CreateCascadingListNode(ResultData.OffEvm, TableMetric.VidFallRatio),
                        CreateCascadingListNode(ResultData.PeakOffPower, TableMetric.VidFromTop)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Droop)
                    {
                        CreateCascadingListNode(ResultData.DroopHist, TableMetric.ToptoVid),
                        CreateCascadingListNode(ResultData.TopAtMinHist, TableMetric.TopAtMax),
                        CreateCascadingListNode(ResultData.TopAtMaxHist, TableMetric.TopAtMin),
                        CreateCascadingListNode(ResultData.TopAtPctHist, TableMetric.TopAtPct),
                        CreateCascadingListNode(ResultData.VtopHist, TableMetric.Vtop)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Overshoot)
                    {
                        CreateCascadingListNode(ResultData.FallOvershootHist, TableMetric.PeakSettled),
                        CreateCascadingListNode(ResultData.RiseOvershootHist, TableMetric.ToptoRipple)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Ripple)
                    {
                        CreateCascadingListNode(ResultData.PkRippleTimeHist, TableMetric.RipplePeakFreq),
                        CreateCascadingListNode(ResultData.RippleHist, TableMetric.SettledRipple)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Time)
                    {
                        CreateCascadingListNode(ResultData.DutyCycleHist, TableMetric.Fall40Time),
                        CreateCascadingListNode(ResultData.DutyHist, TableMetric.Fall50Time),
                        CreateCascadingListNode(ResultData.FallPercentHist, TableMetric.Fall70Time),
                        CreateCascadingListNode(ResultData.FallTimeHist, TableMetric.Fall80Time),
                        CreateCascadingListNode(ResultData.FallUncertaintyHist, TableMetric.Fall90Time),
                        CreateCascadingListNode(ResultData.PeriodHist, TableMetric.MaxPRI),
                        CreateCascadingListNode(ResultData.PeriodPRDHist, TableMetric.MinPRI),
                        CreateCascadingListNode(ResultData.PRFUncertaintyHist, TableMetric.PRI),
                        CreateCascadingListNode(ResultData.WidthHist, TableMetric.RecurPeriod)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Freq)
                    {
                        CreateCascadingListNode(ResultData.ChirpHist, TableMetric.FieldQuality),
                        CreateCascadingListNode(ResultData.FreqDeviationP2PHist, TableMetric.PeakError),
                        CreateCascadingListNode(ResultData.FreqDeviationRMSHist, TableMetric.RisePercent),
                        CreateCascadingListNode(ResultData.CarrierHist, TableMetric.RiseTime),
                        CreateCascadingListNode(ResultData.DeltaCarrierHist, TableMetric.RiseUncertainty),
                        CreateCascadingListNode(ResultData.MarkerFrequencyHist, TableMetric.PulseWidth)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.Phase)
                    {
                        CreateCascadingListNode(ResultData.PhaseErrorHist, TableMetric.MarkerFreq),
                        CreateCascadingListNode(ResultData.PhaseErrorPPHist, TableMetric.MarkerLevel),
                        CreateCascadingListNode(ResultData.PhaseErrorRMSHist, TableMetric.MarkerTime),
                        CreateCascadingListNode(ResultData.DeltaPhaseHist, TableMetric.QualityFactor),
                        CreateCascadingListNode(ResultData.PhaseOffsetHist, TableMetric.Power),
                        CreateCascadingListNode(ResultData.PhaseOffsetBeginHist, TableMetric.VidAVG)
                    },
                    new XCascadingListNode(null, SoftpanelResources.Methods.BestFitFM)
                    {
                        CreateCascadingListNode(ResultData.DSE_avHist, TableMetric.IdentationGreater),
                        CreateCascadingListNode(ResultData.DSE_maxHist, TableMetric.IdentationLess),
                        CreateCascadingListNode(ResultData.DSE_minHist, TableMetric.IdentationMetric),
                        CreateCascadingListNode(ResultData.RipplePk_00_10Hist, TableMetric.Max_00_10),
                        CreateCascadingListNode(ResultData.RipplePk_10_90Hist, TableMetric.Max_10_90),
                        CreateCascadingListNode(ResultData.RipplePk_90_100Hist, TableMetric.Max_90_100),
                        CreateCascadingListNode(ResultData.RMS_00_10Hist, TableMetric.Min_00_10),
                        CreateCascadingListNode(ResultData.RMS_10_90Hist, TableMetric.Min_10_90),
                        CreateCascadingListNode(ResultData.RMS_90_100Hist, TableMetric.Min_90_100),
                        CreateCascadingListNode(ResultData.RMS_MaxHist, TableMetric.RMS_00_10),
                        CreateCascadingListNode(ResultData.RMS_MeanHist, TableMetric.RMS_10_90),
                        CreateCascadingListNode(ResultData.RMS_MinHist, TableMetric.RMS_90_100)
                    }
                }
            };
            // The caller receives a new tree each time, so nothing is shared between combo boxes.
            return root;
        }

        /// <summary>
        /// Makes a leaf labelled with the result's GUI name; the metric's GUI name is wrapped in a
        /// function and computed only when read.
        /// </summary>
        private static XCascadingListNode CreateCascadingListNode(ResultData resultData, TableMetric? tableMetric = null)
        {
            // Stays null when no metric is given, which is the case for every graph and table
            // leaf.
            Func<string> func = null;
            if (tableMetric.HasValue)
            {
                func = () => EnumUtils.GetGuiName(tableMetric.Value);
            }

            // The result name is computed now, while the metric name is deferred; the third
            // argument is null.
            return new XCascadingListNode(EnumUtils.GetGuiName(resultData), func, null);
        }

        /// <summary>
        /// Selects the view model that fits a result kind: if the kind matches the current variant,
        /// that view model is selected; otherwise the counterpart at the same ResultIndex is.
        /// Example: a trace view at index 2 given a table result selects _tableResults[2].
        /// </summary>
        private static void SelectResult(ResultViewModel selectedResult, ResultData resultData)
        {
            var isResultTable = PulseMeasurement.IsTable(resultData);
            var isViewModelTable = selectedResult is PulseTableViewModel;

            IViewModel vm;
            // Table results pair with PulseTableViewModel, and any other result pairs with the
            // trace variant.
            if (isResultTable == isViewModelTable)
            {
                vm = selectedResult;
            }
            else
            {
                var pulseSweepView = (PulseViewModel)selectedResult.Parent;
                // Uses the parent page's private arrays, which is why the method casts Parent to
                // PulseViewModel.
                var resultList = isResultTable ? pulseSweepView._tableResults : pulseSweepView._graphResults;
                vm = resultList[((IPulseResultViewModel)selectedResult).ResultIndex];
            }

            // Only the selection changes here; the pane contents are left to the window-selection
            // handling.
            selectedResult.ServiceContext.Get<INavigationService>().SelectedResult = vm;
        }

        /// <summary>
        /// Appends one ViewContent element per user-defined result set, carrying the set name and
        /// the stored value for this window, which is -1 when nothing is stored.
        /// </summary>
        internal void ExportWindowResultSelection(int windowIndex, XElement element)
        {
            // The fixed sets are not user defined, so they are not exported and their defaults
            // come from ResetWindowResultSelection instead.
            element.Add(ResultSets.Where(resultSet => resultSet.IsUserDefined.Value)
                .Select(resultSet =>
                {
                    var name = resultSet.Name.Value;
                    var content = new XElement("ViewContent");
                    content.Add(new XAttribute("ViewName", name));
                    // The value comes from the stored table, not from the live parameter array.
                    content.Add(new XAttribute("Result", GetWindowResultSelection(name, windowIndex)));

                    return content;
                })
                .ToArray());
        }

        /// <summary>
        /// Reads each ViewContent child back into the stored table for this window, creating a row
        /// for any set name not seen before.
        /// </summary>
        internal void ImportWindowResultSelection(int windowIndex, XElement element)
        {
            element.Elements()
                .Where(childElement => childElement.Name.LocalName == "ViewContent")
                .ForEach(childElement =>
                {
                    // int.Parse throws if the Result text is not an integer, which stops the
                    // import at that element.
                    SetWindowResultSelection(childElement.GetAttributeValueOrDefault("ViewName"),
                        windowIndex, int.Parse(childElement.GetAttributeValueOrDefault("Result")));
                });
        }

        /// <summary>
        /// Saves the window result selection of the current result set.
        /// </summary>
        private void SaveWindowResultSelection()
        {
            // Bypass if restoring layout.
            if (_isRestoringLayout)
            {
                return;
            }

            // Only a clean, user-defined selected set is saved; its row is updated from each pulse
            // window's current parameter value.
            var selectedResultSet = NavigationService.SelectedResultSet as ResultSetViewModel;

            // Only user defined result set need to save.
            if (selectedResultSet == null || selectedResultSet.IsDirty.Value || !selectedResultSet.IsUserDefined.Value)
            {
                return;
            }

            // Values are copied from the live parameter array, indexed by each result's
            // ResultIndex.
            var windowResultSelectionParameters = Data.SafeGet<IParameterArray>("WindowResultSelection");

            foreach (var result in selectedResultSet.Results)
            {
                var pulseResult = result as IPulseResultViewModel;
                if (pulseResult != null)
                {
                    // Stored as the enum's int value under the set's current name.
                    var resultData = (ResultData)((IDataObject)windowResultSelectionParameters[pulseResult.ResultIndex]).Value;
                    SetWindowResultSelection(selectedResultSet.Name.Value, pulseResult.ResultIndex, (int)resultData);
                }
            }
        }

        /// <summary>
        /// Reseeds the defaults for whichever set is selected, and does nothing if none is.
        /// </summary>
        private void ResetWindowResultSelection()
        {
            var selectedResultSet = NavigationService.SelectedResultSet as ResultSetViewModel;

            // No action if no result set is selected.
            if (selectedResultSet == null)
            {
                return;
            }

            // Non-fixed names fall through the switch in the overload, leaving their rows
            // untouched.
            ResetWindowResultSelection(selectedResultSet.Name.Value);
        }

        /// <summary>
        /// Writes the fixed defaults for the four built-in sets, matching the panes AddResults
        /// placed in them; windows not named here keep their earlier values.
        /// </summary>
        private void ResetWindowResultSelection(string viewName)
        {
            // The case labels must equal the ResultSetName strings set in AddResults, or no
            // defaults are written.
            switch (viewName)
            {
                case "Basic View":
                    SetWindowResultSelection("Basic View", 0, (int)ResultData.PowerOnLine);
                    SetWindowResultSelection("Basic View", 1, (int)ResultData.MarkerTable);
                    break;

                case "Frequency View":
                    SetWindowResultSelection("Frequency View", 0, (int)ResultData.PowerOnLine);
                    SetWindowResultSelection("Frequency View", 1, (int)ResultData.Phase);
                    SetWindowResultSelection("Frequency View", 2, (int)ResultData.PowerOnCont);
                    SetWindowResultSelection("Frequency View", 3, (int)ResultData.PowerOnPdw);
                    break;

                case "Table View":
                    SetWindowResultSelection("Table View", 0, (int)ResultData.TableGeneralSettingDisplay);
                    SetWindowResultSelection("Table View", 1, (int)ResultData.ResultTable);
                    break;

                case "Scatter View":
                    SetWindowResultSelection("Scatter View", 0, (int)ResultData.ScatterIntraPulseTrue2Dfm);
                    SetWindowResultSelection("Scatter View", 1, (int)ResultData.PowerOnLine);
                    SetWindowResultSelection("Scatter View", 2, (int)ResultData.ScatterIntraPulseRecovered2Dfm);
                    SetWindowResultSelection("Scatter View", 3, (int)ResultData.PowerOnCont);
                    break;
            }
        }

        /// <summary>
        /// Pushes the selected set's stored row into "WindowResultSelection" with swaps suppressed.
        /// Example: "Basic View" stores PowerOnLine and MarkerTable for windows 0 and 1 and -1
        /// elsewhere, so only elements 0 and 1 are written.
        /// </summary>
        private void RecallWindowResultSelection()
        {
            var selectedResultSet = NavigationService.SelectedResultSet as ResultSetViewModel;

            // No action if no result set is selected.
            if (selectedResultSet == null)
            {
                return;
            }

            // Callers must run UpdateWindowContent afterwards, because the guard suppresses the
            // swaps these writes would otherwise trigger.
            _isUpdatingResultSelection = true;
            var windowResultSelectionParameters = Data.SafeGet<IParameterArray>("WindowResultSelection");
            for (int windowIndex = 0; windowIndex < NumWindow; ++windowIndex)
            {
                var resultValue = GetWindowResultSelection(selectedResultSet.Name.Value, windowIndex);
                // A -1 entry leaves that window's parameter as it is.
                if (resultValue >= 0)
                {
                    ((IDataObject)windowResultSelectionParameters[windowIndex]).Value = resultValue;
                }
            }

            // Cleared after the loop, so later parameter writes swap panes normally again.
            _isUpdatingResultSelection = false;
        }

        /// <summary>
        /// Stores one window's value for a set name, first creating a row of nine -1 entries if the
        /// name is new.
        /// </summary>
        private void SetWindowResultSelection(string resultSetName, int windowIndex, int value)
        {
            int[] resultSelection;
            if (_resultSelectionTable.ContainsKey(resultSetName))
            {
                resultSelection = _resultSelectionTable[resultSetName];
            }
            else
            {
                // New rows start as -1 everywhere, so a recall touches only the windows that were
                // explicitly set.
                resultSelection = new int[NumWindow];
                for (int i = 0; i < NumWindow; ++i)
                {
                    resultSelection[i] = -1;
                }

                _resultSelectionTable.Add(resultSetName, resultSelection);
            }

            // An index of 9 or more is ignored without error.
            if (windowIndex < resultSelection.Length)
            {
                resultSelection[windowIndex] = value;
            }
        }

        /// <summary>
        /// Returns the stored value, or -1 when the name is unknown or the index is 9 or more.
        /// </summary>
        private int GetWindowResultSelection(string resultSetName, int windowIndex)
        {
            if (_resultSelectionTable.ContainsKey(resultSetName))
            {
                var resultSelection = _resultSelectionTable[resultSetName];
                if (windowIndex < resultSelection.Length)
                {
                    return resultSelection[windowIndex];
                }
            }

            return -1;
        }

        /// <summary>
        /// Saves the selection under the name the selected set has before the base call.
        /// </summary>
        public override void UpdateViewNames()
        {
            // Save the current result selection parameter before view name is updated.
            SaveWindowResultSelection();

            // Must call the base.UpdateViewNames before update result set and result.
            base.UpdateViewNames();
        }

        /// <summary>
        /// Drops rows whose name matches no current result set, for example after a user-defined
        /// set is removed.
        /// </summary>
        private void RemoveUnnecessaryResultSelectionItem()
        {
            // Except also removes duplicates, and ToArray copies the keys so the dictionary can be
            // changed in the loop.
            string[] itemsToRemove = _resultSelectionTable.Keys.Except(ResultSets.Select(set => set.Name.Value)).ToArray();
            foreach (var item in itemsToRemove)
            {
                _resultSelectionTable.Remove(item);
            }
        }

        /// <summary>
        /// Marks the spectrum scans so that the next Refresh resets their Cleared flag.
        /// </summary>
        public void MarkScansUpdated()
        {
            _scansUpdated = true;
        }

        /// <summary>
        /// Posts the pulse-not-found status only when the status collection is empty, so any
        /// existing status takes precedence.
        /// </summary>
        private void ShowPulseNotFoundMessage()
        {

            // If the status indicator is not a StatusIndicatorViewModel, both show and hide do
            // nothing.
            var statusIndicator = ServiceContext.Get<InstrumentHostViewModel>().StatusToolBarViewModel.Value.StatusIndicator as StatusIndicatorViewModel;
            if (statusIndicator == null)
            {
                return;
            }

            if (statusIndicator.StatusCollection.Value.Count == 0)
            {
                // The collection is replaced with a new one holding the shared instance, rather
                // than having the item added.
                statusIndicator.StatusCollection.Value = new RangeObservableCollection<StatusInfo>
                {
                    _pulseNotFoundStatusInfo
                };
            }
        }

        /// <summary>
        /// Clears the status only when the pulse-not-found entry is the sole item, so other
        /// statuses are never removed here.
        /// </summary>
        private void HidePulseNotFoundMessage()
        {
            var statusIndicator = ServiceContext.Get<InstrumentHostViewModel>().StatusToolBarViewModel.Value.StatusIndicator as StatusIndicatorViewModel;
            if (statusIndicator == null)
            {
                return;
            }

            // Remove only if only 1 item exist.
            if (statusIndicator.StatusCollection.Value.Count == 1 &&
                statusIndicator.StatusCollection.Value[0] == _pulseNotFoundStatusInfo)
            {
                // The collection is replaced with a new empty one rather than having the item
                // removed.
                statusIndicator.StatusCollection.Value = new RangeObservableCollection<StatusInfo>();
            }
        }
    }
}
