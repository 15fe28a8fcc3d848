/*
 * Drives a bar-graph window that plots one demodulation error trace, with every data key, unit and
 * label taken from the GraphViewInfo given at construction. The constructor stores that info, and
 * Initialize then does the setup in order. It maps the Y scale keys, picks up the marker adapter,
 * fetches the X scale parameters, and builds the X and Y annotations, the marker readouts, the
 * context menu and the traces. The X axis spans ten divisions that are placed around a reference
 * value by the reference position. UpdateXRangeOverride and UpdateYRangeOverride turn a requested
 * range back into a reference value and a per-division value. UpdateResults copies the selected
 * list from the trace array into the first trace.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Measurements.WcdmaEnums;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Types;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Model.Common;
using Xsa.Presentation.Common.Util;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(DemodErrorTraceView))]
    internal class DemodErrorTraceViewModel : TraceResultViewModelBase
    {
        /// <summary>
        /// Per-graph settings. Most strings are keys looked up in Data, and the Func members are
        /// evaluated each time a label is shown rather than once.
        /// </summary>
        internal class GraphViewInfo
        {
            internal string ResultName { get; set; }
            internal Func<string> GraphTitle { get; set; }
            internal string TraceName { get; set; }
            internal string SecondTraceName { get; set; }
            internal int TraceIndex { get; set; }
            internal int SecondTraceIndex { get; set; }
            internal int ThirdTraceIndex { get; set; }
            internal string WindowNameSuffix { get; set; }
            internal Units YScaleUnits { get; set; }
            internal ValueConverter YScaleConverter { get; set; }
            internal string XScaleUnit { get; set; }
            internal Func<string> MarkerXLabelFunc { get; set; }
            internal Func<string> MarkerDeltaXLabelFunc { get; set; }
            internal MarkerAdapter MeasurementMarkerAdapter { get; set; }
            internal int MarkerTraceNumber { get; set; }
            internal string YRef { get; set; }
            internal string YScalePerDiv { get; set; }
            internal string YRefPos { get; set; }
            internal string XRef { get; set; }
            internal string XScalePerDiv { get; set; }
            internal string XRefPos { get; set; }
            internal string XCenterAnnotationKey { get; set; }
            internal string XCenterLabelPrefix { get; set; }
            internal string LimitKey { get; set; }
            internal bool IsLowerLimitVisible { get; set; }
            public MarkerContextMenuBuilderConfig MarkerContextMenuBuilderConfig { get; set; }
        }

        /// <summary>
        /// These stay null when the matching GraphInfo key is null. The X axis min/max and range
        /// methods read them without checking, so they assume all three were found.
        /// </summary>
        internal IDoubleParameter _xScaleRefData;
        internal IDoubleParameter _xScalePerDivData;
        internal IEnumParameter _xScaleRefPosData;


        public string WindowNameSuffix { get; set; }
        public Units YScaleUnits { get; set; }
        public ValueConverter YScaleConverter { get; set; }

        public bool IsSlotIndicatorVisible { get; set; }

        public int StartPoint { get; set; }
        public int BottomValue { get; set; }

        public SAListParameter<float> BarValues { get; set; }

        protected GraphViewInfo GraphInfo { get; set; }
        
        /// <summary>
        /// The base receives an empty ValuesInfo, and the real key map is supplied later through
        /// Initialize(infos). A derived type is not initialized by this constructor, so it has to
        /// call Initialize itself.
        /// </summary>
        public DemodErrorTraceViewModel( GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, new ValuesInfo(), parent, locator, serviceContext)
        {
            GraphInfo = graphViewInfo;
            ResultName = GraphInfo.ResultName;
            if (GetType() == typeof(DemodErrorTraceViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Order matters here. MarkerAdapter must be set before the base Initialize and before the
        /// marker annotation setup, and the X parameters must be fetched before
        /// InitializeXScaleValues reads them.
        /// </summary>
        protected void Initialize()
        {
            WindowNameSuffix = GraphInfo.WindowNameSuffix;
            YScaleUnits = GraphInfo.YScaleUnits;
            YScaleConverter = GraphInfo.YScaleConverter;

            ValuesInfo infos = ConstructValuesInfo();

            // The adapter is replaced only when the graph supplies one; otherwise whatever the
            // base already holds is kept.
            if (GraphInfo.MeasurementMarkerAdapter!=null)
            {
                MarkerAdapter = GraphInfo.MeasurementMarkerAdapter;
            }

            Initialize(infos);

            if (MarkerAdapter != null)
            {
                // Gives the adapter this graph's trace numbering, so that only markers on the
                // configured trace map to the single trace here.
                MarkerAdapter.TraceNumberConverter = CheckMarkerTraceNumber;
            }

            if (GraphInfo.XRef != null)
            {
                _xScaleRefData = Data.SafeGet<IDoubleParameter>(GraphInfo.XRef);
            }
            if (GraphInfo.XScalePerDiv != null)
            {
                _xScalePerDivData = Data.SafeGet<IDoubleParameter>(GraphInfo.XScalePerDiv);
            }
            if (GraphInfo.XRefPos != null)
            {
                _xScaleRefPosData = Data.SafeGet<IEnumParameter>(GraphInfo.XRefPos);
            }

            InitializeXScaleValues();
            InitializeYScaleValues();
            InitializeContextMenu();
            
            AddTraces();
            AddGraphRefreshActionValues();

            // The title function is called on every label request, so a title that changes is
            // picked up.
            WindowTitle.LabelFunc = () => GetWindowTitle(GraphInfo.GraphTitle);
            Name.GetFunction = GraphInfo.GraphTitle;
        }

        /// <summary>
        /// Maps the configured marker trace number to 0 and any other number to -1. For example,
        /// with MarkerTraceNumber 2, n = 2 gives 0 and n = 1 gives -1.
        /// </summary>
        protected virtual int CheckMarkerTraceNumber(int n)
        {
            if (n != GraphInfo.MarkerTraceNumber)
                return -1;
            return 0;            
        }

        protected virtual void AddGraphRefreshActionValues()
        {
        }

        public ComputedValue<string> XLeftAnnotation
        {
            get { return (ComputedValue<string>)Values["XLeftAnnotation"]; }
        }
        public ComputedValue<string> XRightAnnotation
        {
            get { return (ComputedValue<string>)Values["XRightAnnotation"]; }
        }
        /// <summary>
        /// Maps the base's generic names (ReferenceLevel, ScalePerDivision, YRefPosition) to this
        /// graph's own data keys.
        /// </summary>
        protected ValuesInfo ConstructValuesInfo()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", GraphInfo.YRef);
            info.KeyMap.Add("ScalePerDivision", GraphInfo.YScalePerDiv);
            info.KeyMap.Add("YRefPosition", GraphInfo.YRefPos);

            return info;
        }

        protected virtual void AddTraces()
        {
            // Adds a single trace at index 0, matching Traces[0] in UpdateResults and the 0
            // returned by CheckMarkerTraceNumber.
            Traces.Add(new SymbolTrace(0) { IsVisible = true });
        }

        protected virtual void InitializeXScaleValues()
        {
            // The ref value and both annotations use GetXScalePrecision decimals (0 by default),
            // while scale per division uses a fixed precision of 1.
            ValueConverter xValueConverter = new NumericConverter(new Units(GraphInfo.XScaleUnit), GetXScalePrecision());
            // The X annotations and X scale values are added only when all three X parameters
            // exist.
            if ((_xScaleRefData != null) && (_xScalePerDivData != null) && (_xScaleRefPosData != null))
            {
                // Each annotation depends on the ref, per-division and position parameters, so a
                // change to any of them recomputes the left and right edge text.
                AddValue(new ComputedValue<string>(Data, "XLeftAnnotation", true, _xScaleRefData, _xScalePerDivData, _xScaleRefPosData)
                {
                    GetFunction = () => xValueConverter.ConvertToString(GetXAxisMin(), ValueConverterCulture.CurrentUI)
                });

                AddValue(new ComputedValue<string>(Data, "XRightAnnotation", true, _xScaleRefData, _xScalePerDivData, _xScaleRefPosData)
                {
                    GetFunction = () => xValueConverter.ConvertToString(GetXAxisMax(), ValueConverterCulture.CurrentUI)
                });

                NumericParamValue item = new NumericParamValue(_xScaleRefData, null, true);
                item.LabelFunc = SoftpanelResources.Methods.RefValue;
                item.Units = Units.ParseWithoutSemantics(GraphInfo.XScaleUnit);
                item.Converter = xValueConverter;
                AddValue("XScaleRef", item);

                item = new NumericParamValue( _xScalePerDivData, null, true);
                item.LabelFunc = SoftpanelResources.Methods.ScalePerDiv;
                item.Units = Units.ParseWithoutSemantics(GraphInfo.XScaleUnit);
                item.Converter = new NumericConverter(new Units(GraphInfo.XScaleUnit), 1);
                AddValue("XScalePerDiv", item);
            }
            if (MarkerAdapter !=null)
                SetMarkerXAnnotation(xValueConverter);
        }
        protected virtual int GetXScalePrecision()
        {
            return 0;
        }
        protected virtual void SetMarkerXAnnotation(ValueConverter xValueConverter)
        {
            InputMarkerX.Converter = xValueConverter;
            InputMarkerX.Units = new Units(GraphInfo.XScaleUnit);
            InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction, Data[MarkerAdapter.Keys.SelectedMarker], Data[MarkerAdapter.Keys.Mode],
                                                                                                                      Data["DisplayEnable"],
                                                                                                                      Data[MarkerAdapter.Keys.TraceNumber]);
            // The selected marker number is 1-based, hence the -1 when indexing the marker X
            // array.
            MarkerX.GetFunction = () => xValueConverter.ConvertToString(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[MarkerAdapter.GetSelectedNumber() - 1].Value, ValueConverterCulture.CurrentUI);
        }
        /// <summary>
        /// Rebinds the marker X entry to the selected marker's X parameter while the display is
        /// enabled. The entry is shown only when that marker is on and sits on trace 0, and its
        /// label switches to the delta form for delta modes.
        /// </summary>
        private void ModifyAction(ParamValue pv)
        {
            if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
                return;
            int traceIndex = MarkerAdapter.GetSelectedNumber()-1;
            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[traceIndex]);
            pv.IsVisible = MarkerAdapter.GetState(traceIndex) && (MarkerAdapter.GetTraceNumber(traceIndex) == 0);
            pv.NotifyChange();
            pv.LabelFunc = Xsa.Presentation.Graph.MarkerInfo.IsDelta(MarkerAdapter.GetMode(traceIndex)) ? GraphInfo.MarkerDeltaXLabelFunc : GraphInfo.MarkerXLabelFunc;
        }

        protected void InitializeYScaleValues()
        {
            ReferenceLevel.Converter = YScaleConverter;
            ReferenceLevel.Units = YScaleUnits;
            ScalePerDivision.Converter = YScaleConverter;
            ScalePerDivision.Units = YScaleUnits;
            if (MarkerAdapter != null)
                MarkerY.GetFunction = GetMarkerYAnnotation;
        }
        protected object GetMarkerYAnnotation()
        {
            int index = MarkerAdapter.GetSelectedNumber() - 1;
            object markerYValue = GetMarkerYValue(index);
            return ConvertMarkerYValueToString(index, markerYValue);
        }
        /// <summary>
        /// A NaN value or any value at or below -999 shows as dashes with the units. Otherwise the
        /// value is formatted only when the marker is on, and the text is empty when it is off.
        /// </summary>
        private string ConvertMarkerYValueToString(int index, object markerYValue)
        {
            if (double.IsNaN((double)markerYValue) || (double)markerYValue <= -999)
            {
                return "--- " + YScaleUnits;
            }
            else 
            {
                return MarkerAdapter.GetState(index) ? YScaleConverter.ConvertToString(markerYValue, ValueConverterCulture.CurrentUI) : string.Empty;
            }
        }
        protected virtual object GetMarkerYValue(int index)
        {
            // A value that is not a double becomes NaN, which the conversion above shows as
            // dashes.
            return (Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Y ))[index].Value as double? ?? double.NaN;
        }

        protected void InitializeContextMenu()
        {
            new MarkerContextMenuBuilder( this, MarkerAdapter, Data, GraphInfo.MarkerContextMenuBuilderConfig).Build();
        }

        /// <summary>
        /// Worked example with ref 0 and 5 per division: at left the axis is 0..50, at center
        /// -25..25, and at right -50..0. Unknown positions behave like left.
        /// </summary>
        protected override double GetXAxisMax()
        {
            switch (GetXRefPosition())
            {
                case XRefPosition.RefValueAtLeft:
                    return GetXRefValue() + GetXScalePerDiv() * 10;
                case XRefPosition.RefValueAtCenter:
                    return GetXRefValue() + GetXScalePerDiv() * 10 / 2;
                case XRefPosition.RefValueAtRight:
                    return GetXRefValue();
                default:
                    return GetXRefValue() + GetXScalePerDiv() * 10;
            }
        }

        protected override double GetXAxisMin()
        {
            switch (GetXRefPosition())
            {
                case XRefPosition.RefValueAtLeft:
                    return GetXRefValue();
                case XRefPosition.RefValueAtCenter:
                    return GetXRefValue() - GetXScalePerDiv() * 10 / 2;
                case XRefPosition.RefValueAtRight:
                    return GetXRefValue() - GetXScalePerDiv() * 10;
                default:
                    return GetXRefValue();
            }
        }
        private double GetXRefValue()
        {
            return _xScaleRefData.Value;
        }
        private double GetXScalePerDiv()
        {
            return _xScalePerDivData.Value;
        }
        private XRefPosition GetXRefPosition()
        {
            return (XRefPosition)_xScaleRefPosData.Value;
        }

        /// <summary>
        /// Converts the measurement's Y position enum to the graph type; unknown values fall back
        /// to top.
        /// </summary>
        protected override Agilent.SA.Types.YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            switch ((Agilent.SA.Measurements.WcdmaEnums.YRefPosition)yRefPositionParameter.Value)
            {
                case Agilent.SA.Measurements.WcdmaEnums.YRefPosition.RefValueAtTop:
                    return Agilent.SA.Types.YRefPosition.RefValueAtTop;
                case Agilent.SA.Measurements.WcdmaEnums.YRefPosition.RefValueAtCenter:
                    return Agilent.SA.Types.YRefPosition.RefValueAtCenter;
                case Agilent.SA.Measurements.WcdmaEnums.YRefPosition.RefValueAtBottom:
                    return Agilent.SA.Types.YRefPosition.RefValueAtBottom;
                default:
                    return Agilent.SA.Types.YRefPosition.RefValueAtTop;
            }
        }

        /// <summary>
        /// Inverse of GetXAxisMin/Max. For example, start 10 and stop 60 at center give ref 35 and
        /// 5 per division, and GetXAxisMin then returns 35 - 25 = 10 again.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            double refValue;
            switch (GetXRefPosition())
            {
                case XRefPosition.RefValueAtCenter:
                    refValue = (xStart + xStop) / 2;
                    break;
                case XRefPosition.RefValueAtLeft:
                    refValue = xStart;
                    break;
                case XRefPosition.RefValueAtRight:
                    refValue = xStop;
                    break;
                default:
                    refValue = xStart;
                    break;
            }
            _xScaleRefData.Value = refValue;
            _xScalePerDivData.Value = (xStop - xStart) / 10;
        }

        /// <summary>
        /// Top is the default, so the reference takes yStop; bottom takes yStart and center the
        /// midpoint. The range is always split into ten divisions.
        /// </summary>
        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            var yRefPosition = (Agilent.SA.Measurements.WcdmaEnums.YRefPosition)_yRefPositionData.Value;
            double refValue;
            switch (yRefPosition)
            {
                case Agilent.SA.Measurements.WcdmaEnums.YRefPosition.RefValueAtCenter:
                    refValue = (yStart + yStop) / 2;
                    break;
                case Agilent.SA.Measurements.WcdmaEnums.YRefPosition.RefValueAtBottom:
                    refValue = yStart;
                    break;
                default:
                    refValue = yStop;
                    break;
            }
            _refLevelData.Value = refValue;
            _scalePerDivData.Value = (yStop - yStart) / 10;
        }

        /// <summary>
        /// Draws the trace as bars rather than a line.
        /// </summary>
        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Bar;
        }
        /// <summary>
        /// The list at TraceIndex is read from the array named by TraceName. An empty list returns
        /// early, so the previously drawn data stays on screen.
        /// </summary>
        protected override void UpdateResults()
        {
            var resultObject = Data.SafeGet<SAListParameterArray<double>>(GraphInfo.TraceName);
            if (resultObject[GraphInfo.TraceIndex].Value.Length == 0)
                return;

            // The whole list is passed, with its length as the last argument, before the Traces
            // change is raised.
            Traces[0].Update(resultObject[GraphInfo.TraceIndex].Value, 0, 1, resultObject[GraphInfo.TraceIndex].Value.Length);
            NotifyOfPropertyChange(() => Traces);
        }
    }
}
