using System.Collections.Generic;
using System.Text;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Xsa.Presentation.Graph;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Txp
{
    // Declared here so it is found before the namespace Xsa.Presentation.Meas.
    using Meas = Agilent.SA.Measurements;
    /// <summary>
    /// Represents a view model for the Tx Power measurement trace display.
    /// </summary>
    [View(typeof(TxPowerTraceView))]
    public class TxPowerTraceViewModel : GeneralTraceResultViewModel
    {
        /// <summary>
        /// The visible time axis always spans this many divisions, so start and stop are derived
        /// from the reference value, its position and the scale per division.
        /// </summary>
        private const int NumberOfXAxisDivisions = 10;

        /// <summary>
        /// x-axis scale per division parameter.
        /// </summary>
        private IDoubleParameter _xScalePerDiv = null;

        /// <summary>
        /// x-axis reference position value parameter.
        /// </summary>
        private IDoubleParameter _xRefValue = null;

        /// <summary>
        /// x-axis reference position parameter.
        /// </summary>
        private IEnumParameter _xRefPosition = null;

        /// <summary>
        /// Marker X annotation as a time
        /// </summary>
        private ITimeParameter _markerXAnnotParameter;

        /// <summary>
        /// Formats axis annotations with two decimals, picking among s, ms, us and ns.
        /// </summary>
        private NumericConverter _timeAnnotationConverter;

        /// <summary>
        /// Gets a list of bar graph infos.
        /// </summary>
        public List<BarGraphInfo> BarResults { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TxPowerTraceViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The firmware data for this view.</param>
        /// <param name="info">The specific parameter information for this view.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The locater object for this view model.</param>
        /// <param name="serviceContext">The service context for this view model.</param>
        public TxPowerTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            // Only the exact type initializes here, so a derived view model can call Initialize
            // itself once its own constructor has run, instead of having it run twice or before
            // its fields exist.
            if (GetType() == typeof(TxPowerTraceViewModel))
            {
                Initialize(info);
            }
        }

        /// <summary>
        /// initializes view model.
        /// </summary>
        /// <param name="info">The specific parameter information for this view.</param>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            
            // Values must be registered before the traces, context menus and marker function
            // below, which read them from the value table.
            AddValues(info.KeyMap);

            InitializeTraces();

            BarResults = new List<BarGraphInfo>();

            InitializeContextMenus();

            // NaN is allowed so that a marker with no valid position still yields a formatted
            // annotation instead of failing.
            _markerXAnnotParameter = new TimeParameter { FormatString = "{0:A4}s", NanAllowed = true };
            // The marker readout indexes the marker array by the one-based selected marker number,
            // so marker 1 reads element 0.
            MarkerX.GetFunction = () => 
            { 
                var markerX = Data.SafeGet<IDoubleParameterArray>(MarkerAdapter.Keys.X);
                _markerXAnnotParameter.Value = markerX[MarkerAdapter.GetSelectedNumber() - 1].Value;
                return _markerXAnnotParameter.FormattedValue;
            };

            AddGraphRefreshActionValues();
        }

        /// <summary>
        /// Gets the max hold trace setting.
        /// </summary>
        public BooleanParamValue MaxHoldTrace
        {
            get { return ((BooleanParamValue)Values["TXP_MaxHoldTrace"]); }
        }

        /// <summary>
        /// Gets the min hold trace setting.
        /// </summary>
        public BooleanParamValue MinHoldTrace
        {
            get { return ((BooleanParamValue)Values["TXP_MinHoldTrace"]); }
        }

        /// <summary>
        /// Gets the information bandwidth.
        /// </summary>
        public NumericParamValue InfoBW
        {
            get { return ((NumericParamValue)Values["InfoBW"]); }
        }

        /// <summary>
        /// Gets the start x-axis annotation.
        /// </summary>
        public ComputedValue<string> XStartAnnotation
        {
            get { return (ComputedValue<string>)Values["XStartAnnotation"]; }
        }

        /// <summary>
        /// Gets the stop x-axis annotation.
        /// </summary>
        public ComputedValue<string> XStopAnnotation
        {
            get { return (ComputedValue<string>)Values["XStopAnnotation"]; }
        }

        /// <summary>
        /// Gets the sweep time.
        /// </summary>
        public NumericParamValue SweepTime
        {
            get { return (NumericParamValue)Values["SweepTime"]; }
        }

        /// <summary>
        /// Gets the number of points for the Tx Power measurement.
        /// </summary>
        public ComputedValue<string> AcqPoints
        {
            get { return (ComputedValue<string>)Values["TXP_ActualAcqPoints"]; }
        }

        /// <summary>
        /// Gets the absolute amplitude threshold line value (dBm)
        /// </summary>
        public ComputedValue<double> LimitLine
        {
            get { return (ComputedValue<double>)this.Values["LimitLine"]; }
        }

        /// <summary>
        /// Adds the values.
        /// </summary>
        /// <param name="mapKeys">The key map.</param>
        private void AddValues(IDictionary<string, string> mapKeys)
        {
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;

            var maxHoldTrace = new BooleanParamValue(
                Data,
                "TXP_MaxHoldTrace",
                mapKeys,
                BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.MaxHoldTrace,
                TrueLabelFunc = SoftpanelResources.Methods.On,
                FalseLabelFunc = SoftpanelResources.Methods.Off,
            };
            AddValue(maxHoldTrace);

            var minHoldTrace = new BooleanParamValue(
                Data,
                "TXP_MinHoldTrace",
                mapKeys,
                BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.MinHoldTrace,
                TrueLabelFunc = SoftpanelResources.Methods.On,
                FalseLabelFunc = SoftpanelResources.Methods.Off,
            };
            AddValue(minHoldTrace);

            NumericParamValue infoBwValue = new NumericParamValue(Data, "InfoBW", mapKeys)
            {
                LabelFunc = SoftpanelResources.Methods.ResBw,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
            };
            AddValue(infoBwValue);

            _xScalePerDiv = Data.SafeGet<IDoubleParameter>("TXP_XScalePerDiv_RfEnv");
            // The same local is reused for three different values; each is added before the
            // variable is reassigned, so every instance stays registered.
            infoBwValue = new NumericParamValue(_xScalePerDiv)
            {
                LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                Units = UnitTerminations.TimeUnits,
            };
            AddValue(infoBwValue);

            _xRefValue = Data.SafeGet<IDoubleParameter>("TXP_XRefLevel_RfEnv");
            infoBwValue = new NumericParamValue(_xRefValue)
            {
                LabelFunc = SoftpanelResources.Methods.RefValue,
                Units = UnitTerminations.TimeUnits,
            };
            AddValue(infoBwValue);

            _xRefPosition = Data.SafeGet<IEnumParameter>("TXP_XRefPosition_RfEnv");
            // The reference position parameter must be fetched before the annotations below, whose
            // functions read it through GetXAxisMin and GetXAxisMax.
            _timeAnnotationConverter = new NumericConverter(new Units("s,ms,us,ns"), 2);
            // The start annotation depends on the reference value and position and on the scale per
            // division: for left reference the start equals the reference value, but center and
            // right also use the scale per division.
            AddValue(
                new ComputedValue<string>(
                    Data,
                    "XStartAnnotation",
                    true,
                    _xRefValue,
                    _xScalePerDiv,
                    _xRefPosition)
                {
                    GetFunction = () => GetTimeAnnotation(GetXAxisMin()),
                });

            // The stop annotation lists the scale per division as a dependency, so it recomputes
            // when the scale changes.
            AddValue(
                new ComputedValue<string>(
                    Data,
                    "XStopAnnotation",
                    true,
                    _xRefValue,
                    _xScalePerDiv,
                    _xRefPosition)
                {
                    GetFunction = () => GetTimeAnnotation(GetXAxisMax()),
                });

            var sweepTimeValue = new NumericParamValue(Data, "SweepTime", mapKeys)
            {
                LabelFunc = SoftpanelResources.Methods.Sweep,
                Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
            };
            AddValue(sweepTimeValue);

            AddValue(new ComputedValue<string>(
                    Data,
                    "TXP_ActualAcqPoints",
                    true,
                    Data.SafeGet<IParameter>("TXP_ActualAcqPoints"))
            {
                GetFunction = GetAcqPointsAnnotation,
            });

            var thresholdLevel = Data.SafeGet<IAmplitudeParameter>("TXP_AbsAmpThreshold");
            AddValue(new ComputedValue<double>(Data, "LimitLine", true, thresholdLevel)
            {
                GetFunction = () => thresholdLevel.Value,
            });
        }

        /// <summary>
        /// Adds graph refresh action values.
        /// </summary>
        private void AddGraphRefreshActionValues()
        {
            // A change of the bar graph state only updates the display sync timestamp, which
            // triggers a redraw so the bar appears or disappears.
            AddValue(new DependencyValue(Data, "TXP_BarGraphState", true,
                Data.SafeGet<IBooleanParameter>("TXP_BarGraphState"))
            {
                ChangedAction = UpdateDisplaySyncRootTimeStamp,
            });
        }


        /// <summary>
        /// Gets the annotation for the number of points for the Tx Power measurement.
        /// </summary>
        /// <returns>The string representation of the number of points for the Tx Power measurement.</returns>
        private string GetAcqPointsAnnotation()
        {
            StringBuilder acqPointsAnnotation = new StringBuilder();
            acqPointsAnnotation.Append(" (");
            acqPointsAnnotation.Append(Data.SafeGet<IParameter>("TXP_ActualAcqPoints").FormattedValue);
            acqPointsAnnotation.Append(" pts)");
            return acqPointsAnnotation.ToString();
        }

        /// <summary>
        /// Gets the time annotation for the specific value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The formatted string.</returns>
        private string GetTimeAnnotation(double value)
        {
            // Zero is returned as a fixed string so the start annotation reads in seconds instead
            // of whatever unit the converter would choose for zero.
            if (value == 0)
            {
                return "0.00 s";
            }

            return _timeAnnotationConverter.ConvertToString(value, ValueConverterCulture.Current);
        }

        /// <summary>
        /// Gets the x-axis start limit.
        /// </summary>
        /// <returns>The start limit.</returns>
        protected override double GetXAxisMin()
        {
            // Example with 10 divisions and 1 ms per division at reference 5 ms: left gives start
            // 5 ms, center gives 0 ms, right gives -5 ms. Unknown positions are treated as left.
            switch ((Meas.TxPower.XRefPosition)_xRefPosition.Value)
            {
                case Meas.TxPower.XRefPosition.Left:
                default:
                    return _xRefValue.Value; // Left: xRefValue = start
                case Meas.TxPower.XRefPosition.Center:
                    return _xRefValue.Value - _xScalePerDiv.Value * NumberOfXAxisDivisions / 2; // center: xStart = xRef - xScale * divs / 2
                case Meas.TxPower.XRefPosition.Right:
                    return _xRefValue.Value - _xScalePerDiv.Value * NumberOfXAxisDivisions; // right: xStart = xRef - xScale * divs
            }
        }

        /// <summary>
        /// Gets the x-axis stop limit.
        /// </summary>
        /// <returns>The stop limit.</returns>
        protected override double GetXAxisMax()
        {
            // With the same example, left gives stop 15 ms, center gives 10 ms and right gives 5
            // ms.
            switch ((Meas.TxPower.XRefPosition)_xRefPosition.Value)
            {
                case Meas.TxPower.XRefPosition.Left:
                default:
                    return _xRefValue.Value + _xScalePerDiv.Value * NumberOfXAxisDivisions; // Left: xStop = xStart + xScale * divs = xRef + xScale * divs
                case Meas.TxPower.XRefPosition.Center:
                    return _xRefValue.Value + _xScalePerDiv.Value * NumberOfXAxisDivisions / 2; // center: xStop = xRef + xScale * divs / 2
                case Meas.TxPower.XRefPosition.Right:
                    return _xRefValue.Value; // right: xStop = xRef    
            }
        }

        /// <summary>
        /// Updates the x axis reference parameters.
        /// </summary>
        /// <param name="xStart">The x start.</param>
        /// <param name="xStop">The x stop.</param>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            // This is the inverse of GetXAxisMin and GetXAxisMax: for a zoom from 2 ms to 12 ms
            // the scale becomes 1 ms per division, and the reference becomes 2, 7 or 12 ms for
            // left, center or right.
            switch ((Meas.TxPower.XRefPosition)_xRefPosition.Value)
            {
                case Meas.TxPower.XRefPosition.Left:
                default:
                    _xRefValue.Value = xStart; // start is equal to ref when ref at left
                    break;
                case Meas.TxPower.XRefPosition.Center:
                    _xRefValue.Value = (xStop + xStart) / 2; // ref is center when ref at center
                    break;
                case Meas.TxPower.XRefPosition.Right:
                    _xRefValue.Value = xStop; // stop is equal to ref when ref at right
                    break;
            }

            // The scale is written after the reference value; a reversed range with stop below
            // start gives a negative scale.
            _xScalePerDiv.Value = (xStop - xStart) / NumberOfXAxisDivisions;
        }

        /// <summary>
        /// Gets the y reference position based on the specified y reference position parameter.
        /// </summary>
        /// <param name="yRefPositionParameter">The y reference position parameter.</param>
        /// <returns>A Y reference position that corresponds to the measurement parameter.</returns>
        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            switch ((Meas.TxPower.YRefPosition)yRefPositionParameter.Value)
            {
                case Meas.TxPower.YRefPosition.YupperEdge:
                default:
                    return YRefPosition.YUpper;
                case Meas.TxPower.YRefPosition.Center:
                    return YRefPosition.CENTER;
                case Meas.TxPower.YRefPosition.YlowerEdge:
                    return YRefPosition.YLower;
            }
        }

        /// <summary>
        /// Initializes the first three traces.
        /// </summary>
        private void InitializeTraces()
        {
            // Trace 0 is the RF envelope, trace 1 the max hold and trace 2 the min hold;
            // UpdateTraces relies on this order.
            const int TransCount = 3;
            for (int t = 0; t < TransCount; t++)
            {
                Traces.Add(new DisplayTrace(t));
            }

            // Only the RF envelope starts visible; hold traces become visible from their hold
            // state once matching data arrives.
            Traces[0].IsVisible = true;
        }

        /// <summary>
        /// Initializes context menus.
        /// </summary>
        private void InitializeContextMenus()
        {
            var markerModeParam = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // The mode value follows the selected marker, whose number is one-based, so the active
            // index is the number minus one.
            EnumParamValue markerModeValue = new EnumParamValue(markerModeParam, 0, typeof(MarkerDepInfos.MarkerType), null)
            {
                Modifier = new ValueModifier<ParamValue>(paramValue =>
                {
                    paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                }, selectedMarkerParameter)
            };
            AddValue(markerModeValue);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem(typeof(TxPowerTraceDetectorHardkeyPanelViewModel));
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerDepInfos.MarkerType.Normal.GetGuiName(), markerModeValue, MarkerDepInfos.MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerDepInfos.MarkerType.Delta.GetGuiName(), markerModeValue, MarkerDepInfos.MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerDepInfos.MarkerType.Table.GetGuiName(), markerModeValue, MarkerDepInfos.MarkerType.Table);

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            // Items must all be registered before they are created.
            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// Refresh the visual display.
        /// Update derived calculations or perform about any calculations that cannot be performed with value objects.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();
            // Traces are updated in place, so the property change is raised explicitly to make the
            // view redraw them.
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Updates the results information such as trace and peak table data, and bar graphs.
        /// </summary>
        protected override void UpdateResults()
        {
            // Bars are updated before traces; each reads its own parameters, so the order has no
            // data dependency.
            UpdateBarResults(BarResults);
            UpdateTraces();
        }

        /// <summary>
        /// Updates the traces.
        /// </summary>
        private void UpdateTraces()
        {
            var trace1 = Data.SafeGet<SAListParameter<float>>("TXP_RfEnvelopeTrace");
            // Fewer than two points cannot form a trace, so the previous display is kept
            // unchanged.
            if (trace1.Value == null || trace1.Value.Length < 2)
            {
                return;
            }

            int length = trace1.Value.Length;
            
            double xOffset = 0.0;
            double xDelta = Data.SafeGet<ITimeParameter>("TXP_SampleInterval").Value;
            // A zero sample interval would place all points at one x position, so nothing is drawn
            // and the earlier traces stay.
            if (xDelta != 0)
            {
                Traces[0].Update(trace1.Value, xOffset, xDelta, length);

                bool maxHoldState = Data.SafeGet<IBooleanParameter>("TXP_MaxHoldState").Value;
                var maxHoldTrace = Data.SafeGet<SAListParameter<float>>("TXP_MaxHoldTrace");
                // A hold trace shorter than the envelope is skipped, leaving its visibility and
                // data as they were; a longer one is cut to the envelope length.
                if (maxHoldTrace.Value != null && maxHoldTrace.Value.Length >= length)
                {
                    Traces[1].IsVisible = maxHoldState;
                    Traces[1].Update(maxHoldTrace.Value, xOffset, xDelta, length);
                }

                bool minHoldState = Data.SafeGet<IBooleanParameter>("TXP_MinHoldState").Value;
                var minHold = Data.SafeGet<SAListParameter<float>>("TXP_MinHoldTrace");
                if (minHold.Value != null && minHold.Value.Length >= length)
                {
                    Traces[2].IsVisible = minHoldState;
                    Traces[2].Update(minHold.Value, xOffset, xDelta, length);
                }
            }
        }

        /// <summary>
        /// Updates the bar results.
        /// </summary>
        /// <param name="bars">The list of bar graph information.</param>
        private void UpdateBarResults(IList<BarGraphInfo> bars)
        {
            bool showBarGraph = Data.SafeGet<IBooleanParameter>("TXP_BarGraphState").Value;
            var outputPower = Data.SafeGet<IAmplitudeParameter>("TXP_OutputPwr").Value;
            var sweepTime = Data.SafeGet<ITimeParameter>("TXP_SweepTime").Value;
            var burstWidth = Data.SafeGet<ITimeParameter>("TXP_BurstWidth").Value;
            var burstStartTime = Data.SafeGet<ITimeParameter>("TXP_BurstStartTime").Value;
            var burstStopTime = Data.SafeGet<ITimeParameter>("TXP_BurstStopTime").Value;
            var measMethod = Data.SafeGet<IEnumParameter>("TXP_MeasMethod").Value;

            // Time gated measurement centers the bar over the whole sweep and spans it; otherwise
            // the bar sits midway between burst start and stop and spans the burst width. For a
            // 100 to 600 us burst the bar is at 350 us and 500 us wide.
            double pointPos = (Meas.TxPower.MeasMethod)measMethod == Meas.TxPower.MeasMethod.TimeGated ?
                        sweepTime / 2 : (burstStartTime + burstStopTime) / 2;
            double refBw = (Meas.TxPower.MeasMethod)measMethod == Meas.TxPower.MeasMethod.TimeGated ?
                        sweepTime : burstWidth;

            // The list is cleared and refilled so it always holds exactly one bar.
            bars.Clear();
            bars.Add(new BarGraphInfo
            {
                HorizontalPosition = pointPos,
                ReferenceBandwidth = refBw,
                UnitString = "dBm",
                ReadoutValue = outputPower,
                ArrowMarginPercent = 5,
                LimitEnabled = false,
                LimitValue = outputPower,
                Visible = showBarGraph,
                IsSelected = false,
                PowerLevel = outputPower
            });

            NotifyOfPropertyChange(() => BarResults);
        }

        /// <summary>
        /// Gets the type of graph draw.
        /// </summary>
        /// <returns>Returns the type of graph draw.</returns>
        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.TransformalYLin;
        }
    }
}
