using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;
namespace Xsa.Presentation.DDemod
{
    using Agilent.SA.Instrument.Shared.Utils;
    using System;
    using System.Collections.Generic;
    using System.Windows.Media;
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Dsp;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.Measurements.DDemod;
    using Xsa.Presentation.Graph;
    using Xsa.Presentation.Graphs.RenderCallbacks;

    /// <summary>
    /// Bound to IqConstellationTraceView through the View attribute. The annotation, update and
    /// marker methods expect trace slot 0 to hold the ScalableConstlnTrace that InitializeTraces
    /// inserts, and cast it back.
    /// </summary>
    [View(typeof(IqConstellationTraceView))]
    class IqConstlnTrcViewModel : DDemodTraceResultViewModelBase
    {
        /// <summary>
        /// Parameter names, converters and marker settings handed in by the creator. Every Data
        /// lookup in this class that doesn't use a fixed string goes through these names.
        /// </summary>
        protected GraphViewInfo GraphInfo { get; set; }
        /// <summary>
        /// Reference constellation states rebuilt by UpdateIqRefTrace from interleaved I/Q pairs.
        /// The setter is private, and changes are announced with NotifyOfPropertyChange so a bound
        /// view redraws.
        /// </summary>
        public ReferencePointsInfo ReferencePointCirclePositions { get; private set; }

        /// <summary>
        /// Decides in AddAxisValues whether the normalization dependency is added; only
        /// Constellation and EVMConstellation get it.
        /// </summary>
        private TraceDataType _trcDataType;
        /// <summary>
        /// Compared against TraceFormatType.Constellation to choose symbols-only drawing with one
        /// point per symbol.
        /// </summary>
        private TraceFormatType _trcFormatType;

        /// <summary>
        /// Formats marker X readouts in symbol units.
        /// </summary>
        private readonly ValueConverter _symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits, 2);
        /// <summary>
        /// Used for the Y scale and marker Y when normalization is off and the modulation format is
        /// neither FSK nor CPM FM.
        /// </summary>
        private readonly NumericConverter _voltConverter = new NumericConverter(new Units("V, mV, µV, nV"), 2);
        /// <summary>
        /// Used instead of the volt converter for FSK and CPM FM formats when normalization is off.
        /// </summary>
        private readonly NumericConverter _freqConverter = new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
 
        /// <summary>
        /// X-scale parameters looked up in Initialize from GraphInfo names; each stays null when
        /// its name is null. GetDisplayXMinPoints and GetDisplayXMaxPoints read them directly, so
        /// those names need to be set.
        /// </summary>
        internal IDoubleParameter _xScaleRefData;
        internal IDoubleParameter _xScaleWidthData;
        internal IEnumParameter _xScaleRefPosData; 

