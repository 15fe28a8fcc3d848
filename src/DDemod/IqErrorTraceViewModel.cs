/*
 * Builds the graph view model for digital-demodulation IQ error traces. It maps a GraphViewInfo of
 * parameter keys onto axis values, markers, a context menu and one or two symbol traces. The
 * constructor stores the configuration and, for this exact type only, runs Initialize. Initialize
 * copies the settings, calls the base initializer, resolves the X-scale parameters, and then sets
 * up the X axis, Y axis, context menu and traces in that order. The visible X span comes from a
 * reference value, a width and a reference position, in symbols or time depending on an optional
 * time-unit parameter. UpdateTraces turns the symbol count and points per symbol into trace
 * length, start and step, and zoom writes a new span back into the same parameters.
 */
using System;
using System.Linq;

using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Graph.DrawEngine.Wpf;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using Agilent.SA.Dsp;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// A class which handles all ViewModel functionality associated
    /// with IQ Error measurement, for the Graph view.
    /// </summary>
    [View(typeof(GeneralTraceView))]
    internal class IqErrorTraceViewModel : DDemodTraceResultViewModelBase
    {
        /// <summary>
        /// Reference value, width, reference position and time unit of the X axis. They are
        /// resolved from GraphInfo keys in Initialize and stay null when the matching key is null.
        /// InitializeXScaleValues, the annotations and UpdateTraces all test or read them, so they
        /// must be set before those run.
        /// </summary>
        internal IDoubleParameter _xScaleRefData;
        internal IDoubleParameter _xScaleWidthData;
        internal IEnumParameter _xScaleRefPosData;
        internal IEnumParameter _xScaleTimeUnitData;
        /// <summary>
        /// Created in InitializeXScaleValues from GraphInfo.XScaleUnits with two-digit precision.
        /// Used for X labels only when there is no time-unit parameter.
        /// </summary>
        private ValueConverter _xValueConverter;
        /// <summary>
        /// Both come from the constructor. They decide which normalize-state dependency
        /// InitializeYScaleValues registers and which default the Y axis scale type gets.
        /// </summary>
        private TraceDataType _trcDataType;
        private TraceFormatType _trcFormatType;

        /// <summary>
        /// Shared converters for the Y axis. The normalize-state callbacks swap between them. The
        /// second constructor argument is the precision used for formatting.
        /// </summary>
        private NumericConverter _voltConverter = new NumericConverter(new Units("V, mV, µV, nV"), 2);
        private NumericConverter _freqConverter = new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
        private NumericConverter _percentConverter = new NumericConverter(new Units("%, m%"), 2);
        /// <summary>
        /// X-axis converters picked when a time-unit parameter exists: symbols when the unit is
        /// Symbol, time otherwise.
        /// </summary>
        private ValueConverter _symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits, 2);
        private ValueConverter _timeConverter = new TimeConverter(2);

        #region Properties

        public string WindowNameSuffix { get; set; }
        public Units YScaleUnits { get; set; }
        public ValueConverter YScaleConverter { get; set; }

        /// <summary>
        /// Copied from GraphInfo at the start of Initialize. IsSupportNormalized lets UpdateTraces
        /// read the normalized trace lists, and IsAlwaysDrawFromZero pins the first X point at 0
        /// instead of centring the trace.
        /// </summary>
        public bool IsSupportNormalized { get; set; }
        public bool IsTwoTracesDisplayed { get; set; }
        public bool IsAlwaysDrawFromZero { get; set; }
        protected GraphViewInfo GraphInfo { get; set; }

        /// <summary>
        /// Returns the local value registered under "YAxisScaleType" at the end of Initialize, cast
        /// to its enum wrapper.
        /// </summary>
        public LocalEnumValue<YAxisScaleType> YAxisType
        {
            get { return (LocalEnumValue<YAxisScaleType>)Values["YAxisScaleType"]; }
        }

        /// <summary>
        /// Registered only when the X reference, width and reference-position parameters all
        /// resolved. Recomputed from GetXLeftAnnotation when any of them changes.
        /// </summary>
        public ComputedValue<string> XLeftAnnotation
        {
            get { return (ComputedValue<string>)Values["XLeftAnnotation"]; }
        }

        public ComputedValue<string> XRightAnnotation
        {
            get { return (ComputedValue<string>)Values["XRightAnnotation"]; }
        }

        /// <summary>
        /// Maps the key names the base initializer expects to this graph's Y reference,
        /// scale-per-division and reference-position parameter names. It reads GraphInfo, so it is
        /// only valid after the constructor has set GraphInfo.
        /// </summary>
        protected ValuesInfo ConstructValuesInfo()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ReferenceLevel", GraphInfo.YRef);
            valuesInfo.KeyMap.Add("ScalePerDivision", GraphInfo.YScalePerDiv);
            valuesInfo.KeyMap.Add("YRefPosition", GraphInfo.YRefPos);

            return valuesInfo;
        }

        /// <summary>
        /// Replaces the entries at index 0 and, for dual-trace graphs, index 1 with SymbolTrace
        /// instances. UpdateTraces later casts these slots to SymbolTrace. RemoveAt assumes the
        /// collection already holds entries at those indices.
        /// </summary>
        protected virtual void AddTraces()
        {
            Traces.RemoveAt(0);
            Traces.Insert(0, new SymbolTrace(0) { IsVisible = true });

            if(IsTwoTracesDisplayed)
            {
                Traces.RemoveAt(1);
                Traces.Insert(1, new SymbolTrace(1) { IsVisible = true });
            }
        }

        /// <summary>
        /// Sets up X-axis annotations and the reference and width controls when all three scale
        /// parameters exist. Marker X formatting is configured in every case through
        /// SetMarkerXAnnotation.
        /// </summary>
        protected virtual void InitializeXScaleValues()
        {
            _xValueConverter = new NumericConverter(GraphInfo.XScaleUnits, 2);

            if(_xScaleRefData != null && _xScaleWidthData != null && _xScaleRefPosData != null)
            {
                // The annotation values list the reference, width and position parameters as
                // dependencies, so the edge labels refresh whenever the span changes.
                AddValue(new ComputedValue<string>(Data, "XLeftAnnotation", true, _xScaleRefData, _xScaleWidthData, _xScaleRefPosData)
                {
                    GetFunction = GetXLeftAnnotation,
                });

                AddValue(new ComputedValue<string>(Data, "XRightAnnotation", true, _xScaleRefData, _xScaleWidthData, _xScaleRefPosData)
                {
                    GetFunction = GetXRightAnnotation
                });

                AddValue("XScaleRef", new NumericParamValue(_xScaleRefData)
                {
                    LabelFunc = SoftpanelResources.Methods.RefValue,
                    Units = GetXAxisUnits(),
                    Converter = GetXAxisValueConverter()
                });
                AddValue("XScalePerDiv", new NumericParamValue(_xScaleWidthData)
                {
                    LabelFunc = SoftpanelResources.Methods.Width,
                    Units = GetXAxisUnits(),
                    Converter = GetXAxisValueConverter()
                });             

                // When the time-unit parameter exists, switching between symbols and time
                // re-applies units and converters to the reference, width and marker X values. It
                // then redraws, because UpdateTraces derives xStart and xInc from the same unit.
                if(_xScaleTimeUnitData != null)
                {
                    // Change annotation on X-axis value when the time units changes
                    AddValue(new DependencyValue(Data, "XAxisUnitDepValue", true, _xScaleTimeUnitData)
                    {
                        ChangedAction = () =>
                        {
                            // These lookups rely on the "XScaleRef" and "XScalePerDiv" values
                            // added earlier in this same block.
                            var xRefParamValue = (NumericParamValue)Values["XScaleRef"]; // Required
                            xRefParamValue.Units = GetXAxisUnits();
                            ((ParamValue)xRefParamValue).Converter = GetXAxisValueConverter();

                            var xPerDivParamValue = (NumericParamValue)Values["XScalePerDiv"]; // Required
                            xPerDivParamValue.Units = GetXAxisUnits();
                            ((ParamValue)xPerDivParamValue).Converter = GetXAxisValueConverter();

                            InputMarkerX.Units = GetXAxisUnits();
                            ((ParamValue)InputMarkerX).Converter = GetXAxisValueConverter();

                            // Traces must be rebuilt with the new X start and step before the
                            // property change notification is raised.
                            UpdateTraces();
                            NotifyOfPropertyChange(() => Traces);
                        }
                    });
                }         
            }
            // Initialize Annotation based on Graph Info then
            SetMarkerXAnnotation(_xValueConverter);
        }

        /// <summary>
        /// Formats GetXAxisMin with the converter that matches the current time unit. For example,
        /// with reference 0, width 100, Left position and Symbol unit, the symbol converter formats
        /// 0.
        /// </summary>
        protected string GetXLeftAnnotation()
        {
            if(_xScaleTimeUnitData != null)
            {
                if(!_xScaleTimeUnitData.Value.Equals(TraceTimeUnit.Symbol))
                    return _timeConverter.ConvertToString(GetXAxisMin());
                else
                    return _symbolConverter.ConvertToString(GetXAxisMin());
            }
            else
                return _xValueConverter.ConvertToString(GetXAxisMin());           
        }

        /// <summary>
        /// Mirrors GetXLeftAnnotation, formatting GetXAxisMax instead. With reference 0, width 100
        /// and Left position it formats 100.
        /// </summary>
        protected string GetXRightAnnotation()
        {
            if(_xScaleTimeUnitData != null)
            {
                if(!_xScaleTimeUnitData.Value.Equals(TraceTimeUnit.Symbol))
                    return _timeConverter.ConvertToString(GetXAxisMax());
                else
                    return _symbolConverter.ConvertToString(GetXAxisMax());
            }
            else
                return _xValueConverter.ConvertToString(GetXAxisMax());
        }

        /// <summary>
        /// Keeps the same three-way choice as GetXAxisValueConverter: time units when the unit is
        /// not Symbol, symbol units when it is, GraphInfo.XScaleUnits when there is no time-unit
        /// parameter. Units and converter must stay paired.
        /// </summary>
        protected Units GetXAxisUnits()
        {
            if(_xScaleTimeUnitData != null)
            {
                if(!_xScaleTimeUnitData.Value.Equals(TraceTimeUnit.Symbol))
                    return UnitTerminations.TimeUnits;
                else
                    return UnitTerminations.SymbolsUnits;
            }
            else
                return GraphInfo.XScaleUnits;
        }

        protected ValueConverter GetXAxisValueConverter()
        {
            if(_xScaleTimeUnitData != null)
            {
                if(!_xScaleTimeUnitData.Value.Equals(TraceTimeUnit.Symbol))
                    return _timeConverter;
                else
                    return _symbolConverter;
            }
            else
                return _xValueConverter;
        }

        /// <summary>
        /// Applies GraphInfo's Y units and converter to the reference level, scale per division and
        /// marker Y. Some trace types also get a dependency on the normalize-state parameter that
        /// swaps all three together.
        /// </summary>
        protected void InitializeYScaleValues()
        {
            ReferenceLevel.Converter = YScaleConverter;
            ReferenceLevel.Units = YScaleUnits;

            ScalePerDivision.Converter = YScaleConverter;
            ScalePerDivision.Units = YScaleUnits;

            InputMarkerY.Converter = YScaleConverter;
            InputMarkerY.Units = YScaleUnits;

            // For EVM RMS average or max in Linear or LinearLog format, normalized mode shows no
            // units and no converter. Non-normalized mode uses frequency units for FSK or CPM FM
            // formats and volts otherwise.
            if(_trcDataType == TraceDataType.EvmRmsAverage || _trcDataType == TraceDataType.EvmRmsMax)
            {
                if(_trcFormatType == TraceFormatType.Linear || _trcFormatType == TraceFormatType.LinearLog)
                {
                    var normalizeState = Data[GraphInfo.NormalizeState] as IBooleanParameter;
                    // The dependency name joins format, data type and a suffix, for example Linear
                    // plus EvmRmsAverage. Different trace and format combinations therefore
                    // register under different names. A missing or non-boolean parameter skips the
                    // registration.
                    if(normalizeState != null)
                        AddValue(new DependencyValue(Data, _trcFormatType.ToString() + _trcDataType.ToString() + "NormDepValue", normalizeState)
                        {
                            ChangedAction = () =>
                            {
                                if(normalizeState.Value)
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
                                    if(DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data))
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

            // For magnitude error average or max, normalized mode uses percent. Non-normalized
            // mode uses frequency for the average trace under FSK or CPM FM, and volts in every
            // other case.
            if(_trcDataType == TraceDataType.MagnitudeErrorAverage || _trcDataType == TraceDataType.MagnitudeErrorMax)
            {
                // NOTE: normalization state for MagErrAvg and MagErrMax traces are actually the same
                var normalizeState = Data[GraphInfo.NormalizeState] as IBooleanParameter;
                if(normalizeState != null)
                    AddValue(new DependencyValue(Data, _trcFormatType.ToString() + _trcDataType.ToString() + "NormDepValue", normalizeState)
                    {
                        ChangedAction = () =>
                        {
                            if(normalizeState.Value) // Normalized
                            {
                                ReferenceLevel.Units = UnitTerminations.PercentUnits;
                                ReferenceLevel.Converter = _percentConverter;

                                ScalePerDivision.Units = UnitTerminations.PercentUnits;
                                ScalePerDivision.Converter = _percentConverter;

                                InputMarkerY.Units = UnitTerminations.PercentUnits;
                                InputMarkerY.Converter = _percentConverter;
                            }
                            else
                            {
                                // Only the average trace checks the modulation format. The max
                                // trace falls to the volts branch below.
                                if(_trcDataType == TraceDataType.MagnitudeErrorAverage) // MagErrAvg is used for FSK demodulation, and the default unit is Hz
                                {
                                    if(DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data))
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

        /// <summary>
        /// Binds a marker-mode value to the marker mode parameter array. Its modifier moves
        /// ActiveIndex to the selected marker, converting from the 1-based marker number, so marker
        /// 3 selects index 2. It then registers the menu entries.
        /// </summary>
        protected void InitializeContextMenu()
        {
            var markerModeParameterArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            var markerModeParam = new EnumParamValue(markerModeParameterArray, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(
                    paramValue => { paramValue.ActiveIndex = selectedMarkerParameter.Value - 1; },
                    selectedMarkerParameter)
            };
            AddValue(markerModeParam);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // Each mode entry pairs a display name from EnumUtils with the shared marker-mode
            // value and the mode it sets.
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), markerModeParam, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), markerModeParam, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.MarkerDeltaRef), markerModeParam, MarkerType.MarkerDeltaRef);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.FixedDeltaRef), markerModeParam, MarkerType.FixedDeltaRef);

            // Peak-search entries run marker actions by name through ExecuteMarkerAction.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => { ExecuteMarkerAction("PeakSearchAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => { ExecuteMarkerAction("NextPeakRightAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => { ExecuteMarkerAction("NextPeakLeftAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => { ExecuteMarkerAction("MinSearchAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PkToPkSearch, () => { ExecuteMarkerAction("PeakToPeakAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MarkerDelta, () => { ExecuteMarkerAction("ZeroDeltaAction"); });

            // Builds the menu from everything registered above, so every registration must come
            // before this call.
            ContextMenuViewModel.CreateItems();
        }

        #endregion

        /// <summary>
        /// Constructor.  Initializes window-specific properties.
        /// </summary>
        public IqErrorTraceViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true, bool isSupportLimitLine = false)
            :base(viewData, new ValuesInfo(), parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu, isSupportLimitLine)
        {
            // GraphInfo must be assigned before Initialize, because nearly every setup step reads
            // it.
            GraphInfo = graphViewInfo;
            _trcDataType = traceData;
            _trcFormatType = traceFormat;
            ResultName = GraphInfo.ResultName;

            // For derived types the constructor does not call Initialize. It is protected so a
            // subclass can call it.
            if(GetType() == typeof(IqErrorTraceViewModel)) // Only for DDemod application, not inherit class (ACP, CCDF)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Does all initialization code.
        /// </summary>
        protected void Initialize()
        {
            // Key Map will map the GraphInfo string down to ValuesInfo
            IsTwoTracesDisplayed = GraphInfo.IsTwoTracesDisplayed;
            // These copies must be set before the base initializer and trace setup run.
            // IsTwoTracesDisplayed decides how many trace slots AddTraces and UpdateTraces touch.
            IsAlwaysDrawFromZero = GraphInfo.IsAlwaysDrawFromZero;
            IsSupportNormalized = GraphInfo.IsSupportNormalized;
            WindowNameSuffix = GraphInfo.WindowNameSuffix;
            YScaleUnits = GraphInfo.YScaleUnits;
            YScaleConverter = GraphInfo.YScaleConverter;

            // Values Info that will be passed into the base class initialize
            var valuesInfo = ConstructValuesInfo();

            // Use Measurement Marker
            if(GraphInfo.MeasurementMarkerAdapter != null)
                MarkerAdapter = GraphInfo.MeasurementMarkerAdapter;

            // Base initialization uses the key map built above. A measurement marker adapter from
            // GraphInfo is installed just before this so the base sees it.
            Initialize(valuesInfo);

            // Multiple traces - Must be after initialize
            if(IsTwoTracesDisplayed)
            {
                // Maps the measurement's marker trace numbers to graph trace slots.
                // MarkerTraceNumber maps to 0, MarkerTraceNumber2 to 1, and anything else to -1.
                // For example, with 4 and 5, a marker on trace 5 lands on slot 1 and a marker on
                // trace 2 gets -1.
                MarkerAdapter.TraceNumberConverter = n => n == GraphInfo.MarkerTraceNumber ? 0 : n == GraphInfo.MarkerTraceNumber2 ? 1 : -1;
            }
            else
            {
                MarkerAdapter.TraceNumberConverter = n => n == GraphInfo.MarkerTraceNumber ? 0 : -1;
            }


            // The X-scale parameters are resolved here, before InitializeXScaleValues tests them.
            // A null key leaves the field null, which turns off the X annotations and reference
            // controls.
            if(GraphInfo.XRef != null)
                _xScaleRefData = Data.SafeGet<IDoubleParameter>(GraphInfo.XRef);

            if(GraphInfo.XScaleWidth != null)
                _xScaleWidthData = Data.SafeGet<IDoubleParameter>(GraphInfo.XScaleWidth);

            if(GraphInfo.XRefPos != null)
                _xScaleRefPosData = Data.SafeGet<IEnumParameter>(GraphInfo.XRefPos);

            if(GraphInfo.XScaleTimeUnit != null)
                _xScaleTimeUnitData = Data.SafeGet<IEnumParameter>(GraphInfo.XScaleTimeUnit);

            // Order matters: X values create the entries the time-unit callback and marker
            // formatting use, Y values set the units, the menu needs MarkerAdapter keys, and
            // AddTraces installs the SymbolTrace slots.
            InitializeXScaleValues();
            InitializeYScaleValues();
            InitializeContextMenu();
            AddTraces();

            // Set the title to the Graph Info title
            WindowTitle.LabelFunc = () => GetWindowTitle(GraphInfo.GraphTitle);
            // Both title and name are read lazily from GraphInfo. UpdateWindowTitle can later
            // replace the title function.
            Name.GetFunction = () => GraphInfo.GraphTitle;

            LocalEnumValue<YAxisScaleType> localYAxisScaleType = new LocalEnumValue<YAxisScaleType>("YAxisScaleType");

            // PhaseErrorMax starts with a linear Y scale. Every other trace type starts with
            // LogDb.
            localYAxisScaleType.Value = (_trcDataType == TraceDataType.PhaseErrorMax) ?
                YAxisScaleType.Linear :
                YAxisScaleType.LogDb; // default

            AddValue(localYAxisScaleType);
        }

        /// <summary>
        /// Replaces the title function and raises a change notification so the view re-reads the
        /// title.
        /// </summary>
        public void UpdateWindowTitle(string title)
        {
            WindowTitle.LabelFunc = () => GetWindowTitle(title);
            NotifyOfPropertyChange("WindowTitle");
        }

        /// <summary>
        /// Computes the right edge from reference and width. With reference 10 and width 20, Center
        /// gives 20, Right gives 10, and Left or any unrecognized position gives 30.
        /// </summary>
        protected override double GetXAxisMax()
        {
            switch(GetXRefPosition())
            {
                case XRefPosition.Center:
                    return GetXRefValue() + GetXScaleWidth() / 2.0;

                case XRefPosition.Right:
                    return GetXRefValue();

                case XRefPosition.Left: // default // left is start, it starts at zero, and goes up in not negtive numbers
                default:
                    return GetXRefValue() + GetXScaleWidth();
            }
        }

        /// <summary>
        /// Computes the left edge matching GetXAxisMax. With reference 10 and width 20, Center
        /// gives 0, Right gives -10, and Left gives 10.
        /// </summary>
        protected override double GetXAxisMin()
        {
            switch(GetXRefPosition())
            {
                case XRefPosition.Center:
                    return GetXRefValue() - GetXScaleWidth() / 2.0;

                case XRefPosition.Right: // it starts from negative so we use this formula to get a number that is in the negatives
                    return GetXRefValue() - GetXScaleWidth();

                case XRefPosition.Left: // default
                default:
                    return GetXRefValue();
            }
        }

        private double GetXRefValue() { return _xScaleRefData.Value; }

        private double GetXScaleWidth() { return _xScaleWidthData.Value; }

        /// <summary>
        /// The enum parameter's value is boxed to object before the cast to XRefPosition.
        /// </summary>
        private XRefPosition GetXRefPosition() { return (XRefPosition)(object)_xScaleRefPosData.Value; }

        /// <summary>
        /// Inverts GetXAxisMin and GetXAxisMax for a zoom range. With xStart 0 and xStop 40 in
        /// Center, the reference becomes 20 and the width 40, which maps back to 0 and 40.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            double refValue;

            switch(GetXRefPosition())
            {
                case XRefPosition.Center:
                    refValue = (xStart + xStop) / 2.0f;
                    break;

                case XRefPosition.Right:
                    refValue = xStop;
                    break;

                case XRefPosition.Left: // default
                default:
                    refValue = xStart;
                    break;
            }
            _xScaleRefData.Value = refValue;
            _xScaleWidthData.Value = xStop - xStart;
        }

        /// <summary>
        /// Converts a Y range into reference level and scale per division, spreading the span over
        /// ten divisions. With yStart -50 and yStop 0 at Top, the reference is 0 and the scale is 5
        /// per division.
        /// </summary>
        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            double refValue;

            switch((YRefPosition)(object)_yRefPositionData.Value)
            {
                case YRefPosition.Center:
                    refValue = (yStart + yStop) / 2.0f;
                    break;

                case YRefPosition.Bottom:
                    refValue = yStart; 
                    break;

                case YRefPosition.Top: // default
                default:
                    refValue = yStop;
                    break;
            }
            _refLevelData.Value = refValue;
            _scalePerDivData.Value = (yStop - yStart) / 10.0f;
        }

        /// <summary>
        /// IQ error results are drawn as bars.
        /// </summary>
        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Bar;
        }

        /// <summary>
        /// Updates the graph traces.  This method should
        /// be overridden by the Time, Polar, and IQ views.
        /// </summary>
        protected override void UpdateTraces()
        {
            // Reads symbol rate, symbol count and points per symbol from the data. The display
            // length is looked up through the GraphInfo key.
            var symbolRate = Data.SafeGet<FrequencyParameter>("SymbolRate").Value;

            var displayLengthInSymbol = Data.SafeGet<IIntParameter>(GraphInfo.DisplayLengthInSymbol).Value;
            var pointsPerSymbol = Data.SafeGet<IIntParameter>("PointsPerSymbol").Value;

            // Counts points from the first symbol to the last inclusive. For example, 5 symbols at
            // 4 points per symbol give 4*4+1 = 17 points.
            int traceLength = (displayLengthInSymbol - 1) * pointsPerSymbol + 1;

            bool isSymbolUnit = _xScaleTimeUnitData == null || _xScaleTimeUnitData.Value.Equals(TraceTimeUnit.Symbol);
            // Without IsAlwaysDrawFromZero the trace is centred on zero. With 5 symbols it starts
            // at -2 symbols, or, in time units at 1e6 symbols/s, at -4/1e6/2 = -2e-6 s. Symbol
            // units also apply when there is no time-unit parameter.
            double xStart = IsAlwaysDrawFromZero ? 0 : isSymbolUnit ? -(displayLengthInSymbol - 1) / 2.0 : -(displayLengthInSymbol - 1) / symbolRate / 2; 
            // Step between points: 4 points per symbol gives 0.25 symbol, or 1/(1e6*4) = 0.25 µs
            // in time units.
            double xInc = isSymbolUnit ? 1.0 / pointsPerSymbol : 1.0 / (symbolRate * pointsPerSymbol);

            SAListValue<float> traceData1;

            // The normalized trace list is read only when the graph supports normalization and the
            // normalize state is on. Otherwise the plain trace name is used.
            if(IsSupportNormalized)
            {
                var normState = Data.SafeGet<IBooleanParameter>(GraphInfo.NormalizeState);

                if(normState.Value)
                {
                    traceData1 = Data.SafeGet<SAListParameter<float>>(GraphInfo.NormalizedTraceName).Value;
                }
                else
                {
                    traceData1 = Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceName).Value;
                }                
            }
            else
            {
                traceData1 = Data.SafeGet<SAListParameter<float>>(GraphInfo.TraceName).Value;
            }            

            // Fewer than two points hide the trace and mark its status as NoData instead of
            // drawing it.
            if(traceData1.Length < 2)
            {
                Traces[0].IsVisible = false;
                TraceStatus[0] = TraceStatusRenderCallback.TraceStatus.NoData;
            }
            else
            {
                Traces[0].IsVisible = true;
                TraceStatus[0] = TraceStatusRenderCallback.TraceStatus.None;

                // traceLength is shrunk to the available data. The shrunk value stays in the
                // shared variable and becomes the starting limit for the second trace.
                if(traceLength > traceData1.Length)
                {
                    traceLength = traceData1.Length;
                }

                // The two traces should be on the Y axis, and v_ix axis, with the same step in symbol
                // Use PointsPerSymbol / 2 since QPSK, OQPSK, and Shaped OQPSK only has 1 point = 1 symbol
                ((SymbolTrace)Traces[0]).XPointsPerSymbol = DDemodMeasUtils.IsOffsetQpskFormat(Data) ||
                                                            DDemodMeasUtils.IsShapedOqpskFormat(Data) ?
                                                            (short)(pointsPerSymbol / 2) : (short)pointsPerSymbol;

                // Draws traceLength points from xStart with step xInc. With 17 points from -2 at
                // 0.25, the last point lands at +2. XPointsPerSymbol above is halved for offset
                // and shaped OQPSK, for example 4 becomes 2.
                Traces[0].Update(traceData1, xStart, xInc, traceLength, traceLength);
            }


            // The second trace reuses xStart, xInc and the possibly shortened traceLength, so both
            // traces share one X grid.
            if(IsTwoTracesDisplayed)
            {
                SAListValue<float> traceData2;

                if(IsSupportNormalized)
                {
                    var normState = Data.SafeGet<IBooleanParameter>(GraphInfo.NormalizeState);

                    if(normState.Value)
                    {
                        traceData2 = Data.SafeGet<SAListParameter<float>>(GraphInfo.NormalizedSecondTraceName).Value;
                    }
                    else
                    {
                        traceData2 = Data.SafeGet<SAListParameter<float>>(GraphInfo.SecondTraceName).Value;
                    }
                }
                else
                {
                    traceData2 = Data.SafeGet<SAListParameter<float>>(GraphInfo.SecondTraceName).Value;
                }      

                // Same rule as the first trace: fewer than two points hide slot 1 and mark it
                // NoData.
                if(traceData2.Length < 2)
                {
                    Traces[1].IsVisible = false;
                    TraceStatus[1] = TraceStatusRenderCallback.TraceStatus.NoData;
                }
                else
                {
                    Traces[1].IsVisible = true;
                    TraceStatus[1] = TraceStatusRenderCallback.TraceStatus.None;

                    if(traceLength > traceData2.Length)
                    {
                        traceLength = traceData2.Length;
                    }

                    // The two traces will be on the Y axis, and will share the same X axis, with the same step in symbol
                    ((SymbolTrace)Traces[1]).XPointsPerSymbol = DDemodMeasUtils.IsOffsetQpskFormat(Data) ||
                                                                DDemodMeasUtils.IsShapedOqpskFormat(Data) ?
                                                                (short)(pointsPerSymbol / 2) : (short)pointsPerSymbol;

                    Traces[1].Update(traceData2, xStart, xInc, traceLength, traceLength);
                }
            }
        }

        /// <summary>
        /// Gives the marker X input the current X units and converter. It attaches a modifier that
        /// re-runs ModifyAction when the selected marker, marker mode, display enable or marker
        /// trace number changes.
        /// </summary>
        protected void SetMarkerXAnnotation(ValueConverter xValueConverter)
        {
            // Iq Error PvT
            InputMarkerX.Converter = GetXAxisValueConverter();
            InputMarkerX.Units = GetXAxisUnits();

            InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction,
                Data[MarkerAdapter.Keys.SelectedMarker], Data[MarkerAdapter.Keys.Mode], Data["DisplayEnable"],
                Data[MarkerAdapter.Keys.TraceNumber]);

            // Shows the selected marker's X value, picked with the 1-based marker number minus one
            // and formatted with the converter for the current time unit.
            MarkerX.GetFunction = () => GetXAxisValueConverter().ConvertToString(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[MarkerAdapter.GetSelectedNumber() - 1].Value);
        }

        /// <summary>
        /// Does nothing while display is disabled. Otherwise it rebinds the input to the selected
        /// marker's X entry. It shows the input only when that marker is on and its trace number is
        /// 0, and it picks the delta label for delta modes.
        /// </summary>
        private void ModifyAction(ParamValue pv)
        {
            if(!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
                return;

            int markerIndex = MarkerAdapter.GetSelectedNumber() - 1;

            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[markerIndex]);
            pv.IsVisible = MarkerAdapter.GetState(markerIndex) && MarkerAdapter.GetTraceNumber(markerIndex) == 0;

            pv.NotifyChange();
            pv.LabelFunc = MarkerInfo.IsDelta(MarkerAdapter.GetMode(markerIndex)) ? GraphInfo.MarkerDeltaXLabelFunc : GraphInfo.MarkerXLabelFunc;
        }

        /// <summary>
        /// Holds the configuration for one graph. Most string members are data parameter keys, not
        /// values. Null X-scale keys disable the matching X features in Initialize.
        /// </summary>
        internal class GraphViewInfo
        {
            internal string ResultName { get; set; }
            internal string GraphTitle { get; set; }
            internal string TraceName { get; set; }
            internal string SecondTraceName { get; set; }
            internal string NormalizedTraceName { get; set; }
            internal string NormalizedSecondTraceName { get; set; }
            /// <summary>
            /// Key of the normalize-state parameter. InitializeYScaleValues reads it with a
            /// null-tolerant cast, and UpdateTraces reads it through SafeGet only when
            /// IsSupportNormalized is set.
            /// </summary>
            internal string NormalizeState { get; set; }
            internal bool IsSupportNormalized { get; set; }
            internal int TraceIndex { get; set; }
            /// <summary>
            /// Key of the integer parameter that gives the displayed symbol count used for trace
            /// length and start.
            /// </summary>
            internal string DisplayLengthInSymbol { get; set; }
            internal string WindowNameSuffix { get; set; }
            internal Units YScaleUnits { get; set; }
            internal ValueConverter YScaleConverter { get; set; }
            internal Units XScaleUnits { get; set; }
            internal Func<string> MarkerXLabelFunc { get; set; }
            internal Func<string> MarkerDeltaXLabelFunc { get; set; }
            internal MarkerAdapter MeasurementMarkerAdapter { get; set; }
            /// <summary>
            /// Measurement trace numbers that TraceNumberConverter maps to graph slots 0 and 1.
            /// </summary>
            internal int MarkerTraceNumber { get; set; }
            internal int MarkerTraceNumber2 { get; set; }
            internal string YRef { get; set; }
            internal string YScalePerDiv { get; set; }
            internal string YRefPos { get; set; }
            internal string XRef { get; set; }
            internal string XScaleWidth { get; set; }
            internal string XRefPos { get; set; }
            internal string XScaleTimeUnit { get; set; }
            internal bool IsTwoTracesDisplayed { get; set; }
            internal bool IsAlwaysDrawFromZero { get; set; }
        }
    }

}
