/*
 * Drives one spectrum trace graph for digital demodulation. The constructor stores a GraphViewInfo
 * bundle of parameter key names, units, converters and label functions, and Initialize turns those
 * keys into live parameters from Data. From those parameters it builds the softkey annotations,
 * the y-axis units, the marker context menu and a single display trace. The x-axis limits come
 * from a reference value, a width and a reference position, and range changes from the graph are
 * written back into those same parameters. UpdateTraces reads the raw or normalized trace list and
 * spreads its points evenly across the band given by the trace center frequency and span.
 */
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Vsa;
namespace Xsa.Presentation.DDemod {
    using System;

    using Keysight.Ccl.Api.UI;
    
    using Keysight.SA.Measurements;
    using Keysight.SA.Data;
    using Keysight.SA.Hooks;
    
    using Agilent.SA.Utils;
    using Agilent.SA.Dsp;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.GpsaEngine;
    using Agilent.SA.Measurements.DDemod;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation.Controls;
    
    using Xsa.Presentation;
    using Xsa.Presentation.Graph;
    
    [View(typeof(SpectrumTraceView))]
    class SpectrumTraceViewModel : DDemodTraceResultViewModelBase {
        /// <summary>
        /// Groups the per-graph settings. The string members are keys into Data, and a null key
        /// makes Initialize skip that parameter, which also drops the softkey rows built from it.
        /// The units, converters and label functions are applied as they are given.
        /// </summary>
        internal class GraphViewInfo {
            internal string ResultName { get; set; }

            internal string GraphTitle { get; set; }

            internal string WindowNameSuffix { get; set; }

            internal string TraceName { get; set; }
            internal int TraceIndex { get; set; }
            internal string NormalizedTraceName { get; set; }
            internal string NormalizeState { get; set; }
            internal bool IsSupportNormalized { get; set; }

            internal Units YScaleRefUnits { get; set; }
            internal ValueConverter YScaleRefConverter { get; set; }

            internal Units YScaleDivUnits { get; set; }
            internal ValueConverter YScaleDivConverter { get; set; }

            internal Units XScaleUnits { get; set; }
            internal ValueConverter XScaleConverter { get; set; }
            
            internal Units MarkerXUnits { get; set; }
            internal ValueConverter MarkerXConverter { get; set; }

            internal Func<string> MarkerXLabelFunc { get; set; }
            internal Func<string> MarkerDeltaXLabelFunc { get; set; }
            internal MarkerAdapter MeasurementMarkerAdapter { get; set; }
            internal int MarkerTraceNumber { get; set; }

            internal string YRef { get; set; }
            internal string YScalePerDiv { get; set; }
            internal string YRefPos { get; set; }
            internal string XRef { get; set; }
            internal string XWidth { get; set; }
            internal string XRefPos { get; set; }
            internal string TraceSpan { get; set; }
            internal string TraceCenterFreq { get; set; }

            internal string InfoBw { get; set; }
            internal string ResBw { get; set; }
        }

        #region Members
        /// <summary>
        /// These are resolved from GraphInfo keys in Initialize and stay null when the key is null.
        /// The x-axis getters and UpdateXRangeOverride use the three x-scale fields, and
        /// UpdateTraces uses _traceCF and _traceSpan, without null checks, so those keys are needed
        /// whenever these members run.
        /// </summary>
        internal IFrequencyParameter _xScaleRefData;
        internal IFrequencyParameter _xScaleWidthData;
        internal IEnumParameter _xScaleRefPosData;
        internal IFrequencyParameter _traceCF;
        internal IFrequencyParameter _traceSpan;
        internal IFrequencyParameter _infoBw;
        internal IFrequencyParameter _resBwData;
        private TraceDataType _trcDataType;
        private TraceFormatType _trcFormatType;
        #endregion

        #region Properties
        /// <summary>
        /// Initialize copies these from GraphInfo before InitializeYScaleValues reads the y-scale
        /// units and converters, so that order has to be kept.
        /// </summary>
        public bool IsSupportNormalized { get; set; }

        public string WindowNameSuffix { get; set; }

        public Units YScaleRefUnits { get; set; }
        public ValueConverter YScaleRefConverter { get; set; }

        public Units YScaleDivUnits { get; set; }
        public ValueConverter YScaleDivConverter { get; set; }

        protected GraphViewInfo GraphInfo { get; set; }
        #endregion