        /// <summary>
        /// Stores the graph info, trace type and trace format before calling Initialize, because
        /// Initialize and the methods it calls read all three. Passes null as the base's second
        /// argument.
        /// </summary>
        public IqConstlnTrcViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator,
            ServiceContext serviceContext, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true) :
            base(viewData, null, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            GraphInfo = graphViewInfo;
            _trcDataType = traceData;
            _trcFormatType = traceFormat;
            Initialize();
        }

        protected void Initialize()
        {
            // Assigned first because AddAxisValues and the marker setup below test MarkerAdapter
            // for null to skip marker wiring.
            MarkerAdapter = GraphInfo.MarkerAdapter;

            // Maps the base's reference level, scale-per-division and Y reference position keys to
            // the parameter names from GraphInfo.
            Initialize(ConstructValuesInfo());

            // The X parameters must be fetched before AddAxisValues, because its X-axis dependency
            // value is built from them.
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

            // InitializeTraces runs before AddAxisValues because the axis change actions read
            // Traces[0] as a ScalableConstlnTrace.
            InitializeWindowTitle();
            InitializeTraces();
            AddAxisValues();

            if (MarkerAdapter != null)
            {
                // Reports the configured marker trace type as trace 0 and any other trace number
                // as -1. ModifyAction shows the marker readout only for trace number 0.
                MarkerAdapter.TraceNumberConverter = n => n == (int)GraphInfo.MarkerTraceType ? 0 : -1;
                SetMarkerXAnnotation();
            }

            // Added last, linear by default. The YAxisType property reads it back from Values
            // under the same key.
            var yAxisType = new LocalEnumValue<YAxisScaleType>("YAxisScaleType") {Value = YAxisScaleType.Linear};
            AddValue(yAxisType);
        }

        public LocalEnumValue<YAxisScaleType> YAxisType
        {
            get { return (LocalEnumValue<YAxisScaleType>)Values["YAxisScaleType"]; }
        }

        /// <summary>
        /// Only the three Y-axis keys are mapped here; the X-axis parameters are held in the
        /// _xScale fields instead.
        /// </summary>
        protected ValuesInfo ConstructValuesInfo()
        {
            return new ValuesInfo
                       {
                           KeyMap =
									   {
                                          {"ReferenceLevel", GraphInfo.YRef},
                                          {"ScalePerDivision", GraphInfo.YScalePerDiv},
                                          {"YRefPosition", GraphInfo.YRefPos}
                                       }
                       };
        }

        /// <summary>
        /// Refreshes the reference level and scale annotations each time the view is activated,
        /// after the base activation.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            UpdateScaleAnnotations();
        }

        /// <summary>
        /// The title is computed lazily from GraphTitle, and Name shares the same delegate.
        /// </summary>
        protected void InitializeWindowTitle()
        {
            WindowTitle.LabelFunc = () => GetWindowTitle(GraphInfo.GraphTitle);
            Name.GetFunction = WindowTitle.LabelFunc;
        }

        /// <summary>
        /// Replaces the title function with one that captures the new title, then raises the
        /// WindowTitle change so the view re-reads it. Name keeps the delegate set in
        /// InitializeWindowTitle.
        /// </summary>
        public void UpdateWindowTitle(string title)
        {
            WindowTitle.LabelFunc = () => GetWindowTitle(title);
            NotifyOfPropertyChange("WindowTitle");
        }

        /// <summary>
        /// Left and right X annotation strings. AddAxisValues adds them, and GetXAxisLeftAnnot and
        /// GetXAxisRightAnnot fill them.
        /// </summary>
        public LocalStringValue XLeftRow1Value
        {
            get { return (LocalStringValue)Values["XLeftRow1Value"]; }
        }

        public LocalStringValue XRightRow1Value
        {
            get { return (LocalStringValue)Values["XRightRow1Value"]; }
        }

        /// <summary>
        /// Swaps the base's first trace for a ScalableConstlnTrace drawn with ZIndex 1, so slot 0
        /// must already exist. Graticule is re-added as an Off/On boolean that defaults to off.
        /// </summary>
        protected void InitializeTraces()
        {
            Traces.RemoveAt(0);
            Traces.Insert(0, new ScalableConstlnTrace(0)
                                              {
                                                  IsVisible = true,
                                                  ZIndex = 1
                                              });
            Values.Remove("Graticule");
            AddValue(new BooleanParamValue(new BooleanParameter { Value = false }, "Graticule",BoolLabelType.OffOn));
        }

        /// <summary>
        /// Registers the annotation strings and up to three dependency values. It then seeds units
        /// and converters for the Y scale and marker Y from GraphInfo as the starting state.
        /// </summary>
        private void AddAxisValues()
        {
            AddValue(new LocalStringValue("XLeftRow1Value"));
            AddValue(new LocalStringValue("XRightRow1Value"));
            AddValue(new DependencyValue(Data, "XAxisDependencyValue", true, _xScaleRefData, _xScaleWidthData, _xScaleRefPosData)
            {
                ChangedAction = () =>
                {
                    // The redraw and annotation refresh run only when Continuous Mode is off.
                    // UpdateTraces also sets both annotations on each update it performs.
                    if (!Data.SafeGet<IBooleanParameter>("Continuous Mode").Value)
                    {
                        UpdateGraphProperties();
                        NotifyOfPropertyChange(() => Traces);
                        XLeftRow1Value.Value = GetXAxisLeftAnnot();
                        XRightRow1Value.Value = GetXAxisRightAnnot();
                    }
                }
            });
            // Same action as the X-axis dependency, triggered by the base's reference level,
            // scale-per-division and reference position parameters.
            AddValue(new DependencyValue(Data, "YAxisDependencyValue", true, _refLevelData, _scalePerDivData, _yRefPositionData)
            {
                ChangedAction = () =>
                {
                    if (!Data.SafeGet<IBooleanParameter>("Continuous Mode").Value)
                    {
                        UpdateGraphProperties();
                        NotifyOfPropertyChange(() => Traces);
                        XLeftRow1Value.Value = GetXAxisLeftAnnot();
                        XRightRow1Value.Value = GetXAxisRightAnnot();
                    }
                }
            });

            // Specify different units for I/Q or treat normalization state as different properties
            ReferenceLevel.Converter = GraphInfo.YScaleRefConverter;
            // These GraphInfo settings hold until the normalization dependency below, when
            // present, overrides them.
            ReferenceLevel.Units = GraphInfo.YScaleRefUnits;

            ScalePerDivision.Converter = GraphInfo.YScaleDivConverter;
            ScalePerDivision.Units = GraphInfo.YScaleDivUnits;

            if (MarkerAdapter != null)
            {
                InputMarkerY.Converter = GraphInfo.YScaleRefConverter;
                InputMarkerY.Units = GraphInfo.YScaleRefUnits;
            }

            // Only the constellation data types get a normalization-dependent unit switch. The key
            // includes the enum name, for example "ConstellationConstlnNormDepValue".
            if (_trcDataType == TraceDataType.Constellation ||_trcDataType== TraceDataType.EVMConstellation)
            {
                var normalizeState = Data["IqNormalizeState"] as IBooleanParameter;
                if (normalizeState != null)
                {
                    AddValue(new DependencyValue(Data, _trcDataType + "ConstlnNormDepValue",normalizeState, Data.SafeGet<IEnumParameter>("ModulationFormat"))
                                 {ChangedAction = () =>
                                 {
                                     // Normalized data is unitless, so the converters are cleared
                                     // along with the units.
                                     if (normalizeState.Value)
                                     {
                                         ReferenceLevel.Units = Units.NoUnits;
                                         ReferenceLevel.Converter = null;

                                         ScalePerDivision.Units = Units.NoUnits;
                                         ScalePerDivision.Converter = null;

                                         if (MarkerAdapter != null)
                                         {
                                             InputMarkerY.Units = Units.NoUnits;
                                             InputMarkerY.Converter = null;
                                         }
                                     }
                                     else
                                     {
                                         // FSK and CPM FM formats are shown in hertz with the
                                         // frequency converter; all other formats are shown in
                                         // volts.
                                         if (DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data))
                                         {
                                             ReferenceLevel.Units = UnitTerminations.FrequencyUnits;
                                             ReferenceLevel.Converter = _freqConverter;

                                             ScalePerDivision.Units = UnitTerminations.FrequencyUnits;
                                             ScalePerDivision.Converter = _freqConverter;

                                             if (MarkerAdapter != null)
                                             {
                                                 InputMarkerY.Units = UnitTerminations.FrequencyUnits;
                                                 InputMarkerY.Converter = _freqConverter;
                                             }
                                         }
                                         else
                                         {
                                             ReferenceLevel.Units = UnitTerminations.VoltUnits;
                                             ReferenceLevel.Converter = _voltConverter;

                                             ScalePerDivision.Units = UnitTerminations.VoltUnits;
                                             ScalePerDivision.Converter = _voltConverter;

                                             if (MarkerAdapter != null)
                                             {
                                                 InputMarkerY.Units = UnitTerminations.VoltUnits;
                                                 InputMarkerY.Converter = _voltConverter;
                                             }
                                         }
                                     }
                                 }
                             });
                }
            }
        }

        /// <summary>
        /// Formats XAxisLeft of the slot 0 trace with a unit suffix that matches the scale. The
        /// suffix is "V" when unnormalized and not FSK or CPM FM, and "Hz" when unnormalized FSK or
        /// CPM FM. There is no suffix when normalized or when IqNormalizeState is absent. Returns
        /// an empty string if slot 0 isn't a ScalableConstlnTrace.
        /// </summary>
        private string GetXAxisLeftAnnot()
        {
            if (Traces[0] != null && Traces[0] is ScalableConstlnTrace)
            {
                var xleft = ((ScalableConstlnTrace)Traces[0]).XAxisLeft;
                var normalizeState = Data["IqNormalizeState"] as IBooleanParameter;
                if (normalizeState != null)
                {
                    if (!normalizeState.Value)
                    {
                        if (!DDemodMeasUtils.IsFskFormat(Data) && !DDemodMeasUtils.IsCpmFmFormat(Data))
                        {
                            return DDemodDisplayUtils.DisplayString(xleft, 4) + "V";
                        }
                        else
                        {
                            return DDemodDisplayUtils.DisplayString(xleft, 4) + "Hz";
                        }
                    }
                    return DDemodDisplayUtils.DisplayString(xleft, 4);
                }
                else
                {
                    return DDemodDisplayUtils.DisplayString(xleft, 4);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Mirrors GetXAxisLeftAnnot for XAxisRight, with the same suffix rules.
        /// </summary>
        private string GetXAxisRightAnnot()
        {
            if (Traces[0] != null && Traces[0] is ScalableConstlnTrace)
            {
                var xright = ((ScalableConstlnTrace)Traces[0]).XAxisRight;
                var normalizeState = Data["IqNormalizeState"] as IBooleanParameter;
                if (normalizeState != null)
                {
                    if (!normalizeState.Value)
                    {
                        if (!DDemodMeasUtils.IsFskFormat(Data) && !DDemodMeasUtils.IsCpmFmFormat(Data))
                        {
                            return DDemodDisplayUtils.DisplayString(xright, 4) + "V";
                        }
                        else
                        {
                            return DDemodDisplayUtils.DisplayString(xright, 4) + "Hz";
                        }
                    }
                    return DDemodDisplayUtils.DisplayString(xright, 4);
                }
                else
                {
                    return DDemodDisplayUtils.DisplayString(xright, 4);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Both limits are in trace points, not symbols: symbol positions from the X scale
        /// multiplied by PointsPerSymbol.
        /// </summary>
        protected override double GetXAxisMax()
        {
            return GetDisplayXMaxPoints();
        }

        protected override double GetXAxisMin()
        {
            return GetDisplayXMinPoints();
        }

        private double GetXRefValue()
        {
            return _xScaleRefData.Value;
        }

        private double GetXScaleWidth()
        {
            return _xScaleWidthData.Value;
        }

        private XRefPosition GetXRefPosition()
        {
            return (XRefPosition)_xScaleRefPosData.Value;
        }

        private int GetPointsPerSymbol()
        {
            return Data.SafeGet<IIntParameter>("PointsPerSymbol").Value;
        }

        /// <summary>
        /// Window start in points. Example with reference 10 symbols, width 20 and 5 points per
        /// symbol: Left gives 50, Center gives (10 - 10) * 5 = 0, and Right gives (10 - 20) * 5 =
        /// -50. Unlisted positions use the Left formula.
        /// </summary>
        private double GetDisplayXMinPoints()
        {
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                default:
                    return GetXRefValue() * GetPointsPerSymbol();
#pragma warning disable
                case XRefPosition.Center:
                    return (GetXRefValue() - GetXScaleWidth() / 2) * GetPointsPerSymbol();
#pragma warning restore
                case XRefPosition.Right:
                    return (GetXRefValue() - GetXScaleWidth()) * GetPointsPerSymbol();
            }
        }

        /// <summary>
        /// Window end in points, paired with the minimum. With reference 10, width 20 and 5 points
        /// per symbol, Left gives 150, Center 100 and Right 50. In every case the span is width
        /// times points per symbol.
        /// </summary>
        private double GetDisplayXMaxPoints()
        {
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                default:
                    return (GetXRefValue() + GetXScaleWidth()) * GetPointsPerSymbol();
#pragma warning disable
                case XRefPosition.Center:
                    return (GetXRefValue() + GetXScaleWidth() / 2) * GetPointsPerSymbol();
#pragma warning restore
                case XRefPosition.Right:
                    return GetXRefValue() * GetPointsPerSymbol();
            }
        }

        /// <summary>
        /// Makes the bound scale values raise change again so the annotations redraw with the
        /// current units.
        /// </summary>
        private void UpdateScaleAnnotations()
        {
            ReferenceLevel.NotifyChange();
            ScalePerDivision.NotifyChange();
        }

        /// <summary>
        /// With other formats IsOnlySymbols is false and the trace uses the computed points per
        /// symbol.
        /// </summary>
        private bool IsConstellationFormat()
        {
            return _trcFormatType == TraceFormatType.Constellation;
        }

        protected override void UpdateTraces()
        {
            var status = Measurement.GetInterface<IDDemodMeasInfoProvider>();
            bool updatetrace = status.GetStatusForUpdate();
            if (updatetrace)
            {
                var isConstellationFormat = IsConstellationFormat();
                var symbolType = SymbolDrawType.CircleSolid;
                var symbolColor = Colors.Blue;
                int shapeSize = 1;
                int dataArraySize;
                const double xPositionDelta = 1;

                // Starts at the measurement's points per symbol. The decision-data branch
                // overrides it with 1, and the CPM FM 1.25 non-constellation case halves it.
                short numElemPerXPosition = (short)GetPointsPerSymbol();
                var interpolation = Data.SafeGet<IBooleanParameter>("Interpolation").Value;
                var modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");
                SpannedArray<float> xPoints = null;
                SpannedArray<float> yPoints = null;

                if (interpolation)
                {
                    var normalizeState = Data.SafeGet<IBooleanParameter>("IqNormalizeState");
                    if (normalizeState.Value)
                    {
                        ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(GraphInfo.INormalizedTraceName).Value, ref xPoints);
                        ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(GraphInfo.QNormalizedTraceName).Value, ref yPoints);
                        dataArraySize = Data.SafeGet<SAListParameter<float>>(GraphInfo.INormalizedTraceName).Value.Length;
                    }
                    else
                    {
                        ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(GraphInfo.ITraceName).Value, ref xPoints);
                        ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(GraphInfo.QTraceName).Value, ref yPoints);
                        dataArraySize = Data.SafeGet<SAListParameter<float>>(GraphInfo.ITraceName).Value.Length;
                    } 
#pragma warning disable
                    // Integer halving, so 10 points per symbol becomes 5 and 5 becomes 2. It
                    // applies only to non-constellation formats with either CPM FM 1.25 modulation
                    // format.
                    if (!isConstellationFormat && ((ModulationFormat)modFormat.Value == ModulationFormat.CpmFm1_25 || (ModulationFormat)modFormat.Value == ModulationFormat.CpmFm1_25_SYM1))
                    {
                        numElemPerXPosition = (short)(numElemPerXPosition / 2);
                    }
#pragma warning restore
                }
                else // don't show interpolated
                {
                    ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>("ResIDecisionDataV").Value, ref xPoints);
                    ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>("ResQDecisionDataV").Value, ref yPoints);
                    dataArraySize = Data.SafeGet<SAListParameter<float>>("ResIDecisionDataV").Value.Length;
                    numElemPerXPosition = 1;
                }

                if (xPoints.Length == yPoints.Length && xPoints.Length >= dataArraySize && dataArraySize > 0)
                {
                    var trace = (ScalableConstlnTrace)Traces[0];
                    // xRight is the window end clamped to [0, dataArraySize], and xLeft is the
                    // window start clamped to at least 0. Example with 100 points: window 50..150
                    // gives xLeft 50 and xRight 100, and window -50..50 gives xLeft 0 and xRight
                    // 50.
                    var xRight = ((int)GetDisplayXMaxPoints() > 0) ? (int)Math.Min(GetDisplayXMaxPoints(), dataArraySize) : 0;
                    var xLeft = ((int)GetDisplayXMinPoints() > 0) ? (int)GetDisplayXMinPoints() : 0;
                    // Hides the trace when the window ends at or before point 0 or starts past
                    // dataArraySize times points per symbol.
                    if (xRight <= 0 || xLeft > (dataArraySize * GetPointsPerSymbol()))
                    {
                        trace.IsVisible = false;
                    }
                    else
                    {
                        trace.IsVisible = true;

                        trace.IsOnlySymbols = isConstellationFormat;
                        trace.SymbolType = symbolType;
                        trace.SymbolColor = symbolColor;
                        trace.ShapeSize = shapeSize;
                        // Constellation format draws one point per symbol position; other formats
                        // use the possibly halved count.
                        trace.PointsPerSymbol = IsConstellationFormat() ? (short)1 : numElemPerXPosition;
                        trace.XPointsPerSymbol = IsConstellationFormat() ? (short)1 : numElemPerXPosition;
                        // Update receives xRight as its point limit. XStart and XDelta are set
                        // after it, with a step of one per point.
                        trace.Update(xPoints, yPoints, xRight, dataArraySize);
                        trace.XStart = xLeft;
                        trace.XDelta = xPositionDelta;
                    }
                }
                UpdateIqRefTrace();
                XLeftRow1Value.Value = GetXAxisLeftAnnot();
                XRightRow1Value.Value = GetXAxisRightAnnot();
            }
        }

        /// <summary>
        /// ResIqModulationMapDataV holds interleaved I,Q pairs, so 8 values give 4 states at
        /// (v0,v1), (v2,v3), (v4,v5) and (v6,v7). An odd trailing value is dropped by the integer
        /// division, and nothing changes if the parameter is missing.
        /// </summary>
        private void UpdateIqRefTrace()
        {
            var iqModRefData = Data.SafeGet<SAListParameter<float>>("ResIqModulationMapDataV");
            if (iqModRefData != null)
            {
                int noSymbols = ((ListValue)iqModRefData.Value).Length / 2;
                double[] xPoints = new double[noSymbols];
                double[] yPoints = new double[noSymbols];
                for (int i = 0; i < noSymbols; i++)
                {
                    xPoints[i] = Convert.ToDouble(iqModRefData.Value[2 * i]);
                    yPoints[i] = Convert.ToDouble(iqModRefData.Value[2 * i + 1]);
                }
                ReferencePointCirclePositions = new ReferencePointsInfo(
                    xPoints, yPoints, false, 5, 0, 0);

                var DemodStateSizeEnable = Data.SafeGet<IBooleanParameter>("DemodStateSizeEnable");
                ReferencePointCirclePositions.PointSizeEnable = DemodStateSizeEnable.Value;

                var DemodStateSize = Data.SafeGet<IDoubleParameter>("DemodStateSize");
                // DemodStateSize is a percentage, so 50 becomes 0.5.
                ReferencePointCirclePositions.PointSizePercent = DemodStateSize.Value/100;

                var DemodStateShape = Data.SafeGet<IEnumParameter>("DemodStateShape");
                // Shapes other than these three leave StateType as the ReferencePointsInfo
                // constructor set it.
                switch ((StateShape)DemodStateShape.Value)
                {
                    case StateShape.Triangle:
                        ReferencePointCirclePositions.StateType = StateType.Triangle;
                        break;
                    case StateShape.Square:
                        ReferencePointCirclePositions.StateType = StateType.Square;
                        break;
                    case StateShape.Circle:
                        ReferencePointCirclePositions.StateType = StateType.Circle;
                        break;
                }


                NotifyOfPropertyChange(() => ReferencePointCirclePositions);
            }
        }

        /// <summary>
        /// Marker X is shown in symbols using the symbol converter. ModifyAction swaps in the
        /// selected marker's X parameter whenever the selection, mode, display enable or trace
        /// number changes.
        /// </summary>
        protected void SetMarkerXAnnotation()
        {
            InputMarkerX.Converter = _symbolConverter;
            InputMarkerX.Units = UnitTerminations.SymbolsUnits;
            
            InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction,
				Data[MarkerAdapter.Keys.SelectedMarker],
                Data[MarkerAdapter.Keys.Mode],
                Data["DisplayEnable"],
                Data[MarkerAdapter.Keys.TraceNumber]);

            // Selected marker numbers are 1-based, hence the minus one when indexing the X
            // parameter array.
            MarkerX.GetFunction = () => _symbolConverter.ConvertToString(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[MarkerAdapter.GetSelectedNumber() - 1].Value, ValueConverterCulture.Invariant);
        }

        /// <summary>
        /// Leaves the value untouched while the display is disabled. Otherwise the readout is shown
        /// only for an enabled marker on trace 0, as remapped by TraceNumberConverter. The label is
        /// delta time or time, depending on the marker mode.
        /// </summary>
        private void ModifyAction(ParamValue pv)
        {
            if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
            {
                return;
            }
            var index = MarkerAdapter.GetSelectedNumber()-1;
            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[index]);
            pv.IsVisible = MarkerAdapter.GetState(index) && MarkerAdapter.GetTraceNumber(index) == 0;
            pv.NotifyChange();
            pv.LabelFunc =  MarkerInfo.IsDelta(MarkerAdapter.GetMode(index) ) ?
                new Func<string>(SoftpanelResources.Methods.MarkerDeltaTime) : SoftpanelResources.Methods.MarkerTime;
        }

        /// <summary>
        /// X range requests from the base are not applied; the visible range comes from the X scale
        /// parameters through GetXAxisMin and GetXAxisMax.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            //Empty on purpose
        }

        /// <summary>
        /// Finds the buffered point nearest the clicked I/Q position by squared distance, keeping
        /// the first point on ties, and converts its index to symbols. Example: nearest index 23
        /// with 5 points per symbol puts the marker at 4.6. With no points, retvalue stays -1 and
        /// the marker is not moved.
        /// </summary>
        protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            var xPoints = (float[])Traces[0].BufferArrayX;
            var yPoints = (float[])Traces[0].BufferArrayY;
            double min = double.MaxValue;
            double retvalue = -1;
            int dataArraySize = Traces[0].TotalNumberOfPoints;
            for (int i = 0; i < dataArraySize; i++)
            {
                var r = i;
                double d = Math.Pow((xPoints[r] - xValue), 2) + Math.Pow((yPoints[r] - yValue), 2);
                if (d < min)
                {
                    min = d;
                    retvalue = i;
                }
            }

            var pointsPerSymbol = Data.SafeGet<IIntParameter>("PointsPerSymbol").Value;
            var finalMarkerx = retvalue / pointsPerSymbol;
            if (retvalue >= 0)
            {
                MarkerAdapter.SetX(markerIndex, finalMarkerx);
            }
        }

        /// <summary>
        /// Per-graph settings filled in by the creator. The string members are parameter keys into
        /// Data, and the Units and converter pairs seed the Y scale and marker Y formatting.
        /// MarkerTraceType picks the trace that markers map to trace 0.
        /// </summary>
        internal class GraphViewInfo
        {
            internal string ResultName { get; set; }
            internal string GraphTitle { get; set; }
            internal string ITraceName { get; set; }
            internal string QTraceName { get; set; }
            internal string INormalizedTraceName { get; set; }
            internal string QNormalizedTraceName { get; set; }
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
            internal MarkerAdapter MarkerAdapter { get; set; }
            internal MarkerTrace MarkerTraceType { get; set; }
        }
    }
}
