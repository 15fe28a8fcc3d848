/*
 * Drives an eye-diagram trace window for digital demodulation results. A GraphViewInfo supplies
 * the data keys for the I/Q traces, scale settings and markers, and the view model binds them to
 * axis annotations, popups, context menu items and one EyeDiagramTrace. Initialize wires
 * dependency values: a change to the reference symbol, its position or the symbol interval
 * recomputes the visible point range through UpdateTraces, while a width change only updates the
 * trace's eye length. X ranges are counted in points (symbols times points per symbol), while
 * marker X values are stored in symbols. GraphInfo must be set before Initialize runs, and the
 * constructor calls Initialize only for this exact type.
 */
using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Vsa;
namespace Xsa.Presentation.DDemod;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Xsa.Presentation.Graph;

[ViewAttribute(typeof(EyeDiagramTraceView))]
internal class EyeDiagramTraceViewModel : DDemodTraceResultViewModelBase
{
    /// <summary>
    /// Most string members are keys into Data. Initialize, UpdateTraces and the X helpers look them
    /// up there. A null XRef, XScaleWidth, XRefPos or EyeTraceInterval skips that parameter's
    /// dependency, and the X annotations and popups need all four keys.
    /// </summary>
    internal class GraphViewInfo
    {
        internal string ResultName { get; set; }
        internal string GraphTitle { get; set; }
        internal string TraceIName { get; set; }
        internal string TraceQName { get; set; }
        internal string TraceNormalizedIName { get; set; }
        internal string TraceNormalizedQName { get; set; }
        internal int TraceIndex { get; set; }
        internal string PointsPerSymbol { get; set; }
        internal string DisplayLengthInSymbol { get; set; }
        internal string NormalizeState { get; set; }
        internal string EyeTraceInterval { get; set; }
        internal string WindowNameSuffix { get; set; }
        internal Units YScaleUnits { get; set; }
        internal ValueConverter YScaleConverter { get; set; }
        internal string XScaleUnit { get; set; }
        internal Func<string> MarkerXLabelFunc { get; set; }
        internal Func<string> MarkerDeltaXLabelFunc { get; set; }
        internal MarkerAdapter MeasurementMarkerAdapter { get; set; }
        internal int MarkerTraceNumber1 { get; set; }
        internal int MarkerTraceNumber2 { get; set; }
        // range setting
        internal string YRef { get; set; }
        internal string YScalePerDiv { get; set; }
        internal string YRefPos { get; set; }
        internal string XRef { get; set; }
        internal string XScaleWidth { get; set; }
        internal string XRefPos { get; set; }
    }

    /// <summary>
    /// Set in Initialize only when the matching GraphInfo key is non-null. The X annotations and
    /// the range helpers GetRefSym, GetXScaleWidth, GetRefSymPos and GetEyeTrcIntvl read these
    /// fields directly.
    /// </summary>
    internal IDoubleParameter _refSymData;
    internal IDoubleParameter _xScaleWidthData;
    internal IEnumParameter _refSymPosData;
    internal IDoubleParameter _eyeTraceIntvlData;