        #region Constructor
        public SpectrumTraceViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, 
            Locator locator, ServiceContext serviceContext, TraceDataType traceData, TraceFormatType traceFormat,
            bool isCascadingResultMenu = true, bool isSupportLimitLine = false)
            : base(viewData, new ValuesInfo(), parent, locator, serviceContext, 
                    traceData, traceFormat, isCascadingResultMenu, isSupportLimitLine) {
            this.GraphInfo = graphViewInfo;
            this._trcDataType = traceData;
            this._trcFormatType = traceFormat;
            ResultName = GraphInfo.ResultName;

            // GetType gives the runtime type, so a derived class skips this call and must call
            // Initialize itself. Calling it here would let the virtual AddTraces and
            // InitializeXScaleValues run as derived overrides before the derived constructor body
            // has run.
            if (this.GetType() == typeof(SpectrumTraceViewModel)) {
                this.Initialize();
            }
        }

        /// <summary>
        /// Shared converters that the normalization dependency in InitializeYScaleValues swaps in
        /// each time the normalize state changes, so the same instances are reused.
        /// </summary>
        private NumericConverter _dBmConverter = new NumericConverter(UnitTerminations.DbmUnits, 2);
        private NumericConverter _dBConverter = new NumericConverter(UnitTerminations.DbUnits, 2);
        private NumericConverter _dBHzConverter = new NumericConverter(new Units("dBHz"), 2);
        private NumericConverter _dBPercentConverter = new NumericConverter(new Units("dB%"), 2);
        #endregion

        #region Initialize
        protected void Initialize() {
            this.IsSupportNormalized = this.GraphInfo.IsSupportNormalized;
            this.WindowNameSuffix = this.GraphInfo.WindowNameSuffix;
            this.YScaleRefUnits = this.GraphInfo.YScaleRefUnits;
            this.YScaleRefConverter = this.GraphInfo.YScaleRefConverter;
            this.YScaleDivUnits = this.GraphInfo.YScaleDivUnits;
            this.YScaleDivConverter = this.GraphInfo.YScaleDivConverter;

            // Maps the base class keys ReferenceLevel, ScalePerDivision and YRefPosition to this
            // graph's parameter names before the base Initialize call consumes them.
            var measurementValueInfo = this.ConstructValuesInfo();
            // The measurement-specific adapter, when given, replaces the current one before the
            // base Initialize runs, and every later marker lookup uses it.
            if (this.GraphInfo.MeasurementMarkerAdapter != null) {
                this.MarkerAdapter = this.GraphInfo.MeasurementMarkerAdapter;
            }
            this.Initialize(measurementValueInfo);

            // The view shows only one trace, so the configured MarkerTraceNumber maps to display
            // trace 0 and every other number maps to -1. With MarkerTraceNumber 2, for example, n
            // = 2 gives 0 and n = 1 gives -1.
            this.MarkerAdapter.TraceNumberConverter = (n) => { 
                return (n == this.GraphInfo.MarkerTraceNumber) ? 0 : -1; 
            };

            // Each key is optional. A null key leaves its field null, and InitializeXScaleValues
            // then omits the softkey rows that depend on it.
            if (this.GraphInfo.XRef != null) {
                this._xScaleRefData = Data.SafeGet<IFrequencyParameter>(this.GraphInfo.XRef);
            }
            if (this.GraphInfo.XWidth != null) {
                this._xScaleWidthData = Data.SafeGet<IFrequencyParameter>(this.GraphInfo.XWidth);
            }
            if (this.GraphInfo.XRefPos != null) {
                this._xScaleRefPosData = Data.SafeGet<IEnumParameter>(this.GraphInfo.XRefPos);
            }
            if (this.GraphInfo.TraceCenterFreq != null) {
                this._traceCF = Data.SafeGet<IFrequencyParameter>(this.GraphInfo.TraceCenterFreq);
            }

            if (this.GraphInfo.TraceSpan != null) {
                this._traceSpan = Data.SafeGet<IFrequencyParameter>(this.GraphInfo.TraceSpan);
            }

            if (this.GraphInfo.InfoBw != null) {
                this._infoBw = Data.SafeGet<IFrequencyParameter>(this.GraphInfo.InfoBw);
            }

            if (this.GraphInfo.ResBw != null) {
                this._resBwData = Data.SafeGet<IFrequencyParameter>(this.GraphInfo.ResBw);
            }

            // These must run after the fields above are resolved, because the x-scale values and
            // context menu read those parameters and MarkerAdapter.
            this.InitializeXScaleValues();
            this.InitializeYScaleValues();
            this.InitializeContextMenu();
            this.AddTraces();

            // The lambda reads GraphTitle each time it is called. Name receives the same delegate
            // instance, so a later replacement of WindowTitle.LabelFunc does not change Name.
            WindowTitle.LabelFunc = () => {
                return this.GetWindowTitle(this.GraphInfo.GraphTitle);
            };
            Name.GetFunction = WindowTitle.LabelFunc;

            // add a y axis type
            var yAxisType = new LocalEnumValue<YAxisScaleType> ("YAxisScaleType");
            // Only a quadrature trace shown as a polar graph uses a linear y axis; every other
            // data and format combination uses a log axis.
            yAxisType.Value = (this._trcDataType == TraceDataType.QuadratureTrace && this._trcFormatType == TraceFormatType.GraphPolar)
                ? YAxisScaleType.Linear : YAxisScaleType.Log;
            AddValue(yAxisType);
        }

