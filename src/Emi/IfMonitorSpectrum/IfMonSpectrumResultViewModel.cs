/*
 * Backs the IF monitor spectrum window. Initialize looks up the measurement's parameters and wraps
 * them as bindable values, annotations and graph lines. Refresh then copies the three data traces
 * from the shared X list and per-trace Y arrays. It next rebuilds the limit display: it resets
 * every limit slot, fills the traces of each enabled limit, links them to their data trace and
 * ranks pass/fail per data trace. Zooming the X range writes back to center frequency and span,
 * and the axis bounds are derived from those two values.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    using System;
    using System.Linq;
	using Agilent.SA.Measurements.IFMonitorSpectrum;
	using Keysight.SA.Data;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
	using Xsa.Presentation.Graph;
	using Xsa.Presentation.Graphs.RenderCallbacks;
	using static Xsa.Presentation.Graph.LimitAnnotationsRenderCallback;
	using EmiUtilities = Agilent.SA.Measurements.EmiUtilities;

	[View(typeof(IfMonSpectrumResultView))]
    public class IfMonSpectrumResultViewModel : EmiSpectrumResultViewModelBase
    {
        #region Variables 
        /// <summary>
        /// Scratch buffers that BuildExtrema fills for whichever limit is being processed. All
        /// limits share them, so each limit overwrites the contents before its own extrema traces
        /// are updated.
        /// </summary>
        private double[] _limitTrace;
		private double[] _limitMarginTrace;
		protected MonitorSpectrumMeasurement _monSpecMeas;
        protected SAListParameter<double> _traceX;
        protected SAListParameterArray<float> _traceY;
        protected IFrequencyParameter _spanAnnotParameter;
		protected IFrequencyParameter _rbwAnnotParameter;
		protected ITimeParameter _measTimeParameter;
		protected IDoubleParameter _attenParameter;
		protected IEnumParameter _intPreampBandParameter;
		protected IBooleanParameter _intPreampStateParameter;
		private IFrequencyParameter _centerFreqUI;
		private IFrequencyParameter _ifRbw;
		private IFrequencyParameter _metersRbw;
		/// <summary>
		/// Shared by WindowTitle and Name, so both show the same resource text.
		/// </summary>
		private string _title = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.SpectrumView;
		#endregion

		#region Constructors
	    public IfMonSpectrumResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // A derived type skips this call and must call Initialize itself. That way parameter
            // lookups and value registration run once, after the derived constructor.
            if (this.GetType() == typeof(IfMonSpectrumResultViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            // Base initialization runs first; every lookup below reads from Data afterwards.
            base.Initialize(info);
            base.ResultName = "RfSpectrum";
            base.ResultNumber = 1;
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(this._title);
            this.Name.GetFunction = () => this._title;
            // A direct cast, so a view whose measurement is not a MonitorSpectrumMeasurement fails
            // here with InvalidCastException.
            _monSpecMeas = (MonitorSpectrumMeasurement)this.ViewData.Measurement;
            _traceX = Data.SafeGet<SAListParameter<double>>(NameStrings.TraceX);
            _traceY = Data.SafeGet<SAListParameterArray<float>>(NameStrings.DataTrace);
            _centerFreqUI = Data.SafeGet<IFrequencyParameter>(NameStrings.CenterFreqUI);
            _measTimeParameter = Data.SafeGet<ITimeParameter>(NameStrings.CaptureTime);
            _attenParameter = Data.SafeGet<IDoubleParameter>(NameStrings.ATT);
            _intPreampBandParameter = Data.SafeGet<IEnumParameter>(NameStrings.InternalPreampBand);
            _intPreampStateParameter = Data.SafeGet<IBooleanParameter>(NameStrings.Preamp);
            _ifRbw = Data.SafeGet<IFrequencyParameter>(NameStrings.IFRBW);
            _metersRbw = Data.SafeGet<IFrequencyParameter>(NameStrings.Rbw);
            //Trace Section
            var rbw = new NumericParamValue(_ifRbw, "Rbw", true);
            // The RBW readout is bound to the IF RBW parameter. The meters RBW is only used for
            // the RBW lines in InitGraphLines.
            rbw.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ResBw;
            rbw.Units = UnitTerminations.FrequencyUnits;
            this.AddValue(rbw);

            var mt = new NumericParamValue(_measTimeParameter, NameStrings.CaptureTime, true);
            mt.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasTime;
            mt.Units = UnitTerminations.TimeUnits;
            this.AddValue(mt);

            //Graph section
            var height = new LocalDoubleValue("Height");
            // Graph height depends on whether DisplayUtil reports a 4U display.
            height.Value = CommonUtilties.DisplayUtil.Is4U() ? 59 : 50.5;
            this.AddValue(height);

            //Annotations
            InitializeAnnotations();
            // Must follow the lookups above, because the RBW line values are computed from
            // _centerFreqUI and _metersRbw at once.
            InitGraphLines();
        }

        private void InitGraphLines()
        {
            var peakThreshold = Data.SafeGet<IAmplitudeParameter>("PeakThreshold");
            PeakThresholdLineValue = new NumericParamValue(peakThreshold);
            PeakThresholdLineValue.LabelFunc = () => peakThreshold.FormattedValue;
            AddValue(PeakThresholdLineValue);

            PeakThresholdLineState = new BooleanParamValue(Data.SafeGet<IBooleanParameter>("PeakThreshLineState"));
            AddValue(PeakThresholdLineState);

            var peakExcursion = Data.SafeGet<IRelativeAmplitudeParameter>("PeakExcursion");
            PeakExcursionValue = new NumericParamValue(peakExcursion);
            AddValue(PeakExcursionValue);

            var peakExcursionOn = Data.SafeGet<IBooleanParameter>("PeakExcursionOn");
            PeakExcursionState = new LocalBoolValueEx("PeakExcursionOn");
            // The excursion marker is shown only when the threshold line and excursion are both
            // on, and it is recomputed when either source changes. With the threshold line off and
            // excursion on, the value is false.
            PeakExcursionState.Modifier = new ValueModifier<LocalValueEx<bool>>(p =>
            {
                p.Value = (bool)PeakThresholdLineState.Value && peakExcursionOn.Value;
            }, PeakThresholdLineState, peakExcursionOn);
            AddValue(PeakExcursionState);

            // The key string is used as spelled. The text is seeded now and then refreshed by the
            // modifier whenever peakExcursion changes.
            PeakExcursionAnnotation = new LocalStringValueEx("PeakExcursionAnnotaion");
            PeakExcursionAnnotation.Value = peakExcursion.FormattedValue;
            PeakExcursionAnnotation.Modifier = new ValueModifier<LocalValueEx<string>>(pv =>
            {
                pv.Value = peakExcursion.FormattedValue;
            }, peakExcursion);
            AddValue(PeakExcursionAnnotation);

            MetersRbwLineLeft = new LocalDoubleValueEx(nameof(MetersRbwLineLeft));
            // The two RBW lines sit at center ± half the meters RBW, recomputed when either
            // parameter changes. With center 100 MHz and RBW 120 kHz, left = 99.94 MHz and right =
            // 100.06 MHz.
            MetersRbwLineLeft.Value = _centerFreqUI.Value - _metersRbw.Value / 2;
            MetersRbwLineLeft.Modifier = new ValueModifier<LocalValueEx<double>>(pv =>
            {
                pv.Value = _centerFreqUI.Value - _metersRbw.Value / 2;
            }, _centerFreqUI, _metersRbw);
            AddValue(MetersRbwLineLeft);

            MetersRbwLineRight = new LocalDoubleValueEx(nameof(MetersRbwLineRight));
            // Only the right line carries the label, so the pair shows a single caption.
            MetersRbwLineRight.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MetersRBWLines;
            MetersRbwLineRight.Value = _centerFreqUI.Value + _metersRbw.Value / 2;
            MetersRbwLineRight.Modifier = new ValueModifier<LocalValueEx<double>>(pv =>
            {
                pv.Value = _centerFreqUI.Value + _metersRbw.Value / 2;
            }, _centerFreqUI, _metersRbw);
            AddValue(MetersRbwLineRight);

            MetersRbwLineState = new BooleanParamValue(Data, NameStrings.MetersRBWLine);
            AddValue(MetersRbwLineState);
        }

        #endregion Constructors

        #region Properties
        public ComputedValue<string> RbwAnnotation { get { return (ComputedValue<string>)Values["RbwAnnotation"]; } }


        #endregion Properties

        #region Functions

        private void InitializeAnnotations()
        {
            InitializeAnnotationParameters();

            // Reads the same IF RBW parameter as _ifRbw, but through the IDoubleParameter
            // interface, because the annotation only needs its numeric value.
            var rbwParameter = Data.SafeGet<IDoubleParameter>(NameStrings.IFRBW);
            var rbwAnnot = new ComputedValue<string>(Data, "RbwAnnotation");
            rbwAnnot.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ResBw;
            // Formats through the shared _rbwAnnotParameter, so a derived override of
            // GetRbwAnnotation changes this text.
            rbwAnnot.GetFunction = () => GetRbwAnnotation(rbwParameter.Value);
            AddValue(rbwAnnot);

            var spanAnnot = new ComputedValue<string>(Data, "SpanAnnotation");
            spanAnnot.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Span;
            // _spanParameter comes from the base class and is the same value that GetXAxisMin/Max
            // and UpdateXRangeOverride use.
            spanAnnot.GetFunction = () => GetSpanAnnotation(this._spanParameter.Value);
            AddValue(spanAnnot);

            AddSweepTimeAnnotation("SweepTimeAnnotation");
        }

        private void AddSweepTimeAnnotation(string annotationKey)
        {
            // Labelled with the measurement-time resource and showing the capture time's own
            // formatted text; _measTimeParameter is handed to the value's constructor together
            // with the key.
            var sweepTime = new ComputedValue<string>(Data, annotationKey, true, new object[] { _measTimeParameter }) { LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.MeasTime, GetFunction = () => _measTimeParameter.FormattedValue };
            AddValue(annotationKey, sweepTime);
        }

        private void InitializeAnnotationParameters()
        {
            // Standalone formatting parameters that no measurement setting is attached to.
            // GetSpanAnnotation and GetRbwAnnotation load a value into them and read back the
            // formatted string, with span and RBW using different format strings and the same
            // accuracy setting.
            _spanAnnotParameter = new FrequencyParameter();
            _spanAnnotParameter.FormatString = "{0:A4}Hz";
            _spanAnnotParameter.Accuracy = Keysight.Ccl.Api.UI.AccuracyFactory.Complex(4,0);

            
            _rbwAnnotParameter = new FrequencyParameter();
            _rbwAnnotParameter.FormatString = "{0:A2}Hz";
            _rbwAnnotParameter.Accuracy = Keysight.Ccl.Api.UI.AccuracyFactory.Complex(4, 0);
        }

        protected virtual string GetRbwAnnotation(double rbw)
        {
            // Value must be assigned before FormattedValue is read. All RBW annotations share this
            // one parameter object.
            _rbwAnnotParameter.Value = rbw;
            return _rbwAnnotParameter.FormattedValue;
        }

        protected virtual string GetSpanAnnotation(double span)
        {
            _spanAnnotParameter.Value = span;
            return _spanAnnotParameter.FormattedValue;
        }

        // Update limit traces
        private void UpdateLimitLines()
        {
            // Handle Limit Lines
            var limitHandler = _monSpecMeas.LimitHandler;
            // reset pass/fail states
            InitializeLimitParameters();
            // The reset just before this loop hides all limit slots and marks them NotTested, so a
            // limit that is off stays hidden. Changed is cleared on every limit, whether on or
            // off.
            for (var index = 0; index < limitHandler.NumLimits; index++)
            {
                var limit = limitHandler[index];
                limit.Changed = false;
                if (limit.On)
                {
                    // A null MarginY gives zero margin points, which makes UpdateLimitTrace leave
                    // the margin traces hidden.
                    var marginPoints = limit.MarginY == null ? 0 : limit.MarginY.Length;
                    // handle when new data arrives
                    if (_limitTrace == null || _limitTrace.Length != limit.Spectrum.NumPoints)
                    {
                        // Buffers are reallocated only when the point count differs. A limit of
                        // 1001 points followed by one of 501 reallocates for each limit on every
                        // refresh.
                        _limitTrace = new double[limit.Spectrum.NumPoints];
                    }
                    if (_limitMarginTrace == null || _limitMarginTrace.Length != limit.Spectrum.NumPoints)
                    {
                        _limitMarginTrace = new double[limit.Spectrum.NumPoints];
                    }
                    // Must run before the extrema trace updates below, which read the two buffers
                    // it fills.
                    limitHandler.BuildExtrema(index, _limitTrace, _limitMarginTrace);

                    var limitExtrTraceIndex = GetLimitExtremaTraceIndex(index);
                    var limitMarginExtrTraceIndex = GetMarginExtremaTraceIndex(index);
                    // Computed once and applied to all four traces of this limit, so they clip to
                    // the same regions.
                    var displayRegion = EmiUtilities.CalculateDisplayRegion(_monSpecMeas, index);
                    Traces[limitExtrTraceIndex].Update(limit.Spectrum.X, _limitTrace, limit.Spectrum.NumPoints, limit.Spectrum.NumPoints);
                    Traces[limitExtrTraceIndex].DisplayRegions = displayRegion;
                    Traces[limitMarginExtrTraceIndex].Update(limit.Spectrum.X, _limitMarginTrace, limit.Spectrum.NumPoints, limit.Spectrum.NumPoints);
                    Traces[limitMarginExtrTraceIndex].DisplayRegions = displayRegion;

                    // The raw limit and margin curves come from the limit's own arrays. The
                    // extrema traces above come from the buffers.
                    UpdateLimitTrace(index, limit, limit.Spectrum.Y, limit.MarginY, limit.Spectrum.NumPoints, marginPoints, displayRegion);
                    // Runs after the limit's traces are set, because UpdateLimitTrace sets the
                    // data trace links that pass/fail relates to.
                    UpdateLimitAnnotations(limit);

                }
            }
            // A single notification after all limits are processed, not one per limit.
            NotifyOfPropertyChange(() => LimitPassFailStates);

            // Circle editing depends on ShowLimitLineCircle as read at refresh time. Changing the
            // property takes effect on the next Refresh.
            if (this.ViewData != null && this.ShowLimitLineCircle)
            {
                this.LimitCircleHandler.Enabled = true;
                // The selected limit's index and point arrays are read from ViewData, and the
                // casts require these exact types.
                var index = (int) this.ViewData["SelectedLimitIndex"].Value;
                var xArray = (IListParameter) this.ViewData["SelectedLimitXArray"].Value;
                var yArray = (IListParameter) this.ViewData["SelectedLimitYArray"].Value;

                if (xArray is null || yArray is null)
                {
                    // If either array is missing, the handler stays enabled and
                    // TouchableCirclePositions keeps its previous value.
                    return;
                }

                var xAxisArray = new double[xArray.Value.Length];

                for (var i = 0; i < xAxisArray.Length; i++)
                {
                    // X values are shifted by AddFrequencyOffset to match the displayed axis. Y
                    // values are used unchanged.
                    xAxisArray[i] = AddFrequencyOffset((double) xArray.Value[i]);
                }

                this.TouchableCirclePositions = new DrawCircleInfo(xAxisArray, (double[]) yArray.Value.ToArray(), index, 0, 0);
                this.NotifyOfPropertyChange(() => this.TouchableCirclePositions);
            }
            else
            {
                this.LimitCircleHandler.Enabled = false;
            }
        }

        public bool ShowLimitLineCircle { get; set; }
        public DrawCircleInfo TouchableCirclePositions { get; private set; }

        public LocalDoubleValue Height { get { return (LocalDoubleValue)Values["Height"]; } }
        public NumericParamValue PeakThresholdLineValue { get; private set; }
        public BooleanParamValue PeakThresholdLineState { get; private set; }
        public NumericParamValue PeakExcursionValue { get; private set; }
        public LocalBoolValueEx PeakExcursionState { get; private set; }
        public LocalStringValueEx PeakExcursionAnnotation { get; private set; }
        public LocalDoubleValueEx MetersRbwLineLeft { get; private set; }
        public LocalDoubleValueEx MetersRbwLineRight { get; private set; }
        public BooleanParamValue MetersRbwLineState { get; private set; }

        /// <summary>
        /// Each limit owns four trace slots: limit, margin, limit extrema and margin extrema. The
        /// index helpers map a limit number to those slots.
        /// </summary>
        private void UpdateLimitTrace(int index, MonitorSpectrumLimit limit, double[] limitTrace, double[] marginTrace, int limitLength, int marginLength, int[] dRegion)
        {
            var limitTraceIndex = GetLimitTraceIndex(index);
            var limitMarginTraceIndex = GetLimitMarginTraceIndex(index);
            var limitExtremaTraceIndex = GetLimitExtremaTraceIndex(index);
            var marginExtremaTraceIndex = GetMarginExtremaTraceIndex(index);

            Traces[limitTraceIndex].Update(limit.Spectrum.X, limitTrace, limitLength, limitLength);
            Traces[limitTraceIndex].DisplayRegions = dRegion;
            Traces[limitTraceIndex].IsVisible = true;
            // A limit set relative to the reference level keeps its Y fixed, which the margin and
            // extrema traces do as well.
            Traces[limitTraceIndex].IsYAxisFixed = limit.RelToRL;

            // connect limit with limit trace and exctrema trace
            if (limit.Upper)
            {
                // A data trace holds one upper and one lower link. A second upper limit on the
                // same data trace replaces the first limit's link.
                Traces[limit.TraceNum].LimitType = LimitType.Upper;
                Traces[limit.TraceNum].LimitTraceNumberUpper = limitExtremaTraceIndex;
            }
            else
            {
                Traces[limit.TraceNum].LimitType = LimitType.Lower;
                Traces[limit.TraceNum].LimitTraceNumberLower = limitExtremaTraceIndex;
            }

            // Extrema traces are made visible but not drawn. They serve only as the reference the
            // linked data trace is compared against.
            Traces[limitExtremaTraceIndex].IsVisible = true;
            Traces[limitExtremaTraceIndex].IsDrawnOnGraph = false;
            Traces[limitExtremaTraceIndex].IsYAxisFixed = limit.RelToRL;

            // Margin traces are filled, shown and linked only when the limit has margin points;
            // otherwise they stay hidden from the reset.
            if (marginLength > 0)
            {
                Traces[limitMarginTraceIndex].Update(limit.Spectrum.X, marginTrace, marginLength, marginLength);
                Traces[limitMarginTraceIndex].DisplayRegions = dRegion;
                Traces[limitMarginTraceIndex].IsVisible = true;
                Traces[limitMarginTraceIndex].IsYAxisFixed = limit.RelToRL;

                if (limit.Upper)
                {
                    Traces[limit.TraceNum].MarginTraceNumberUpper = limitMarginTraceIndex;
                }
                else
                {
                    Traces[limit.TraceNum].MarginTraceNumberLower = limitMarginTraceIndex;
                }

                Traces[marginExtremaTraceIndex].IsVisible = true;
                Traces[marginExtremaTraceIndex].IsDrawnOnGraph = false;
            }
        }

        private void UpdateLimitAnnotations(MonitorSpectrumLimit limit)
        {
            // Hidden data traces are not rated and keep NotTested.
            if (!_traceVisibleArray[limit.TraceNum].Value)
            {
                return;
            }
            // States can only get worse across the limits of one data trace: Pass cannot replace
            // FailMargin or Fail, FailMargin cannot replace Fail, and Fail always wins. If a first
            // limit gives FailMargin and a second passes, the state stays FailMargin.
            bool marginTest = LimitPassFailStates[limit.TraceNum] != PassFailState.FailMargin && LimitPassFailStates[limit.TraceNum] != PassFailState.Fail;
            bool limitTest = LimitPassFailStates[limit.TraceNum] != PassFailState.Fail;

            if (limit.PassFail == LimitPassEnum.LimitAndMarginPass & marginTest)
            {
                LimitPassFailStates[limit.TraceNum] = PassFailState.Pass;
            }

            else if (limit.PassFail == LimitPassEnum.LimitPassMarginFail & limitTest)
            {
                LimitPassFailStates[limit.TraceNum] = PassFailState.FailMargin;
            }

            else if (limit.PassFail == LimitPassEnum.LimitFail)
            {
                LimitPassFailStates[limit.TraceNum] = PassFailState.Fail;
            }
        }

        private void InitializeLimitParameters()
        {
            // Runs before every limit pass. It clears all four data-trace links, hides each
            // limit's derived traces and resets pass/fail, so stale limits disappear.
            for (var i = 0; i < _numOfResultTraces; ++i)
            {
                // get the display trace for the limit
                Traces[i].LimitTraceNumberUpper = null;
                Traces[i].LimitTraceNumberLower = null;
                Traces[i].MarginTraceNumberUpper = null;
                Traces[i].MarginTraceNumberLower = null;

                // set the limit and margin parameters to null;
                var limitTraceIndex = GetLimitTraceIndex(i);
                var marginTraceIndex = GetLimitMarginTraceIndex(i);
                var limitExtremaIndex = GetLimitExtremaTraceIndex(i);
                var marginExtremaTraceIndex = GetMarginExtremaTraceIndex(i);

                Traces[limitTraceIndex].IsVisible = false;
                Traces[marginTraceIndex].IsVisible = false;
                Traces[limitExtremaIndex].IsVisible = false;
                Traces[marginExtremaTraceIndex].IsVisible = false;
                // The label uses a 1-based number, so slot 0 is labelled with 1.
                Traces[limitTraceIndex].LabelText = String.Format(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.LimitFormat, (i + 1).ToString());

                LimitPassFailStates[i] = PassFailState.NotTested;
            }
        }

        /// <summary>
        /// Inverse of GetXAxisMin/Max: a zoom to 90–110 MHz sets center 100 MHz and span 20 MHz.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            _centerFreqUI.Value = (xStop + xStart) / 2.0;
            _spanParameter.Value = xStop - xStart;
        }

        protected override void OnTraceUpdateChanged()
        {
            var traceUpdateArray = Data.SafeGet<IBooleanParameterArray>("Trace Update");
            // The count 3 matches ActualNumberOfTraces. A trace that is not updating is dimmed and
            // its X axis fixed.
            for (int i = 0; i < 3; i++)
            {
                var isDim = !traceUpdateArray[i].Value;
                Traces[i].IsDim = isDim;
                Traces[i].IsXAxisFixed = isDim;
            }
            NotifyOfPropertyChange(() => Traces);
        }

        protected override void OnTraceVisibleChanged()
        {
            for (int i = 0; i < 3; i++)
            {
                // Only the three data traces follow the visibility array; limit slots are handled
                // by the limit code.
                Traces[i].IsVisible = _traceVisibleArray[i].Value;
            }
            NotifyOfPropertyChange(() => Traces);
        }

        protected override double GetXAxisMax()
        {
            // With center 100 MHz and span 20 MHz this gives 110 MHz; GetXAxisMin gives 90 MHz.
            return _centerFreqUI.Value + _spanParameter.Value / 2.0;
        }

        protected override double GetXAxisMin()
        {
            return _centerFreqUI.Value - _spanParameter.Value / 2.0;
        }
        
        protected override void Refresh()
        {
            // Data traces are updated before limits, because limit linking and pass/fail attach to
            // the data traces.
            base.Refresh();
            this.UpdateTraces();
            this.UpdateLimitLines();
            NotifyOfPropertyChange(() => Traces);
        }

        protected override Xsa.Presentation.Graph.MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            // Markers use a logarithmic scale type.
            return new MarkerAdapterEmi(viewData, Agilent.SA.Types.ScaleType.Log);
        }

        protected override bool GetSweepIndicatorVisible()
        {
            // This view never shows a sweep indicator.
            return false;
        }
        #endregion

        #region Members

        protected override int ActualNumberOfTraces { get { return 3; } }
        #endregion Members

        protected void UpdateTraces()
        {
            for (int i = 0; i < ActualNumberOfTraces; i++)
            {
                // An empty X list stops all updates, so every trace keeps its previous data.
                if (_traceX.Value.Length == 0) return;
                Traces[i].Update(_traceX.Value, _traceY[i].Value, _traceX.Value.Length, _traceX.Value.Length);
            }
        }

    }
}