    private TraceDataType _trcDataType;
    /// <summary>
    /// Used for the Y axis and Y marker input when a preview trace is not normalized and the
    /// modulation format is neither FSK nor CPM/FM. _freqConverter covers those two formats.
    /// </summary>
    private NumericConverter _voltConverter =
        new NumericConverter(new Units("V, mV, µV, nV"), 2);
    private NumericConverter _freqConverter =
        new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);

    public string WindowNameSuffix { get; set; }
    public Units YScaleUnits { get; set; }
    public ValueConverter YScaleConverter { get; set; }

    protected GraphViewInfo GraphInfo { get; set; }
    /// <summary>
    /// Reads the local enum value that is registered under "YAxisScaleType" at the end of
    /// Initialize.
    /// </summary>
    public LocalEnumValue<YAxisScaleType> YAxisType => (LocalEnumValue<YAxisScaleType>)Values["YAxisScaleType"];

    public EyeDiagramTraceViewModel(
        GraphViewInfo graphViewInfo,
        IViewDataEx viewData, IViewModel parent, Locator locator,
        ServiceContext serviceContext,
        TraceDataType traceData, TraceFormatType traceFormat,
        bool isCascadingResultMenu = true)
        : base(viewData, new ValuesInfo(), parent, locator, serviceContext, traceData,
                traceFormat, isCascadingResultMenu, false)
    {
        // GraphInfo must be assigned before Initialize, since every step of Initialize reads from
        // it.
        this.GraphInfo = graphViewInfo;
        this._trcDataType = traceData;
        this.ResultName = this.GraphInfo.ResultName;
        // Derived types skip initialization here, so the constructor runs Initialize only for this
        // exact type.
        if (this.GetType() == typeof(EyeDiagramTraceViewModel))
        {
            this.Initialize();
        }
    }

    protected void Initialize()
    {
        this.WindowNameSuffix = this.GraphInfo.WindowNameSuffix;
        this.YScaleUnits = this.GraphInfo.YScaleUnits;
        this.YScaleConverter = this.GraphInfo.YScaleConverter;

        // The key map is built before base.Initialize, so the base resolves ReferenceLevel,
        // ScalePerDivision and YRefPosition from this graph's keys.
        var valuesInfo = this.ConstructValuesInfo();
        // When no adapter is given, the MarkerAdapter already held by the base is kept.
        if (this.GraphInfo.MeasurementMarkerAdapter != null)
        {
            this.MarkerAdapter = this.GraphInfo.MeasurementMarkerAdapter;
        }
        base.Initialize(valuesInfo);

        // Only markers on MarkerTraceNumber1 map to trace 0, the single eye trace; any other trace
        // number maps to -1. ModifyAction then shows the X input only for markers whose trace
        // number is 0.
        this.MarkerAdapter.TraceNumberConverter = n =>
         n == this.GraphInfo.MarkerTraceNumber1 ? 0
        : -1;

        // The reference symbol, its position and the symbol interval all change which points are
        // drawn, so each one triggers a full OnDisplayTraceRangeChanged. A width change only
        // resets the trace's EyeLength.
        if (GraphInfo.XRef != null)
        {
            _refSymData = Data.SafeGet<IDoubleParameter>(GraphInfo.XRef);
            base.AddValue(new DependencyValue(Data, "RefSymbolChanged", true, _refSymData)
            {
                ChangedAction = () => OnDisplayTraceRangeChanged()
            });
        }
        if (GraphInfo.XScaleWidth != null)
        {
            _xScaleWidthData = Data.SafeGet<IDoubleParameter>(GraphInfo.XScaleWidth);
            base.AddValue(new DependencyValue(Data, "EyeDiagramWidthChanged", true, _xScaleWidthData)
            {
                ChangedAction = () => OnEyeDiagramWidthChanged()
            });
        }
        if (GraphInfo.XRefPos != null)
        {
            _refSymPosData = Data.SafeGet<IEnumParameter>(GraphInfo.XRefPos);
            base.AddValue(new DependencyValue(Data, "RefSymbolPositionChanged", true, _refSymPosData)
            {
                ChangedAction = () => OnDisplayTraceRangeChanged()
            });
        }
        if (GraphInfo.EyeTraceInterval != null)
        {
            // This fetches the key named by GraphInfo.EyeTraceInterval.
            _eyeTraceIntvlData = Data.SafeGet<IDoubleParameter>(GraphInfo.EyeTraceInterval);

            base.AddValue(new DependencyValue(Data, "RefSymbolIntervalChanged", true, _eyeTraceIntvlData)
            {
                ChangedAction = () => OnDisplayTraceRangeChanged()
            });
        }

        // The reference level, scale per division and reference position fields are filled by
        // base.Initialize. In continuous mode nothing is redrawn here; otherwise graph properties
        // are recomputed and Traces is re-notified.
        base.AddValue(new DependencyValue(Data, "YAxisDependencyValue", true, _refLevelData,
            _scalePerDivData, _yRefPositionData)
        {
            ChangedAction = () =>
            {
                if (!Data.SafeGet<IBooleanParameter>("Continuous Mode").Value)
                {
                    UpdateGraphProperties();
                    NotifyOfPropertyChange(() => Traces);
                }
            }
        });

        // InitializeXScaleValues needs the X parameter fields fetched above. AddTraces must also
        // precede any UpdateTraces call, because UpdateTraces casts Traces[0] to EyeDiagramTrace.
        InitializeXScaleValues();
        InitializeYScaleValues();
        InitializeContextMenu();

        AddTraces();
        // The title is recomputed each time it is read, and Name shares the same delegate.
        WindowTitle.LabelFunc = () => GetWindowTitle(GraphInfo.GraphTitle);
        Name.GetFunction = WindowTitle.LabelFunc;
        // This local shadows the YAxisType property; the property later finds this value by its
        // key.
        LocalEnumValue<YAxisScaleType> YAxisType = new LocalEnumValue<YAxisScaleType>("YAxisScaleType");
        YAxisType.Value = YAxisScaleType.None;
        AddValue(YAxisType);
    }

    /// <summary>
    /// Only WindowTitle gets the new delegate. Name.GetFunction keeps the delegate assigned in
    /// Initialize, which still uses GraphInfo.GraphTitle.
    /// </summary>
    public void UpdateWindowTitle(string title)
    {
        WindowTitle.LabelFunc = () => GetWindowTitle(title);
        NotifyOfPropertyChange(() => WindowTitle);
    }

    /// <summary>
    /// Maps the base's generic axis names to this graph's parameter keys; null GraphInfo keys are
    /// stored as they are.
    /// </summary>
    protected ValuesInfo ConstructValuesInfo()
    {
        ValuesInfo info = new ValuesInfo();
        info.KeyMap.Add("ReferenceLevel", GraphInfo.YRef);
        info.KeyMap.Add("ScalePerDivision", GraphInfo.YScalePerDiv);
        info.KeyMap.Add("YRefPosition", GraphInfo.YRefPos);
        return info;
    }

    /// <summary>
    /// Recomputes axis properties and rebuilds the trace from the current reference symbol,
    /// position and interval, then notifies the view.
    /// </summary>
    protected void OnDisplayTraceRangeChanged()
    {
        UpdateGraphProperties();
        UpdateTraces();
        NotifyOfPropertyChange(() => Traces);
        NotifyOfPropertyChange(() => Traces);
    }

    /// <summary>
    /// Only the eye length on the existing trace changes. Point data and offsets stay as they are
    /// until the next UpdateTraces.
    /// </summary>
    protected void OnEyeDiagramWidthChanged()
    {
        var eyeDiagramTrace = (EyeDiagramTrace)Traces[0];
        eyeDiagramTrace.EyeLength = _xScaleWidthData.Value;
        NotifyOfPropertyChange(() => Traces);
    }

    /// <summary>
    /// Replaces the base's first trace with an EyeDiagramTrace and keeps it at index 0, where
    /// UpdateTraces, OnEyeDiagramWidthChanged and SetMarkerPositionOverride expect it. Traces must
    /// already hold at least one entry.
    /// </summary>
    protected virtual void AddTraces()
    {
        Traces.RemoveAt(0);
        var trace = new EyeDiagramTrace(0, 1)
        {
            IsVisible = true,
            ZIndex = 1,
        };
        Traces.Insert(0, trace);
    }

    protected virtual void InitializeXScaleValues()
    {
        // The annotations and popups appear only when all four X parameters were found; the marker
        // X annotation is set up in either case.
        ValueConverter xValueConverter = new NumericConverter(new Units(GraphInfo.XScaleUnit), 2);
        if (_refSymData != null && _xScaleWidthData != null && _refSymPosData != null && _eyeTraceIntvlData != null)
        {
            // Each computed string lists the parameters it depends on, so it is re-evaluated only
            // when those change.
            base.AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", true, _refSymPosData, _xScaleWidthData)
            {
                GetFunction = () => GetLeftRow1Annotation(xValueConverter)
            });
            base.AddValue(new ComputedValue<string>(Data, "XLeftRow2Value", true, _refSymData)
            {
                GetFunction = () => GetLeftRow2Annotation(xValueConverter)
            });
            base.AddValue(new ComputedValue<string>(Data, "XRightRow1Value", true, _xScaleWidthData)
            {
                GetFunction = () => GetRightRow1Annotation(xValueConverter)
            });
            base.AddValue(new ComputedValue<string>(Data, "XRightRow2Value", true, _eyeTraceIntvlData)
            {
                GetFunction = () =>
                {
                    return SoftpanelResources.SymIntvl + ": " + xValueConverter.ConvertToString(
                        GetEyeTrcIntvl(), ValueConverterCulture.Current, null);
                }
            });

            // The popups edit the parameters directly. The reference symbol popup uses the shared
            // converter, while the width and interval popups build their own converter with 1 in
            // place of 2.
            base.AddValue("XLeftPopup1", new NumericParamValue(_refSymData)
            {
                LabelFunc = SoftpanelResources.Methods.RefSymbol,
                Units = Units.ParseWithoutSemantics(GraphInfo.XScaleUnit),
                Converter = xValueConverter
            });
            base.AddValue("XLeftPopup2", new EnumParamValue(_refSymPosData)
            {
                LabelFunc = SoftpanelResources.Methods.RefSymbolPosition
            });
            base.AddValue("XRightPopup1", new NumericParamValue(_xScaleWidthData)
            {
                LabelFunc = SoftpanelResources.Methods.Width,
                Units = Units.ParseWithoutSemantics(GraphInfo.XScaleUnit),
                Converter = new NumericConverter(new Units(GraphInfo.XScaleUnit), 1)
            });
            base.AddValue("XRightPopup2", new NumericParamValue(_eyeTraceIntvlData)
            {
                LabelFunc = SoftpanelResources.Methods.SymbolInterval,
                Units = Units.ParseWithoutSemantics(GraphInfo.XScaleUnit),
                Converter = new NumericConverter(new Units(GraphInfo.XScaleUnit), 1)
            });
        }
        SetMarkerXAnnotation(xValueConverter);
    }

    /// <summary>
    /// Shows the X coordinate at the reference symbol position, measured from the eye centre. With
    /// a width of 2, Left gives -1, Center 0 and Right 1. Any other position falls back to the Left
    /// text.
    /// </summary>
    protected string GetLeftRow1Annotation(ValueConverter xValueConverter)
    {
        switch (GetRefSymPos())
        {
            case XRefPosition.Left:
                return SoftpanelResources.Left + ": " + xValueConverter.ConvertToString(GetXScaleWidth() / -2.0, ValueConverterCulture.Current, null);
            case XRefPosition.Center:
                return SoftpanelResources.Center + ": " + xValueConverter.ConvertToString(0.0, ValueConverterCulture.Current, null);
            case XRefPosition.Right:
                return SoftpanelResources.Right + ": " + xValueConverter.ConvertToString(GetXScaleWidth() / 2.0, ValueConverterCulture.Current, null);
        }
        return SoftpanelResources.Left + ": " + xValueConverter.ConvertToString(GetXScaleWidth() / -2.0, ValueConverterCulture.Current, null);
    }

    protected string GetLeftRow2Annotation(ValueConverter xValueConverter)
    {
        return SoftpanelResources.RefSym + ": " + xValueConverter.ConvertToString(GetRefSym(), ValueConverterCulture.Current, null);
    }

    protected string GetRightRow1Annotation(ValueConverter xValueConverter)
    {
        return SoftpanelResources.Width + ": " + xValueConverter.ConvertToString(GetXScaleWidth(), ValueConverterCulture.Current, null);
    }

    /// <summary>
    /// The modifier reruns ModifyAction when the selected marker, its mode, the display enable flag
    /// or its trace number changes. MarkerX formats the selected marker's X entry; marker numbers
    /// are 1-based, so marker 1 reads index 0.
    /// </summary>
    protected void SetMarkerXAnnotation(ValueConverter xValueConverter)
    {
        InputMarkerX.Converter = xValueConverter;
        InputMarkerX.Units = new Units(GraphInfo.XScaleUnit);
        InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction,
            Data[MarkerAdapter.Keys.SelectedMarker],
            Data[MarkerAdapter.Keys.Mode],
            Data["DisplayEnable"],
            Data[MarkerAdapter.Keys.TraceNumber]);

        MarkerX.GetFunction = () => xValueConverter.ConvertToString(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[MarkerAdapter.GetSelectedNumber() - 1].Value, ValueConverterCulture.Current, null);
    }

    /// <summary>
    /// Leaves the input untouched while display is disabled. Otherwise it rebinds the input to the
    /// selected marker's X parameter, shows it only when that marker is on and on trace 0, and
    /// picks the delta or normal label from the marker mode.
    /// </summary>
    private void ModifyAction(ParamValue pv)
    {
        if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
        {
            return;
        }

        int m = MarkerAdapter.GetSelectedNumber() - 1;
        pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[m]);

        pv.IsVisible = (MarkerAdapter.GetState(m) && MarkerAdapter.GetTraceNumber(m) == 0);
        pv.NotifyChange();
        pv.LabelFunc = (MarkerInfo.IsDelta(MarkerAdapter.GetMode(m))
            ? GraphInfo.MarkerDeltaXLabelFunc : GraphInfo.MarkerXLabelFunc);
    }

    /// <summary>
    /// The initial Y units and converters come from GraphInfo. For real or imaginary preview traces
    /// that have an IqNormalizeState parameter, a dependency on normalization and modulation format
    /// replaces them: normalized data has no units, FSK and CPM/FM formats use frequency units, and
    /// all other formats use volts.
    /// </summary>
    protected void InitializeYScaleValues()
    {
        this.ReferenceLevel.Converter = this.YScaleConverter;
        this.ReferenceLevel.Units = this.YScaleUnits;

        this.ScalePerDivision.Converter = this.YScaleConverter;
        this.ScalePerDivision.Units = this.YScaleUnits;

        this.InputMarkerY.Converter = GraphInfo.YScaleConverter;
        this.InputMarkerY.Units = GraphInfo.YScaleUnits;
        if (_trcDataType == TraceDataType.RealPreview || _trcDataType == TraceDataType.ImaginaryPreview)
        {
            IBooleanParameter normalizeState = Data["IqNormalizeState"] as IBooleanParameter;
            if (normalizeState != null)
            {
                // Prefixing the name with the trace data type gives the real and imaginary
                // previews distinct dependency names.
                base.AddValue(new DependencyValue(Data, _trcDataType + "IqNormDepValue", normalizeState, Data.SafeGet<IEnumParameter>("ModulationFormat"))
                {
                    ChangedAction = () =>
                    {
                        if (normalizeState.Value)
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
                            if (DDemodMeasUtils.IsFskFormat(this.Data) || DDemodMeasUtils.IsCpmFmFormat(this.Data))
                            {
                                ReferenceLevel.Units = UnitTerminations.FrequencyUnits;
                                ReferenceLevel.Converter = _freqConverter;

                                ScalePerDivision.Units = UnitTerminations.FrequencyUnits;
                                ScalePerDivision.Converter = _freqConverter;

                                InputMarkerY.Units = UnitTerminations.FrequencyUnits;
                                InputMarkerY.Converter = _freqConverter;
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
                });
            }
        }
    }

    /// <summary>
    /// Initialize the right-click menu items etc for this trace
    /// </summary>
    protected void InitializeContextMenu()
    {
        // The EnumParamValue starts on element 0 of the marker mode array. Its modifier moves
        // ActiveIndex to the selected marker (1-based, hence minus one) whenever the selection
        // changes, so the mode items edit the selected marker.
        IParameterArray markerModeArr = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);

        IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

        var markerSelectedParam = new EnumParamValue(markerModeArr, 0, typeof(MarkerType))
        {
            Modifier = new ValueModifier<ParamValue>(delegate (ParamValue paramValue)
            {
                paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
            }, selectedMarkerParameter)
        };
        base.AddValue(markerSelectedParam);

        this.ContextMenuViewModel.RegisterMarkerPropertiesItem();
        this.ContextMenuViewModel.RegisterYAxisPropertiesItem();

        this.ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), markerSelectedParam, MarkerType.Normal);
        this.ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), markerSelectedParam, MarkerType.Delta);
        this.ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Difference), markerSelectedParam, MarkerType.Difference);

        this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => this.ExecuteMarkerAction("PeakSearchAction"));
        this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => this.ExecuteMarkerAction("NextPeakRightAction"));
        this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => this.ExecuteMarkerAction("NextPeakLeftAction"));
        this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => this.ExecuteMarkerAction("MinSearchAction"));
        this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PkToPkSearch, () => this.ExecuteMarkerAction("PeakToPeakAction"));
        this.ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MarkerDelta, () => this.ExecuteMarkerAction("ZeroDeltaAction"));

        // Every item must be registered before CreateItems builds the menu.
        this.ContextMenuViewModel.CreateItems();
    }

    /// <summary>
    /// The axis spans the symbol interval in points; an interval of 4 with 8 points per symbol
    /// gives 0 to 32.
    /// </summary>
    protected override double GetXAxisMax()
    {
        return GetEyeTrcIntvl() * this.GetPointsPerSymbol();
    }

    protected override double GetXAxisMin() { return 0.0; }

    /// <summary>
    /// The following formula gives the max region of data to display (in trace data):
    /// EyeTraceStop = em_EyeTrcIntvl of symbols, from RefSym acc'g to EyeDiagramPosition, in points
    /// </summary>
    private double GetXMax()
    {
        // With reference symbol 10, interval 4 and 8 points per symbol, the end point is 112 for
        // Left, 96 for Center and 80 for Right. Any other position uses the Left result.
        switch (GetRefSymPos())
        {
            case XRefPosition.Left:
                return (GetRefSym() + GetEyeTrcIntvl()) * GetPointsPerSymbol();
            case XRefPosition.Center:
                return (GetRefSym() + GetEyeTrcIntvl() / 2.0) * GetPointsPerSymbol();
            case XRefPosition.Right:
                return (GetRefSym()) * GetPointsPerSymbol();
        }

        return (GetRefSym() + GetEyeTrcIntvl()) * GetPointsPerSymbol();
    }

    /// <summary>
    /// The following formula gives the offset of data to display (in trace data)
    /// EyeTraceStart = em_EyeTrcIntvl of symbols, from RefSym acc'g to EyeDiagramPosition, in points
    /// </summary>
    private double GetXOffset()
    {
        // With the same values, the start is 80 for Left, 64 for Center and 48 for Right. Each
        // position therefore yields a 32-point window that ends at GetXMax.
        switch (GetRefSymPos())
        {
            case XRefPosition.Left:
                return (GetRefSym()) * GetPointsPerSymbol();
            case XRefPosition.Center:
                return (GetRefSym() - GetEyeTrcIntvl() / 2.0) * GetPointsPerSymbol();
            case XRefPosition.Right:
                return (GetRefSym() - GetEyeTrcIntvl()) * GetPointsPerSymbol();
        }

        return GetRefSym() * GetPointsPerSymbol();
    }

    /// <summary>
    /// These helpers read the fields fetched in Initialize, so they need the matching GraphInfo
    /// keys to have been set.
    /// </summary>
    private double GetRefSym()
    {
        return _refSymData.Value;
    }

    private double GetXScaleWidth()
    {
        return _xScaleWidthData.Value;
    }

    private XRefPosition GetRefSymPos()
    {
        return (XRefPosition)_refSymPosData.Value;
    }

    /// <summary>
    /// Read from Data on each call, since no field holds the points-per-symbol parameter.
    /// </summary>
    private int GetPointsPerSymbol()
    {
        return Data.SafeGet<IIntParameter>(GraphInfo.PointsPerSymbol).Value;
    }

    private double GetEyeTrcIntvl()
    {
        return _eyeTraceIntvlData.Value;
    }

    /// <summary>
    /// Center, Bottom and Top pass through unchanged; any other stored value is shown as Top.
    /// </summary>
    protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
    {
        YRefPosition pos = (YRefPosition)yRefPositionParameter.Value;
        switch (pos)
        {
            case YRefPosition.Center:
                return YRefPosition.Center;
            case YRefPosition.Bottom:
                return YRefPosition.Bottom;
            case YRefPosition.Top:
                return YRefPosition.Top;
            default:
                return YRefPosition.Top;
        }
    }

    protected override void UpdateXRangeOverride(double xStart, double xStop)
    {
        // The X-axis is read only, so set code does nothing
    }

    /// <summary>
    /// Derives the reference level from the new range according to the reference position, and
    /// spreads the span over 10 divisions. With yStart -1 and yStop 1, the level is 0 for Center,
    /// -1 for Bottom and 1 for Top or any other position, at 0.2 per division.
    /// </summary>
    protected override void UpdateYRangeOverride(double yStart, double yStop)
    {
        var refLevel = ((YRefPosition)_yRefPositionData.Value) switch
        {
            YRefPosition.Center => ((yStart + yStop) / 2.0),
            YRefPosition.Bottom => yStart,
            _ => yStop,
        };

        _refLevelData.Value = refLevel;
        _scalePerDivData.Value = ((yStop - yStart) / 10.0);
    }

    protected override GraphDrawType GetGraphDrawType()
    {
        return (GraphDrawType)2;
    }

    protected override void UpdateTraces()
    {
        int pointsPerSymbol = Data.SafeGet<IIntParameter>(GraphInfo.PointsPerSymbol).Value;
        double eyeLength = Data.SafeGet<IDoubleParameter>(GraphInfo.XScaleWidth).Value;
        int displayLength = Data.SafeGet<IIntParameter>(GraphInfo.DisplayLengthInSymbol).Value;
        SpannedArray<float> iData = null;
        SpannedArray<float> qData = null;
        int numPoints;

        IBooleanParameter normalizeState = Data.SafeGet<IBooleanParameter>(GraphInfo.NormalizeState);
        if (normalizeState.Value)
        {
            numPoints = Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceNormalizedIName).Value.Length;
            numPoints = Math.Min(displayLength * pointsPerSymbol, numPoints);
            ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceNormalizedIName).Value, ref iData);
            ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceNormalizedQName).Value, ref qData);
        }
        else
        {
            numPoints = Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceIName).Value.Length;
            numPoints = Math.Min(displayLength * pointsPerSymbol, numPoints);
            ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceIName).Value, ref iData);
            ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceQName).Value, ref qData);
        }

        if (iData.Length == qData.Length)
        {
            var eyeDiagramTrace = (EyeDiagramTrace)Traces[0];
            eyeDiagramTrace.PointsPerSymbol = pointsPerSymbol;
            eyeDiagramTrace.EyeLength = eyeLength;
            eyeDiagramTrace.XPointsPerSymbol = pointsPerSymbol;
            // A negative offset, as when a Center or Right window starts before the first point,
            // is clamped to 0. The end index passed to Update is one past the truncated GetXMax.
            eyeDiagramTrace.XOffset = (int)GetXOffset() > 0 ? (int)GetXOffset() : 0;
            int xMax = (int)GetXMax() + 1;
            eyeDiagramTrace.Update(iData, qData, xMax, numPoints);
        }
    }

    /// <summary>
    /// Snaps a marker to a displayed point. The trace is folded every eyeLength times
    /// pointsPerSymbol points, centred on 0. Among the points that fall within one point of the
    /// requested X, the one whose buffer value is closest to yValue wins.
    /// </summary>
    protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
    {
        float[] buffer = (float[])Traces[0].BufferArrayX;
        // This reads GraphInfo.PointsPerSymbol, the same key UpdateTraces uses.
        int pointsPerSymbol = Data.SafeGet<IIntParameter>(GraphInfo.PointsPerSymbol).Value;
        double eyeLength = Data.SafeGet<IDoubleParameter>(GraphInfo.XScaleWidth).Value;
        double minDistance = double.MaxValue;
        double bestIndex = -1.0;

        int totalPoints = Traces[0].TotalNumberOfPoints;
        for (int index = 0; index < totalPoints; index++)
        {
            // With eyeLength 2 and 8 points per symbol the period is 16. Index 28 gives 28 % 16 -
            // 8 = 4, which matches xValue 0.5 (0.5 * 8 = 4).
            double xPosition = index % (eyeLength * pointsPerSymbol) - eyeLength * pointsPerSymbol / 2.0;
            if (Math.Abs(xPosition - xValue * pointsPerSymbol) < 1.0)
            {
                double distance = Math.Abs(buffer[index] - yValue);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    bestIndex = index;
                }
            }
        }

        // The stored X is the unfolded index in symbols; for example, index 28 becomes 3.5. If no
        // point matched, bestIndex stays -1 and the marker is not moved.
        double markerX = bestIndex / pointsPerSymbol;
        if (bestIndex >= 0.0)
        {
            MarkerAdapter.SetX(markerIndex, markerX);
        }
    }
}