        /// <summary>
        /// Valid only after Initialize has added the value under the key "YAxisScaleType"; the cast
        /// relies on that entry being a LocalEnumValue of YAxisScaleType.
        /// </summary>
        public LocalEnumValue<YAxisScaleType> YAxisType
        {
            get { return (LocalEnumValue<YAxisScaleType>)Values["YAxisScaleType"]; }
        }

        #region Update window Title
        /// <summary>
        /// Swaps in a new title delegate and raises a change notification for WindowTitle. Name
        /// still holds the delegate set in Initialize, so it keeps showing the GraphTitle-based
        /// title.
        /// </summary>
        public void UpdateWindowTitle(string title) {
            WindowTitle.LabelFunc = () => {
                return this.GetWindowTitle(title);
            };
            NotifyOfPropertyChange("WindowTitle");
        }
        #endregion


        protected ValuesInfo ConstructValuesInfo() {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", GraphInfo.YRef);
            info.KeyMap.Add("ScalePerDivision", GraphInfo.YScalePerDiv);
            info.KeyMap.Add("YRefPosition", GraphInfo.YRefPos);
            return info;
        }
        #endregion


        #region AddTraces
        /// <summary>
        /// Assumes the base has already put a trace at index 0. That slot is replaced with a
        /// visible DisplayTrace 0, the only trace UpdateTraces draws into.
        /// </summary>
        protected virtual void AddTraces() {
            Traces.RemoveAt(0);
            Traces.Insert(0, new DisplayTrace(0) { IsVisible = true });
        }
        #endregion

        #region Rows in softkeys
        protected virtual void InitializeXScaleValues() {

            // The annotations and the axis range all combine reference, width and position, so
            // these rows are built only when all three parameters were resolved.
            if (_xScaleRefData != null && _xScaleWidthData != null && _xScaleRefPosData != null) {
                // The left row text comes from GetLeftAnnotation and depends on the three x-scale
                // parameters, so a change to any of them updates it.
                AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", true, _xScaleRefData, _xScaleWidthData, _xScaleRefPosData) { GetFunction = GetLeftAnnotation });
                // The second left row shows the resolution bandwidth only when a ResBw key was
                // supplied.
                if (_resBwData != null) {
                    AddValue(new ComputedValue<string>(Data, "XLeftRow2Value", true, _resBwData) { GetFunction = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ResBw + ": " + DDemodDisplayUtils.FormatFrequency(_resBwData.Value); } });
                }
                AddValue(new ComputedValue<string>(Data, "XRightRow1Value", true, _xScaleRefData, _xScaleWidthData, _xScaleRefPosData) { GetFunction = GetRightAnnotation });
                AddValue("XLeftPopup1", new NumericParamValue(_xScaleRefData) {
                    LabelFunc = SoftpanelResources.Methods.RefValue,
                    Units = this.GraphInfo.XScaleUnits,
                    Converter = this.GraphInfo.XScaleConverter
                });
                AddValue("XLeftPopup2", new EnumParamValue(_xScaleRefPosData) { LabelFunc = SoftpanelResources.Methods.ReferencePosition });
                AddValue("XRightPopup1", new NumericParamValue(_xScaleWidthData) {
                    LabelFunc = SoftpanelResources.Methods.Width,
                    Units = this.GraphInfo.XScaleUnits,
                    Converter = this.GraphInfo.XScaleConverter
                });
            }

