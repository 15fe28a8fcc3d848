/*
 * Shows one Tx band spur result segment as a spectrum graph with two traces, the measured trace
 * and its limit line. The segment comes from ViewSelect and TraceIndex, except in a view whose
 * locator leaf is "WorstSegment", where ResWorstRegionIndex chooses both the frequency span and
 * the trace pair. UpdateResults reads that pair from ResultTraceArray, derives the bin spacing
 * from the segment's start and stop frequencies and pushes both traces, and the axis limits read
 * the same frequency lists. AddValues binds the start, stop, RBW, VBW and sweep time annotations
 * to the segment's element of each setup list.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.ViewData;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.TxBandSpur
{
    /// <summary>
    /// Trace measurement result
    /// </summary>
    [View(typeof(TxBandSpurTraceView))]
    public class TxBandSpurTraceViewModel : SpectrumTraceResultViewModel
    {
        // Graph Title
        private System.Func<string> _graphTitleFunc;

        // The data index for ViewSelect, any result view except worst spur view will set it when initializing.
        private Agilent.SA.Measurements.TxSpur.ViewSelect _viewSelect;

        // The data index for TraceIndex, any result view except worst spur view will set it when initializing.
        private Agilent.SA.Measurements.TxSpur.ResultTraceIndex _traceIndex;

        /// <summary>
        /// Indexes the spur setup lists, and AddValues reads it at call time, so it must be set
        /// before AddValues runs.
        /// </summary>
        internal Agilent.SA.Measurements.TxSpur.ViewSelect ViewSelect
        {
            get { return _viewSelect; }
            set { _viewSelect = value; }
        }

        /// <summary>
        /// Indexes the measured trace in ResultTraceArray; the limit trace is always read from the
        /// next element.
        /// </summary>
        internal Agilent.SA.Measurements.TxSpur.ResultTraceIndex TraceIndex
        {
            get { return _traceIndex; }
            set { _traceIndex = value; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="viewData">view data</param>
        /// <param name="info">shadow</param>
        /// <param name="parent">parent view model</param>
        /// <param name="locator">locator</param>
        /// <param name="serviceContext">service context</param>
        /// <param name="graphTitleFunc">graphTitleFunc</param>
        public TxBandSpurTraceViewModel(
                                        IViewDataEx viewData,
                                        ValuesInfo info,
                                        IViewModel parent,
                                        Keysight.XFramework.Common.Locator locator,
                                        Keysight.XFramework.Common.ServiceContext serviceContext,
                                        System.Func<string> graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";

            _graphTitleFunc = graphTitleFunc;
            // The adapter must exist before Initialize, because InitializeContextMenus reads
            // MarkerAdapter.Keys.
            MarkerAdapter = new TxBandSpurMarkerAdapter(viewData);
            // Initialize runs here only for this exact type; a derived class has to call it itself
            // after its own constructor work.
            if (this.GetType() == typeof(TxBandSpurTraceViewModel))
            {
                Initialize(info);
            }
        }

        /// <summary>
        /// Initialization of this class
        /// </summary>
        /// <param name="info">ValuesInfo</param>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // Both titles are read through the function each time, so they follow later changes to
            // the title text.
            this.WindowTitle.LabelFunc = () => GetWindowTitle(_graphTitleFunc);
            this.Name.GetFunction = _graphTitleFunc;
            // Trace 0 holds the measured data and trace 1 the limit line, as UpdateResults and
            // SetTraceLabelText assume.
            for (int i = 0; i < 2; i++)
            {
                Traces.Add(new DisplayTrace(i) { IsVisible = true });
            }

            InitializeContextMenus();
        }

        /// <summary>
        /// Each annotation is bound to one element of a setup list, with (int)ViewSelect as the
        /// starting index. In the WorstSegment view the modifier moves the index to the worst
        /// region instead.
        /// </summary>
        internal void AddValues()
        {
            // Set up Graph X range annotation: Bound to setup's extended range(even spur only measures normal range.)
            var startFreqListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurStartFreqList);
            var i = new ListElementNumericParamValue(
                LeftFrequencyAnnotationName, startFreqListParam, (int)ViewSelect, CreateShadowParameter(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurStartFreqList))
            {
                Modifier = CreateViewSelectIndexModifier(),
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Start,
                Converter = new Keysight.XFramework.Common.FrequencyConverter()
            };
            AddValue(i);

            var stopFreqListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurStopFreqList);
            i = new ListElementNumericParamValue(
                RightFrequencyAnnotationName, stopFreqListParam, (int)ViewSelect, CreateShadowParameter(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurStopFreqList))
            {
                Modifier = CreateViewSelectIndexModifier(),
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Stop,
                Converter = new Keysight.XFramework.Common.FrequencyConverter()
            };
            AddValue(i);

            var rbwListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurRbwList);
            i = new ListElementNumericParamValue(
                Agilent.SA.Measurements.TxSpur.TxBandKey.RbwAnnotation, rbwListParam, (int)ViewSelect, CreateShadowParameter(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurRbwList))
            {
                Modifier = CreateViewSelectIndexModifier(),
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ResBw,
                Converter = new Keysight.XFramework.Common.FrequencyConverter()
            };
            AddValue(i);

            var vbwListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurVbwList);
            i = new ListElementNumericParamValue(
                Agilent.SA.Measurements.TxSpur.TxBandKey.VbwAnnotation, vbwListParam, (int)ViewSelect, CreateShadowParameter(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurVbwList))
            {
                Modifier = CreateViewSelectIndexModifier(),
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.VideoBw,
                Converter = new Keysight.XFramework.Common.FrequencyConverter()
            };
            AddValue(i);

            var sweepTimeListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurSweepTimeList);
            // Sweep time uses a time converter with a microsecond format; the other four
            // annotations use the frequency converter.
            i = new ListElementNumericParamValue(
                Agilent.SA.Measurements.TxSpur.TxBandKey.SweepTimeAnnotation, sweepTimeListParam, (int)ViewSelect, CreateShadowParameter(Agilent.SA.Measurements.TxSpur.TxBandKey.SpurSweepTimeList))
            {
                Modifier = CreateViewSelectIndexModifier(),
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SweepTime,
                Converter = new TimeConverter(TimeConverter.Format.UnitsUs),
            };
            AddValue(i);
        }

        /// <summary>
        /// Builds a plain double parameter with the list's key, used as the shadow for one list
        /// element.
        /// </summary>
        private INumericParameter CreateShadowParameter(string key)
        {
            var parameter = new Keysight.SA.Data.DoubleParameter();
            parameter.Key = key;
            parameter.SaveRecallType = 134217728;
            return parameter;
        }

        /// <summary>
        /// The modifier is built on ResWorstRegionIndex. Its action changes ActiveIndex only in the
        /// WorstSegment view, so the annotations follow the worst region there, while other views
        /// keep the ViewSelect index.
        /// </summary>
        private ValueModifier<ParamValue> CreateViewSelectIndexModifier()
        {
            var worstSegmentIndex = Data.SafeGet<IIntParameter>("ResWorstRegionIndex");

            return new ValueModifier<ParamValue>(
                (ParamValue value) =>
                {
                    if (ViewLocator.LeafTokenName == "WorstSegment")
                    {
                        value.ActiveIndex = worstSegmentIndex.Value;
                    }
                }, worstSegmentIndex);
        }

        /// <summary>
        /// Update measurement result
        /// </summary>
        protected override void UpdateResults()
        {
            // These defaults apply to every view except WorstSegment.
            var viewType = (int)ViewSelect;
            var traceIndex = (int)TraceIndex;
            var worstSegmentIndex = Data.SafeGet<IIntParameter>("ResWorstRegionIndex").Value;
            var viewTitle = ViewLocator.LeafTokenName;
            var isWorstSegment = viewTitle == "WorstSegment";
            if (isWorstSegment)
            {
                // The region index replaces both indices. For example, region 2 gives viewType 2,
                // traceIndex 2*2+4 = 8, and the limit trace 9.
                viewType = worstSegmentIndex;
                traceIndex = ConvertViewSelectToResultTraceIndex(worstSegmentIndex);
            }

            int limitTraceIndex = traceIndex + 1;

            var traceArray = Data.SafeGet<Keysight.SA.Data.SAListParameterArray<double>>("ResultTraceArray");
            var listData = traceArray[traceIndex];
            var limitterListData = traceArray[limitTraceIndex];

            // If either trace has no data, the method returns early, and the graph keeps whatever
            // it last showed.
            if (listData.Value == null)
            {
                return;
            }

            if (limitterListData.Value == null)
            {
                return;
            }

            var startFreqListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>("SetupSpurStartFreqList");
            var stopFreqListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>("SetupSpurStopFreqList");

            // viewType indexes the start and stop lists, so it must be within their length.
            var startFreq = (double)startFreqListParam.Value[viewType];
            var stopFreq = (double)stopFreqListParam.Value[viewType];

            // The bin spacing spreads the points from start to stop. For example, 1.0e9 to 1.1e9
            // Hz with 1001 points gives 1.0e5 Hz per bin.
            double binSize = (stopFreq - startFreq) / (listData.Value.Length - 1);

            SetTraceLabelText();

            if (traceArray != null)
            {
                Traces[0].Update(listData.Value, startFreq, binSize, listData.Value.Length);
                // The measured trace gets the higher ZIndex, so it is drawn above the limit line.
                Traces[0].ZIndex = 2;
                Traces[1].Update(limitterListData.Value, startFreq, binSize, limitterListData.Value.Length);
                Traces[1].ZIndex = 1;
            }

            // Raises a change on Traces so that the graph picks up the new data.
            NotifyOfPropertyChange(() => Traces);
        }

        private void SetTraceLabelText()
        {
            var averageType = Data.SafeGet<Keysight.SA.Data.IEnumParameter>("SetupAverageType");
            // Trace 0's label names the current average type, and any value not listed falls back
            // to the enum's ToString.
            switch ((Agilent.SA.Measurements.TxSpur.AverageType)averageType.Value)
            {
                case Agilent.SA.Measurements.TxSpur.AverageType.LogPwrAvg:
                    Traces[0].LabelText = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.LogPwrAvg;
                    break;
                case Agilent.SA.Measurements.TxSpur.AverageType.MaxHold:
                    Traces[0].LabelText = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.MaxHold;
                    break;
                case Agilent.SA.Measurements.TxSpur.AverageType.PwrAvg:
                    Traces[0].LabelText = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.PwrAvg;
                    break;
                default:
                    Traces[0].LabelText = averageType.Value.ToString();
                    break;
            }

            Traces[1].LabelText = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Limit;
        }

        private int ConvertViewSelectToResultTraceIndex(int viewSelect)
        {
            // Maps a region to its measured trace index as 2n+4: region 0 gives 4, region 1 gives
            // 6. The limit trace is that index plus one.
            return viewSelect * 2 + 4;
        }

        /// <summary>
        /// Get X Axis max value
        /// </summary>
        /// <returns>X at right edge of graph</returns>
        protected override double GetXAxisMax()
        {
            // Uses the same segment choice as UpdateResults, so the axis range matches the plotted
            // data.
            var viewTitle = ViewLocator.LeafTokenName;
            var viewType = viewTitle == "WorstSegment" ? Data.SafeGet<Keysight.SA.Data.IIntParameter>("ResWorstRegionIndex").Value : (int)ViewSelect;
            var stopFreqListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>("SetupSpurStopFreqList");
            return (double)stopFreqListParam.Value[viewType];
        }

        /// <summary>
        /// Get X Axis min value
        /// </summary>
        /// <returns>X at left edge of graph</returns>
        protected override double GetXAxisMin()
        {
            var viewTitle = ViewLocator.LeafTokenName;
            var viewType = viewTitle == "WorstSegment" ? Data.SafeGet<Keysight.SA.Data.IIntParameter>("ResWorstRegionIndex").Value : (int)ViewSelect;
            var startFreqListParam = Data.SafeGet<Keysight.SA.Data.IListParameter>("SetupSpurStartFreqList");
            return (double)startFreqListParam.Value[viewType];
        }

        /// <summary>
        /// Update AP UI against x-axis updation event
        /// </summary>
        /// <param name="xStart">start freq of x axis</param>
        /// <param name="xStop">stop freq of x axis</param>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            // NOP
        }

        /// <summary>
        /// initialize context menu
        /// </summary>
        private void InitializeContextMenus()
        {
            // Both keys come from the marker adapter, so the adapter must be set before this runs.
            var markerModesParameter = Data.SafeGet<Keysight.SA.Data.IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<Keysight.SA.Data.IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // add marker mode parameter
            var markerMode = new EnumParamValue(markerModesParameter, 0, typeof(Agilent.SA.Measurements.MarkerDepInfos.MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(
                    (ParamValue paramValue) =>
                    {
                        // Selected marker numbers start at 1 and ActiveIndex starts at 0, so
                        // marker 1 edits mode element 0.
                        paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                    }, selectedMarkerParameter),
            };
            AddValue(markerMode);

            // Create Marker Properties Context Menu item
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            // Registers the marker properties and Y-axis properties items before the mode and peak
            // search items.
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // Create Marker mode context menu items
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => Agilent.SA.Utils.EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Normal), markerMode, Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Normal);
            // The Normal, Delta and PdBm items all write to the same markerMode entry, so each one
            // sets the selected marker's mode.
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => Agilent.SA.Utils.EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta), markerMode, Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => Agilent.SA.Utils.EnumUtils.GetGuiName(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.PdBm), markerMode, Agilent.SA.Measurements.MarkerDepInfos.MarkerType.PdBm);

            // Create PeakSearch Context Menu item
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PeakSearch, () => this.ExecuteMarkerAction("PeakSearchAction"));

            // Create root context menu
            ContextMenuViewModel.CreateItems();
        }
    } // end class TxBandSpurTraceViewModel
} // end namespace Xsa.Presentation.TxBandSpur
