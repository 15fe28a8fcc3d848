/*
 * Shows a time-domain trace of float samples with two annotation bars, one marking the detected
 * burst and one marking the EVM calculation interval. A GraphViewInfo passed to the constructor
 * supplies the parameter keys and display settings. Initialize copies those settings, registers
 * the Y-scale parameters, looks up the named parameters, and builds the X annotations, the bars
 * and a trace at index 0. UpdateResults spreads the samples evenly over the trace length, starting
 * at the optional trace offset, and UpdateBurstResultBar places the bars using sample indices and
 * symbol timing. Here the X axis runs from zero to the trace length.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Dsp;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xsa.Presentation.Common;
using Xsa.Presentation.DDemod;
using Xsa.Presentation.Graph;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.NR5GEvm
{
    //Subclass that provides information for the display of trace,
    //assumes all displayed data has the same X axis scaling
    [View( typeof( RfEnvelopeTraceView) )]
    internal class RfEnvelopeTraceViewModel : MccDemodTraceResultViewModelBase
    {
        //Fields are internal for use by subclasses
        internal IDoubleParameter _xScaleRefData;
        internal IDoubleParameter _xScaleWidthData;
        internal IEnumParameter _xScaleRefPosData;
        /// <summary>
        /// Set only when GraphInfo names a trace offset; otherwise the offsets applied below are
        /// zero.
        /// </summary>
        internal ITimeParameter _traceOffsetInTimeData;
        /// <summary>
        /// Unlike the other fields, this one is looked up in the result dictionary rather than
        /// Data. Its value is both the X span and the basis for the spacing between samples.
        /// </summary>
        internal ITimeParameter _traceLengthInTimeData;
        internal IEnumParameter _triggerSourceData;
        internal IBooleanParameter _triggerDelayStateData;
        internal ITimeParameter _triggerDelayData;

        public string WindowNameSuffix { get; set; }

        public Units YScaleRefUnits { get; set; }
        public Units YScaleDivUnits { get; set; }

        //Y axis parameters
        public ValueConverter YScaleRefConverter { get; set; }
        public ValueConverter YScaleDivConverter { get; set; }

        protected GraphViewInfo GraphInfo { get; set; }

        /// <summary>
        /// InitializeBarResults creates two entries: index 0 is the burst bar and index 1 is the
        /// EVM calculation bar.
        /// </summary>
        public IList<BarGraphInfo> BarResults { get; set; }

        //The length of the List is the number of channels,
        //there are four colors for each channel.
        //Red for Fail, Yellow for marginal Fail, Blue for marginal Pass, Green for pass
        public List<TraceStatusRenderCallback.TraceStatus> TraceStatus { get; set; }

        //The length of the List is the number of LimitLines.
        public List<LimitAnnotationsRenderCallback.PassFailState> LimitPassFailStates { get; private set; }

        /// <summary>
        /// Initialize replaces these defaults with the GraphViewInfo flags, and they decide whether
        /// the two bars are visible.
        /// </summary>
        internal bool IsBurstBarVisible = true;
        internal bool IsEvmCalcBarVisible = true;

        #region Initialization
        /// <summary>
        /// Configuration bundle handed to the constructor. Its string properties are parameter
        /// keys, and a null key means the matching parameter is never looked up.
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
            internal Func<string> MarkerXLabelFunc { get; set; }    //Gets the label for the X value, may vary depending on MarkerXUnits
            internal Func<string> MarkerDeltaXLabelFunc { get; set; }
            internal MarkerAdapter MeasurementMarkerAdapter { get; set; }
            internal int MarkerTraceNumber { get; set; }
            //Enter the string with no "N5DemodNr:" header. The header is added automatically.
            internal string YRef { get; set; }
            internal string YScalePerDiv { get; set; }
            internal string YRefPos { get; set; }
            internal string XRef { get; set; }
            internal string XScaleWidth { get; set; }
            internal string XRefPos { get; set; }
            internal string TraceOffsetInTime { get; set; }
            internal string TraceLengthInTime { get; set; }
            internal string TriggerSource { get; set; }
            internal string TriggerDelayState { get; set; }
            internal string TriggerDelay { get; set; }
        }

        //Subclasses called from here to set graph information so Initialize is overridable
        public RfEnvelopeTraceViewModel( GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext )
            : base( viewData, null, parent, locator, serviceContext, 16 )
        {
            // GraphInfo and ResultName are set here, before any Initialize call, because
            // Initialize reads all of its settings from GraphInfo.
            GraphInfo = graphViewInfo;
            ResultName = GraphInfo.ResultName;

            //so subclasses can control the Initialize call
            if( GetType() == typeof( RfEnvelopeTraceViewModel ) )
            {
                // Only the exact type initializes here; a subclass calls Initialize after its own
                // constructor has run.
                Initialize();
            }
        }

        protected void Initialize()
        {
            WindowNameSuffix = GraphInfo.WindowNameSuffix;
            YScaleRefUnits = GraphInfo.YScaleRefUnits;
            YScaleDivUnits = GraphInfo.YScaleDivUnits;
            YScaleRefConverter = GraphInfo.YScaleRefConverter;
            YScaleDivConverter = GraphInfo.YScaleDivConverter;

            IsBurstBarVisible = GraphInfo.IsBurstBarVisible;
            IsEvmCalcBarVisible = GraphInfo.IsEvmCalcBarVisible;

            // The values info is built first because the base Initialize below takes it to create
            // the display elements.
            var info = ConstructValuesInfo();
            MarkerAdapter = null;

            //this creates the display elements
            Initialize( info );

            // Two trace status slots, both None until results set them.
            TraceStatus = new List<TraceStatusRenderCallback.TraceStatus>();
            for( int i = 0; i < 2; i++ )
            {
                TraceStatus.Add( TraceStatusRenderCallback.TraceStatus.None );
            }


            // Each parameter is fetched only when GraphInfo names its key; unnamed ones stay null.
            // These lookups must come before InitializeXScaleValues, which passes the fields to
            // the computed values.
            if( GraphInfo.XRef != null ) _xScaleRefData = Data.SafeGet<IDoubleParameter>( GraphInfo.XRef );
            if( GraphInfo.XScaleWidth != null ) _xScaleWidthData = Data.SafeGet<IDoubleParameter>( GraphInfo.XScaleWidth );
            if( GraphInfo.XRefPos != null ) _xScaleRefPosData = Data.SafeGet<IEnumParameter>( GraphInfo.XRefPos );
            if( GraphInfo.TraceOffsetInTime != null ) _traceOffsetInTimeData = Data.SafeGet<ITimeParameter>( GraphInfo.TraceOffsetInTime );
            if( GraphInfo.TraceLengthInTime != null ) _traceLengthInTimeData = _resultDic.SafeGet<ITimeParameter>( GraphInfo.TraceLengthInTime );
            if( GraphInfo.TriggerSource != null ) _triggerSourceData = Data.SafeGet<IEnumParameter>( GraphInfo.TriggerSource );
            if( GraphInfo.TriggerDelay != null ) _triggerDelayData = Data.SafeGet<ITimeParameter>( GraphInfo.TriggerDelay );
            if( GraphInfo.TriggerDelayState != null ) _triggerDelayStateData = Data.SafeGet<IBooleanParameter>( GraphInfo.TriggerDelayState );

            InitializeXScaleValues();
            InitializeYScaleValues();
            InitializeContextMenu();

            InitializeBarResults();

            AddTraces();

            // Six limit pass/fail slots, all NotTested at start.
            LimitPassFailStates = Enumerable.Repeat( LimitAnnotationsRenderCallback.PassFailState.NotTested, 6 ).ToList();

            // The window title and Name share one label function built from GraphTitle.
            WindowTitle.LabelFunc = () => GetWindowTitle( GraphInfo.GraphTitle );
            Name.GetFunction = WindowTitle.LabelFunc;
        }

        /// <summary>
        /// These are read from the Values table by key. XLeftRow1Value and XRightRow1Value are
        /// added by InitializeXScaleValues, so those two exist only after Initialize.
        /// </summary>
        public ComputedValue<string> XLeftRow1Value { get { return (ComputedValue<string>)Values["XLeftRow1Value"]; } }
        public ComputedValue<string> XLeftRow2Value { get { return (ComputedValue<string>)Values["XLeftRow2Value"]; } }
        public ComputedValue<string> XRightRow1Value { get { return (ComputedValue<string>)Values["XRightRow1Value"]; } }
        public ComputedValue<string> XRightRow2Value { get { return (ComputedValue<string>)Values["XRightRow2Value"]; } }
        public DependencyValue TriggerDependency { get { return (DependencyValue)Values["TriggerDependency"]; } }


        /// <summary>
        /// Creates the reference level, scale per division and Y reference position parameters
        /// under fixed keys. All three are added to Data only when the reference level key is
        /// absent, so a later call keeps the values already stored. The KeyMap entries are written
        /// either way and tie the names ReferenceLevel, ScalePerDivision and YRefPosition to those
        /// keys.
        /// </summary>
        protected ValuesInfo ConstructValuesInfo()
        {
            var info = new ValuesInfo();

            Keysight.SA.Data.IDoubleParameter refLevelData = new Keysight.SA.Data.AmplitudeParameter
            {
                Value = 0.0,
                FormatString = "{0:A4}dBm",
                FormattedValue = "-10.000 dBm",
                MinValue = -250.0,
                MaxValue = 250.0,
                Key = "NR5GEvmYRefLvl_RawTimeMain"
            };

            Keysight.SA.Data.IDoubleParameter scalePerDivData = new Keysight.SA.Data.RelativeAmplitudeParameter
            {
                Key = "NR5GEvmYScalePerDiv_RawTimeMain",
                FormatString = "{0:A4}dB",
                FormattedValue = "10.000 dB",
                Value = 10.0,
                DefaultValue = 10.0
            };

            var refPositionData = new Keysight.SA.Data.EnumParameter( typeof( YRefPosition ) )
            {
                Key = "NR5GEvmYRefPosition_RawTimeMain",
                DefaultValue = YRefPosition.Center,
                Value = YRefPosition.Center
            };

            if( !Data.Contains( "NR5GEvmYRefLvl_RawTimeMain" ) )
            {
                Data.Add( refLevelData.Key, refLevelData );
                Data.Add( scalePerDivData.Key, scalePerDivData );
                Data.Add( refPositionData.Key, refPositionData );
            }

            info.KeyMap.Add( "ReferenceLevel", refLevelData.Key );
            info.KeyMap.Add( "ScalePerDivision", scalePerDivData.Key );
            info.KeyMap.Add( "YRefPosition", refPositionData.Key );

            return info;
        }




        protected void InitializeBarResults()
        {
            // Order matters: UpdateBurstResultBar uses index 0 for the burst and index 1 for the
            // EVM calculation interval.
            BarResults = new List<BarGraphInfo>( 2 );

            BarResults.Add( new BarGraphInfo
            {
                Visible = IsBurstBarVisible,
                LimitEnabled = false,
                ArrowMarginPercent = 1
            } );
            BarResults.Add( new BarGraphInfo
            {
                Visible = IsEvmCalcBarVisible,
                LimitEnabled = false,
                ArrowMarginPercent = 1
            } );
        }


        protected virtual void AddTraces()
        {
            // One visible trace at index 0, which is the index UpdateResults writes to.
            Traces.Add( new DisplayTrace( 0 ) { IsVisible = true } );
        }

        protected virtual void InitializeXScaleValues()
        {
            // Start and stop labels. Each formats its axis end with GraphInfo.XScaleConverter, so
            // GraphInfo must supply that converter.
            AddValue( new ComputedValue<string>( Data, "XLeftRow1Value", true,
                                                         _xScaleRefData, _xScaleWidthData, _xScaleRefPosData,
                                                         _traceLengthInTimeData )
            {
                GetFunction = () => SoftpanelResources.Start + ": " +
                    GraphInfo.XScaleConverter.ConvertToString( GetXAxisMin() )
            } );
            AddValue( new ComputedValue<string>( Data, "XRightRow1Value", true,
                                                         _xScaleRefData, _xScaleWidthData, _xScaleRefPosData,
                                                         _traceLengthInTimeData )
            {
                GetFunction = () => SoftpanelResources.Stop + ": " +
                    GraphInfo.XScaleConverter.ConvertToString( GetXAxisMax() )
            } );
            SetMarkerXAnnotation();
        }

        /// <summary>
        /// Maps the trigger source value to its display label. Returns an empty string when no
        /// trigger source key was given or when the value has no label here.
        /// </summary>
        protected string GetTriggerSourceString()
        {
            if( _triggerSourceData == null )
            {
                return string.Empty;
            }

            switch( (TriggerSource)_triggerSourceData.Value )
            {
                case TriggerSource.Immediate:
                    return "Free Run";
                case TriggerSource.Burst:
                    return "RF Burst";
                case TriggerSource.Video:
                    return "Video";
                case TriggerSource.External2:
                    return "EXT 2";
                case TriggerSource.External1:
                    return "EXT 1";
                case TriggerSource.Periodic:
                    return "Periodic";
                case TriggerSource.PrExtFrame:
                    return "Prot Frame Aligned";
                case TriggerSource.PrExtSlotDetection:
                    return "Prot Channel Detection";
                case TriggerSource.PrExtEvent:
                    return "Prot Event";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Empty when no trigger delay key was given; otherwise DDemodDisplayUtils.AdjustTimeUnit
        /// formats the delay value.
        /// </summary>
        protected string GetTriggerDelayString()
        {
            if( _triggerDelayData == null )
            {
                return string.Empty;
            }

            return DDemodDisplayUtils.AdjustTimeUnit( _triggerDelayData.Value );
        }

        protected void SetMarkerXAnnotation()
        {
        }

        private void ModifyAction( ParamValue pv )
        {
            if( !( Data.SafeGet<IBooleanParameter>( "DisplayEnable" ).Value ) )
            {
                return;
            }
            var index = MarkerAdapter.GetSelectedNumber() - 1;
            pv.SafeSwapParam( Data.SafeGet<IParameterArray>( MarkerAdapter.Keys.X )[index] );
            pv.IsVisible = MarkerAdapter.GetState( index ) && MarkerAdapter.GetTraceNumber( index ) == 0;
            pv.NotifyChange();
            pv.LabelFunc = MarkerInfo.IsDelta( MarkerAdapter.GetMode( index ) )
                ? GraphInfo.MarkerDeltaXLabelFunc
                : GraphInfo.MarkerXLabelFunc;
        }

        /// <summary>
        /// Applies the converters and units copied from GraphInfo, so Initialize must copy them
        /// first.
        /// </summary>
        protected void InitializeYScaleValues()
        {
            ReferenceLevel.Converter = YScaleRefConverter;
            ReferenceLevel.Units = YScaleRefUnits;

            ScalePerDivision.Converter = YScaleDivConverter;
            ScalePerDivision.Units = YScaleDivUnits;
        }

        protected void InitializeContextMenu()
        {
        }

        //Class derivation can implement their own trace length, by default set to capture lengths
        protected override double GetXAxisMax()
        {
            // GetXRefPosition returns StartFrequency, so the default branch applies: the maximum
            // is reference plus width. For a 10 ms trace length that is 0 + 10 ms = 10 ms.
            switch( GetXRefPosition() )
            {
                case XRefPosition.CenterFrequency:
                    return GetXRefValue() + GetXScaleWidth() / 2.0;
                case XRefPosition.StopFrequency:
                    return GetXRefValue();
                default:
                    return GetXRefValue() + GetXScaleWidth();
            }
        }

        protected override double GetXAxisMin()
        {
            // Mirror of GetXAxisMax. With the start position the minimum is the reference value
            // itself, 0, so the axis runs from 0 to the trace length.
            switch( GetXRefPosition() )
            {
                case XRefPosition.CenterFrequency:
                    return GetXRefValue() - GetXScaleWidth() / 2.0;
                case XRefPosition.StopFrequency:
                    return GetXRefValue() - GetXScaleWidth();
                default:
                    return GetXRefValue();
            }
        }

        private double GetXRefValue()
        {
            return 0;
        }

        /// <summary>
        /// The width is the trace length, so GraphInfo.TraceLengthInTime must be set before any
        /// axis limits are requested.
        /// </summary>
        private double GetXScaleWidth()
        {
            return _traceLengthInTimeData.Value;
        }

        private XRefPosition GetXRefPosition()
        {
            return XRefPosition.StartFrequency;
        }

        /// <summary>
        /// Ignores the parameter and reports Center.
        /// </summary>
        protected override YRefPosition GetYRefPosition( IEnumParameter yRefPositionParameter )
        {
            return YRefPosition.Center;
        }

        /// <summary>
        /// Turns the axis limits back into a reference and a width. With the start position, xStart
        /// 2 ms and xStop 6 ms give a reference of 2 ms and a width of 4 ms. GraphInfo must name
        /// XRef and XScaleWidth, because both fields are written here.
        /// </summary>
        protected override void UpdateXRangeOverride( double xStart, double xStop )
        {
            double refValue;
            switch( GetXRefPosition() )
            {
                case XRefPosition.StopFrequency:
                    refValue = xStop;
                    break;
                case XRefPosition.CenterFrequency:
                    refValue = ( xStart + xStop ) / 2;
                    break;
                default:
                    refValue = xStart;
                    break;
            }
            _xScaleRefData.Value = refValue;
            _xScaleWidthData.Value = xStop - xStart;
        }

        protected override void UpdateYRangeOverride( double yStart, double yStop )
        {
            // The reference sits at the bottom, centre or top of the range according to the Y
            // reference position, and the span is split over ten divisions. For example, yStart
            // -100 and yStop 0 with Center give a reference of -50 and 10 per division.
            double refValue;
            switch( (Agilent.SA.Types.YRefPosition)_yRefPositionData.Value )
            {
                case Agilent.SA.Types.YRefPosition.Lower:
                    refValue = yStart;
                    break;
                case Agilent.SA.Types.YRefPosition.Center:
                    refValue = ( yStart + yStop ) / 2;
                    break;
                default:
                    refValue = yStop;
                    break;
            }
            _refLevelData.Value = refValue;
            _scalePerDivData.Value = ( yStop - yStart ) / 10.0;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Line;
        }
        #endregion Initialization

        #region Update
        /// <summary>
        /// True when GraphInfo names a trace offset key; callers then add that parameter's value as
        /// the X offset.
        /// </summary>
        private bool HasTraceOffset()
        {
            return GraphInfo.TraceOffsetInTime != null;
        }
        //Subclasses called from here to update graph information so it is overridable
        protected override void UpdateResults()
        {
            // A trace with fewer than two points is hidden, which also keeps the spacing below
            // from dividing by zero. Otherwise the points are spread over the trace length: 1001
            // points over 10 ms give a 10 µs step, with the first point at the trace offset or 0.
            var traceList = _resultDic.SafeGet<SAListParameter<float>>( GraphInfo.TraceName ).Value;
            if( traceList.Length < 2 )
            {
                Traces[0].IsVisible = false;
            }
            else
            {
                Traces[0].IsVisible = true;
                double xOffset = HasTraceOffset() ? _traceOffsetInTimeData.Value : 0.0;
                double xIncrement = _traceLengthInTimeData.Value / (double)( traceList.Length - 1 );
                Traces[0].Update( traceList, xOffset, xIncrement, traceList.Length );
            }
            // Raised in both branches so the view redraws after hiding or updating.
            NotifyOfPropertyChange( () => Traces );
        }

        /// <summary>
        /// Positions the burst bar and the EVM calculation bar from result indices scaled by the
        /// sample interval. Both are shifted by the trace offset when one is configured.
        /// </summary>
        protected virtual void UpdateBurstResultBar()
        {
            var dx = Data.SafeGet<ITimeParameter>( "ResActualAcqSampleInterval" );
            var burstSearchState = Data.SafeGet<IBooleanParameter>( "BurstSearchState" );
            var isBurstFound = Data.SafeGet<IBooleanParameter>( "IsBurstFound" );
            var burstStart = Data.SafeGet<IIntParameter>( "ResBurstStartIndex" );
            var burstStop = Data.SafeGet<IIntParameter>( "ResBurstEndIndex" );

            // number of samples in burst times sample interval
            double t_period = ( burstStop.Value - burstStart.Value ) * dx.Value;
            // center of burst in frameless time
            double t_center = ( burstStop.Value + burstStart.Value ) * dx.Value / 2.0;
            // add the offset
            t_center += HasTraceOffset() ? _traceOffsetInTimeData.Value : 0.0;
            // For example, start index 100, end index 1100 and a 1 µs sample interval give a 1 ms
            // period, centred at 600 µs before the offset is added. FormatTime writes the readout
            // value and unit through its ref arguments.
            double length = -999.0;
            string unit = @"s";
            DDemodDisplayUtils.FormatTime( t_period, ref length, ref unit );

            var burstResult = BarResults[0];
            burstResult.HorizontalPosition = t_center;
            burstResult.ReferenceBandwidth = t_period;
            burstResult.UnitString = unit;
            burstResult.ReadoutValue = length;
            burstResult.IsSelected = burstSearchState.Value;
            // The burst bar is drawn one division below the top of the Y axis and the EVM bar two
            // divisions below, which keeps them apart.
            burstResult.PowerLevel = GetYAxisMax() - _scalePerDivData.Value;
            // The bar shows only when burst search is on, a burst was found and the flag allows
            // it. Its text ignores the flag.
            burstResult.Visible = burstSearchState.Value && isBurstFound.Value && IsBurstBarVisible;
            burstResult.BarVisible = false;
            burstResult.TextVisible = burstSearchState.Value && isBurstFound.Value;

            var measInterval = Data.SafeGet<IIntParameter>( "MeasInterval" ); // SYMBOLS
            var symbolRate = Data.SafeGet<IFrequencyParameter>( "SymbolRate" ); // SYMBOLS
            var evmCalcStart = Data.SafeGet<IIntParameter>( "ResEvmCalcStartIndex" );
            double evmCalc_start = evmCalcStart.Value * dx.Value;
            // The EVM interval spans measInterval - 1 symbol periods. For example, 11 symbols at 1
            // MHz give 10 µs, centred 5 µs after the start index times the sample interval.
            double evmCalc_interval = ( measInterval.Value - 1 ) / symbolRate.Value;
            double evmCalcCenter = evmCalc_start + evmCalc_interval / 2.0;
            // add the offset
            evmCalcCenter += HasTraceOffset() ? _traceOffsetInTimeData.Value : 0.0;
            double evmCalcLength = -999.0;
            string evmCalcUnit = @"s";
            DDemodDisplayUtils.FormatTime( evmCalc_interval, ref evmCalcLength, ref evmCalcUnit );

            var evmCalcResult = BarResults[1];
            evmCalcResult.HorizontalPosition = evmCalcCenter;
            evmCalcResult.ReferenceBandwidth = evmCalc_interval;
            evmCalcResult.UnitString = evmCalcUnit;
            evmCalcResult.ReadoutValue = evmCalcLength;
            // The EVM bar is always marked selected, and its visibility follows only
            // IsEvmCalcBarVisible. Line, arrow and text are hidden, so just the bar is drawn.
            evmCalcResult.IsSelected = true;
            evmCalcResult.PowerLevel = GetYAxisMax() - ( 2.0 * _scalePerDivData.Value );
            evmCalcResult.Visible = IsEvmCalcBarVisible;
            evmCalcResult.BarVisible = IsEvmCalcBarVisible;
            evmCalcResult.LineVisible = false;
            evmCalcResult.ArrowVisible = false;
            evmCalcResult.TextVisible = false;

            NotifyOfPropertyChange( () => BarResults );
        }
        #endregion Update

        #region Private Helper Methods

        private string GetXStartAnnotation()
        {
            return SoftpanelResources.Start + ": " + GraphInfo.XScaleConverter.ConvertToString( GetXAxisMin() );
        }
        private string GetXStopAnnotation()
        {
            return SoftpanelResources.Stop + ": " + GraphInfo.XScaleConverter.ConvertToString( GetXAxisMax() );
        }

        #endregion Private Helper Methods
    }
}
