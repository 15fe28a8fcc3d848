/*
 * View model for a Custom OFDM time-domain envelope graph. It is configured entirely by a
 * GraphViewInfo that names the result trace, the parameter keys, the units and the converters.
 * Initialize copies those settings, resolves each named parameter, and then builds the X-scale
 * readouts, the Y-scale settings, two bar annotations and one trace. The fixed left reference and
 * zero reference value make the X axis run from 0 to the trace length. UpdateResults spreads the
 * float trace evenly over that length. UpdateBurstResultBar places bar 0 over the detected burst
 * and bar 1 over the EVM calculation interval, both shifted by the trace offset when one is
 * configured.
 */
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;
namespace Xsa.Presentation.CustomOfdm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.Instrument;
    using Agilent.SA.Measurements.DDemod;
    using Agilent.SA.SystemInternal;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Model.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Xsa.Presentation.DDemod;
    using Xsa.Presentation.Graph;
    using Keysight.Ccl.Api.UI;
    using Keysight.Ccl.Api;

    [ViewAttribute(typeof(RfEnvelopeTraceView))]
    internal class RfEnvelopeTraceViewModel : DemodTraceResultViewModelBase
    {
        /// <summary>
        /// Construction settings: the string members are Data or result keys, and a null key leaves
        /// the matching parameter field null.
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
            internal int MarkerTraceNumber { get; set; }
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

        #region Non Localized Resources
        /// <summary>
        /// These fields stay null when GraphInfo gives no key for them, and the null checks in the
        /// trigger string methods rely on that.
        /// </summary>
        internal IDoubleParameter _xScaleRefData;
        internal IDoubleParameter _xScaleWidthData;
        internal IEnumParameter _xScaleRefPosData;
        internal ITimeParameter _traceOffsetInTimeData;
        internal ITimeParameter _traceLengthInTimeData;
        internal IEnumParameter _triggerSourceData;
        internal IBooleanParameter _triggerDelayStateData;
        internal ITimeParameter _triggerDelayData;
        #endregion

        public string WindowNameSuffix { get; set; }
        public Units YScaleRefUnits { get; set; }
        public Units YScaleDivUnits { get; set; }
        public ValueConverter YScaleRefConverter { get; set; }
        public ValueConverter YScaleDivConverter { get; set; }
        protected GraphViewInfo GraphInfo { get; set; }
        public IList<BarGraphInfo> BarResults { get; set; }
        public List<TraceStatusRenderCallback.TraceStatus> TraceStatus { get; set; }
        public List<LimitAnnotationsRenderCallback.PassFailState> LimitPassFailStates { get; private set; }

        /// <summary>
        /// Both flags default to true and are replaced by the GraphInfo values in Initialize before
        /// the bars are created.
        /// </summary>
        internal bool IsBurstBarVisible = true;
        internal bool IsEvmCalcBarVisible = true;

        public RfEnvelopeTraceViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData,
            IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, null, parent, locator, serviceContext)
        {
            // GraphInfo has to be set before Initialize runs, because every step of Initialize
            // reads it.
            this.GraphInfo = graphViewInfo;
            this.ResultName = GraphInfo.ResultName;

            // Runs only for this exact type, so a subclass can set its own state and then call
            // Initialize.
            if (GetType() == typeof(RfEnvelopeTraceViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            this.WindowNameSuffix = GraphInfo.WindowNameSuffix;
            this.YScaleRefUnits = GraphInfo.YScaleRefUnits;
            this.YScaleDivUnits = GraphInfo.YScaleDivUnits;
            this.YScaleRefConverter = GraphInfo.YScaleRefConverter;
            this.YScaleDivConverter = GraphInfo.YScaleDivConverter;
            this.IsBurstBarVisible = GraphInfo.IsBurstBarVisible;
            this.IsEvmCalcBarVisible = GraphInfo.IsEvmCalcBarVisible;

            // The Y-scale keys have to be registered before the base Initialize consumes them;
            // MarkerAdapter is cleared before that call.
            ValuesInfo valuesInfo = ConstructValuesInfo();
            this.MarkerAdapter = null;
            Initialize(valuesInfo);

            TraceStatus = new List<TraceStatusRenderCallback.TraceStatus>();
            // Two status slots are created, all starting at None.
            for (int i = 0; i < 2; i++)
            {
                TraceStatus.Add(TraceStatusRenderCallback.TraceStatus.None);
            }

            #region Array of Widths

            if (GraphInfo.XRef != null)
            {
                // Each key is resolved from Data, except TraceLengthInTime, which is read from the
                // result dictionary.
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
            if (GraphInfo.TraceOffsetInTime != null)
            {
                _traceOffsetInTimeData = Data.SafeGet<ITimeParameter>(GraphInfo.TraceOffsetInTime);
            }
            if (GraphInfo.TraceLengthInTime != null)
            {
                _traceLengthInTimeData = _resultDic.SafeGet<ITimeParameter>(GraphInfo.TraceLengthInTime);
            }
            if (GraphInfo.TriggerSource != null)
            {
                _triggerSourceData = Data.SafeGet<IEnumParameter>(GraphInfo.TriggerSource);
            }
            if (GraphInfo.TriggerDelay != null)
            {
                _triggerDelayData = Data.SafeGet<ITimeParameter>(GraphInfo.TriggerDelay);
            }
            if (GraphInfo.TriggerDelayState != null)
            {
                _triggerDelayStateData = Data.SafeGet<IBooleanParameter>(GraphInfo.TriggerDelayState);
            }

            #endregion

            // The parameters above are passed as dependencies when the X readouts are constructed,
            // so they must be resolved first or the readouts would be built with null
            // dependencies.
            this.InitializeXScaleValues();
            this.InitializeYScaleValues();
            this.InitializeContextMenu();
            // Bars are created after the visibility flags are copied, so each bar's initial
            // Visible uses the configured value.
            this.InitializeBarResults();

            this.AddTraces();

            // Six limit annotation states, all starting as NotTested.
            LimitPassFailStates = Enumerable.Repeat(LimitAnnotationsRenderCallback.PassFailState.NotTested, 6).ToList();

            // Make sure window title is updated after non-localized resources have been updated.
            WindowTitle.LabelFunc = new Func<string>(() => { return GetWindowTitle(GraphInfo.GraphTitle); });
            Name.GetFunction = WindowTitle.LabelFunc;
        }

        public ComputedValue<string> XLeftRow1Value
        {
            // These accessors cast entries from Values by key, and each key must have been added
            // by the time it is read.
            get { return (ComputedValue<string>)Values["XLeftRow1Value"]; }
        }

        public ComputedValue<string> XLeftRow2Value
        {
            get { return (ComputedValue<string>)Values["XLeftRow2Value"]; }
        }

        public ComputedValue<string> XRightRow1Value
        {
            get { return (ComputedValue<string>)Values["XRightRow1Value"]; }
        }

        public ComputedValue<string> XRightRow2Value
        {
            get { return (ComputedValue<string>)Values["XRightRow2Value"]; }
        }


        public DependencyValue TriggerDependency
        {
            get { return (DependencyValue)Values["TriggerDependency"]; }
        }

        /// <summary>
        /// Builds the reference level, scale per division and Y reference position parameters, with
        /// defaults of 10 dB per division and a centered reference.
        /// </summary>
        protected ValuesInfo ConstructValuesInfo()
        {
            ValuesInfo valuesInfo = new ValuesInfo();

            // add to data if not present
            IDoubleParameter rfEnvYRefLvlData = new AmplitudeParameter
            {
                Key = "CustomOfdmYRefLvl_RawTimeMain",
                Value = 0,
                FormatString = "{0:A4}dBm",
                FormattedValue = "-10.000 dBm",
                MinValue = -250.0,
                MaxValue = 250.0,
            };
            IDoubleParameter rfEnvSpdData = new RelativeAmplitudeParameter
            {
                Key = "CustomOfdmYScalePerDiv_RawTimeMain",
                FormatString = "{0:A4}dB",
                FormattedValue = "10.000 dB",
                Value = 10.0,
                DefaultValue = 10.0
            };

            IEnumParameter yRefPosData = new EnumParameter(typeof(YRefPosition), true, null)
            {
                Key = "CustomOfdmYRefPosition_RawTimeMain",
                DefaultValue = YRefPosition.Centered,
                Value = YRefPosition.Centered,
            };

            // Only the reference level key is checked, and the three parameters are added
            // together, so either all three new objects go in or none do.
            if (!Data.Contains("CustomOfdmYRefLvl_RawTimeMain"))
            {
                Data.Add(rfEnvYRefLvlData.Key, rfEnvYRefLvlData);
                Data.Add(rfEnvSpdData.Key, rfEnvSpdData);
                Data.Add(yRefPosData.Key, yRefPosData);
            }

            // KeyMap records only key strings, linking the base class's role names to these Data
            // keys.
            valuesInfo.KeyMap.Add("ReferenceLevel", rfEnvYRefLvlData.Key);
            valuesInfo.KeyMap.Add("ScalePerDivision", rfEnvSpdData.Key);
            valuesInfo.KeyMap.Add("YRefPosition", yRefPosData.Key);

            return valuesInfo;
        }

        protected void InitializeBarResults()
        {
            // The order matters: index 0 is the burst bar and index 1 is the EVM calculation bar,
            // and UpdateBurstResultBar addresses them by these indexes.
            BarResults = new List<BarGraphInfo>(2);
            BarResults.Add(new BarGraphInfo
            {
                Visible = IsBurstBarVisible,
                LimitEnabled = false,
                ArrowMarginPercent = 1
            });
            BarResults.Add(new BarGraphInfo
            {
                Visible = IsEvmCalcBarVisible,
                LimitEnabled = false,
                ArrowMarginPercent = 1
            });
        }

        #region Public Methods

        protected virtual void AddTraces()
        {
            // A single visible trace at index 0; UpdateResults writes to Traces[0].
            Traces.Add(new DisplayTrace(0) { IsVisible = true });
        }

        /// <summary>
        /// Update X scale values.
        /// </summary>
        protected virtual void InitializeXScaleValues()
        {
            // Start and stop readouts recompute whenever the reference, width, position or trace
            // length parameters change, and they format the axis ends through the configured X
            // converter.
            this.AddValue(
                new ComputedValue<string>(Data, "XLeftRow1Value", true, _xScaleRefData, _xScaleWidthData, _xScaleRefPosData, _traceLengthInTimeData)
                {
                    GetFunction = () =>
                    {
                        return SoftpanelResources.Start + ": " +
                            GraphInfo.XScaleConverter.ConvertToString(GetXAxisMin());
                    },
                });
            this.AddValue(
                new ComputedValue<string>(Data, "XRightRow1Value", true, _xScaleRefData, _xScaleWidthData, _xScaleRefPosData, _traceLengthInTimeData)
                {
                    GetFunction = () =>
                    {
                        return SoftpanelResources.Stop + ": " + GraphInfo.XScaleConverter.ConvertToString(GetXAxisMax());
                    },
                });

            this.SetMarkerXAnnotation();
        }

        protected string GetTriggerSourceString()
        {
            // Returns an empty string when no trigger source key was configured or when the value
            // is not one of the listed sources.
            if (_triggerSourceData == null)
            {
                return string.Empty;
            }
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
                case TriggerSource.ProtFrameAlign:
                    return "Prot Frame Aligned";
                case TriggerSource.ProtChanDetect:
                    return "Prot Channel Detection";
                case TriggerSource.ProtEvent:
                    return "Prot Event";
                default:
                    return string.Empty;
            }
        }

        protected string GetTriggerDelayString()
        {
            // Returns empty when no trigger delay key was configured; otherwise the delay goes
            // through AdjustTimeUnit.
            if (_triggerDelayData == null)
            {
                return string.Empty;
            }
            return DDemodDisplayUtils.AdjustTimeUnit(_triggerDelayData.Value);
        }

        protected void SetMarkerXAnnotation()
        {
        }

        private void ModifyAction(ParamValue pv)
        {
            // Does nothing while DisplayEnable is false.
            if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
            {
                return;
            }
            // The selected marker number is 1-based, so subtracting 1 gives the array index used
            // for the X parameter and the marker state.
            int selectedNumber = MarkerAdapter.GetSelectedNumber() - 1;

            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[selectedNumber]);
            // Shown only when the selected marker is on and placed on trace 0, which is the only
            // trace this view adds.
            pv.IsVisible = MarkerAdapter.GetState(selectedNumber) && MarkerAdapter.GetTraceNumber(selectedNumber) == 0;

            pv.NotifyChange();

            // Delta markers get the delta X label, and all other modes get the plain X label.
            if (MarkerInfo.IsDelta(MarkerAdapter.GetMode(selectedNumber)))
            {
                pv.LabelFunc = GraphInfo.MarkerDeltaXLabelFunc;
            }
            else
            {
                pv.LabelFunc = GraphInfo.MarkerXLabelFunc;
            }
        }

        /// <summary>
        /// Update Y scale values.
        /// </summary>
        protected void InitializeYScaleValues()
        {
            // Applies the units and converters taken from GraphInfo to the base reference level
            // and scale-per-division values.
            ReferenceLevel.Converter = YScaleRefConverter;
            ReferenceLevel.Units = YScaleRefUnits;
            ScalePerDivision.Converter = YScaleDivConverter;
            ScalePerDivision.Units = YScaleDivUnits;
        }

        protected void InitializeContextMenu()
        {
        }

        protected override double GetXAxisMax()
        {
            // Right end of the axis for each reference position; for example, with reference 0 and
            // width 2 ms, Left gives 2 ms, Centered gives 1 ms and Right gives 0.
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                    return GetXRefValue() + GetXScaleWidth();
                case XRefPosition.Centered:
                    return GetXRefValue() + (GetXScaleWidth() / 2.0);
                case XRefPosition.Right:
                    return GetXRefValue();
                default:
                    break;
            }
            return GetXRefValue() + GetXScaleWidth();
        }

        protected override double GetXAxisMin()
        {
            // Left end of the axis; with the same 0 reference and 2 ms width, Left gives 0,
            // Centered gives −1 ms and Right gives −2 ms.
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                    return GetXRefValue();
                case XRefPosition.Centered:
                    return GetXRefValue() - (GetXScaleWidth() / 2.0);
                case XRefPosition.Right:
                    return GetXRefValue() - GetXScaleWidth();
                default:
                    break;
            }
            return GetXRefValue();
        }

        private double GetXRefValue()
        {
            // The reference is fixed at zero, and together with the Left position below this puts
            // the axis at 0 through the trace length.
            return 0.0;
        }

        private double GetXScaleWidth()
        {
            // The width is the trace length in time, so GraphInfo.TraceLengthInTime must name a
            // result for this to work.
            return _traceLengthInTimeData.Value;
        }

        private XRefPosition GetXRefPosition()
        {
            // The X reference position is fixed at Left, so only the Left branches of the axis
            // switches apply.
            return XRefPosition.Left;
        }

        /// <summary>
        /// Get the reference position of the Y axis
        /// </summary>
        /// <param name="yRefPositionParameter">The reference position enum param</param>
        /// <returns>The centered reference position</returns>
        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            // Always reports Centered, whatever the parameter holds.
            return YRefPosition.Centered;
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            double xScaleRef;
            // With the Left position the reference is the new start; for example, a 1 ms to 3 ms
            // range stores reference 1 ms and width 2 ms.
            switch (GetXRefPosition())
            {
                case XRefPosition.Left:
                    xScaleRef = xStart;
                    break;
                case XRefPosition.Centered:
                    xScaleRef = (xStart + xStop) / 2.0;
                    break;
                case XRefPosition.Right:
                    xScaleRef = xStop;
                    break;
                default:
                    xScaleRef = xStart;
                    break;
            }

            // Writes to the parameters resolved from XRef and XScaleWidth, so both keys must be
            // configured.
            _xScaleRefData.Value = xScaleRef;
            _xScaleWidthData.Value = xStop - xStart;
        }

        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            double refLevel;
            // Unlisted positions are treated like TopScaled.
            switch ((YRefPosition)_yRefPositionData.Value)
            {
                case YRefPosition.TopScaled:
                    refLevel = yStop;
                    break;
                case YRefPosition.Centered:
                    refLevel = (yStart + yStop) / 2;
                    break;
                case YRefPosition.BottomScaled:
                    refLevel = yStart;
                    break;
                default:
                    refLevel = yStop;
                    break;
            }
            _refLevelData.Value = refLevel;
            // The graph has 10 divisions; for example, a −60 to 0 dB range gives 6 dB per
            // division, and the reference is −30 when Centered or 0 when TopScaled.
            _scalePerDivData.Value = (yStop - yStart) / 10.0d;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Bar;
        }

        private bool HasTraceOffset()
        {
            return GraphInfo.TraceOffsetInTime != null;
        }
        #endregion

        #region Protected Methods

        protected override void UpdateResults()
        {
            SAListValue<float> listValue = _resultDic.SafeGet<SAListParameter<float>>(GraphInfo.TraceName).Value;

            // At least two points are needed, because the spacing divides by Length − 1; with
            // fewer points the trace is hidden instead.
            if (listValue.Length < 2)
            {
                Traces[0].IsVisible = false;
            }
            else
            {
                Traces[0].IsVisible = true;

                double traceOffset = HasTraceOffset() ? _traceOffsetInTimeData.Value : 0.0;
                // Points are spread evenly over the trace length; for example, 1001 points over 1
                // ms gives a 1 µs step.
                double xValueDelta = _traceLengthInTimeData.Value / (listValue.Length - 1);

                Traces[0].Update(listValue, traceOffset, xValueDelta, listValue.Length);
            }
            // Change notification is raised in both branches, so the view also sees a trace being
            // hidden.
            NotifyOfPropertyChange(() => Traces);
        }

        protected virtual void UpdateBurstResultBar()
        {
            ITimeParameter sampleIntervalData = Data.SafeGet<ITimeParameter>("ResActualAcqSampleInterval");
            IBooleanParameter burstSearchStateData = Data.SafeGet<IBooleanParameter>("BurstSearchState");
            IBooleanParameter isBurstFoundData = Data.SafeGet<IBooleanParameter>("IsBurstFound");
            IIntParameter burstStartIndexData = Data.SafeGet<IIntParameter>("ResBurstStartIndex");
            IIntParameter burstEndIndexData = Data.SafeGet<IIntParameter>("ResBurstEndIndex");

            // Width and center come from the burst sample indexes; for example, start 100, end 300
            // at 10 ns per sample gives a 2 µs width centered at 2 µs, before the trace offset is
            // added.
            double barWidth = (burstEndIndexData.Value - burstStartIndexData.Value) * sampleIntervalData.Value;
            double barPos = (burstEndIndexData.Value + burstStartIndexData.Value) * sampleIntervalData.Value / 2.0;
            barPos += HasTraceOffset() ? _traceOffsetInTimeData.Value : 0.0;
            double value = -999;
            string unitString = "s";
            // The seeded value and unit are passed by ref to FormatTime, and the results become
            // the bar's readout and unit.
            DDemodDisplayUtils.FormatTime(barWidth, ref value, ref unitString);

            BarGraphInfo info = BarResults[0];
            info.HorizontalPosition = barPos;
            info.ReferenceBandwidth = barWidth;
            info.UnitString = unitString;
            info.ReadoutValue = value;
            info.IsSelected = burstSearchStateData.Value;
            // Placed one division below the top of the Y axis.
            info.PowerLevel = GetYAxisMax() - _scalePerDivData.Value;
            // Shown only when burst search is on, a burst was found and the burst bar is enabled;
            // the bar shape itself is hidden, and the readout text does not depend on the enable
            // flag.
            info.Visible = burstSearchStateData.Value && isBurstFoundData.Value && this.IsBurstBarVisible;
            info.BarVisible = false;
            info.TextVisible = burstSearchStateData.Value && isBurstFoundData.Value;

            #region Update Debug Graph Bar
            IIntParameter measIntervalData = Data.SafeGet<IIntParameter>("MeasInterval");
            IFrequencyParameter symbolRateData = Data.SafeGet<IFrequencyParameter>("SymbolRate");
            IIntParameter evmMeasStartIndexData = Data.SafeGet<IIntParameter>("ResEvmCalcStartIndex");
            double barPos2, barWidth2, barWidth2Raw;
            value = -999;
            unitString = "s";
            // The EVM interval spans MeasInterval − 1 symbol periods; for example, 100 symbols at
            // 1 MHz gives 99 µs.
            barWidth2Raw = (measIntervalData.Value - 1) / symbolRateData.Value;
            barWidth2 = barWidth2Raw;
            // The center is the EVM start sample converted to time, plus half the interval width,
            // plus the trace offset when one is configured.
            barPos2 = evmMeasStartIndexData.Value * sampleIntervalData.Value + barWidth2Raw / 2;
            barPos2 += HasTraceOffset() ? _traceOffsetInTimeData.Value : 0.0;
            DDemodDisplayUtils.FormatTime(barWidth2, ref value, ref unitString);

            info = BarResults[1];
            info.HorizontalPosition = barPos2;
            info.ReferenceBandwidth = barWidth2;
            info.UnitString = unitString;
            info.ReadoutValue = value;
            info.IsSelected = true; // Keep bar visible
            info.PowerLevel = GetYAxisMax() - 2 * _scalePerDivData.Value; // Have bar below the first bar
            info.Visible = this.IsEvmCalcBarVisible;
            info.BarVisible = this.IsEvmCalcBarVisible;
            info.LineVisible = false;
            info.ArrowVisible = false;
            info.TextVisible = false;
            #endregion

            // Both bars are changed in place, so this notification is what tells the view to
            // redraw them.
            NotifyOfPropertyChange(() => BarResults);
        }

        #endregion

    }
}
