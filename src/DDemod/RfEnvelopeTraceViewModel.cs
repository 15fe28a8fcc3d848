/*
 * Drives a DDemod graph that plots a float trace, looked up by name, against time, with two bar
 * results laid over it: burst width and EVM calculation length. The constructor stores a
 * GraphViewInfo. Initialize then binds the parameters it names, builds the X readouts and popups,
 * sets Y units, registers the context menu, and creates the bars and the trace. The X axis limits
 * come from a reference value, a width and a reference position, and zoom writes new values back
 * through the same three. On each refresh, UpdateTraces spaces the samples over the trace length
 * and then repositions both bars.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.DDemod {
/// <summary>
/// ViewModel of GraphTraceResult.
/// This ViewModel is able to share with other DDemod results.
/// </summary>
[View(typeof(RfEnvelopeTraceView))]
internal class RfEnvelopeTraceViewModel : DDemodTraceResultViewModelBase
{
  /// <summary>
  /// Per-graph configuration: the string members are parameter keys looked up in Data, and a null
  /// key leaves the matching field unbound. The rest are units, converters and marker label
  /// functions copied into the view model.
  /// </summary>
  internal class GraphViewInfo
  {
    internal bool IsBurstBarVisible { get; set; }
    internal bool IsEvmCalcBarVisible { get; set; }
    internal string ResultName { get; set; }
    internal string GraphTitle { get; set; }
    internal string TraceName { get; set; }
    internal string SecondTraceName { get; set; }    
    internal int TraceIndex { get; set; }
    internal string WindowNameSuffix { get; set; }
    internal Units YScaleRefUnits { get; set; }
    internal ValueConverter YScaleRefConverter { get; set; }
    internal Units YScaleDivUnits { get; set; }
    internal ValueConverter YScaleDivConverter { get; set; } 
    internal Units XScaleUnits { get; set; }
    internal ValueConverter XScaleConverter { get; set; }
    internal Func<string> MarkerXLabelFunc { get; set; }
    internal Func<string> MarkerDeltaXLabelFunc { get; set; }
    internal MarkerAdapter MeasurementMarkerAdapter { get; set; }
    /// <summary>
    /// Marker trace number that TraceNumberConverter maps to 0, the only trace this graph draws;
    /// every other number maps to -1.
    /// </summary>
    internal int MarkerTraceNumber { get; set; }
    /// <summary>
    /// The three Y keys feed the ValuesInfo KeyMap under the names ReferenceLevel, ScalePerDivision
    /// and YRefPosition.
    /// </summary>
    internal string YRef { get; set; } //y axis info
    internal string YScalePerDiv { get; set; } //y axis info
    internal string YRefPos { get; set; } //y axis info
    internal string XRef { get; set; } //x axis info
    internal string XScaleWidth { get; set; } //x axis info
    internal string XRefPos { get; set; } //x axis info
    internal string TraceOffsetInTime { get; set; }
    internal string TraceLengthInTime { get; set; }
    internal string TriggerSource { get; set; }
    internal string TriggerDelayState { get; set; }
    internal string TriggerDelay { get; set; }
    public GraphViewInfo() { }
  }
  #region Member variables
  //field
  internal IDoubleParameter _xScaleRefData;
  /// <summary>
  /// Bound in Initialize only when the matching GraphViewInfo key is non-null, so any of these can
  /// stay null. The X readouts are built only when reference, width and reference position are all
  /// bound.
  /// </summary>
  internal IDoubleParameter _xScaleWidthData;
  internal IEnumParameter _xScaleRefPosData;
  internal ITimeParameter _traceOffsetInTimeData;
  internal ITimeParameter _traceLengthInTimeData;
  internal IEnumParameter _triggerSourceData;
  internal IBooleanParameter _triggerDelayStateData;
  internal ITimeParameter _triggerDelayData;
  /// <summary>
  /// Defaults that Initialize overwrites from GraphInfo before InitializeBarResults reads them.
  /// </summary>
  internal bool IsBurstBarVisible = true;
  internal bool IsEvmCalcBarVisible = true;
  private TraceDataType _traceDataType;
  #endregion //Member variables

  #region Properity
  // Informaiton from graph used for constructor
  public string WindowNameSuffix { get; set; }  
  public Units YScaleRefUnits { get; set; }
  public Units YScaleDivUnits { get; set; }
  public ValueConverter YScaleRefConverter { get; set; }
  public ValueConverter YScaleDivConverter { get; set; }
  protected GraphViewInfo GraphInfo { get; set; }
  //objects to draw
  public IList<BarGraphInfo> BarResults { get; set; }
  #endregion

  /// <summary>
  /// The base receives an empty ValuesInfo; the keyed one goes in later through
  /// Initialize(valuesInfo). Initialize runs here only when the runtime type is exactly this class,
  /// so a subclass must call it itself.
  /// </summary>
  public RfEnvelopeTraceViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator,
                      ServiceContext serviceContext, Agilent.SA.Measurements.DDemod.TraceDataType traceData,
                      Agilent.SA.Measurements.DDemod.TraceFormatType traceFormat, bool isCascadingResultMenu=true, bool isSupportLimitLine=false)
                      : base(viewData, new ValuesInfo(),
                              parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu, isSupportLimitLine) {
    GraphInfo = graphViewInfo;
    _traceDataType = traceData;
    ResultName = GraphInfo.ResultName;
    if (GetType() == typeof(RfEnvelopeTraceViewModel))
    {
      Initialize();
    }    
  }

  /// <summary>
  /// Order matters: the scale properties are copied before InitializeYScaleValues reads them. The
  /// marker adapter is swapped in before base initialization. The parameter fields are bound before
  /// InitializeXScaleValues uses them.
  /// </summary>
  protected void Initialize() {
	WindowNameSuffix = GraphInfo.WindowNameSuffix;
    YScaleRefUnits = GraphInfo.YScaleRefUnits;
    YScaleDivUnits = GraphInfo.YScaleDivUnits;
    YScaleRefConverter = GraphInfo.YScaleRefConverter;
    YScaleDivConverter = GraphInfo.YScaleDivConverter;
    IsBurstBarVisible = GraphInfo.IsBurstBarVisible;
    IsEvmCalcBarVisible = GraphInfo.IsEvmCalcBarVisible;
    

    ValuesInfo valuesInfo = ConstructValuesInfo();
    if (GraphInfo.MeasurementMarkerAdapter != null) {
      MarkerAdapter = GraphInfo.MeasurementMarkerAdapter;
    }
    Initialize(valuesInfo);
    // Example: with MarkerTraceNumber 2, a marker on trace 2 converts to 0 and counts as on this
    // graph, while markers on traces 1 or 3 convert to -1.
    MarkerAdapter.TraceNumberConverter = n => n == GraphInfo.MarkerTraceNumber ? 0 : -1;

    if (GraphInfo.XRef != null)
      _xScaleRefData = Data.SafeGet<IDoubleParameter>(GraphInfo.XRef);
    if (GraphInfo.XScaleWidth != null)
      _xScaleWidthData = Data.SafeGet<IDoubleParameter>(GraphInfo.XScaleWidth);
    if (GraphInfo.XRefPos != null)
      _xScaleRefPosData = Data.SafeGet<IEnumParameter>(GraphInfo.XRefPos);
    if (GraphInfo.TraceOffsetInTime != null)
      _traceOffsetInTimeData = Data.SafeGet<ITimeParameter>(GraphInfo.TraceOffsetInTime);
    if (GraphInfo.TraceLengthInTime != null)
      _traceLengthInTimeData = Data.SafeGet<ITimeParameter>(GraphInfo.TraceLengthInTime);
    if (GraphInfo.TriggerSource != null)
      _triggerSourceData = Data.SafeGet<IEnumParameter>(GraphInfo.TriggerSource);
    if (GraphInfo.TriggerDelay != null)
      _triggerDelayData = Data.SafeGet<ITimeParameter>(GraphInfo.TriggerDelay);
    if (GraphInfo.TriggerDelayState != null)
      _triggerDelayStateData = Data.SafeGet<IBooleanParameter>(GraphInfo.TriggerDelayState);
    InitializeXScaleValues();
    InitializeYScaleValues();
    
    InitializeContextMenu();
    InitializeBarResults();

    AddTraces();
	
    //Override Trace View label computed value with function that is specific to this type of graph view    
    WindowTitle.LabelFunc = () => GetWindowTitle(GraphInfo.GraphTitle);
    Name.GetFunction = WindowTitle.LabelFunc;
  }

  #region Properity
  /// <summary>
  /// These cast entries registered in InitializeXScaleValues under the same names.
  /// </summary>
  public ComputedValue<string> XLeftRow1Value { get { return (ComputedValue<string>)Values["XLeftRow1Value"]; } }
  public ComputedValue<string> XLeftRow2Value { get { return (ComputedValue<string>)Values["XLeftRow2Value"]; } }
  public ComputedValue<string> XRightRow1Value { get { return (ComputedValue<string>)Values["XRightRow1Value"]; } }
  public ComputedValue<string> XRightRow2Value { get { return (ComputedValue<string>)Values["XRightRow2Value"]; } }
  public DependencyValue TriggerDependency { get { return (DependencyValue)Values["TriggerDependency"]; } }
  #endregion

  /// <summary>
  /// Maps the base class value names to this graph's Y parameter keys. Null keys are added as
  /// given.
  /// </summary>
  protected ValuesInfo ConstructValuesInfo() {
    ValuesInfo valuesInfo = new ValuesInfo();
    valuesInfo.KeyMap.Add("ReferenceLevel", GraphInfo.YRef);
    valuesInfo.KeyMap.Add("ScalePerDivision", GraphInfo.YScalePerDiv);
    valuesInfo.KeyMap.Add("YRefPosition", GraphInfo.YRefPos);
    return valuesInfo;
  }

  /// <summary>
  /// Bar 0 is burst width and bar 1 is EVM calculation length. UpdateBurstResultBar relies on this
  /// order and count.
  /// </summary>
  protected void InitializeBarResults() {
    //The index of the bar on Graph
    // 0: Burst Width Bar
    // 1: EVM Calculation Length
    BarResults = new List<BarGraphInfo>(2);
    BarResults.Add(new BarGraphInfo {
      Visible = IsBurstBarVisible,
      LimitEnabled = false,
      ArrowMarginPercent = 1
    });
    BarResults.Add(new BarGraphInfo {
      Visible = IsEvmCalcBarVisible,
      LimitEnabled = false,
      ArrowMarginPercent = 1
    });
  }

  /// <summary>
  /// Replaces whatever trace sits at index 0 with a visible DisplayTrace(0). Traces must already
  /// hold at least one entry.
  /// </summary>
  protected virtual void AddTraces() {
    Traces.RemoveAt(0);
    Traces.Insert(0, new DisplayTrace(0) { IsVisible = true });
  }

  /// <summary>
  /// The four readout rows, the four popups and the trigger dependency are created only when all
  /// three X-scale parameters are bound. The marker X annotation is set up in every case.
  /// </summary>
  protected virtual void InitializeXScaleValues() {
    if (_xScaleRefData is IDoubleParameter && _xScaleWidthData is IDoubleParameter && _xScaleRefPosData is IEnumParameter)
    {
      // Recomputed whenever reference, width or reference position changes, from the same
      // GetXAxisMin that the zoom logic inverts.
      AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", true, _xScaleRefData,
        _xScaleWidthData, _xScaleRefPosData) { GetFunction = () => SoftpanelResources.Start + ": " + GraphInfo.XScaleConverter.ConvertToString(GetXAxisMin(), ValueConverterCulture.CurrentCulture) });
      // Depends only on trigger source; if that parameter is null, the row reads "Trigger: "
      // followed by an empty string.
      AddValue(new ComputedValue<string>(Data, "XLeftRow2Value", true, _triggerSourceData) {
        GetFunction = () => SoftpanelResources.Trigger + ": " + GetTriggerSourceString()
      });
      AddValue(
        new ComputedValue<string>(Data, "XRightRow1Value", true, _xScaleRefData,
                      _xScaleWidthData, _xScaleRefPosData) {
                        GetFunction = () =>
                          SoftpanelResources.Stop + ": "
                            + GraphInfo.XScaleConverter.ConvertToString(GetXAxisMax(), ValueConverterCulture.CurrentCulture)
                      });
      AddValue(
        new ComputedValue<string>(Data, "XRightRow2Value", true, _triggerSourceData, _triggerDelayData) {
          GetFunction = () => SoftpanelResources.TriggerDelay + ": " + GetTriggerDelayString()
        });

      // The left popups edit reference value and reference position; the right ones edit reference
      // value and width. Both edit reference value, so either side can move the axis.
      AddValue("XLeftPopup1", new NumericParamValue(_xScaleRefData) {
        LabelFunc = SoftpanelResources.Methods.RefValue,
        Units = GraphInfo.XScaleUnits,
        Converter = GraphInfo.XScaleConverter
      });
      AddValue("XLeftPopup2", new EnumParamValue(_xScaleRefPosData) { LabelFunc = SoftpanelResources.Methods.ReferencePosition });

      AddValue("XRightPopup1", new NumericParamValue(_xScaleRefData) {
        LabelFunc = SoftpanelResources.Methods.RefValue,
        Units = GraphInfo.XScaleUnits,
        Converter = GraphInfo.XScaleConverter
      });
      AddValue("XRightPopup2", new NumericParamValue(_xScaleWidthData) {
        LabelFunc = SoftpanelResources.Methods.Width,
        Units = GraphInfo.XScaleUnits,
        Converter = GraphInfo.XScaleConverter
      });
      if(_triggerSourceData != null) {
        // Registered only with a bound trigger source, because ChangedAction casts its value.
        // Example: RfBurst with delay state off shows the trigger row and hides the delay row;
        // FreeRun hides both rows.
        AddValue(new DependencyValue(Data, "TriggerDependency", _triggerSourceData, _triggerDelayStateData) {
          ChangedAction = () => {
            //disable Trigger Delay when source is Free Run
            XLeftRow2Value.IsVisible = (TriggerSource)_triggerSourceData.Value != TriggerSource.FreeRun;
            XRightRow2Value.IsVisible = ((TriggerSource)_triggerSourceData.Value != TriggerSource.FreeRun) && (_triggerDelayStateData != null && _triggerDelayStateData.Value);
          }
        });
      }
    }
    SetMarkerXAnnotation();
  }

  /// <summary>
  /// Unmapped enum values and a missing parameter both yield an empty string.
  /// </summary>
  protected string GetTriggerSourceString() {
    if (_triggerSourceData == null)
      return string.Empty;
    else {
      switch ((TriggerSource)_triggerSourceData.Value)
      {
        case TriggerSource.FreeRun:
          return "Free Run";
        case TriggerSource.RfBurst:
          return "RF Burst";
        case TriggerSource.Video:
          return "Video";
        case TriggerSource.Ext2:
          return "EXT 2";
        case TriggerSource.Ext1:
          return "EXT 1";
        case TriggerSource.Periodic:
          return "Periodic";
        case TriggerSource.ProtocolFrameAligned:
          return "Prot Frame Aligned";
        case TriggerSource.ProtocolChannelDetection:
          return "Prot Channel Detection";
        case TriggerSource.ProtocolEvent:
          return "Prot Event";
        default:
          return string.Empty;
      }
    }
  }

  /// <summary>
  /// Unit scaling of the delay is left to DDemodDisplayUtils.AdjustTimeUnit; a missing parameter
  /// yields an empty string.
  /// </summary>
  protected string GetTriggerDelayString() {
    if (_triggerDelayData == null)
      return string.Empty;
    else
      return DDemodDisplayUtils.AdjustTimeUnit(_triggerDelayData.Value);
  }

  /// <summary>
  /// The marker X input reuses the X-axis converter and units. Its modifier re-runs whenever
  /// selected marker, mode, DisplayEnable or the marker trace number changes.
  /// </summary>
  protected void SetMarkerXAnnotation() {
    InputMarkerX.Converter = GraphInfo.XScaleConverter;
    InputMarkerX.Units = GraphInfo.XScaleUnits;
    InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction,
      Data[MarkerAdapter.Keys.SelectedMarker],
      Data[MarkerAdapter.Keys.Mode],
      Data["DisplayEnable"],
      Data[MarkerAdapter.Keys.TraceNumber]);
    // GetSelectedNumber is one-based, so marker 1 reads element 0 of the X array.
    MarkerX.GetFunction = () => {
      IParameterArray xArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X);
      var index = MarkerAdapter.GetSelectedNumber() - 1;
      return GraphInfo.XScaleConverter.ConvertToString(xArray[index].Value);
    };
  }
	
  /// <summary>
  /// Does nothing while DisplayEnable is false, leaving the previous binding in place. Otherwise it
  /// rebinds to the selected marker's X element. The value is visible only when that marker is on
  /// and converts to trace 0 of this graph. The label switches between the delta and normal
  /// functions by marker mode.
  /// </summary>
  private void ModifyAction(ParamValue pv) {
    var isActive = Data.SafeGet<IBooleanParameter>("DisplayEnable").Value;
    if(!isActive) {
      return;
    }
    var index = MarkerAdapter.GetSelectedNumber() - 1;
    pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[index]);
    pv.IsVisible = MarkerAdapter.GetState(index) && MarkerAdapter.GetTraceNumber(index) == 0;
    pv.NotifyChange();
    pv.LabelFunc = MarkerInfo.IsDelta(MarkerAdapter.GetMode(index)) ? GraphInfo.MarkerDeltaXLabelFunc : GraphInfo.MarkerXLabelFunc;
  }

  /// <summary>
  /// The marker Y input shares the reference level's converter and units, since both are values on
  /// the same Y axis.
  /// </summary>
  protected void InitializeYScaleValues() {
    ReferenceLevel.Converter = YScaleRefConverter;
    ReferenceLevel.Units = YScaleRefUnits;
    ScalePerDivision.Converter = YScaleDivConverter;
    ScalePerDivision.Units = YScaleDivUnits;
    InputMarkerY.Converter = YScaleRefConverter;
    InputMarkerY.Units = YScaleRefUnits;
  }

  /// <summary>
  /// The marker type value reads the mode array at the selected marker's zero-based index. It is
  /// refreshed whenever the selected marker changes. All items are registered before CreateItems,
  /// which must run last.
  /// </summary>
  protected void InitializeContextMenu() {    
    IParameterArray modeArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
    IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
    EnumParamValue markerTypePv = new EnumParamValue(modeArray, (int)MarkerType.Off, typeof(MarkerType)) {
      Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
    };
    AddValue(markerTypePv);
    ContextMenuViewModel.RegisterMarkerPropertiesItem();
    ContextMenuViewModel.RegisterYAxisPropertiesItem();
    //Marker on Values
    ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.NormalMarker), markerTypePv, MarkerType.NormalMarker);
    ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.DeltaMarker), markerTypePv, MarkerType.DeltaMarker);
    ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.DeltaTraceMarker), markerTypePv, MarkerType.DeltaTraceMarker);
    //Marker Search
    ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
    ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => ExecuteMarkerAction("NextPeakRightAction"));
    ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => ExecuteMarkerAction("NextPeakLeftAction"));
    ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("MinSearchAction"));
    ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PkToPkSearch, () => ExecuteMarkerAction("PeakToPeakAction"));
    ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MarkerDelta, () => ExecuteMarkerAction("ZeroDeltaAction"));

    ContextMenuViewModel.CreateItems();


  }

  #region Abstract methods to call compare module
  /// <summary>
  /// Example: reference 10 µs and width 100 µs give a maximum of 110 µs for Left, 60 µs for Center
  /// and 10 µs for Right. Unknown positions behave as Left.
  /// </summary>
  protected override double GetXAxisMax() {
    switch (GetXRefPosition()) {
      case XRefPosition.Left:
        return GetXRefValue() + GetXScaleWidth();
      case XRefPosition.Center:
        return GetXRefValue() + GetXScaleWidth() / 2;
      case XRefPosition.Right:
        return GetXRefValue();
      default:
        return GetXRefValue() + GetXScaleWidth();
    }
  }

  /// <summary>
  /// Same example: the minimum is 10 µs for Left, -40 µs for Center and -90 µs for Right, so max
  /// minus min always equals the width.
  /// </summary>
  protected override double GetXAxisMin() {
    switch (GetXRefPosition()) {
      case XRefPosition.Left:
        return GetXRefValue();
	  case XRefPosition.Center:
        return GetXRefValue() - GetXScaleWidth() / 2;
      case XRefPosition.Right:
        return GetXRefValue() - GetXScaleWidth();
      default:
        return GetXRefValue();
    }
  }

  private double GetXRefValue() {
    return _xScaleRefData.Value;
  }

  private double GetXScaleWidth() {
    return _xScaleWidthData.Value;
  }
  
  private XRefPosition GetXRefPosition() {
    return (XRefPosition)_xScaleRefPosData.Value;
  }

  /// <summary>
  /// Passes the three known positions through; any other value falls back to Top.
  /// </summary>
  protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter) {
    switch ((YRefPosition)yRefPositionParameter.Value)
    {
      case YRefPosition.Top:
        return YRefPosition.Top;
      case YRefPosition.Center:
        return YRefPosition.Center;
      case YRefPosition.Bottom:
        return YRefPosition.Bottom;
      default:
        return YRefPosition.Top;
    }
  }

  //force implementation in drived class. Not use abstract due to no implementation needed in RfEnvelope
  protected override void UpdateXRangeOverride(double xStart, double xStop) {
    // Inverse of GetXAxisMin/GetXAxisMax. Example: start 0 and stop 100 with Center give reference
    // 50 and width 100; with Right, reference 100.
    double xRef = 0.0f;
    switch (GetXRefPosition()) {
      case XRefPosition.Right:
        xRef = xStop;
        break;
      case XRefPosition.Center:
        xRef = 0.5f * (xStart + xStop);
        break;
      case XRefPosition.Left:
      default:
        xRef = xStart;
        break;
    }
    _xScaleRefData.Value = xRef;
    _xScaleWidthData.Value = xStop - xStart;
  }

  //force implementation in drived class. Not use abstract due to no implementation needed in RfEnvelope
  protected override void UpdateYRangeOverride(double yStart, double yStop) {
    // The span is split over ten divisions. Example: start -100 and stop 0 give 10 per division,
    // with reference 0 for Top, -50 for Center and -100 for Bottom; unknown positions act as Top.
    double yRef = 0.0f;
    YRefPosition refPosition = (YRefPosition)_yRefPositionData.Value;
    switch (refPosition) {
      case YRefPosition.Center:
        yRef = 0.5f * (yStart + yStop);
        break;
      case YRefPosition.Top:
      default:
        yRef = yStop;
        break;
      case YRefPosition.Bottom:
        yRef = yStart;
        break;
    }

    _refLevelData.Value = yRef;
    _scalePerDivData.Value = (yStop - yStart) / 10;
  }

  #region Abstract methods to be overridden by inherited view model

  /// <summary>
  /// The trace and the bar results are drawn on one shared graph.
  /// </summary>
  protected override GraphDrawType GetGraphDrawType() {
    return GraphDrawType.Overlay;
  }

  #endregion //Abstract methods to be overridden by inherited view model

  #endregion //Abstract methods to call compare module

  #region Update Traces
  // Check if the option is available in this measurement
  private bool HasTraceOffset() {
    // Tests whether the offset key was configured, not whether the parameter was found.
    return GraphInfo.TraceOffsetInTime != null;
  }

  // We override this from base class, because IQ Trace drawing function is different from normal measurements
  protected override void UpdateTraces() {
    // retrieve data
    SAListValue<float> watfData = Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceName).Value;
    // mute results if data is invalid
    if (watfData.Length < 2)
    {
      // Fewer than two samples give no valid spacing, so the trace is hidden with NoData and the
      // bars keep their previous state.
      Traces[0].IsVisible = false;
      TraceStatus[0] = TraceStatusRenderCallback.TraceStatus.NoData;
      return;
    }
    Traces[0].IsVisible = true;
    TraceStatus[0] = TraceStatusRenderCallback.TraceStatus.None;
    // Offset trace as necessary
    double time_offset = HasTraceOffset() ? _traceOffsetInTimeData.Value : 0;
    // Divides by the count minus one, so the last sample lands exactly at offset plus length.
    // Example: 1 ms over 1001 samples gives 1 µs spacing.
    double timeInterval = _traceLengthInTimeData.Value / (watfData.Length - 1);
    // Set data and X axis values
    Traces[0].Update(watfData, time_offset, timeInterval, watfData.Length);
    UpdateBurstResultBar();
  }

  /// <summary>
  /// Both bars convert sample indexes to time with the acquisition sample interval and shift by the
  /// trace offset, so they line up with the plotted trace.
  /// </summary>
  protected virtual void UpdateBurstResultBar() {
    // Burst Width
    ITimeParameter timePerSample = Data.SafeGet<ITimeParameter>("ResActualAcqSampleInterval");
    IBooleanParameter searchState = Data.SafeGet<IBooleanParameter>("BurstSearchState");
    IBooleanParameter isBurstFound = Data.SafeGet<IBooleanParameter>("IsBurstFound");
    IIntParameter burstStartIndex = Data.SafeGet<IIntParameter>("ResBurstStartIndex");
    IIntParameter burstEndIndex = Data.SafeGet<IIntParameter>("ResBurstEndIndex");

    // Calculate the position and length of burst width bar
    double burstWidth = (burstEndIndex.Value - burstStartIndex.Value) * timePerSample.Value;
    // Example: start index 100, end index 300 and a 1 µs interval give a width of 200 µs centered
    // at 200 µs.
    double burstCenter = (burstEndIndex.Value + burstStartIndex.Value) * timePerSample.Value / 2.0;

    // Offset trace as necessary
    if (HasTraceOffset()) {
      burstCenter += _traceOffsetInTimeData.Value;
    }
    // format the readout of BW
    double tempBurstWidthValue = -999;
    // Seeds for FormatTime, which returns the scaled value and unit through the ref arguments.
    string tempBurstWidthScale = "s";
    DDemodDisplayUtils.FormatTime(burstWidth, ref tempBurstWidthValue, ref tempBurstWidthScale);
    // Set result bar attributes
    BarGraphInfo burstBarInfo = BarResults[0];
    burstBarInfo.HorizontalPosition = burstCenter;
    burstBarInfo.ReferenceBandwidth = burstWidth;
    burstBarInfo.UnitString = tempBurstWidthScale;
    burstBarInfo.ReadoutValue = tempBurstWidthValue;
    burstBarInfo.IsSelected = searchState.Value;
    // Position bar just above active area and off to the left
    burstBarInfo.PowerLevel = GetYAxisMax() - _scalePerDivData.Value;
    // The text shows whenever a burst was searched for and found, even with IsBurstBarVisible off;
    // the bar itself is never drawn.
    burstBarInfo.Visible = searchState.Value && isBurstFound.Value && IsBurstBarVisible;
    burstBarInfo.BarVisible = false;
    burstBarInfo.TextVisible = searchState.Value && isBurstFound.Value;

    // EVM Calculation Length
    IIntParameter evmInterval = Data.SafeGet<IIntParameter>("MeasInterval");
    IFrequencyParameter symbolRate = Data.SafeGet<IFrequencyParameter>("SymbolRate");
    IIntParameter evmCalcStartIndex = Data.SafeGet<IIntParameter>("ResEvmCalcStartIndex");

    double evmCalcMeasStart_Value = evmCalcStartIndex.Value * timePerSample.Value;
    // Spans the measurement interval minus one symbol period. Example: 100 symbols at 1 MHz give
    // 99 µs; with start index 50 at 1 µs the center is at 99.5 µs.
    double interval = (evmInterval.Value - 1) / symbolRate.Value;
    double evmCalcCenter = evmCalcMeasStart_Value + interval / 2.0;
    if (HasTraceOffset()) {
      evmCalcCenter += _traceOffsetInTimeData.Value;
    }
    // format the readout of EVM Calc
    double tempIntervalValue = -999;
    string tempIntervalScale = "s";
    DDemodDisplayUtils.FormatTime(interval, ref tempIntervalValue, ref tempIntervalScale);
    BarGraphInfo evmCalcBarInfo = BarResults[1];
    evmCalcBarInfo.HorizontalPosition = evmCalcCenter;
    evmCalcBarInfo.ReferenceBandwidth = interval;
    evmCalcBarInfo.UnitString = tempIntervalScale;
    evmCalcBarInfo.ReadoutValue = tempIntervalValue;
    // Only the bar body follows IsEvmCalcBarVisible; line, arrow and text stay hidden regardless
    // of the flag.
    evmCalcBarInfo.IsSelected = true;
    evmCalcBarInfo.PowerLevel = GetYAxisMax() - 2 * _scalePerDivData.Value;
    evmCalcBarInfo.Visible = IsEvmCalcBarVisible;
    evmCalcBarInfo.BarVisible = IsEvmCalcBarVisible;
    evmCalcBarInfo.LineVisible = false;
    evmCalcBarInfo.ArrowVisible = false;
    evmCalcBarInfo.TextVisible = false;
    // The list instance is unchanged after the edits to its items, so an explicit notification
    // makes the view redraw the bars.
    NotifyOfPropertyChange(() => BarResults);
  }
  #endregion //Update Traces
}
}
