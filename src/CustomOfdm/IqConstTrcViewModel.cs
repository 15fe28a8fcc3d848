using Agilent.SA.Instrument.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Xsa.Presentation.DDemod;
using Agilent.SA.Graph.DrawEngine.Wpf;
using System.Windows.Media;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(IqConstellationTraceView))]
    internal class IqConstTrcViewModel : DemodTraceResultViewModelBase
    {
        #region Properties

        // Graph view info which can be initialized and obtained.
        protected GraphViewInfo GraphInfo { get; set; }

        /// <summary>
        /// Gets the reference point information to be used by the IQ constellation graph.
        /// </summary>
        public ReferencePointsInfo ReferencePointCirclePositions { get; private set; }

        #endregion Properties

        #region Private Variables

        // Symbol value conversion
        private ValueConverter _symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits, 2);

        // Volt value conversion
        private NumericConverter _voltConverter = new NumericConverter(new Units("V, mV, µV, nV"), 2);

        /// <summary>
        /// Scale and normalization parameters are fetched from Data by the keys in GraphInfo. Each
        /// stays null when its key is null. Initialize fills them before AddAxisValues passes them
        /// to the dependency values, so this order must be kept.
        /// </summary>
        internal IDoubleParameter _xScaleRefData;
        internal IDoubleParameter _xScaleWidthData;
        internal IEnumParameter _xScaleRefPosData;
        internal IBooleanParameter _iqNormalizeState;

        #endregion Private Variables

        #region Constructor Destructor And Initialize

        /// <summary>
        /// Constructor
        /// </summary>
        public IqConstTrcViewModel(
            GraphViewInfo graphViewInfo,
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext,
            bool isCascadingResultMenu = true)
            : base(viewData, null, parent, locator, serviceContext)
        {
            // Stored before Initialize, because almost every setup step reads keys, converters, or
            // the title from it.
            GraphInfo = graphViewInfo;

            // Initialize runs only when the object is exactly this type. A derived type is left to
            // call Initialize itself, after its own constructor has set up whatever Initialize
            // depends on.
            if (this.GetType() == typeof(IqConstTrcViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // The marker adapter is cleared before the base Initialize runs with the Y-scale key
            // map.
            MarkerAdapter = null;

            // ConstructValuesInfo adds the Y-scale parameters to Data and maps the ReferenceLevel,
            // ScalePerDivision and YRefPosition bindings to them.
            Initialize(ConstructValuesInfo());

            if (GraphInfo.XRef != null)
            {
                _xScaleRefData = Data.SafeGet<IDoubleParameter>(GraphInfo.XRef);
            }
            if (GraphInfo.XScaleWidth != null)
            {
                _xScaleWidthData = Data.SafeGet<IDoubleParameter>(GraphInfo.XScaleWidth);
            }
            if (GraphInfo.XRefPos != null)
            {
                _xScaleRefPosData = Data.SafeGet<IEnumParameter>(GraphInfo.XRefPos);
            }
            if (GraphInfo.IqNormalizeState != null)
            {
                _iqNormalizeState = Data.SafeGet<IBooleanParameter>(GraphInfo.IqNormalizeState);
            }

            InitializeWindowTitle();

            InitializeTraces();

            AddAxisValues();

            // Unit switching for normalized I/Q is only wired up when the graph supplies a
            // normalize-state key and the parameter was found.
            if (_iqNormalizeState != null)
            {
                AddNormalizeStateDepValue();
            }

            // Set annotation for marker
            SetMarkerXAnnotation();

            // Initialize YAxisScaleType value
            LocalEnumValue<YAxisScaleType> yAxisScaleType = new LocalEnumValue<YAxisScaleType>("YAxisScaleType");
            // The constellation always starts on a linear Y scale. It is stored under the key that
            // YAxisType reads back.
            yAxisScaleType.Value = YAxisScaleType.Linear;
            AddValue(yAxisScaleType);
        }

        public LocalEnumValue<YAxisScaleType> YAxisType
        {
            get
            {
                return (LocalEnumValue<YAxisScaleType>)Values["YAxisScaleType"];
            }
        }

        protected ValuesInfo ConstructValuesInfo()
        {
            // Builds the Y-scale bindings: reference level 0, scale 0.4 per division, and
            // reference position at fifty percent.
            ValuesInfo valuesInfo = new ValuesInfo();

            // A flex ofdm value that holds the custom ofdm flex ofdm reference level cannot be used in its place
            // because the proper units for its use do not exist in flex ofdm (a NarrowRange does not stack on top of the
            // AggregateFlexOfdm).

            // Construct this reference level setting (a fixed value until it must become adjustable via breakpoints.)
            DoubleParameter refLevel = new Keysight.SA.Data.DoubleParameter();
            refLevel.Value = 0;
            refLevel.Key = "CustomOfdmYRefLvl";

            DoubleParameter scalePerDiv = new Keysight.SA.Data.DoubleParameter();
            scalePerDiv.Key = "CustomOfdmYScalePerDiv";
            scalePerDiv.Value = 0.4;
            scalePerDiv.DefaultValue = 0.4;

            EnumParameter refPosition = new Keysight.SA.Data.EnumParameter(typeof(YRefPosition), true, null);
            refPosition.Key = "CustomOfdmYRefPosition";
            refPosition.DefaultValue = YRefPosition.FiftyPercent;
            refPosition.Value = YRefPosition.FiftyPercent;

            // Only the reference-level key is checked. If a previous instance already added it,
            // none of the three new parameters are added. The key map below still points at the
            // same keys, so the bindings resolve to the existing entries and keep their values.
            if (!Data.Contains("CustomOfdmYRefLvl"))
            {
                Data.Add(refLevel.Key, refLevel);
                Data.Add(scalePerDiv.Key, scalePerDiv);
                Data.Add(refPosition.Key, refPosition);
            }

            // Set bindings
            valuesInfo.KeyMap.Add("ReferenceLevel", refLevel.Key);
            valuesInfo.KeyMap.Add("ScalePerDivision", scalePerDiv.Key);
            valuesInfo.KeyMap.Add("YRefPosition", refPosition.Key);

            return valuesInfo;
        }

        protected override void Activated(object view)
        {
            // After the base activation, the reference-level and scale annotations are pushed
            // again so the view shows their current text.
            base.Activated(view);
            UpdateScaleAnnotations();
        }

        protected void InitializeWindowTitle()
        {
            // The lambda is stored, not evaluated, so the title is built from GraphTitle each time
            // the label is read. Name reads through the same delegate.
            WindowTitle.LabelFunc = () => GetWindowTitle(GraphInfo.GraphTitle);
            Name.GetFunction = WindowTitle.LabelFunc;
        }

        public void UpdateWindowTitle(string title)
        {
            // Replaces the title delegate with one that captures the given text, then raises
            // WindowTitle so bound views re-read it.
            WindowTitle.LabelFunc = () => GetWindowTitle(title);
            NotifyOfPropertyChange("WindowTitle");
        }

        protected void InitializeTraces()
        {
            // This is the only trace, at index 0. The annotation getters, UpdateResults and
            // SetMarkerPositionOverride all read Traces[0] and cast it to ScalableConstlnTrace.
            Traces.Add(new ScalableConstlnTrace(0) { IsVisible = true, ZIndex = 1 });

            // Remove Graticule setting
            Values.Remove("Graticule");

            // Initialize Graticule value
            AddValue(new BooleanParamValue(new BooleanParameter { Value = false }, "Graticule", BoolLabelType.OffOn));
        }

        /// <summary>
        /// Adds the two X-axis annotation strings and two dependency values, one watching the
        /// X-scale parameters and one watching the Y-scale parameters. Each redraws the graph
        /// properties and annotations when a watched parameter changes.
        /// </summary>
        private void AddAxisValues()
        {
            // X Axis Text
            AddValue(new LocalStringValue("XLeftRow1Value"));
            AddValue(new LocalStringValue("XRightRow1Value"));

            // X Axis Depedency Parameter
            AddValue(new DependencyValue(
                Data,
                "XAxisDependencyValue",
                true,
                _xScaleRefData, _xScaleWidthData, _xScaleRefPosData)
            {
                ChangedAction = () =>
                {
                    // skip update for the 2nd graph's change notification when isContinuousSweepMode is true
                    if (Data.SafeGet<IBooleanParameter>("Continuous Mode").Value == false)
                    {
                        // Only reached when the Continuous Mode parameter is false. While it is
                        // true, scale changes redraw nothing here and wait for the next
                        // UpdateResults.
                        UpdateGraphProperties();
                        NotifyOfPropertyChange(() => Traces);
                        XLeftRow1Value.Value = GetXAxisLeftAnnot();
                        XRightRow1Value.Value = GetXAxisRightAnnot();
                    }
                }
            });

            // Y Axis Dependency Parameter
            AddValue(new DependencyValue(
                Data,
                "YAxisDependencyValue",
                true,
                _refLevelData, _scalePerDivData, _yRefPositionData)
            {
                ChangedAction = () =>
                {
                    // skip update for the 2nd graph's change notification when isContinuousSweepMode is true
                    if (Data.SafeGet<IBooleanParameter>("Continuous Mode").Value == false)
                    {
                        // The Y dependency does the same work as the X one. It recomputes graph
                        // properties, raises Traces, and rewrites both X annotations, because the
                        // Y scale also changes what the trace shows.
                        UpdateGraphProperties();
                        NotifyOfPropertyChange(() => Traces);
                        XLeftRow1Value.Value = GetXAxisLeftAnnot();
                        XRightRow1Value.Value = GetXAxisRightAnnot();
                    }
                }
            });

            // Update converters based on graph specific data
            ReferenceLevel.Converter = GraphInfo.YScaleRefConverter;
            // The Y units and converters start from GraphInfo. If the normalize dependency fires
            // later, it overrides them with unitless or volt settings.
            ReferenceLevel.Units = GraphInfo.YScaleRefUnits;

            ScalePerDivision.Converter = GraphInfo.YScaleDivConverter;
            ScalePerDivision.Units = GraphInfo.YScaleDivUnits;
        }

        private void AddNormalizeStateDepValue()
        {
            this.AddValue(
                new DependencyValue(
                    this.Data,
                    "IqNormDepValue",
                    _iqNormalizeState)
                {
                    ChangedAction = () =>
                    {
                        // Normalized I/Q has no physical unit, so the reference level, the scale
                        // per division and the marker Y readout drop both units and converter.
                        // Otherwise all three show volts through the shared two-digit volt
                        // converter.
                        if (_iqNormalizeState.Value == true)
                        {
                            ReferenceLevel.Units = Units.NoUnits;
                            ReferenceLevel.Converter = null;
                            ScalePerDivision.Units = Units.NoUnits;
                            ScalePerDivision.Converter = null;
                            InputMarkerY.Units = Units.NoUnits;
                            InputMarkerY.Converter = null;
                        }
                        else
                        {
                            ReferenceLevel.Units = UnitTerminations.VoltUnits;
                            ReferenceLevel.Converter = _voltConverter;
                            ScalePerDivision.Units = UnitTerminations.VoltUnits;
                            ScalePerDivision.Converter = _voltConverter;
                            InputMarkerY.Units = UnitTerminations.VoltUnits;
                            InputMarkerY.Converter = _voltConverter;
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Get left annotation without newlines
        /// </summary>
        private string GetXAxisLeftAnnot()
        {
            // Generate string from left annotation data
            if (Traces[0] != null && Traces[0] is ScalableConstlnTrace)
            {
                // XAxisLeft is read from the trace and formatted to 4 digits.
                var xAxisLeft = ((ScalableConstlnTrace)Traces[0]).XAxisLeft;   // unit: Volt
                // when IqNormalizeState parameter is there, we use IqNormalizeState to determine Xaxis units or not
                if (_iqNormalizeState != null)
                {
                    // The suffix follows the normalize state. When normalization is off, a "V" is
                    // appended; when it is on, the bare number is shown. Without a normalize
                    // parameter the bare number is always used.
                    var display = _iqNormalizeState.Value == false
                                ? DDemodDisplayUtils.DisplayString(xAxisLeft, 4) + "V"   // mVolt
                                : DDemodDisplayUtils.DisplayString(xAxisLeft, 4);        // No Units
                    return display;
                }
                else
                {
                    var display = DDemodDisplayUtils.DisplayString(xAxisLeft, 4);   // No Units
                    return display;
                }
            }
            else return string.Empty;
        }

        /// <summary>
        /// Get right annotation without newlines
        /// </summary>
        private string GetXAxisRightAnnot()
        {
            // Generate string from right annotation data
            if (Traces[0] != null && Traces[0] is ScalableConstlnTrace)
            {
                // Mirrors GetXAxisLeftAnnot for the right edge. The text is empty unless trace 0
                // is a ScalableConstlnTrace.
                var xAxisRight = ((ScalableConstlnTrace)Traces[0]).XAxisRight;   // unit: Volt
                // when IqNormalizeState parameter is there, we use IqNormalizeState to determine Xaxis units or not
                if (_iqNormalizeState != null)
                {
                    var display = _iqNormalizeState.Value == false
                                ? DDemodDisplayUtils.DisplayString(xAxisRight, 4) + "V"   // mVolt
                                : DDemodDisplayUtils.DisplayString(xAxisRight, 4);        // No Units
                    return display;
                }
                else
                {
                    var display = DDemodDisplayUtils.DisplayString(xAxisRight, 4);   // No Units
                    return display;
                }
            }
            else return string.Empty;
        }

        // X Axis Annotations
        public LocalStringValue XLeftRow1Value
        {
            get
            {
                // Valid only after AddAxisValues has registered the "XLeftRow1Value" entry.
                return (LocalStringValue)Values["XLeftRow1Value"];
            }
        }

        public LocalStringValue XRightRow1Value
        {
            get
            {
                return (LocalStringValue)Values["XRightRow1Value"];
            }
        }

        #endregion Constructor Destructor And Initialize

        #region Graph Information

        /// <summary>
        /// The end point of the graph.
        /// </summary>
        protected override double GetXAxisMax()
        {
            // Both axis limits come from the same point calculation that UpdateResults uses to
            // clip the symbols.
            return GetDisplayXMaxPoints();
        }

        /// <summary>
        /// The starting point of the graph.
        /// </summary>
        protected override double GetXAxisMin()
        {
            return GetDisplayXMinPoints();
        }

        private double GetXRefValue()
        {
            return 0.0;
        }

        private double GetXScaleWidth()
        {
            // The carrier index picks which flex OFDM parameter set to read. For example, 0
            // selects "DemodFlexOfdmParamSet0".
            var preselectedCc = (int)_selectedCc.Value;

            var FlexOfdmParamSet = (IDataDictionary)Data["DemodFlexOfdmParamSet" + preselectedCc];

            var fftLen = FlexOfdmParamSet.SafeGetValue<int>("DemodFlexOfdmFFTLen");
            var gsl = FlexOfdmParamSet.SafeGetValue<int>("DemodFlexOfdmGuardSubcarsLower");
            var gsh = FlexOfdmParamSet.SafeGetValue<int>("DemodFlexOfdmGuardSubcarsUpper");
            var delta = FlexOfdmParamSet.SafeGetValue<int>("DemodFlexOfdmMeasInt");

            // Width is the FFT length minus the lower and upper guard subcarriers, times the
            // measurement interval. For example, FFT length 64, guards 6 and 5, interval 1 gives
            // (64 - 6 - 5) * 1 = 53.
            return (fftLen - gsl - gsh) * delta;
        }

        private XRefPosition GetXRefPosition()
        {
            // Fixed at Left, so the Left case is the one taken in both the min and max
            // calculations below.
            return XRefPosition.Left;
        }

        private int GetPointsPerSymbol()
        {
            return 1; // for the constellation graph
        }

        private double GetDisplayXMinPoints()
        {
            // With the Left position, the reference value 0 and one point per symbol, the minimum
            // is 0 * 1 = 0.
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                    return GetXRefValue() * GetPointsPerSymbol();
                case XRefPosition.Center:
                    return (GetXRefValue() - GetXScaleWidth() / 2.0) * GetPointsPerSymbol();
                case XRefPosition.Right:
                    return (GetXRefValue() - GetXScaleWidth()) * GetPointsPerSymbol();
                default:
                    return GetXRefValue() * GetPointsPerSymbol();
            }
        }

        private double GetDisplayXMaxPoints()
        {
            // With the Left position, a width of 53 gives a maximum of (0 + 53) * 1 = 53.
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                    return (GetXRefValue() + GetXScaleWidth()) * GetPointsPerSymbol();
                case XRefPosition.Center:
                    return (GetXRefValue() + GetXScaleWidth() / 2.0) * GetPointsPerSymbol();
                case XRefPosition.Right:
                    return GetXRefValue() * GetPointsPerSymbol();
                default:
                    return (GetXRefValue() + GetXScaleWidth()) * GetPointsPerSymbol();
            }
        }

        #endregion Graph Information

        #region Update

        private void UpdateScaleAnnotations()
        {
            ReferenceLevel.NotifyChange();
            ScalePerDivision.NotifyChange();
        }

        protected override void UpdateResults()
        {
            // Each update restyles the trace as 1-pixel blue squares with no connecting lines.
            // XDelta stays 1, one unit per symbol.
            SymbolDrawType symbolType = SymbolDrawType.Square;
            Color symbolColor = Colors.Blue;
            int shapeSize = 1;

            int pointCount = 0;
            double delta = 1;

            SpannedArray<float> iArray = null;
            SpannedArray<float> qArray = null;

            ListValueUtil.Copy(_resultDic.SafeGet<SAListParameter<float>>(GraphInfo.ITraceName).Value, ref iArray);
            ListValueUtil.Copy(_resultDic.SafeGet<SAListParameter<float>>(GraphInfo.QTraceName).Value, ref qArray);
            pointCount = _resultDic.SafeGet<SAListParameter<float>>(GraphInfo.ITraceName).Value.Length;

            if (iArray.Length == qArray.Length && iArray.Length >= pointCount)
            {
                ScalableConstlnTrace constTrace = (ScalableConstlnTrace)Traces[0];

                // The end is clipped to the points available. For example, a scale maximum of 53
                // with 40 points gives min(53, 40) = 40. A non-positive maximum gives 0, which
                // hides the trace.
                int endPoints = (int)GetDisplayXMaxPoints() > 0
                                    ? (int)(Math.Min(GetDisplayXMaxPoints(), pointCount))
                                    : 0;

                // A negative start is clamped to 0. With the fixed Left position and reference 0,
                // the start is 0.
                int startPoints = (int)GetDisplayXMinPoints() > 0
                                    ? (int)GetDisplayXMinPoints()
                                    : 0;

                // The trace is hidden when nothing lies inside the X range: either the end is 0,
                // or the start is past the last point.
                if (endPoints <= 0 || startPoints > (pointCount * GetPointsPerSymbol()))
                {
                    constTrace.IsVisible = false;
                }
                else
                {
                    constTrace.IsVisible = true;
                    constTrace.IsOnlySymbols = true;
                    constTrace.SymbolType = symbolType;
                    constTrace.SymbolColor = symbolColor;
                    constTrace.ShapeSize = shapeSize;
                    constTrace.PointsPerSymbol = (short)GetPointsPerSymbol();
                    constTrace.XPointsPerSymbol = (short)GetPointsPerSymbol();

                    // Update traces with series
                    constTrace.Update(iArray, qArray, endPoints, pointCount);

                    // Since the waveform data being returned from the Procedural is cut off at the beginning and end to
                    // fit the size of the X scale being used, the graph needs to have its X offset corrected to fit. The
                    // delta is recorded, and then used, again, with the start time to get the true X start time.
                    constTrace.XStart = startPoints;
                    // XStart moves the plotted data to the range start, and XDelta spaces the
                    // points one unit apart.
                    constTrace.XDelta = delta;
                }
            }

            // Annotations are recomputed after Traces is raised, so they read the trace's updated
            // axis edges.
            UpdateIqRefTrace();
            NotifyOfPropertyChange(() => Traces);

            XLeftRow1Value.Value = GetXAxisLeftAnnot();
            XRightRow1Value.Value = GetXAxisRightAnnot();
        }

        private void UpdateIqRefTrace()
        {

        }

        #endregion

        #region Marker adjustment
        protected void SetMarkerXAnnotation()
        {
        }

        private void ModifyAction(ParamValue pv)
        {
            // Nothing changes while the DisplayEnable parameter is false.
            if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
            {
                return;
            }
            // The adapter's selected number counts from 1, while the marker arrays count from 0.
            int open_index = MarkerAdapter.GetSelectedNumber() - 1;

            //Change X annotation that corresponds with graph units
            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[open_index]);

            // The X readout is shown only when that marker is on and is attached to trace 0, the
            // constellation.
            pv.IsVisible = MarkerAdapter.GetState(open_index)
                            && (MarkerAdapter.GetTraceNumber(open_index) == 0);

            pv.NotifyChange();

            // Update Annotation based on type of marker: Regular Marker or Delta Marker
            pv.LabelFunc = (Xsa.Presentation.Graph.MarkerInfo.IsDelta(MarkerAdapter.GetMode(open_index)))
                            ? SoftpanelResources.Methods.MarkerDeltaTime : (Func<string>)SoftpanelResources.Methods.MarkerTime;
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            // Don't do anything, we want to keep the traces at the same place
        }

        protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            float[] iPoints = (float[])Traces[0].BufferArrayX;
            float[] qPoints = (float[])Traces[0].BufferArrayY;

            int pointsPerSymbol = GetPointsPerSymbol();

            // The symbol count is rounded up: (total - 1) / perSymbol + 1. With one point per
            // symbol and 40 points this gives 40. With 0 points it gives (0 - 1) / 1 + 1 = 0, so
            // the loop is skipped and the marker stays where it was.
            int numberOfSymbols = (Traces[0].TotalNumberOfPoints - 1) / pointsPerSymbol + 1;

            double distance = double.MaxValue;
            int closestIndex = -1;

            for (int i = 0; i < numberOfSymbols; i++)
            {
                int index = i * pointsPerSymbol;
                // Squared distance is enough here, because only the ordering matters. Strict
                // less-than keeps the first symbol when two are equally close.
                double newDist = Math.Pow(iPoints[index] - xValue, 2) + Math.Pow(qPoints[index] - yValue, 2);
                if (newDist < distance)
                {
                    distance = newDist;
                    closestIndex = i;
                }
            }

            if (closestIndex >= 0)
            {
                // The marker X is set to the symbol number, not the buffer index. These are the
                // same only while there is one point per symbol.
                MarkerAdapter.SetX(markerIndex, closestIndex);
            }
        }

        #endregion Marker adjustment

        #region Graph View Info

        /// <summary>
        /// Holds the data keys, title, and Y-axis units and converters that configure one
        /// constellation graph. A null key makes Initialize skip that parameter lookup and the
        /// feature that depends on it.
        /// </summary>
        internal class GraphViewInfo
        {
            internal string ResultName { get; set; }

            internal string GraphTitle { get; set; }

            internal string ITraceName { get; set; }

            internal string QTraceName { get; set; }

            internal string INormalizedTraceName { get; set; }

            internal string QNormalizedTraceName { get; set; }

            internal string IqNormalizeState { get; set; }

            internal MarkerTrace MarkerTraceType { get; set; }

            internal string XRef { get; set; }

            internal string XScaleWidth { get; set; }

            internal string XRefPos { get; set; }

            internal string YRef { get; set; }

            internal string YScalePerDiv { get; set; }

            internal string YRefPos { get; set; }

            internal Units YScaleRefUnits { get; set; }

            internal ValueConverter YScaleRefConverter { get; set; }

            internal Units YScaleDivUnits { get; set; }

            internal ValueConverter YScaleDivConverter { get; set; }
        }

        #endregion Graph View Info
    }
}
