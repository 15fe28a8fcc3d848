using Agilent.SA.Vsa;
namespace Xsa.Presentation.LogPlot
{
    using Agilent.SA.Measurements.LogPlot;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.GPSA;
    using Agilent.SA.Graph.DrawEngine;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.Ccl.Api.UI;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Graph;
    using Xsa.Presentation.Graphs.RenderCallbacks;

    using Keysight.XFramework.Common;

    using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;

    /// <summary>
    /// View model for the log plot.
    /// </summary>
    [View(typeof(LogPlotTraceView))]
    public class LogPlotTraceViewModel : GeneralTraceResultViewModel
    {
        /// <summary>
        /// The maximum number of spur annotation.
        /// </summary>
        private const int MaxNumOfSpurAnnotation = 100;

        /// <summary>
        /// The number of result traces.
        /// </summary>
        private const int NumberOfResultTraces = 6;

        /// <summary>
        /// The trace type array.
        /// </summary>
        private IEnumParameterArray _traceTypeArray;

        /// <summary>
        /// The limit display array.
        /// </summary>
        private IBooleanParameterArray _limitDisplay;

        /// <summary>
        /// The index of currently selected limit
        /// </summary>
        private IIntParameter _selectedLimit;

        /// <summary>
        /// The extrema trace array of limit 1, 2, 3.
        /// </summary>
        private readonly List<double[]> _limitExtremaTraceList = new List<double[]>();


        /// <summary>
        /// Initializes a new instance of the <see cref="LogPlotTraceViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="info">The info.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public LogPlotTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // The result name is fixed before the base class builds values, so labels that read it
            // see "Trace" from the start.
            this.ResultName = "Trace";
            this.MarkerAdapter = new LogPlotMarkerAdapter(viewData);

            // Only call initialize for the most derived class so that it doesn't get called multiple times.
            if (this.GetType() == typeof(LogPlotTraceViewModel))
            {
                // A derived class calls Initialize itself once its own setup is done, so it is
                // skipped here for anything but this exact type.
                this.Initialize(info);
            }
        }


        /// <summary>
        /// Gets the peak annotation info.
        /// </summary>
        /// <value>
        /// The peak annotation info.
        /// </value>
        public PeakAnnotationInfo PeakAnnotationInfo { get; private set; }

        /// <summary>
        /// Holds one pass/fail state per limit slot (three entries) and is indexed by a limit's
        /// ResultTraceIndex, so that index must stay in 0..2.
        /// </summary>
        public List<LimitAnnotationsRenderCallback.PassFailState> LimitPassFailStates { get; private set; }

