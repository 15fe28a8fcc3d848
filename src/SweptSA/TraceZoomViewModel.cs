/*
 * Shows the swept-SA trace zoom as a container with a main and a sub result, plus the zoom-window
 * result itself. When the container is activated, it selects the swept result it holds. On every
 * selection change it writes "TraceZoomWindowActive", which is true only when the selected
 * result's view model is the zoom window. The zoom-window model draws a slice of the full trace
 * out of the shared hook buffer. It uses "TraceZoomCF", "TraceZoomSpan" and "TraceZoomPoints" to
 * place that slice, and in zero span it shows a zoom center time instead of a center frequency and
 * span. Dragging the x range feeds back into the center time and sweep time in zero span, and into
 * the base handling otherwise.
 */
using System;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Container for main/sub ZoomTrace results.
    /// Also updates zoom window context based on selection of the result.
    /// </summary>
    public class TraceZoomViewModel : DualHorizontalResultViewModel
    {
        public TraceZoomViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initializes only when this is the exact type, so a derived class can finish its own
            // setup and call Initialize itself.
            if (GetType() == typeof(TraceZoomViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // Looks up the swept measurement's result by ordinal and makes it the selected result,
            // provided it is a SweptResultViewModel.
            object swept = GetResultByOrdinal(GpsaEngineConstants.SweptSAMeasurement);
            if(swept is SweptResultViewModel)
                this.NavigationService.SelectedResult = (SweptResultViewModel)swept;
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
        }


        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
            this.SwitchContexts(e);
        }

        private void SwitchContexts(SelectionChangeInfo e)
        {
            // This code restores zoom window status to match that of the selected result.
            IBooleanParameter traceZoomWindowActive = Data.SafeGet<IBooleanParameter>("TraceZoomWindowActive");
            // The flag is true only when the newly selected result's view model is the zoom
            // window, so selecting the main trace clears it.
            var model = NavigationService.GetViewModel(e.Selection);
            traceZoomWindowActive.Value = (model is TraceZoomZoomWindowViewModel);
        }
    }

    /// <summary>
    /// The single zoom window result displayed within the zoom window grid.
    /// </summary>
    [View(typeof(SweptResultView))]
    public class TraceZoomZoomWindowViewModel : SweptResultViewModel
    {
        public TraceZoomZoomWindowViewModel(IViewDataEx viewData, ValuesInfo info,
                IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext, SoftpanelResources.ZoomedTrace)
        {
            // Same exact-type check as the container, so subclasses run Initialize(info)
            // themselves.
            if (GetType() == typeof(TraceZoomZoomWindowViewModel))
            {
                this.Initialize(info);
            }
        }

        protected override void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            this.ResultName = "ZoomNormal";
            this.ResultNumber = 3;

            // "ZeroSpanBoolean" drives which controls are shown: center frequency and span when
            // false, zoom center time when true.
            IBooleanParameter zeroSpan = Data.SafeGet<IBooleanParameter>("ZeroSpanBoolean");

            NumericParamValue centerFrequencyValue = (NumericParamValue)Values["ViewCenterFreq"];
            centerFrequencyValue.LabelFunc = SoftpanelResources.Methods.ZoomCenter;
            centerFrequencyValue.IsVisible = !zeroSpan.Value;
            // The modifier, tied to zeroSpan, sets visibility again from the flag's current value,
            // so center frequency and center time always take opposite visibility.
            centerFrequencyValue.Modifier = new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsVisible = !zeroSpan.Value;
            }, zeroSpan);

            // Zoom center time is a value owned here, with time units, and it is also written by
            // UpdateXRangeOverride in zero span.
            NumericParamValue centerTimeValue = new NumericParamValue(Data, "TraceZoomCenterTime");
            centerTimeValue.LabelFunc = SoftpanelResources.Methods.ZoomCenter;
            centerTimeValue.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            centerTimeValue.IsVisible = zeroSpan.Value;
            centerTimeValue.Modifier = new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsVisible = zeroSpan.Value;
            }, zeroSpan);

            AddValue(centerTimeValue);

            // Span has no meaning in zero span, so it follows the same rule as center frequency.
            NumericParamValue spanValue = (NumericParamValue)Values["ViewSpan"];
            spanValue.LabelFunc = SoftpanelResources.Methods.ZoomSpan;
            spanValue.IsVisible = !zeroSpan.Value;
            spanValue.Modifier = new ValueModifier<ParamValue>((pv) =>
            {
                pv.IsVisible = !zeroSpan.Value;
            }, zeroSpan);

            SweepTime.LabelFunc = SoftpanelResources.Methods.ZoomSweepTime;

            SweepPoints.LabelFunc = SoftpanelResources.Methods.ZoomPoints;

            _sweepAnnot = SoftpanelResources.ZoomSweep;

            // Replace the base frequency annotations with the zoom window ones
            Values.Remove(RightFrequencyAnnotationName);
            Values.Remove(LeftFrequencyAnnotationName);
            Values.Remove(StartFrequencyAnnotationName);
            Values.Remove(StopFrequencyAnnotationName);
            // Adds zoom versions under the left and right annotation names that were just removed,
            // so those names are free again.
            InitializeFrequencyAnnotations();
        }

        protected override string GetLeftFrequencyAnnotation(double startFrequency, double span)
        {
            // When visible: outside zero span, center/span mode shows the view center frequency
            // formatted for the span, and otherwise the start frequency; in zero span it shows the
            // zoom center time.
            if (IsFrequencyAnnotationVisible())
            {
                IBooleanParameter zeroSpan = Data.SafeGet<IBooleanParameter>("ZeroSpanBoolean");
                if (!zeroSpan.Value)
                {
                    IBooleanParameter centerMode = Data.SafeGet<IBooleanParameter>("CenterSpanMode");
                    if (centerMode.Value)
                    {
                        _centerFreqAnnotParameter.Value = ViewCenterFreq.Value;
                        _centerFreqAnnotParameter.FormatString = GpsaGraphUtils.GetFrequencyFormatString(ViewCenterFreq.Value, span);
                        return _centerFreqAnnotParameter.FormattedValue;
                    }
                    else
                        return GpsaGraphUtils.GetStartFrequencyAnnotation(startFrequency, span);
                }
                else
                {
                    ITimeParameter centerTime = Data.SafeGet<ITimeParameter>("TraceZoomCenterTime");
                    return centerTime.FormattedValue;
                }
            }
            // Placeholder text used whenever frequency annotations are hidden.
            return "--- Hz";
        }

        protected override void TraceUpdate(int i, bool traceInView, int numToCopy, MemoryManager.SpannedArray<double> ySource, double[] xSource, int tracePoints)
        {
            // Zero span has a time axis, so no frequency offset is applied to the x values.
            base.Traces[i].Update(xSource, ySource, numToCopy, tracePoints, IsZeroSpan ? 0.0 : this.FrequencyOffset.Value);
        }

        protected override bool GetSweepIndicatorVisible()
        {
            return false;
        }

        /// <summary>
        /// On real time zoom trace result view model
        /// </summary>
        protected override void UpdateTrace(int i, SAListValue listValue)
        {
            // Draws a window into the full trace without copying. It points at the hook buffer,
            // skips GetZoomOffsetPoints points, and shows TraceZoomPoints points starting at the
            // zoom start frequency with a step of GetZoomDeltaFrequency.
            int traceZoomPoints = Data.SafeGet<IIntParameter>("TraceZoomPoints").Value;
            this.Traces[i].BufferArrayY = ((HookSAListValue)listValue).HookBuffer;
            this.Traces[i].BufferInnerOffset = GetZoomOffsetPoints(listValue.Length);
            this.Traces[i].TotalNumberOfPoints = traceZoomPoints;
            this.Traces[i].ValidNumberOfPoints = traceZoomPoints;
            this.Traces[i].XStart = GetZoomStartFrquency();
            this.Traces[i].XDelta = GetZoomDeltaFrequency();
            // Left undrawn here; this method only sets up the buffer and axis.
            this.Traces[i].IsDrawnOnGraph = false;
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            if (IsZeroSpan)
            {
                ITimeParameter centerTime = Data.SafeGet<ITimeParameter>("TraceZoomCenterTime");
                // Zero span maps the x axis to time, so the zoom center time becomes the midpoint
                // of the new range.
                centerTime.Value = ((xStop + xStart) / 2);

                // In zero span the sweep time follows the zoom window span
                double span = xStop - xStart;
                // Updates the sweep time only when it differs from the span by more than 1%.
                // Example: for a range of 0 to 10 ms, a sweep time of 9.95 ms (0.5% off) is kept,
                // while 9 ms (about 11% off) becomes 10 ms.
                if (Math.Abs((span - SweepTime.Value) / SweepTime.Value) > .01)
                {
                    SweepTime.Value = span;
                }
            }
            else
            {
                base.UpdateXRangeOverride(xStart, xStop);
            }
        }

        /// <summary>
        /// Returns the index of the first trace point in the zoom window: the window is centred,
        /// then shifted by the zoom center's distance from the sweep center in points.
        /// </summary>
        private int GetZoomOffsetPoints(int tracePoints)
        {
            double zoomCenterFrequency = Data.SafeGet<IFrequencyParameter>("TraceZoomCF").Value;
            double centerFrequency = Data.SafeGet<IFrequencyParameter>("Center Frequency").Value;
            double span = Data.SafeGet<IFrequencyParameter>("Span").Value;
            int traceZoomPoints = Data.SafeGet<IIntParameter>("TraceZoomPoints").Value;

            int offset = 0;
            if (span != 0)
            {
                // Example: a 1 MHz span over 1001 points gives 1 kHz per point, so a zoom center
                // 50 kHz above the center frequency shifts the window by 50 points; the int cast
                // truncates toward zero.
                double delf = span / (tracePoints - 1);
                offset = (int)((zoomCenterFrequency - centerFrequency) / delf);
            }
            
            // Continuing the example with 101 zoom points: (1001-101)/2 = 450, plus 50 gives 500.
            // The offset is then clamped to 0..900 so the window stays inside the trace, and it
            // becomes 0 if the zoom window is larger than the trace.
            int startOffset = (int)((tracePoints - traceZoomPoints) / 2d);
            startOffset += offset;
            if (startOffset > (tracePoints - traceZoomPoints))
                startOffset = tracePoints - traceZoomPoints;
            if (startOffset < 0)
                startOffset = 0;
            return startOffset;
        }

        private double GetZoomStartFrquency()
        {
            double zoomCenterFrequency = Data.SafeGet<IFrequencyParameter>("TraceZoomCF").Value;
            double zoomSpan = Data.SafeGet<IFrequencyParameter>("TraceZoomSpan").Value;
            // Left edge of the zoom window; for example, a 10 MHz zoom center with a 2 MHz zoom
            // span starts at 9 MHz.
            return zoomCenterFrequency - (zoomSpan / 2);
        }

        private double GetZoomDeltaFrequency()
        {
            double zoomSpan = Data.SafeGet<IFrequencyParameter>("TraceZoomSpan").Value;
            int traceZoomPoints = Data.SafeGet<IIntParameter>("TraceZoomPoints").Value;
            // Step between drawn points, the zoom span divided by the point count; for example,
            // 100 kHz over 100 points gives 1 kHz.
            return zoomSpan / traceZoomPoints;
        }

        /// <summary>
        /// Gets Keysight.XFramework based param information.
        /// Attach this to Values. These ResultValue will be bound to
        /// Annotation elements directly from View.
        /// </summary>
        private void InitializeFrequencyAnnotations()
        {
            // (Center/Span) Start Freq == (center-(span/2))
            // (Center/Span) Center Freq == Center Freq
            // (Center/Span) Span == Span

            IBooleanParameter isCenterSpanModeParameter = Data.SafeGet<IBooleanParameter>("CenterSpanMode");
            IFrequencyParameter zoomSpanAnnotParameter = Data.SafeGet<IFrequencyParameter>("TraceZoomSpan");

            // The labels and values are lambdas, so they are evaluated each time they are read and
            // follow changes to CenterSpanMode, the view center and the zoom span.
            ResultValueEx leftAnnotValue = new ResultValueEx(LeftFrequencyAnnotationName)
            {
                LabelFunc = () =>
                    isCenterSpanModeParameter.Value ? SoftpanelResources.ZoomCenter : SoftpanelResources.ZoomStart,
                GetFunction = () =>
                    //Start Freq -> ((Center Freq) - (Span) /2)
                    GetLeftFrequencyAnnotation(ViewCenterFreq.Value - zoomSpanAnnotParameter.Value / 2.0, zoomSpanAnnotParameter.Value),
            };

            ResultValueEx rightAnnotValue = new ResultValueEx(RightFrequencyAnnotationName)
            {
                LabelFunc = () =>
                    isCenterSpanModeParameter.Value ? SoftpanelResources.ZoomSpan : SoftpanelResources.ZoomStop,
                GetFunction = () =>
                    //Stop Freq -> ((Center Freq) + (Span) /2)
                    GetRightFrequencyAnnotation(ViewCenterFreq.Value + zoomSpanAnnotParameter.Value / 2.0, zoomSpanAnnotParameter.Value)
            };

            AddValue(leftAnnotValue);
            AddValue(rightAnnotValue);
        }
    }
}
