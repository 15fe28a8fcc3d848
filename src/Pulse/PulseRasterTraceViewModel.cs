/*
 * Draws pulse rising-edge times as a raster scatter plot. Each time is folded by a frame length,
 * so x is its offset within a frame and y is the negated start of its frame, which stacks later
 * frames downward. UpdateResults reads the pulse table, writes interleaved x/y pairs into the
 * single trace and rebuilds one highlight record per pulse. Separate methods fill each record's
 * hue, shape and selection, and they run again when their settings change. Clicked points queue
 * pulse indexes; with two queued, the apply action retunes the frame length so both pulses fall at
 * the same x. Refresh consumes the dirty flags set elsewhere, so notifications are batched into
 * the refresh cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Pulse;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using S = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using ValueMetadataBase = Keysight.XFramework.Presentation.ValueMetadataBase;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Pulse
{
    [View(typeof(PulseRasterTraceView))]
    class PulseRasterTraceViewModel : TraceResultViewModelBase
    {
        /// <summary>
        /// Set by the highlight updaters; Refresh then raises one Traces change notification and
        /// clears it.
        /// </summary>
        private bool _traceRefreshNeeded;
        /// <summary>
        /// Set on activation and on frame-length change; Refresh then rebuilds all points through
        /// UpdateResults.
        /// </summary>
        private bool _traceUpdateNeeded;
        /// <summary>
        /// Rising-edge indexes in click order, oldest first; the setter caps it at two while
        /// selecting raster points and at one otherwise.
        /// </summary>
        private Queue<int> _selectedPulseIndexes = new Queue<int>();
        /// <summary>
        /// The three x-axis parameters are cached once in AddValues and read by the x-axis getters.
        /// </summary>
        private IDoubleParameter _xRefValue;
        private IDoubleParameter _xScalePerDiv;
        private IEnumParameter _xRefPosition;
        private ValueConverter _timeConverter = new PulseNumericConverter(PulseViewData.TimeUnits, 3);
        private ValueConverter _amplitudeConverter = new PulseNumericConverter(Units.dBm, 2);
        private ValueConverter _frequencyConverter = new PulseNumericConverter(Units.Hz, 3);
        /// <summary>
        /// Display-owned action; kept read-only until exactly two pulses are queued.
        /// </summary>
        private ActionValue _applySelectionActionValue;
        /// <summary>
        /// The parent's readout string, rewritten by UpdateMarkerReadout whenever the selection
        /// changes.
        /// </summary>
        private LocalStringValue _markerReadoutValue;


        /// <summary>
        /// One entry per rising edge, in trace-point order; null until the first successful
        /// UpdateResults, which every highlight updater checks first.
        /// </summary>
        public RasterTraceHighlightInfo[] HighlightInfos { get; private set; }

        public PulseRasterTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, new ValuesInfo(), parent, locator, serviceContext)
        {
            // The base receives an empty map, and this map is applied afterwards so the generic
            // y-axis names resolve to the raster parameters; AddValues depends on those entries
            // existing.
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ReferenceLevel", "RasterYRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "RasterYScalePerDiv");
            valuesInfo.KeyMap.Add("YRefPosition", "RasterYRefPosition");
            Initialize(valuesInfo);

            // The single trace at index 0 is the one UpdateResults writes.
            Traces.Add(new PulseDisplayTrace(0) { IsVisible = true, IsScatterPlot = true });
            AddValues();
            // The action must be wired before the point-selection handler or the
            // SelectedTraceIndex setter touches its IsReadOnly.
            InitializeApplySelectionAction();
            _markerReadoutValue = (LocalStringValue)((ViewModelBase)Parent).Values["MarkerReadout"];
            ContextMenuViewModel.CreateItems();
        }

        private void AddValues()
        {
            _xRefValue = Data.SafeGet<IDoubleParameter>("RasterXRefValue");
            _xScalePerDiv = Data.SafeGet<IDoubleParameter>("RasterXScalePerDiv");
            _xRefPosition = Data.SafeGet<IEnumParameter>("RasterXRefPosition");

            // Passing the three x parameters as dependencies makes both edge annotations recompute
            // whenever any of them changes.
            AddValue(new ComputedValue<string>(Data, "XLeftAnnotation", true, _xRefValue, _xScalePerDiv, _xRefPosition)
            {
                GetFunction = () => _timeConverter.ConvertToString(GetXAxisMin())
            });

            AddValue(new ComputedValue<string>(Data, "XRightAnnotation", true, _xRefValue, _xScalePerDiv, _xRefPosition)
            {
                GetFunction = () => _timeConverter.ConvertToString(GetXAxisMax())
            });

            AddValue(new NumericParamValue(_xRefValue, null, true)
            {
                LabelFunc = S.Methods.RefValue,
                Units = PulseViewData.TimeUnits,
                Converter = _timeConverter
            });

            AddValue(new NumericParamValue(_xScalePerDiv, null, true)
            {
                LabelFunc = S.Methods.ScalePerDiv,
                Units = PulseViewData.TimeUnits,
                Converter = _timeConverter
            });

            // These y-axis values come from the KeyMap above; they are switched to time units
            // because the raster y axis shows frame start times.
            var referenceLevel = (NumericParamValue)Values["ReferenceLevel"];
            referenceLevel.Converter = _timeConverter;
            referenceLevel.Units = PulseViewData.TimeUnits;

            var scalePerDivision = (NumericParamValue)Values["ScalePerDivision"];
            scalePerDivision.Converter = _timeConverter;
            scalePerDivision.Units = PulseViewData.TimeUnits;

            // Every point's fold depends on the frame length, so a change forces a rebuild and
            // resets the scale so ten divisions span one frame (a 1 ms frame gives 100 µs/div).
            AddValue(new DependencyValue(Data, "FrameLengthDependency", "RasterFrameLength")
            {
                ChangedAction = () =>
                {
                    _traceUpdateNeeded = true;
                    Data.SafeGet<IDoubleParameter>("RasterXScalePerDiv").Value = Data.SafeGetValue<double>("RasterFrameLength") / 10.0;
                }
            });

            // Only leaving selection mode acts: the queue, highlights and readout are cleared and
            // apply is disabled; entering the mode just raises the queue cap on the next click.
            AddValue(new DependencyValue(Data, "PointSelectionDependency", "IsSelectingRasterPoints")
            {
                ChangedAction = () =>
                {
                    if (!Data.SafeGetValue<bool>("IsSelectingRasterPoints"))
                    {
                        _selectedPulseIndexes.Clear();
                        UpdateHighlightSelection();
                        UpdateMarkerReadout();
                        _applySelectionActionValue.IsReadOnly = true;
                    }
                }
            });

            // Colour coding affects shapes too, because with no colour coding and no symbol
            // dependence the shapes are hidden.
            AddValue(new DependencyValue(Data, "ColorCodingDependency", "RasterColorCoding")
            {
                ChangedAction = () =>
                {
                    UpdateHighlightHueValues();
                    UpdateHighlightShapeValues();
                }
            });

            AddValue(new DependencyValue(Data, "ShapeDependency", "IsRasterSymbolModulationDependent")
            {
                ChangedAction = UpdateHighlightShapeValues
            });
        }

        private void InitializeApplySelectionAction()
        {
            _applySelectionActionValue = (ActionValue)((PulseViewData)ViewData).Display.Values["ApplySelection"];
            // The selection is applied inside an undo/redo transaction named by the resource
            // string.
            _applySelectionActionValue.Action = () =>
                UndoRedoManager.TransactChange(() => S.Methods.ApplySelection(), ApplySelection);
        }

        /// <summary>
        /// Sets the frame length to (t2 − t1)/n, where n is the number of frames between the two
        /// pulses, so both fold onto the same x. Example: frame 1.0, t1 0.3, t2 2.5 gives n 2, adj
        /// 0.1, new frame 1.1; both pulses then sit at x 0.3.
        /// </summary>
        private void ApplySelection()
        {
            // Needs exactly two pulses; a single selection gives no spacing to fit.
            if (_selectedPulseIndexes.Count != 2)
            {
                return;
            }

            var frameLength = Data.SafeGet<IDoubleParameter>("RasterFrameLength");
            var height = frameLength.Value;

            // Min and Max make the result independent of click order.
            var selected1 = _selectedPulseIndexes.Min();
            var selected2 = _selectedPulseIndexes.Max();
            var risingEdgeData = GetRisingEdgeData();
            // Guards indexes left from an older, longer table; selected1 is the smaller, so this
            // check covers it too.
            if (selected2 >= risingEdgeData.Length)
            {
                return;
            }

            var time1 = risingEdgeData[selected1];
            var time2 = risingEdgeData[selected2];

            var n = (int) (Math.Floor(time2/height) - Math.Floor(time1/height));
            // Both pulses in the same frame give n 0, and the frame length is left as is instead
            // of dividing by zero.
            if (n == 0)
            {
                return;
            }

            var adj = (time2 - time1 - height*n)/n;

            frameLength.Value = height + adj;

            // Leaving selection mode fires the point-selection handler, which clears the queue and
            // disables apply.
            Data.SafeGet<IBooleanParameter>("IsSelectingRasterPoints").Value = false;
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // A newly shown view rebuilds its points on the next Refresh.
            _traceUpdateNeeded = true;
        }

        protected override void Refresh()
        {
            base.Refresh();
            // UpdateResults clears both flags itself, so the refresh-flag check after it only
            // fires for highlight-only changes.
            if (_traceUpdateNeeded)
            {
                UpdateResults();
                _traceUpdateNeeded = false;
            }

            if (_traceRefreshNeeded)
            {
                NotifyOfPropertyChange(() => Traces);
                _traceRefreshNeeded = false;
            }
        }

        /// <summary>
        /// The reference value sits at the edge or centre named by the reference position; with ref
        /// 0, 100 µs/div and 10 divisions, LeftEdge gives a maximum of 1 ms, Center 0.5 ms and
        /// RightEdge 0. Unknown positions act as LeftEdge.
        /// </summary>
        protected override double GetXAxisMax()
        {
            switch (GetXRefPosition())
            {
                case XRefPositionIQ.LeftEdge:
                    return GetXRefValue() + (GetXScalePerDiv()*GetNumberOfXAxisDivisions());

                case XRefPositionIQ.Center:
                    return GetXRefValue() + (GetXScalePerDiv()*GetNumberOfXAxisDivisions()/2);

                case XRefPositionIQ.RightEdge:
                    return GetXRefValue();

                default:
                    return GetXRefValue() + (GetXScalePerDiv()*GetNumberOfXAxisDivisions());
            }
        }

        /// <summary>
        /// Mirrors GetXAxisMax; with the same numbers, Center gives −0.5 ms and RightEdge −1 ms.
        /// </summary>
        protected override double GetXAxisMin()
        {
            switch (GetXRefPosition())
            {
                case XRefPositionIQ.LeftEdge:
                    return GetXRefValue();

                case XRefPositionIQ.Center:
                    return GetXRefValue() - (GetXScalePerDiv()*GetNumberOfXAxisDivisions()/2);

                case XRefPositionIQ.RightEdge:
                    return GetXRefValue() - (GetXScalePerDiv()*GetNumberOfXAxisDivisions());

                default:
                    return GetXRefValue();
            }
        }

        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            // Trace y values are negative frame starts, so the reference level is negated before
            // the offset is applied.
            return -refLevelData.Value + GetYAxisMaxOffset(scalePerDivData.Value, yRefPositionData, numYDivision);
        }

        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            var refLevel = -refLevelData.Value;
            var scalePerDiv = scalePerDivData.Value;
            var yRefPosition = GetYRefPosition(yRefPositionData);
            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    // numYDivision/2 is integer division, so 11 divisions give 5 below centre.
                    return refLevel - (scalePerDiv*(numYDivision/2));

                case YRefPosition.Top:
                    // With Top, the span runs down from the negated reference: ref 0, 1 ms/div and
                    // 10 divisions give a minimum of −10 ms.
                    return refLevel - (scalePerDiv*numYDivision);

                case YRefPosition.Bottom:
                    return refLevel;

                default:
                    return refLevel - (scalePerDiv*numYDivision);
            }
        }

        private XRefPositionIQ GetXRefPosition()
        {
            return (XRefPositionIQ)_xRefPosition.Value;
        }

        private double GetXRefValue()
        {
            return _xRefValue.Value;
        }

        private double GetXScalePerDiv()
        {
            return _xScalePerDiv.Value;
        }

        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            // Unknown values map to Top, which matches the default branch of GetYAxisMin.
            switch ((YRefPositionIQ)yRefPositionParameter.Value)
            {
                case YRefPositionIQ.Top:
                    return YRefPosition.Top;

                case YRefPositionIQ.Center:
                    return YRefPosition.Center;

                case YRefPositionIQ.Bottom:
                    return YRefPosition.Bottom;

                default:
                    return YRefPosition.Top;
            }
        }

        protected override void UpdateResults()
        {
            // Without a pulse table, an advisory is posted and the trace is emptied;
            // HighlightInfos keeps its previous contents.
            if (!Data.SafeGetValue<bool>("IsLongPulseTableAvailable"))
            {
                var advisoryMsg = S.PulseRasterNoDataAdvisoryMessage;
                InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(advisoryMsg);
                Traces[0].Update(new float[0], 0, 0);
                return;
            }

            var list = GetRisingEdgeData();
            // Both coordinates are computed in float, matching the trace data type.
            var frameLength = (float)Data.SafeGetValue<double>("RasterFrameLength");
            // Interleaved as x0, y0, x1, y1, …, two entries per pulse.
            var xyValues = new List<float>();
            var count = list.Length;
            for (var i = 0; i < count; i++)
            {
                var t = list[i];
                xyValues.Add(CalculateXValue(t, frameLength));
                xyValues.Add(CalculateYValue(t, frameLength));
            }

            // Fresh highlight records are built on every rebuild, so earlier hues, shapes and
            // selection flags are recomputed, not carried over.
            HighlightInfos = Enumerable.Range(0, count)
                .Select(_ => new RasterTraceHighlightInfo())
                .ToArray();
            // Positions are filled first; the other updaters set _traceRefreshNeeded, which is
            // cleared below because this method notifies itself.
            UpdateHighlightXYValues(xyValues);
            UpdateHighlightShapeValues();
            UpdateHighlightHueValues();
            UpdateHighlightSelection();
            Traces[0].Update(xyValues.ToArray(), count, count);

            NotifyOfPropertyChange(() => Traces);
            _traceRefreshNeeded = false;
            _traceUpdateNeeded = false;
        }

        private void UpdateHighlightXYValues(IList<float> xyValues)
        {
            // Min keeps the loop inside both the pair list and the highlight array.
            var count = Math.Min(xyValues.Count / 2, HighlightInfos.Length);

            for (var i = 0; i < count; i++)
            {
                HighlightInfos[i].X = xyValues[2 * i];
                HighlightInfos[i].Y = xyValues[2 * i + 1];
            }
        }

        private void UpdateHighlightHueValues()
        {
            if (HighlightInfos == null)
            {
                return;
            }

            // Hues are reset to null first, so switching colour coding off, or an empty metric
            // column, leaves no stale colours.
            foreach (var highlightInfo in HighlightInfos)
            {
                highlightInfo.Hue = null;
            }

            var colorCoding = Data.SafeGetValue<RasterColorCoding>("RasterColorCoding");
            if (colorCoding == RasterColorCoding.None)
            {
                return;
            }

            // The metric column may be shorter than the pulse list; the pulses beyond it keep a
            // null hue.
            var array = GetMetricResults(GetColorCodingMetric(colorCoding));
            if (array.Length == 0)
            {
                return;
            }

            var max = array.Max();
            var min = array.Min();

            var count = Math.Min(array.Length, HighlightInfos.Length);
            for (var i = 0; i < count; i++)
            {
                // Scales each metric value to a hue from 160 at the minimum down to 0 at the
                // maximum. Example: min 0, max 10 and a value of 5 give hue 80. When every value
                // is equal, every point takes the minimum's hue of 160.
                HighlightInfos[i].Hue = max > min ? (int)(160*(1 - (array[i] - min)/(max - min))) : 160;
            }

            NotifyOfPropertyChange(() => HighlightInfos);
            _traceRefreshNeeded = true;
        }

        /// <summary>
        /// Maps the colour-coding choice to its pulse-table column; choices it does not list fall
        /// back to the default metric.
        /// </summary>
        private static TableMetric GetColorCodingMetric(RasterColorCoding colorCoding)
        {
            switch (colorCoding)
            {
                case RasterColorCoding.None:
                    return default(TableMetric); // This value is unused, just initializing
                case RasterColorCoding.TopLevel:
                    return TableMetric.TopLevel;
                case RasterColorCoding.FreqMean:
                    return TableMetric.FreqMean;
                case RasterColorCoding.EvmRms:
                    return TableMetric.DemodEvmRms;
                default:
                    return default(TableMetric);
            }
        }

        /// <summary>
        /// Picks one of three cases: per-pulse shapes from the modulation column when symbol
        /// dependence is on and the column covers every pulse; a uniform circle when the column is
        /// short or colour coding is on; and no shape when neither option is on.
        /// </summary>
        private void UpdateHighlightShapeValues()
        {
            if (HighlightInfos == null)
            {
                return;
            }

            float[] modulations = null;
            var uniformShape = RasterTraceHighlightShape.Circle;
            var symbolModDependent = Data.SafeGetValue<bool>("IsRasterSymbolModulationDependent");
            if (symbolModDependent)
            {
                modulations = GetMetricResults(TableMetric.MaxModulationType);
                // A shorter column would overrun the loop below, so it falls back to the uniform
                // circle.
                if (modulations.Length < HighlightInfos.Length)
                {
                    modulations = null;
                }
            }
            else
            {
                if (Data.SafeGetValue<RasterColorCoding>("RasterColorCoding") == RasterColorCoding.None)
                {
                    uniformShape = RasterTraceHighlightShape.None;
                }
            }

            for (var i = 0; i < HighlightInfos.Length; i++)
            {
                HighlightInfos[i].Shape = modulations == null ? uniformShape : GetShape(modulations[i]);
            }

            NotifyOfPropertyChange(() => HighlightInfos);
            _traceRefreshNeeded = true;
        }

        private void UpdateHighlightSelection()
        {
            if (HighlightInfos == null)
            {
                return;
            }

            var count = HighlightInfos.Length;
            // Selection is rebuilt from scratch: all flags are cleared, then the queued indexes
            // are set, skipping any beyond the current pulse count.
            for (var i = 0; i < count; i++)
            {
                HighlightInfos[i].IsSelected = false;
            }

            foreach (var pulseIndex in _selectedPulseIndexes)
            {
                if (pulseIndex < count)
                {
                    HighlightInfos[pulseIndex].IsSelected = true;
                }
            }

            NotifyOfPropertyChange(() => HighlightInfos);
            _traceRefreshNeeded = true;
        }

        private static RasterTraceHighlightShape GetShape(float modulationNumber)
        {
            // The float table value is cast to the modulation enum; Unsupported and unlisted
            // values draw no symbol.
            switch ((MetricsModulationType)modulationNumber)
            {
                case MetricsModulationType.Unsupported:
                default:
                    return RasterTraceHighlightShape.None;
                case MetricsModulationType.Psk2:
                    return RasterTraceHighlightShape.Circle;
                case MetricsModulationType.Psk4:
                    return RasterTraceHighlightShape.Diamond;
                case MetricsModulationType.SixteenQam:
                    return RasterTraceHighlightShape.Square;
                case MetricsModulationType.Qpsk:
                    return RasterTraceHighlightShape.LeftwardTriangle;
                case MetricsModulationType.OffsetQpsk:
                    return RasterTraceHighlightShape.RightwardTriangle;
                case MetricsModulationType._32Qam:
                    return RasterTraceHighlightShape.UpwardTriangle;
                case MetricsModulationType._256Qam:
                    return RasterTraceHighlightShape.DownwardTriangle;
                case MetricsModulationType._8Qam:
                    return RasterTraceHighlightShape.LeftwardConvex;
                case MetricsModulationType._64Qam:
                    return RasterTraceHighlightShape.UpwardConvex;
                case MetricsModulationType.Psk8:
                    return RasterTraceHighlightShape.RightwardConvex;
                case MetricsModulationType.Psk3:
                    return RasterTraceHighlightShape.DownwardConvex;
            }
        }

        protected override int SelectedTraceIndex
        {
            get
            {
                // Always reports -1; this view tracks its own selection in the queue, not in a
                // single index.
                return -1;
            }
            set
            {
                // Clicking an already queued pulse changes nothing, which keeps the queue free of
                // duplicates.
                foreach (var pulseIndex in _selectedPulseIndexes)
                {
                    if (pulseIndex == value)
                    {
                        return;
                    }
                }

                _selectedPulseIndexes.Enqueue(value);

                // The oldest entry is dropped once the cap is exceeded: in selection mode, clicks
                // on 3, 7 and 9 leave 7 and 9.
                var queueCountUpperLimit = Data.SafeGetValue<bool>("IsSelectingRasterPoints") ? 2 : 1;
                if (_selectedPulseIndexes.Count > queueCountUpperLimit)
                {
                    _selectedPulseIndexes.Dequeue();
                }

                UpdateHighlightSelection();
                UpdateMarkerReadout();
                _applySelectionActionValue.IsReadOnly = _selectedPulseIndexes.Count < 2;
            }
        }

        /// <summary>
        /// Yields at most one index: the pulse nearest the range centre, with distances scaled by
        /// each span so x and y weigh equally.
        /// </summary>
        protected override IEnumerable<int> GetTraceIndexesIn(ValueRange range)
        {
            // Since y is the negated frame start, time is x − y, so the box's earliest time is
            // XMin − YMax and its latest is XMax − YMin. This window prunes the scan.
            var xMin = -range.YMax + range.XMin;
            var xMax = -range.YMin + range.XMax;
            var xSpan = range.XMax - range.XMin;
            var ySpan = range.YMax - range.YMin;
            var x0 = (range.XMax + range.XMin)/2/xSpan;
            var y0 = (range.YMax + range.YMin)/2/ySpan;


            var list = GetRisingEdgeData();
            var frameLength = (float)Data.SafeGetValue<double>("RasterFrameLength");
            var min = double.MaxValue;
            var nearest = -1;
            var count = list.Length;
            for (var i = 0; i < count; i++)
            {
                var t = list[i];
                if (t < xMin)
                {
                    continue;
                }
                if (xMax < t)
                {
                    // The break assumes rising-edge times ascend, so no later pulse can fall back
                    // inside the window.
                    break;
                }

                var x = CalculateXValue(t, frameLength)/xSpan;
                var y = CalculateYValue(t, frameLength)/ySpan;
                var d = (x - x0)*(x - x0) + (y - y0)*(y - y0);
                if (d < min)
                {
                    min = d;
                    nearest = i;
                }
            }

            if (nearest >= 0)
            {
                yield return nearest;
            }
        }

        private static float CalculateXValue(float time, float frameLength)
        {
            // Offset within its frame: t 2.5 with frame 1.0 gives x 0.5.
            return time%frameLength;
        }

        private static float CalculateYValue(float time, float frameLength)
        {
            // The negated start of its frame: t 2.5 with frame 1.0 gives y −2.0.
            return -(float)Math.Floor(time/frameLength)*frameLength;
        }

        private float[] GetRisingEdgeData()
        {
            return GetMetricResults(TableMetric.RisingEdge);
        }

        private float[] GetMetricResults(TableMetric metric)
        {
            var array = Data.SafeGet<SAListParameterArray<float>>("LongPulseTableResultArray");
            // The table is indexed by the metric's enum value; the column is copied into a new
            // array on each call.
            return array[(int)metric].Value.ToArray();
        }

        /// <summary>
        /// The reference value is placed at the edge or centre named by the reference position, and
        /// ten divisions span the range. Example: 0 to 1 ms with Center gives ref 0.5 ms and 100
        /// µs/div.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            double center;
            switch (GetXRefPosition())
            {
                case XRefPositionIQ.LeftEdge:
                    center = xStart;
                    break;
                case XRefPositionIQ.Center:
                    center = (xStart + xStop)/2;
                    break;
                case XRefPositionIQ.RightEdge:
                    center = xStop;
                    break;
                default:
                    center = xStart;
                    break;
            }

            Data.SafeGet<IDoubleParameter>("RasterXRefValue").Value = center;
            Data.SafeGet<IDoubleParameter>("RasterXScalePerDiv").Value = (xStop - xStart)/10;
        }

        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            var newScalePerDivValue = (yStop - yStart)/10;
            var scalePerDivValue = ScalePerDivision.Value;
            // The scale is rewritten only when it differs by more than 0.1 % of the current value,
            // which skips tiny changes from rounding.
            if (Math.Abs(scalePerDivValue - newScalePerDivValue)/scalePerDivValue > 0.001)
            {
                ScalePerDivision.Value = newScalePerDivValue;
                // A scale above the parameter's maximum leaves the reference level unchanged.
                if (newScalePerDivValue > ScalePerDivision.Parameter.MaxValue)
                {
                    return;
                }
            }
            // This inverts GetYAxisMax, so the axis top lands at yStop.
            ReferenceLevel.Value = -yStop + GetYAxisMaxOffset(newScalePerDivValue, _yRefPositionData, GetNumberOfYAxisDivisions());
        }

        /// <summary>
        /// Describes the most recently queued pulse with a 1-based number; missing metrics format
        /// from NaN, and a missing modulation shows "---".
        /// </summary>
        private void UpdateMarkerReadout()
        {
            if (_selectedPulseIndexes.Count == 0)
            {
                _markerReadoutValue.Value = string.Empty;
                return;
            }

            var lastPulseIndex = _selectedPulseIndexes.Last();
            var sb = new StringBuilder();
            sb.Append("Pulse ");
            sb.Append(lastPulseIndex + 1);
            sb.Append(": Rising Edge ");
            sb.Append(_timeConverter.ConvertToString(GetMetricResult(TableMetric.RisingEdge, lastPulseIndex)));
            sb.Append(", Top Lvel ");
            sb.Append(_amplitudeConverter.ConvertToString(GetMetricResult(TableMetric.TopLevel, lastPulseIndex)));
            sb.Append(", Freq Mean ");
            sb.Append(_frequencyConverter.ConvertToString(GetMetricResult(TableMetric.FreqMean, lastPulseIndex)));
            sb.Append(", Mod ");

            var modulationResults = GetMetricResults(TableMetric.MaxModulationType);
            if (lastPulseIndex < modulationResults.Length)
            {
                sb.Append(EnumUtils.GetGuiName((MetricsModulationType)GetMetricResults(TableMetric.MaxModulationType)[lastPulseIndex]));
            }
            else
            {
                sb.Append("---");
            }
            _markerReadoutValue.Value = sb.ToString();
        }

        /// <summary>
        /// Out-of-range indexes return NaN, leaving the converter to format an absent value.
        /// </summary>
        private double GetMetricResult(TableMetric metric, int index)
        {
            var metricResults = GetMetricResults(metric);
            if (index >= metricResults.Length)
            {
                return double.NaN;
            }
            return metricResults[index];
        }
    }
}