        /// <summary>
        /// Gets or sets the limit circle handler.
        /// </summary>
        /// <value>
        /// The limit circle handler.
        /// </value>
        public XAxisLogTouchableCircleHandler LimitCircleHandler { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show limit line circle.
        /// </summary>
        public bool ShowLimitLineCircle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to force limit display to on.
        /// If true, the limit display will be set to true when its limit lines and extrema are defined.
        /// </summary>
        public bool ForceLimitDisplayToOn { get; set; }

        /// <summary>
        /// Gets the touchable circle positions.
        /// </summary>
        public DrawCircleInfo TouchableCirclePositions { get; private set; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="info">The information.</param>
        protected void Initialize(ValuesInfo info)
        {
            // Get a dictionary that has a mapping from parameter ids to to their bound view ids.
            var keyMap = info.KeyMap;

            //// Initialize the Base class.
            base.Initialize(info);

            // Call method that creates a view model to specialize the ContextMenu
            this.InitializeContextMenu();

            // Create all of the display traces.
            this.CreateDisplayTraces();

            // The y axis on this plot is shown in dBc/Hz with two decimals, whatever unit the base
            // class set up.
            this.ReferenceLevel.Units = Units.ParseWithoutSemantics("dBc/Hz");
            this.ReferenceLevel.Converter = new SingleUnitConverter("dBc/Hz", "{0:f2}");
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.Graph);
            this.Name.GetFunction = SoftpanelResources.Methods.Graph;

            this.AddValue(new NumericParamValue(this.Data, "CarrierPower", keyMap, true) { LabelFunc = SoftpanelResources.Methods.CarrierPower });

            this._traceTypeArray = this.Data.SafeGet<IEnumParameterArray>(NameStrings.TraceType);
            // A change to any trace type relabels the first three traces; see OnTraceTypeChanged.
            this.AddValue(new DependencyValue(this.Data, "TraceTypeArrayDepValue", true, this._traceTypeArray) { ChangedAction = this.OnTraceTypeChanged });
            if (this.Data.Contains(NameStrings.SelectedTrace))
            {
                // Trace selection is only wired when the parameter tree has a selected-trace
                // entry, so the z-order update never runs without it.
                this.RegisterSelectedTraceNumberParameter(NameStrings.SelectedTrace, this.OnSelectedTraceChanged);
            }

            // The annotation pool is sized once to MaxNumOfSpurAnnotation;
            // UpdatePeakAnnotationInfo writes into this fixed number of slots.
            this.PeakAnnotationInfo = new PeakAnnotationInfo(MaxNumOfSpurAnnotation) { Visible = this.IsSpurTableOn };
            var spurTableSelectedRowIndex = this.Data.SafeGet<IIntParameter>(NameStrings.SpuriousTableSelectedRowIndex);
            this.AddValue(
                new DependencyValue(this.Data, "SpuriousTableSelectedRowIndexDependency", true, spurTableSelectedRowIndex)
                {
                    ChangedAction = () => this.PeakAnnotationInfo.SelectedRowIndex = spurTableSelectedRowIndex.Value
                });
            // A change to the spur table, the limit y offset or the limit trace only bumps the
            // display timestamp, which forces a redraw without rebuilding anything here.
            this.AddValue(new DependencyValue(this.Data, "UpdateDisplay", true, NameStrings.SpurTable, "LimitYOffset", "LimitTrace") { ChangedAction = this.UpdateDisplaySyncRootTimeStamp });

            this._limitDisplay = this.Data.SafeGet<IBooleanParameterArray>("LimitDisplay");
            // Any change to a limit's display flag rebuilds all limit traces and their pass/fail
            // states.
            this.AddValue(new DependencyValue(this.Data, "LimitDisplay", true, this._limitDisplay) { ChangedAction = this.UpdateLimitTraces });

            this._selectedLimit = this.Data.SafeGet<IIntParameter>("SelectedLimit");
            // Selecting a limit can switch its display on when ForceLimitDisplayToOn is set; see
            // UpdateLimitDisplayState.
            this.AddValue(new DependencyValue(this.Data, "SelectedLimit", true, this._selectedLimit) { ChangedAction = this.UpdateLimitDisplayState });

            if (this.ViewData != null)
            {
                // The circle handler exists only when view data does; UpdateLimitCircles only
                // touches it when it was created.
                this.LimitCircleHandler = new XAxisLogTouchableCircleHandler(this.ViewData, "SelectedLimitIndex", "SelectedLimitXArray", "SelectedLimitYArray", "LimitXOffset", "LimitYOffset")
                {
                    StartFrequency = this.XStart,
                    StopFrequency = this.XStop,
                    ScalePerDiv = this.ScalePerDivision,
                    FrequencyOffset = this.FrequencyOffset
                };
            }

            var limitX = this.Data.SafeGet<IListParameterArray>("LimitX");
            var limitUpper = this.Data.SafeGet<IListParameterArray>("LimitUpper");
            var limitGoToRow = this.ViewData?["LimitGoToRow"];

            // Editing the XY limit table or jumping to a row goes through the same path as
            // changing the selected limit.
            this.AddValue(new DependencyValue(this.Data, "XYLimitTableDataDependency", limitX, limitUpper, limitGoToRow) { ChangedAction = this.UpdateLimitDisplayState });

            // Starts all three limit slots as NotTested; InitializeLimitLineParameters resets them
            // to this on every limit update.
            this.LimitPassFailStates = Enumerable.Repeat(LimitAnnotationsRenderCallback.PassFailState.NotTested, 3).ToList();
        }

        /// <summary>
        /// Creates the trace objects to display.
        /// Includes the result traces and the limit traces.
        /// </summary>
        private void CreateDisplayTraces()
        {
            // The layout is 0..5 for result traces, 6..8 for limit lines (NumberOfResultTraces +
            // n) and 20..22 for limit extrema. The count must stay above 22.
            const int numberOfDisplayTraces = 32;
            for (int i = 0; i < numberOfDisplayTraces; i++)
            {
                this.Traces.Add(new DisplayTrace(i));
            }
        }

        /// <summary>
        /// Gets the limit trace index.
        /// </summary>
        /// <param name="indexOfLimitTrace">The index of limit trace.</param>
        /// <returns>
        /// The limit trace index.
        /// </returns>
        private int GetLimitTraceIndex(int indexOfLimitTrace)
        {
            // Limit line n goes to slot 6 + n, so limit 0 is trace 6 and limit 2 is trace 8.
            return NumberOfResultTraces + indexOfLimitTrace;
        }

        /// <summary>
        /// Gets the limit extrema trace index.
        /// </summary>
        /// <param name="indexOfExtremaLimitTrace">The index of extrema limit trace.</param>
        /// <returns>
        /// The extrema trace index.
        /// </returns>
        private int GetLimitExtremaTraceIndex(int indexOfExtremaLimitTrace)
        {
            // Limit extrema n goes to slot 20 + n, so limit 0 is trace 20 and limit 2 is trace 22.
            return 20 + indexOfExtremaLimitTrace;
        }

        /// <summary>
        /// Initializes the context menu.
        /// </summary>
        private void InitializeContextMenu()
        {
            this.ContextMenuViewModel.RegisterMarkerPropertiesItem();
            this.ContextMenuViewModel.RegisterTracePropertiesItem();
            this.ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // The marker mode enum follows the selected marker. Markers are numbered from 1, so
            // marker 1 maps to array index 0.
            var modeArray = this.Data.SafeGet<IParameterArray>(this.MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = this.Data.SafeGet<IIntParameter>(this.MarkerAdapter.Keys.SelectedMarker);
            var markerModeEnumValue = new EnumParamValue(
                modeArray, 
                0, 
                typeof(MarkerType), 
                null)
                {
                    Modifier = new ValueModifier<ParamValue>(
                        paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, 
                        new object[] { selectedMarkerParameter })
                };

            this.AddValue(markerModeEnumValue);
            this.ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.NORMAL), markerModeEnumValue, MarkerType.NORMAL);
            this.ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.DELTA), markerModeEnumValue, MarkerType.DELTA);
            this.ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.DELTA_PAIR), markerModeEnumValue, MarkerType.DELTA_PAIR);

            this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => this.ExecuteMarkerAction(NameStrings.PeakSpurSearch));
            this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextSpur, () => this.ExecuteMarkerAction(NameStrings.NextSpurSearch));
            this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextSpurRight, () => this.ExecuteMarkerAction(NameStrings.NextSpurRight));
            this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextSpurLeft, () => this.ExecuteMarkerAction(NameStrings.NextSpurLeft));

            // Items must all be registered before CreateItems builds the menu, or they will not
            // appear.
            this.ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// Gets a value indicating whether the spur table is on.
        /// </summary>
        private bool IsSpurTableOn
        {
            get
            {
                // This is read from the parameter tree on each access, so it always reflects the
                // current spur table state.
                return this.Data.SafeGet<IBooleanParameter>(NameStrings.SpurTable).Value;
            }
        }

        /// <summary>
        /// Gets the carrier power numeric parameter value.
        /// </summary>
        public NumericParamValue CarrierPower
        {
            get { return (NumericParamValue)this.Values["CarrierPower"]; }
        }

        /// <summary>
        /// Gets the trace type dependency value.
        /// </summary>
        public DependencyValue TraceTypeArrayDepValue
        {
            get { return (DependencyValue)this.Values["TraceTypeArrayDepValue"]; }
        }

        /// <summary>
        /// Called when the selected trace changed.
        /// </summary>
        private void OnSelectedTraceChanged()
        {
            var resultTraceArray = this.Data.SafeGet<IListParameterArray>("ResultTraceArray");
            var indexOfSelected = this.SelectedTraceIndex;
            for (int trace = 0; trace < resultTraceArray.Size; trace++)
            {
                if (trace == indexOfSelected)
                {
                    // The selected trace gets a z-index one above the highest index any other
                    // trace can have, so it draws on top. With 6 traces, the selected one gets 6
                    // and the others keep 0..5.
                    this.Traces[trace].ZIndex = resultTraceArray.Size;
                }
                else
                {
                    this.Traces[trace].ZIndex = trace;
                }
            }
        }

        /// <summary>
        /// Called when the trace type changed.
        /// </summary>
        private void OnTraceTypeChanged()
        {
            var resultTraceArray = this.Data.SafeGet<IListParameterArray>("ResultTraceArray");
            // Only the first three traces carry selectable types and labels.
            for (int i = 0; i < 3; i++)
            {
                TraceType traceDataType = (TraceType)this._traceTypeArray[i].Value;
                this.Traces[i].LabelText = this.GetLabelText(traceDataType);
                if (traceDataType == TraceType.DEV_OFFSET)
                {
                    // A deviation-offset trace has its data replaced by a single +infinity point,
                    // so the previous data is not drawn under the new type.
                    resultTraceArray[i].Value = new LogPlotListValue(new[] { double.PositiveInfinity });
                }
            }
            
            this.NotifyOfPropertyChange(() => this.Traces);
        }

        /// <summary>
        /// Gets whether an axis should use decibel values when generating its tick labels.
        /// </summary>
        /// <returns>Whether an axis should use decibel values when generating its tick labels.</returns>
        protected override DrawEngineAdapter.CoordinateType GetXCoordinateType()
        {
            // The x axis uses a log graticule with log data, so all x values handed to the draw
            // engine are log10 of the frequency.
            return DrawEngineAdapter.CoordinateType.LogGraticuleLogData;
        }

        /// <summary>
        /// Gets the adjusted start value for the x-axis.
        /// </summary>
        /// <returns>Returns the adjusted start value for the x-axis.</returns>
        protected override double GetXAxisMin()
        {
            var startOffset = this.Data.SafeGet<IFrequencyParameter>(NameStrings.StartOffset);
            // Math.Log10 below needs a start at or above the minimum allowed offset. A NaN or
            // too-small start is clamped to that minimum before use.
            if (this.XStart.Value < startOffset.MinValue || Double.IsNaN(this.XStart.Value))
            {
                this.XStart.Value = startOffset.MinValue;
            }

            // For example, a start of 1000 Hz gives an axis minimum of 3.
            return Math.Log10(this.XStart.Value);
        }

        /// <summary>
        /// Gets the regular value for the x-axis.
        /// </summary>
        /// <returns>Returns the regular value for the x-axis.</returns>
        protected override double GetXAxisMax()
        {
            return Math.Log10(this.XStop.Value);
        }

        /// <summary>
        /// Reports the interim gesture result.
        /// </summary>
        protected override void ReportInterimGestureResult()
        {
            base.ReportInterimGestureResult();

            var previewRange = this.PreviewXRange;
            if (previewRange != null)
            {
                // While a gesture is still in progress, the preview range is applied at once so
                // the axis follows the finger.
                this.UpdateXRange(previewRange.Start, previewRange.Stop, previewRange.GestureUndoRedoInfo);
            }
        }

        /// <summary>
        /// Updates the x range.
        /// </summary>
        /// <param name="xStart">The start x value.</param>
        /// <param name="xStop">The stop x value.</param>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            var startOffset = this.Data.SafeGet<IFrequencyParameter>(NameStrings.StartOffset);
            // xStart and xStop arrive in log10 units, and the span here is measured in decades, so
            // a pan keeps the visible number of decades the same.
            double span = Math.Log10(this.XStop.Value) - Math.Log10(this.XStart.Value);
            double minXStart = Math.Log10(startOffset.MinValue);
            if (xStart < minXStart)
            {
                // When panning falls below the minimum offset, the range is pinned at the log of
                // that minimum and the same decade span is kept.
                xStart = minXStart;
                xStop = xStart + span;
            }

            var centerFreqParameter = this.Data.SafeGet<IFrequencyParameter>("Center Frequency");
            double newXStop = Math.Pow(10d, xStop);
            // Center frequency plus stop offset must not go past the center frequency's maximum.
            // The stop is pulled back to the largest allowed offset, and the start moves with it
            // to keep the span.
            if (centerFreqParameter.Value + newXStop > centerFreqParameter.MaxValue)
            {
                newXStop = centerFreqParameter.MaxValue - centerFreqParameter.Value;
                xStop = Math.Log10(newXStop);
                xStart = xStop - span;
            }

            // The stored start and stop are linear frequencies, so the log values are converted
            // back with 10^x.
            this.XStart.Value = Math.Pow(10d, xStart);
            this.XStop.Value = Math.Pow(10d, xStop);
        }

        /// <summary>
        /// Refreshes this instance partially using data from the parameter tree.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();
            // Traces are changed in place, so a property change is raised to make the view redraw
            // them.
            this.NotifyOfPropertyChange(() => this.Traces);
        }

        /// <summary>
        /// Updates the Results.
        /// </summary>
        protected override void UpdateResults()
        {
            var results = this.Data.SafeGet<IListParameterArray>("ResultTraceArray");
            var traceTypes = this.Data.SafeGet<IEnumParameterArray>(NameStrings.TraceType);

            bool areTracesWithYDisplayed = false;
            for (int trace = 0; trace < 3; trace++)
            {
                // Spur annotations are only shown when at least one of the three traces is a raw
                // result.
                if (traceTypes[trace].Value.Equals(TraceType.RESULT))
                {
                    areTracesWithYDisplayed = true;
                }

                // The trace data carries the offsets it was measured over. This lets stale data
                // from a sweep with a different range be detected.
                var traceValue = (LogPlotListValue)results[trace].Value;

                // Update the trace data only if it matches the current sweep range.
                if (traceValue.StartOffset == this.XStart.Value && traceValue.StopOffset == this.XStop.Value)
                {
                    this.Traces[trace].IsVisible = true;
                    this.Traces[trace].LabelText = this.GetLabelText((TraceType)traceTypes[trace].Value);
                    this.Traces[trace].Update(traceValue, traceValue.Length);
                }
                else
                {
                    // Don't make the trace visible if the sweep doesn't match the would-be visible trace data.
                    this.Traces[trace].IsVisible = false;
                }
            }

            // Spurs are drawn only when the spur table is on and a raw trace is shown.
            this.UpdatePeakAnnotationInfo(this.IsSpurTableOn && areTracesWithYDisplayed);

            // Limit traces are updated before the circles so that the circles use current limit
            // data.
            this.UpdateLimitTraces();
            this.UpdateLimitCircles();
        }

        /// <summary>
        /// Update limit touchable draw circle positions.
        /// </summary>
        private void UpdateLimitCircles()
        {
            if (this.ViewData != null && this.ShowLimitLineCircle)
            {
                this.LimitCircleHandler.Enabled = true;
                this.TouchableCirclePositions = this.UpdateDrawCircleInfo(this.ViewData);
                this.NotifyOfPropertyChange(() => this.TouchableCirclePositions);
            }
            else if (this.LimitCircleHandler != null)
            {
                this.LimitCircleHandler.Enabled = false;
            }
        }

        private void UpdateLimitAnnotations(LogPlotLimit limit, IList<LimitAnnotationsRenderCallback.PassFailState> passFailStates)
        {
            if (!limit.ResultTraceDisplayOn)
            {
                return;
            }

            int iResultTrace = limit.ResultTraceIndex;
            // States from several limits that point at the same result trace are merged here. The
            // priority is Fail, then FailMargin, then Pass, so a later test never lowers a worse
            // state.
            LimitAnnotationsRenderCallback.PassFailState resultTracePassFailState = passFailStates[iResultTrace];

            // 'PassFailState.FailMargin' and 'PassFailState.Fail' belong to 'Fail Margin' state,
            // and one is changeable by the next test to an order of higher priority,
            // the other would be changed when the next test is on a 'Fail Margin' state only
            bool canChangeToPassOnlyFromFailmarginState = (resultTracePassFailState != LimitAnnotationsRenderCallback.PassFailState.FailMargin)
                                            && (resultTracePassFailState != LimitAnnotationsRenderCallback.PassFailState.Fail);
            bool canChangeToFailmarginOnlyFromFailState = (resultTracePassFailState != LimitAnnotationsRenderCallback.PassFailState.Fail);

            // Pass only replaces NotTested or Pass.
            if ((limit.PassFail == LimitPassEnum.Pass) && canChangeToPassOnlyFromFailmarginState)
            {
                passFailStates[iResultTrace] = LimitAnnotationsRenderCallback.PassFailState.Pass;
            }
            else if ((limit.PassFail == LimitPassEnum.FailMargin) && canChangeToFailmarginOnlyFromFailState)
            {
                // FailMargin replaces anything except Fail.
                passFailStates[iResultTrace] = LimitAnnotationsRenderCallback.PassFailState.FailMargin;
            }
            else if (limit.PassFail == LimitPassEnum.Fail)
            {
                // Fail always wins.
                passFailStates[iResultTrace] = LimitAnnotationsRenderCallback.PassFailState.Fail;
            }
        }

        /// <summary>
        /// Updates DrawCircleInfo based on data variables.
        /// </summary>
        private DrawCircleInfo UpdateDrawCircleInfo(IViewDataEx viewData)
        {
            var selectedLimitIndex = (int)viewData["SelectedLimitIndex"].Value;
            var xIListParameter = (IListParameter)viewData["SelectedLimitXArray"].Value;
            var yIListParameter = (IListParameter)viewData["SelectedLimitYArray"].Value;
            if (xIListParameter == null || yIListParameter == null)
            {
                // With no selected limit arrays there is nothing to draw, and the caller publishes
                // null positions.
                return null;
            }

            // The x offset is turned into log10 so it matches the log-scaled x values. For
            // example, an offset of 100 Hz becomes 2.
            double xOffset = viewData.TrySafeGetValue("LimitXOffset", out var xOffsetViewValue) ? Math.Log10((double)xOffsetViewValue.Value) : 0.0;
            double yOffset = viewData.TrySafeGetValue("LimitYOffset", out var yOffsetViewValue) ? (double)yOffsetViewValue.Value : 0.0;

            // The list is copied before the log is applied, so the parameter values themselves are
            // left unchanged.
            var xValues = (double[])xIListParameter.Value.ToArray();
            for (var i = 0; i < xValues.Length; i++)
            {
                xValues[i] = Math.Log10(xValues[i]);
            }

            // The y values are used as they are, because the y axis is linear in dB.
            var yValues = (double[])yIListParameter.Value.ToArray();

            return new DrawCircleInfo(xValues, yValues, selectedLimitIndex, xOffset, yOffset);
        }

        /// <summary>
        /// Updates the peak annotation information.
        /// </summary>
        /// <param name="visible">If set to <c>true</c>, the spur needs to be visible.</param>
        private void UpdatePeakAnnotationInfo(bool visible)
        {
            this.PeakAnnotationInfo.Visible = visible;
            if (!visible)
            {
                return;
            }

            var spurFreqList = this.Data.SafeGet<IListParameter>(NameStrings.SpuriousOffsetFrequencyList).Value;
            var spurYPositionList = this.Data.SafeGet<IListParameter>(NameStrings.SpuriousYPositionList).Value;
            
            // This assumes the y-position list is at least as long as the frequency list and that
            // there are at most MaxNumOfSpurAnnotation spurs.
            for (var i = 0; i < spurFreqList.Length; i++)
            {
                double xFreq = (double)spurFreqList[i];
                // For example, a spur at 10 kHz gets x = 4.
                this.PeakAnnotationInfo.Peaks[i].X = (float)Math.Log10(xFreq); // Convert it to the log value that is used by the log plot.
                double yOffset = (double)spurYPositionList[i];
                this.PeakAnnotationInfo.Peaks[i].Y = (float)yOffset;
            }

            for (var i = spurFreqList.Length; i < MaxNumOfSpurAnnotation; i++)
            {
                // Slots beyond the current spur count are marked NaN so that entries left over
                // from an earlier, longer list are not drawn.
                this.PeakAnnotationInfo.Peaks[i].X = float.NaN;
            }
        }

        /// <summary>
        /// Gets the label text for the trace type.
        /// </summary>
        /// <param name="traceType">The trace type.</param>
        /// <returns>The text label for the trace.</returns>
        private string GetLabelText(TraceType traceType)
        {
            string labelText = null;
            switch (traceType)
            {
                case TraceType.RESULT:
                    labelText = "Raw";
                    break;
                case TraceType.AVERAGE:
                    labelText = "Smoothed";
                    break;
                case TraceType.REFERENCE:
                    labelText = "Ref(View)";
                    break;
            }

            // Trace types without a case here return null, which means the trace has no label.
            return labelText;
        }

        /// <summary>
        /// Initializes the limit line parameters.
        /// </summary>
        private void InitializeLimitLineParameters()
        {
            for (int i = 0; i < 3; i++)
            {
                // Reset the limit line trace numbers for the result traces.
                this.Traces[i].LimitTraceNumberUpper = null;
                // Each result trace's limit links are cleared first. UpdateLimitTraces sets them
                // again only for limits that are displayed and have data.
                this.Traces[i].LimitTraceNumberLower = null;
                this.Traces[i].MarginTraceNumberUpper = null;
                this.Traces[i].MarginTraceNumberLower = null;

                int limitTraceIndex = this.GetLimitTraceIndex(i);
                int limitExtremaTraceIndex = this.GetLimitExtremaTraceIndex(i);

                DisplayTrace limitTrace = this.Traces[limitTraceIndex];

                // All limit and extrema traces start hidden, and only displayed limits are shown
                // again.
                limitTrace.IsVisible = false;
                this.Traces[limitExtremaTraceIndex].IsVisible = false;

                if (limitTrace.LabelText == null)
                {
                    // A default label is set only once, so a label set earlier is kept. For
                    // example, the label for i = 0 uses limit number 1.
                    limitTrace.LabelText = string.Format(SoftpanelResources.LimitFormat, i + 1);
                }

                // Pass/fail states are rebuilt from scratch on every update, so limits that are
                // turned off go back to NotTested.
                this.LimitPassFailStates[i] = LimitAnnotationsRenderCallback.PassFailState.NotTested;
            }
        }

        /// <summary>
        /// Updates the limit traces.
        /// </summary>
        private void UpdateLimitTraces()
        {
            // The reset must come before the loop, because the loop only sets state for displayed
            // limits.
            this.InitializeLimitLineParameters();

            var limitTraces = this.Data.SafeGet<IListParameterArray>(NameStrings.LimitTraceArray);
            var limitsHandler = this.Measurement.GetInterface<ILogPlotLimitsHandler>();
            for (int limitIndex = 0; limitIndex < 3; limitIndex++)
            {
                var limit = limitsHandler[limitIndex];
                if (this._limitExtremaTraceList.Count < limitIndex + 1)
                {
                    // The list grows lazily, with one extrema buffer per limit added in index
                    // order.
                    this._limitExtremaTraceList.Add(new double[limit.NumberOfTracePoints]);
                }

                if (limit.LimitTraceDisplayOn)
                {
                    var extremaTrace = this._limitExtremaTraceList[limitIndex];
                    if (extremaTrace.Length != limit.NumberOfTracePoints)
                    {
                        // Resize the array if it needs it.
                        Array.Resize(ref extremaTrace, limit.NumberOfTracePoints);
                    }

                    // The extrema are built into the buffer that was just resolved.
                    limitsHandler.BuildExtrema(limitIndex, extremaTrace);

                    int limitTraceIndex = this.GetLimitTraceIndex(limitIndex);
                    int limitExtremaTraceIndex = this.GetLimitExtremaTraceIndex(limitIndex);
                    int resultTraceIndex = limit.ResultTraceIndex;
                    // A limit line needs at least two points to be drawn, so with one point or
                    // none the traces stay hidden.
                    if (limitTraces[limitIndex].Value.Length > 1)
                    {
                        var limitTrace = (SAListValue)limitTraces[limitIndex].Value;

                        // Update the trace data for the extrema.
                        this.Traces[limitExtremaTraceIndex].Update(extremaTrace, extremaTrace.Length, int.MaxValue, null, null);
                        this.Traces[limitExtremaTraceIndex].IsVisible = true;
                        // The extrema trace is kept out of the drawn graph; it is the trace the
                        // result trace's upper limit points to.
                        this.Traces[limitExtremaTraceIndex].IsDrawnOnGraph = false;
                        this.Traces[limitExtremaTraceIndex].IsYAxisFixed = false;

                        // Update the trace data for the limit lines.
                        this.Traces[limitTraceIndex].Update(limitTrace, limitTrace.Length);
                        this.Traces[limitTraceIndex].IsVisible = true;
                        this.Traces[limitTraceIndex].IsYAxisFixed = false;

                        // There is always an upper limit when there is a limit.
                        this.Traces[resultTraceIndex].LimitType = LimitType.Upper;
                        // The result trace is checked against the extrema trace, not against the
                        // raw limit line trace.
                        this.Traces[resultTraceIndex].LimitTraceNumberUpper = limitExtremaTraceIndex;
                    }

                    // Annotations are still updated when the limit has fewer than two points.
                    this.UpdateLimitAnnotations(limit, this.LimitPassFailStates);
                }
            }

            // The states are updated in place, so the view has to be told to read them again.
            this.NotifyOfPropertyChange(() => this.LimitPassFailStates);
        }

        /// <summary>
        /// Updates the state of the limit display based on a change to the selected limit.
        /// </summary>
        private void UpdateLimitDisplayState()
        {
            // SelectedLimit is numbered from 1, while the handler is indexed from 0.
            var limitIndex = this._selectedLimit.Value - 1;
            var limitHandler = this.Measurement.GetInterface<ILogPlotLimitsHandler>();
            if (limitHandler[limitIndex].LimitXYParameters == null)
            {
                // A limit with no XY parameters is left as it is and the display is not refreshed.
                return;
            }

            if (this.ForceLimitDisplayToOn && limitHandler[limitIndex].LimitXYParameters.Length > 0)
            {
                // Display is only forced on for a limit that actually has points.
                this._limitDisplay[limitIndex].Value = true;
            }

            this.UpdateDisplaySyncRootTimeStamp();
        }
    }
}