            //Softkey - others
            if (_infoBw != null) {
                // Center row 1 is deliberately blank and row 2 carries the information bandwidth
                // text. Both depend on _infoBw.
                AddValue(new ComputedValue<string>(Data, "XCenterRow1Value", true, _infoBw) {
                GetFunction = () => { return String.Empty; }
                });
                AddValue(new ComputedValue<string>(Data, "XCenterRow2Value", true, _infoBw) {
                    GetFunction = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.InfoBw + ": " + DDemodDisplayUtils.FormatFrequency(_infoBw.Value); }
                });
                AddValue("XCenterPopup1", new NumericParamValue(_infoBw) { LabelFunc = SoftpanelResources.Methods.InfoBw, Units = GraphInfo.XScaleUnits, Converter = GraphInfo.XScaleConverter });
            }

            // Runs whether or not the x-scale parameters exist, so marker x annotations are always
            // configured.
            SetMarkerXAnnotation();
        }

        /// <summary>
        /// The label names the reference position and the value is always the reference value. An
        /// unrecognized position falls back to the Left label, matching the Left fallback in
        /// GetXAxisMin and GetXAxisMax.
        /// </summary>
        protected string GetLeftAnnotation() {
            switch (GetXRefPosition()) {
                case XRefPosition.Left:
                    return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Left + ": " + DDemodDisplayUtils.FormatFrequency(GetXRefValue());
                case XRefPosition.Center:
                    return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Center + ": " + DDemodDisplayUtils.FormatFrequency(GetXRefValue());
                case XRefPosition.Right:
                    return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Right + ": " + DDemodDisplayUtils.FormatFrequency(GetXRefValue());
                default:
                    return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Left + ": " + DDemodDisplayUtils.FormatFrequency(GetXRefValue());
            }
        }

        protected string GetRightAnnotation() {
            return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Width + ": " + DDemodDisplayUtils.FormatFrequency(GetXScaleWidth());
        }

        /// <summary>
        /// Initializes x annotations for the marker value softkeys
        /// </summary>
        protected void SetMarkerXAnnotation() {
            InputMarkerX.Converter = GraphInfo.MarkerXConverter;
            InputMarkerX.Units = GraphInfo.MarkerXUnits;

            // ModifyAction reruns whenever the selected marker, the marker mode, DisplayEnable or
            // the marker trace number changes, so the input softkey follows the selected marker.
            InputMarkerX.Modifier = new ValueModifier<ParamValue> (ModifyAction, 
                Data[MarkerAdapter.Keys.SelectedMarker], 
                Data[MarkerAdapter.Keys.Mode], 
                Data["DisplayEnable"],
                Data[MarkerAdapter.Keys.TraceNumber]);

            // Marker numbers start at 1 and the X array starts at 0, so selected marker 3 reads
            // element 2.
            MarkerX.GetFunction = () => {
                return GraphInfo.MarkerXConverter.ConvertToString(
                    ((IDataObject)Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[MarkerAdapter.GetSelectedNumber() - 1]).Value);
            };
        }

        /// <summary>
        /// Points the softkey at the selected marker's X parameter and updates its visibility and
        /// label. When DisplayEnable is false the value is left untouched.
        /// </summary>
        private void ModifyAction(ParamValue pv) {
            if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value) {
                return;
            }
            int selMarkerIndex = MarkerAdapter.GetSelectedNumber() - 1;
            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[selMarkerIndex]);
            // Visible only when the selected marker is on and reports trace number 0.
            pv.IsVisible = MarkerAdapter.GetState(selMarkerIndex) && (MarkerAdapter.GetTraceNumber(selMarkerIndex) == 0);
            pv.NotifyChange();

            Func<string> label;
            // Delta modes use the delta x label; all other modes use the plain x label.
            if (MarkerInfo.IsDelta(MarkerAdapter.GetMode(selMarkerIndex))) {
                label = GraphInfo.MarkerDeltaXLabelFunc;
            } else {
                label = GraphInfo.MarkerXLabelFunc;
            }
            pv.LabelFunc = label;
        }

        /// <summary>
        /// Initializes y annotations for the marker value softkeys
        /// </summary>
        protected void InitializeYScaleValues() {
            // The reference level and marker Y input share the reference units and converter,
            // while scale per division uses the division units and converter.
            ReferenceLevel.Converter = YScaleRefConverter;
            ReferenceLevel.Units = YScaleRefUnits;

            InputMarkerY.Converter = YScaleRefConverter;
            InputMarkerY.Units = YScaleRefUnits;

            ScalePerDivision.Converter = this.YScaleDivConverter;
            ScalePerDivision.Units = this.YScaleDivUnits;

            //setup for a value dep
            if (_trcDataType == TraceDataType.AmState || _trcDataType == TraceDataType.FmState || _trcDataType == TraceDataType.TotalPowerState) {
                // The as cast yields null when the key is missing or is not a boolean parameter,
                // and then no dependency is added.
                var normalizeState = Data[GraphInfo.NormalizeState] as IBooleanParameter;

                if (normalizeState != null) {
                    // The key embeds the trace data type, so each state trace type gets its own
                    // dependency value. ChangedAction reruns when the normalize state changes.
                    AddValue(new DependencyValue(Data, this._trcDataType.ToString() + "NormDepValue", normalizeState) {
                        ChangedAction = () => {
                            // Normalized total power uses dB%, and other normalized traces use dB.
                            // Unnormalized FSK or CPM FM traces use dBHz, and everything else uses
                            // dBm. Scale per division is never changed here.
                            if (normalizeState.Value == true) {
                                if (_trcDataType == TraceDataType.TotalPowerState) {
                                    ReferenceLevel.Units = new Units("dB%");
                                    ReferenceLevel.Converter = _dBPercentConverter;
                                    InputMarkerY.Units = new Units("dB%");
                                    InputMarkerY.Converter = _dBPercentConverter;
                                } else {
                                    ReferenceLevel.Units = UnitTerminations.DbUnits;
                                    ReferenceLevel.Converter = _dBConverter;
                                    InputMarkerY.Units = UnitTerminations.DbUnits;
                                    InputMarkerY.Converter = _dBConverter;
                                }
                            } else {
                                if (DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data)) {
                                    ReferenceLevel.Units = new Units("dBHz");
                                    ReferenceLevel.Converter = _dBHzConverter;
                                    InputMarkerY.Units = new Units("dBHz");
                                    InputMarkerY.Converter = _dBHzConverter;
                                } else {
                                    ReferenceLevel.Units = UnitTerminations.DbmUnits;
                                    ReferenceLevel.Converter = _dBmConverter;
                                    InputMarkerY.Units = UnitTerminations.DbmUnits;
                                    InputMarkerY.Converter = _dBmConverter;
                                }
                            }
                        }
                    });
                }
            }
        }

        protected void InitializeContextMenu() {
            var modes = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // Binds to the whole marker mode array. The modifier moves ActiveIndex to the selected
            // marker, so selected marker 1 edits element 0.
            var modeEnumParam = new EnumParamValue(modes, 0, typeof(MarkerType)) {
                Modifier = new ValueModifier<ParamValue>(paramValue => {
                    paramValue.ActiveIndex = selectedMarkerParameter.Value - 1; // marker number should start with 1
                }, selectedMarkerParameter)
            };
            AddValue(modeEnumParam);

            // Registers the marker and y-axis property items, four marker mode items and six peak
            // search actions; CreateItems runs after all of these registrations.
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => {
                return Agilent.SA.Utils.EnumUtils.GetGuiName(MarkerType.Normal);
            }, modeEnumParam, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => {
                return Agilent.SA.Utils.EnumUtils.GetGuiName(MarkerType.Delta);
            }, modeEnumParam, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => {
                return Agilent.SA.Utils.EnumUtils.GetGuiName(MarkerType.FixedPeak);
            }, modeEnumParam, MarkerType.FixedPeak);
            ContextMenuViewModel.RegisterMarkerModeItem(() => {
                return Agilent.SA.Utils.EnumUtils.GetGuiName(MarkerType.DeltaFixedPeak);
            }, modeEnumParam, MarkerType.DeltaFixedPeak);

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => {
                ExecuteMarkerAction("PeakSearchAction");
            });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => {
                ExecuteMarkerAction("NextPeakRightAction");
            });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => {
                ExecuteMarkerAction("NextPeakLeftAction");
            });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => {
                ExecuteMarkerAction("MinSearchAction");
            });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PkToPkSearch, () => {
                ExecuteMarkerAction("PeakToPeakAction");
            });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MarkerDelta, () => {
                ExecuteMarkerAction("ZeroDeltaAction");
            });

            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// With reference 1 MHz and width 2 MHz, Left gives a maximum of 3 MHz, Center gives 2 MHz
        /// and Right gives 1 MHz. An unknown position behaves like Left.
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
        /// With the same values, Left gives a minimum of 1 MHz, Center gives 0 and Right gives -1
        /// MHz, so max minus min always equals the width.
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

        /// <summary>
        /// Casting through object unboxes the stored enum value, and this throws if the boxed value
        /// is not compatible with XRefPosition.
        /// </summary>
        private XRefPosition GetXRefPosition() {
            return (XRefPosition) (object)_xScaleRefPosData.Value;
        }

        /// <summary>
        /// Any unrecognized stored position is reported as Top.
        /// </summary>
        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter) {
            switch ((YRefPosition)(object)yRefPositionParameter.Value) {
                case YRefPosition.Bottom:   return YRefPosition.Bottom;
                case YRefPosition.Center:   return YRefPosition.Center;
                case YRefPosition.Top:      return YRefPosition.Top;
                default:                    return YRefPosition.Top;
            }
        }

        /// <summary>
        /// Inverts GetXAxisMin and GetXAxisMax. With a start of 0 and a stop of 2 MHz, Center
        /// stores a reference of 1 MHz and a width of 2 MHz. Writing these parameters updates the
        /// annotations that depend on them.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop) {
            double xRef;
            switch (this.GetXRefPosition()) {
                case XRefPosition.Center:
                    xRef = (xStart + xStop) / 2;
                    break;
                case XRefPosition.Left:
                    xRef = xStart;
                    break;
                case XRefPosition.Right:
                    xRef = xStop;
                    break;
                default:
                    xRef = xStart;
                    break;
            }

            this._xScaleRefData.Value = xRef;
            this._xScaleWidthData.Value = (xStop - xStart);
        }

        /// <summary>
        /// The range is split into 10 divisions. With -100 to 0 and a Top position, the reference
        /// level is 0 and the scale is 10 per division. An unknown position behaves like Top.
        /// </summary>
        protected override void UpdateYRangeOverride(double yStart, double yStop) {
            double refLevel;
            switch ((YRefPosition) this._yRefPositionData.Value) {
                case YRefPosition.Center:
                    refLevel = (yStart + yStop) / 2;
                    break;
                case YRefPosition.Top:
                    refLevel = yStop;
                    break;
                case YRefPosition.Bottom:
                    refLevel = yStart;
                    break;
                default:
                    refLevel = yStop;
                    break;
            }

            this._refLevelData.Value = refLevel;
            this._scalePerDivData.Value = (yStop - yStart) / 10;
        }

        protected override GraphDrawType GetGraphDrawType() {
            return GraphDrawType.LINE;
        }
        #endregion


        #region Updates
        /// <summary>
        /// Updates the spectrum trace
        /// </summary>
        protected override void UpdateTraces() {
            SAListValue<float> traceData = null;
            int traceDataLength;

            // When normalization is supported and the normalize state is on, the normalized list
            // is drawn; otherwise the raw trace list is drawn.
            if (this.IsSupportNormalized) {
                var normalizeState = Data.SafeGet<IBooleanParameter>(GraphInfo.NormalizeState);
                traceData = normalizeState.Value
                    ? Data.SafeGet<SAListParameter<float>>(GraphInfo.NormalizedTraceName).Value
                    : Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceName).Value;

                traceDataLength = traceData.Length;
            } else {
                traceData = Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceName).Value;
                traceDataLength = traceData.Length;
            }

            // A trace with fewer than two points is hidden and marked NoData. This also keeps
            // fStep below from dividing by zero when there is exactly one point.
            if (traceDataLength < 2) {
                Traces[0].IsVisible = false;
                TraceStatus[0] = TraceStatusRenderCallback.TraceStatus.NoData;
                return;
            }

            Traces[0].IsVisible = true;
            TraceStatus[0] = TraceStatusRenderCallback.TraceStatus.None;

            // Requires the TraceCenterFreq and TraceSpan keys to have been resolved in Initialize.
            double cf = _traceCF.Value;
            double span = _traceSpan.Value;

            // The first point sits at the low band edge and the last at the high edge. With a
            // center of 1 GHz, a span of 10 MHz and 101 points, the start is 995 MHz, the step is
            // 100 kHz and the last point is 1005 MHz.
            double fStart = cf - span / 2;
            double fStep = (double)span / (traceDataLength - 1);

            Traces[0].Update(traceData, fStart, fStep, traceDataLength);
        }
        #endregion
    }
}
