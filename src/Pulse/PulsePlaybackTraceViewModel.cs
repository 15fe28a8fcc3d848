/*
 * Draws the recorded pulses of the playback view as a density trace and shows the current analysis
 * window as a bar that the user can drag or pinch. UpdateResults reads three columns of the pulse
 * table result and turns each pulse into a rectangle outline that drops to a floor of negative
 * infinity. The x-axis bounds come from a reference value, a scale per division and a reference
 * position. When the axis is dragged or zoomed, UpdateXRangeOverride turns the new range back into
 * those parameters. A nested handler writes bar gestures to the current-position and window-length
 * parameters, and the bar is redrawn through a dependency on those two keys.
 */
using System.Collections.Generic;

using Keysight.SA.Data;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Types;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    [View(typeof(PulsePlaybackTraceView))]
    sealed class PulsePlaybackTraceViewModel : TraceResultViewModelBase
    {
        #region Internal properties

        public BarGraphInfo Bar { get; private set; }
        public ITouchableBarHandler BarGestureHandler { get; private set; }

        /// <summary>
        /// Column arrays from the last result. UpdateResults replaces them and announces them to
        /// the view.
        /// </summary>
        public float[] TopLevelData { get; set; }
        public float[] RisingEdgeData { get; set; }
        public float[] PulseWidthData { get; set; }

        #endregion

        #region Private data members

        /// <summary>
        /// Cached x-axis parameters. The edge annotations, the axis bounds and the range updates
        /// all read or write these fields.
        /// </summary>
        IDoubleParameter _xRefValue;
        IDoubleParameter _xScalePerDiv;
        IEnumParameter _xRefPosition;
        ValueConverter _xValueConverter;

        #endregion

        #region Construction

        /// <summary>
        /// The base class receives an empty ValuesInfo. The y-axis key map is filled here and
        /// applied by Initialize, and only after that is the x-axis set up from Data.
        /// </summary>
        public PulsePlaybackTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, new ValuesInfo(), parent, locator, serviceContext)
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add(FrameworkStrings.ReferenceLevel, PulseViewData.PlaybackYRefValueArray);
            valuesInfo.KeyMap.Add(FrameworkStrings.ScalePerDivision, PulseViewData.PlaybackYScalePerDivArray);
            valuesInfo.KeyMap.Add(FrameworkStrings.YRefPosition, PulseViewData.PlaybackYRefPosition);

            Initialize(valuesInfo);

            _xRefValue = Data.SafeGet<IDoubleParameter>(PulseViewData.PlaybackXRefValue);
            _xScalePerDiv = Data.SafeGet<IDoubleParameter>(PulseViewData.PlaybackXScalePerDiv);
            _xRefPosition = Data.SafeGet<IEnumParameter>(PulseViewData.PlaybackXRefPosition);
            _xValueConverter = new PulseNumericConverter(PulseViewData.TimeUnits, 2);
            // The edge labels are recomputed whenever the reference value, the scale or the
            // reference position changes. They are formatted by the two-decimal time converter.
            AddValue(new ComputedValue<string>(Data, "XLeftAnnotation", true, _xRefValue, _xScalePerDiv, _xRefPosition) { GetFunction = () => _xValueConverter.ConvertToString(GetXAxisMin()) });
            AddValue(new ComputedValue<string>(Data, "XRightAnnotation", true, _xRefValue, _xScalePerDiv, _xRefPosition) { GetFunction = () => _xValueConverter.ConvertToString(GetXAxisMax()) });
            var xRefValueParamValue = new NumericParamValue(_xRefValue, null, true) {LabelFunc = SoftpanelResources.Methods.RefValue, Units = PulseViewData.TimeUnits, Converter = _xValueConverter };
            AddValue(xRefValueParamValue);
            var xScalePerDivParamValue = new NumericParamValue(_xScalePerDiv, null, true) {LabelFunc = SoftpanelResources.Methods.ScalePerDiv, Units = PulseViewData.TimeUnits, Converter = _xValueConverter };
            AddValue(xScalePerDivParamValue);
            // A change to the current position or the window length moves the bar and announces
            // Traces again, so the view redraws.
            AddValue(new DependencyValue(Data, "BarDependency",
                PulseViewData.CurrentPosition, PulseViewData.WindowLength) { ChangedAction = () => { UpdateBar(); NotifyOfPropertyChange(() => Traces); } });

            // The only trace sits at index 0, which is where UpdateResults writes its points.
            Traces.Add(new PulseDisplayTrace(0) { IsVisible = true, IsDensityPlot = true });

            Bar = new BarGraphInfo();
            BarGestureHandler = new TouchableBarHandler(this);
            ContextMenuViewModel.CreateItems();
        }

        #endregion

        #region Display overrides

        /// <summary>
        /// The axis edges depend on the reference position. For example, with a 2 ms reference, 1
        /// ms per division and 10 divisions: Left gives 2 to 12 ms, Center gives -3 to 7 ms and
        /// Right gives -8 to 2 ms. Any other value is treated as Left.
        /// </summary>
        protected override double GetXAxisMax()
        {
            switch (GetXRefPosition())
            {
                case XRefPositionIQ.Left:
                    return GetXRefValue() + GetXScalePerDiv() * GetNumberOfXAxisDivisions();
                case XRefPositionIQ.Center:
                    return GetXRefValue() + GetXScalePerDiv() * GetNumberOfXAxisDivisions() / 2.0;
                case XRefPositionIQ.Right:
                    return GetXRefValue();
            }

            return GetXRefValue() + GetXScalePerDiv() * GetNumberOfXAxisDivisions();
        }

        /// <summary>
        /// Mirrors GetXAxisMax. Any position outside the three cases falls back to the reference
        /// value itself as the minimum.
        /// </summary>
        protected override double GetXAxisMin()
        {
            switch (GetXRefPosition())
            {
                case XRefPositionIQ.Left:
                    return GetXRefValue();
                case XRefPositionIQ.Center:
                    return GetXRefValue() - GetXScalePerDiv() * GetNumberOfXAxisDivisions() / 2.0;
                case XRefPositionIQ.Right:
                    return GetXRefValue() - GetXScalePerDiv() * GetNumberOfXAxisDivisions();
            }

            return GetXRefValue();
        }

        XRefPositionIQ GetXRefPosition()
        {
            return (XRefPositionIQ)_xRefPosition.Value;
        }

        double GetXRefValue()
        {
            return _xRefValue.Value;
        }

        double GetXScalePerDiv()
        {
            return _xScalePerDiv.Value;
        }

        #endregion

        #region FrameBase overrides

        /// <summary>
        /// Maps the parameter's enum to the graph's YRefPosition. An unrecognized value falls back
        /// to Bottom.
        /// </summary>
        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            var result = (YRefPositionIQ)yRefPositionParameter.Value;

            switch (result)
            {
                case YRefPositionIQ.Bottom:
                    return YRefPosition.Bottom;
                case YRefPositionIQ.Center:
                    return YRefPosition.Middle;
                case YRefPositionIQ.Top:
                    return YRefPosition.Top;
            }

            return YRefPosition.Bottom;
        }

        /// <summary>
        /// Inverse of the axis bounds: the dragged or zoomed range sets the reference according to
        /// the reference position, and sets the scale from the span. For example, a range of 0 to
        /// 10 ms with Center and 10 divisions gives a 5 ms reference and 1 ms per division.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            switch (GetXRefPosition())
            {
                case XRefPositionIQ.Left:
                    _xRefValue.Value = xStart;
                    break;
                case XRefPositionIQ.Center:
                    _xRefValue.Value = ((xStart + xStop) / 2.0);
                    break;
                case XRefPositionIQ.Right:
                    _xRefValue.Value = xStop;
                    break;
                default:
                    _xRefValue.Value = xStart;
                    break;
            }

            _xScalePerDiv.Value = (xStop - xStart) / GetNumberOfXAxisDivisions();
        }

        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            double refLevelData;

            switch ((YRefPosition)_yRefPositionData.Value)
            {
                case YRefPosition.Bottom:
                    refLevelData = yStop;
                    break;
                case YRefPosition.Middle:
                    refLevelData = (yStart + yStop) / 2.0;
                    break;
                case YRefPosition.Top:
                    refLevelData = yStart;
                    break;
                default:
                    refLevelData = yStop;
                    break;
            }

            _refLevelData.Value = refLevelData;
            // The scale is the y span divided by the divisions. For example, -100 to 0 over 10
            // divisions gives 10 per division.
            _scalePerDivData.Value = (yStop - yStart) / GetNumberOfYAxisDivisions();
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.DensityPlot;
        }

        /// <summary>
        /// Moves the bar first, then reads columns 2, 19 and 22 of the pulse table result. Only the
        /// shortest length of the three arrays is used, so arrays of different lengths are never
        /// read past their end.
        /// </summary>
        protected override void UpdateResults()
        {
            UpdateBar();

            var resultArray = Data.SafeGet<SAListParameterArray<float>>(PulseViewData.LongPulseTableResultArray);
            TopLevelData = resultArray[2].Value.ToArray();
            RisingEdgeData = resultArray[19].Value.ToArray();
            PulseWidthData = resultArray[22].Value.ToArray();

            var length = System.Math.Min(TopLevelData.Length, System.Math.Min(RisingEdgeData.Length, PulseWidthData.Length));

            // With no pulses, the new arrays are announced and the trace is set to one floor
            // point, so the pulses of an earlier result are no longer drawn.
            if (length == 0)
            {
                NotifyOfPropertyChange(() => TopLevelData);
                NotifyOfPropertyChange(() => RisingEdgeData);
                NotifyOfPropertyChange(() => PulseWidthData);
                Traces[0].Update(new[] { 0.0f, float.NegativeInfinity }, 1, 1, null, null);
                NotifyOfPropertyChange(() => Traces);
                return;
            }

            // Points are stored as interleaved x,y floats: one floor point at 0, four points per
            // pulse and one floor point at the record length. That makes exactly 4 + 8 * length
            // floats, which matches the capacity.
            var xs = new List<float>(4 + 8 * length);

            xs.Add(0.0f);
            xs.Add(float.NegativeInfinity);

            // Each pulse becomes a rectangle that rises from the floor at its rising edge and
            // falls back at edge plus width. For example, a pulse at 1 ms, 0.5 ms wide with level
            // -10, adds (1 ms, -inf), (1 ms, -10), (1.5 ms, -10) and (1.5 ms, -inf).
            for (int i = 0; i < length; i++)
            {
                float x1 = RisingEdgeData[i];
                float y1 = TopLevelData[i];
                float width = PulseWidthData[i];
                xs.Add(x1);              // X
                xs.Add(float.NegativeInfinity);  // Y

                xs.Add(x1); // X
                xs.Add(y1);       // Y

                xs.Add(x1 + width);   // X
                xs.Add(y1);       // Y

                xs.Add(x1 + width);   // X
                xs.Add(float.NegativeInfinity);  // Y
            }

            // The closing floor point at the record length makes the outline span the whole
            // record.
            xs.Add((float)Data.SafeGetValue<double>(PulseViewData.RecordLength));
            xs.Add(float.NegativeInfinity);

            NotifyOfPropertyChange(() => TopLevelData);
            NotifyOfPropertyChange(() => RisingEdgeData);
            NotifyOfPropertyChange(() => PulseWidthData);

            // The trace takes a point count, which is half the float count. One pulse gives 12
            // floats, so 6 points.
            int count = xs.Count / 2;

            Traces[0].Update(xs.ToArray(), count, count, null, null);

            NotifyOfPropertyChange(() => Traces);
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// The bar is placed by its center, start plus half the width, and carries the full width.
        /// For example, a start of 2 ms and a width of 1 ms give a center of 2.5 ms.
        /// </summary>
        void UpdateBar()
        {
            var currentPosition = Data.SafeGetValue<double>(PulseViewData.CurrentPosition);
            var width = Data.SafeGetValue<double>(PulseViewData.WindowLength);
            Bar.HorizontalPosition = currentPosition + width / 2.0;
            Bar.ReferenceBandwidth = width;

            NotifyOfPropertyChange(() => Bar);
        }

        #endregion

        #region Inner classes

        /// <summary>
        /// Turns touch gestures on the bar into parameter writes. It holds only the owning view
        /// model and reads the parameters again on each call.
        /// </summary>
        private class TouchableBarHandler : ITouchableBarHandler
        {
            readonly PulsePlaybackTraceViewModel _viewModel;

            public TouchableBarHandler(PulsePlaybackTraceViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// Always reports enabled, and any value assigned is ignored.
            /// </summary>
            public bool Enable
            {
                get { return true; }
                set { }
            }

            /// <summary>
            /// True when x lies inside the window, including both edges. For example, a 2 ms start
            /// with a 1 ms width hits from 2 ms through 3 ms.
            /// </summary>
            public bool HitTest(double xPosition)
            {
                var start = _viewModel.Data.SafeGetValue<double>(PulseViewData.CurrentPosition);
                var width = _viewModel.Data.SafeGetValue<double>(PulseViewData.WindowLength);

                return start <= xPosition && xPosition <= start + width;
            }

            /// <summary>
            /// The gesture reports a center, which is turned back into a start by subtracting half
            /// the width, the inverse of UpdateBar. The write runs through TryTransactChange with
            /// the gesture's undo/redo info.
            /// </summary>
            public void UpdateCenterValue(double center, GestureUndoRedoInfo info)
            {
                _viewModel.TryTransactChange(info, () =>
                {
                    var width = _viewModel.Data.SafeGetValue<double>(PulseViewData.WindowLength);
                    _viewModel.Data.SafeGet<IDoubleParameter>(PulseViewData.CurrentPosition).Value = center - width / 2;
                });
            }

            /// <summary>
            /// Scales the width by the ratio and leaves the start where it is. For example, a ratio
            /// of 2 on a 1 ms window starting at 2 ms gives a window from 2 ms to 4 ms.
            /// </summary>
            public void UpdateWidthValue(double ratio, GestureUndoRedoInfo info)
            {
                _viewModel.TryTransactChange(info, () =>
                {
                    var parameter = _viewModel.Data.SafeGet<IDoubleParameter>(PulseViewData.WindowLength);
                    parameter.Value = parameter.Value * ratio;
                });
            }

            /// <summary>
            /// A pinch hits when the midpoint of its two positions lies inside the window.
            /// </summary>
            public bool PinchHitTest(double leftPinchVal, double rightPinchVal)
            {
                return HitTest((leftPinchVal + rightPinchVal) * 0.5);
            }
        }

        #endregion
    }
}
