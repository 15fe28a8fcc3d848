/*
 * Backs the spectrum result window of an EMI frequency scan. Initialize is run once from the
 * constructor. It fetches the measurement's per-range parameter arrays and wraps the entry for the
 * selected scan range in bindable values. It then adds the annotations and the graph-line values.
 * The selected range parameter is one-based while the arrays are zero-based, so every lookup
 * subtracts one, and modifiers move each value's ActiveIndex when the range changes. Each Refresh
 * copies the decimated traces, rebuilds the limit, margin and extrema traces with their pass/fail
 * states, and copies the signal list markers.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Emi.FrequencyScan
{
	using System;
	using System.Collections.Generic;
	using Agilent.SA.Application.ResourceCatalog;
	using Agilent.SA.Measurements;
	using Agilent.SA.Measurements.FrequencyScan;
	using Agilent.SA.Types;
	using Keysight.Ccl.Api.UI;
	using Keysight.SA.Data;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
	using Xsa.Presentation.Graph;
	using Xsa.Presentation.Graphs.RenderCallbacks;

	/// <summary>
	/// The attribute ties this model to FscScanResultView.
	/// </summary>
	[View(typeof(FscScanResultView))]
	public class ScanResultViewModel : ScanResultViewModelBase
	{
		/// <summary>
		/// Set in Initialize from the view data's measurement; Refresh reads its result trace
		/// holder and limit handler.
		/// </summary>
		protected FreqScanMeasurement _freqScanMeas;
		/// <summary>
		/// Scratch buffers that BuildExtrema fills with the combined limit and margin curves;
		/// UpdateLimitLines reallocates them only when a limit's trace length differs from the
		/// buffer length.
		/// </summary>
		private SpannedArray<float> _limitTrace;
		private SpannedArray<float> _limitMarginTrace;

		/// <summary>
		/// Text read by both the window title and the Name value.
		/// </summary>
		private string _title = SoftpanelResources.SpectrumView;

		/// <summary>
		/// Per-trace min/max-decimated Y data, paired element by element with the X arrays in the
		/// next field.
		/// </summary>
		protected SAListParameterArray<float> _minMaxDecSpectrum;
		protected SAListParameterArray<double> _minMaxDecTraceX;
		/// <summary>
		/// Full-resolution X axis, fetched again on each GetIndicatorFreq call.
		/// </summary>
		protected SAListParameter<double> _fullTraceX;
		private IEnumParameter<SearchCriteria> _searchCriteria;
		/// <summary>
		/// Detector for each trace, used to build the trace labels.
		/// </summary>
		protected IEnumParameterArray _detectors;  

		protected IDoubleParameter _midSpanFreqParameter;

		/// <summary>
		/// STEP mode shows dwell time and step size; TIMEBASE mode shows scan time and scan points.
		/// </summary>
		protected IEnumParameter<StepTimeControl> _stepControlParameter;

		/// <summary>
		/// One-based number of the displayed scan range, so range 1 reads element 0 of each
		/// per-range array below.
		/// </summary>
		protected IIntParameter _scanRangeIndex;
		/// <summary>
		/// Per-range arrays indexed by range number minus one; the value wrappers in Initialize
		/// bind to one element of each array.
		/// </summary>
		protected IDoubleParameterArray _rangeScanTimeParameterArray;
		protected IDoubleParameterArray _rangeMeasTimeParameterArray;
		protected IDoubleParameterArray _rangeStepSizeParameterArray;
		protected IIntParameterArray _rangeScanPtsParameterArray;
		protected IDoubleParameterArray _rangeAttenParameterArray;
		protected IEnumParameterArray _rangeIntPreampBandParameterArray;
		protected IBooleanParameterArray _rangeIntPreampStateArray;
		protected IFrequencyParameterArray _rangeStartFrequencyParameterArray;
		protected IFrequencyParameterArray _rangeStopFrequencyParameterArray;
		protected IDoubleParameterArray _rangeRbw;
		protected IBooleanParameterArray _rangeRbwMode;

		/// <summary>
		/// When true, UpdateLimitLines computes the positions of the draggable limit points.
		/// </summary>
		public bool ShowLimitLineCircle { get; set; }

		/// <summary>
		/// Rebuilt by UpdateLimitLines from the selected limit's points and offsets.
		/// </summary>
		public DrawCircleInfo TouchableCirclePositions { get; private set; }

		public NumericParamValue DisplayLineValue { get; private set; }
		public BooleanParamValue DisplayLineState { get; private set; }

		public NumericParamValue PeakThresholdLineValue { get; private set; }
		public BooleanParamValue PeakThresholdLineState { get; private set; }
		public NumericParamValue PeakExcursionValue { get; private set; }
		/// <summary>
		/// True only while both the peak threshold line and peak excursion are on.
		/// </summary>
		public LocalBoolValueEx PeakExcursionState { get; private set; }
		public LocalStringValueEx PeakExcursionAnnotation { get; private set; }

		public NumericParamValue ViewStartFrequency { get; private set; }
		public NumericParamValue ViewStopFrequency { get; private set; }
		public BooleanParamValue NextRangeOutlineState { get; private set; }
		public NumericParamValue SubrangeNo { get; private set; }
		/// <summary>
		/// True only while the search criteria is NFP_TRACE_EXTREMA_WT_LIMITS.
		/// </summary>
		public LocalBoolValueEx SubrangeState { get; private set; }

		public SignalListAnnotationsInfo SignalListAnnotationsInfo { get; protected set; }

		public NumericParamValue StartFrequencyUI
		{
			get
			{
				// The key must match the name that Initialize passes when it creates this value.
				return (NumericParamValue)this.Values["Start Frequency UI"];
			}
		}

		public NumericParamValue StopFrequencyUI
		{
			get
			{
				return (NumericParamValue)this.Values["Stop Frequency UI"];
			}
		}

		public DependencyValue traceUpdateArray
		{
			get
			{
				return (DependencyValue)this.Values["traceUpdateArray"];
			}
		}

		public DependencyValue traceVisibleArray
		{
			get
			{
				return (DependencyValue)this.Values["traceVisibleArray"];
			}
		}

		public ComputedValue<string> RbwAnnotation
		{
			get
			{
				// Added in InitializeAnnotations under this key.
				return (ComputedValue<string>)this.Values["RbwAnnotation"];
			}
		}

		public ComputedValue<string> VbwAnnotation
		{
			get
			{
				return (ComputedValue<string>)this.Values["VbwAnnotation"];
			}
		}

		#region Constructor
		/// <summary>
		/// Derived classes are expected to call Initialize from their own constructors; the type
		/// check keeps it from also running here for them.
		/// </summary>
		public ScanResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(viewData, info, parent, locator, serviceContext)
		{
			if (this.GetType() ==  typeof(ScanResultViewModel))
			{
				this.Initialize(info);
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// base.Initialize must run first because it provides Data and ViewData. The parameter
		/// fields must be fetched before the value wrappers are built, since each wrapper reads
		/// _scanRangeIndex.Value for its starting index.
		/// </summary>
		protected void Initialize(ValuesInfo info)
		{
			// Initialize the sweep
			base.Initialize(info);
            // The cast goes through object because the measurement's declared type does not
            // convert to FreqScanMeasurement directly.
            this._freqScanMeas = (FreqScanMeasurement)(object)this.ViewData.Measurement;

			this.ResultName = "Spectrum";
			this.ResultNumber = 1;
			// Both are lambdas, so the title and name follow _title whenever they are read.
			this.WindowTitle.LabelFunc = () => this.GetWindowTitle(_title);
			this.Name.GetFunction = () => this._title;
			this._minMaxDecSpectrum = this.Data.SafeGet<SAListParameterArray<float>>(NameStrings.MinMaxDecimatedSpectrum);
			this._minMaxDecTraceX = this.Data.SafeGet<SAListParameterArray<double>>(NameStrings.MinMaxDecimatedTraceX);
			this._detectors = this.Data.SafeGet<IEnumParameterArray>("Detector");
			this._stepControlParameter = this.Data.SafeGet<IEnumParameter<Agilent.SA.Types.StepTimeControl>>(NameStrings.StepTimeControl);
			this._scanRangeIndex = this.Data.SafeGet<IIntParameter>(NameStrings.SelectedDisplayRange);
			this._rangeScanTimeParameterArray = this.Data.SafeGet<IDoubleParameterArray>(NameStrings.RangeScanTime);
			this._rangeMeasTimeParameterArray = this.Data.SafeGet<IDoubleParameterArray>(NameStrings.RangeMeasTime);
			this._rangeStepSizeParameterArray = this.Data.SafeGet<IDoubleParameterArray>(NameStrings.RangeStep);
			this._rangeScanPtsParameterArray = this.Data.SafeGet<IIntParameterArray>(NameStrings.RangeScanPoints);
			this._rangeAttenParameterArray = this.Data.SafeGet<IDoubleParameterArray>(NameStrings.RangeAtten);
			this._rangeIntPreampBandParameterArray = this.Data.SafeGet<IEnumParameterArray>(NameStrings.RangeIntPreampBand);
			this._rangeIntPreampStateArray = this.Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeIntPreampState);
			this._rangeStartFrequencyParameterArray = this.Data.SafeGet<IFrequencyParameterArray>(NameStrings.RangeStartFreq);
			this._rangeStopFrequencyParameterArray = this.Data.SafeGet<IFrequencyParameterArray>(NameStrings.RangeStopFreq);
			this._rangeRbw = this.Data.SafeGet<IDoubleParameterArray>(NameStrings.RangeRBW);
			this._rangeRbwMode = this.Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeRBWMode);
			this.SignalListAnnotationsInfo = new SignalListAnnotationsInfo();

			IDictionary<string, string> keyMap = info.KeyMap;

			// These keys are the ones read by StartFrequencyUI and StopFrequencyUI.
			NumericParamValue startFreqUI = new NumericParamValue(this.Data, "Start Frequency UI", keyMap, true);
			startFreqUI.LabelFunc = SoftpanelResources.Methods.StartFreq;
			startFreqUI.Units = UnitTerminations.FrequencyUnits;
			this.AddValue(startFreqUI);

			NumericParamValue stopFreqUI = new NumericParamValue(this.Data, "Stop Frequency UI", keyMap, true);
			stopFreqUI.LabelFunc = SoftpanelResources.Methods.StopFreq;
			stopFreqUI.Units = UnitTerminations.FrequencyUnits;
			this.AddValue(stopFreqUI);

			// Trace selection is wired only when the data contains this parameter.
			if (this.Data.Contains("SelectedTrace"))
			{
				this.RegisterSelectedTraceNumberParameter("SelectedTrace", () => this.OnSelectedTraceChanged());
			}

			// Relabels the traces whenever any detector changes.
			this.AddValue(new DependencyValue(this.Data, "OnTraceLabelUpdate", true, this._detectors)
			{
				ChangedAction = () => this.OnTraceLabelUpdated(),
			});

			// For example, with range 3 selected the text is the CurrentScanRange resource, a
			// newline, then the Range resource followed by " 3".
			this.AddValue(new ComputedValue<string>(this.Data, "Current Scan Range", true, this._scanRangeIndex)
			{
				GetFunction = () => string.Format("{0}:\n{1} {2}", SoftpanelResources.CurrentScanRange, SoftpanelResources.Range, this._scanRangeIndex.Value),
			});
			// Starts on the element for the current range; RbwAnnotUtil.SetRangeRbwNumericParam
			// then applies further setup to it.
			var rbw = new NumericParamValue(this._rangeRbw, this._scanRangeIndex.Value - 1, "Rbw", true)
			{
				LabelFunc = SoftpanelResources.Methods.ResBwScan,
				Units = UnitTerminations.FrequencyUnits,
			};
			Utils.RbwAnnotUtil.SetRangeRbwNumericParam(this.Data, rbw);
			this.AddValue("Rbw", rbw);
			var rbwMode = new BooleanParamValue(this._rangeRbwMode, this._scanRangeIndex.Value - 1, "RbwMode", BoolLabelType.Generic)
			{
				InitLabelType = BoolLabelType.NonNull,
				LabelFunc = SoftpanelResources.Methods.ResBwScan,
				Modifier = this.CreateActiveIndexModifier(),
			};
			this.AddValue(rbwMode);

			// Its modifier repoints ActiveIndex when the range changes and shows the value only in
			// TIMEBASE mode whenever the step control changes.
			var sweepTime = new NumericParamValue(this._rangeScanTimeParameterArray, this._scanRangeIndex.Value - 1, "SweepTime", true)
			{
				LabelFunc = SoftpanelResources.Methods.ScanTimeScan,
				Units = UnitTerminations.TimeUnits,
				Modifier = this.AppendStepControlModifier(CreateActiveIndexModifier(), () => this.IsScanTimeMode()),
			};
			this.AddValue(sweepTime);

			// The auto flag for scan time in the selected range, kept on the same index by its own
			// modifier.
			this.AddValue(new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeScanTimeMode), this._scanRangeIndex.Value - 1, "SweepTimeAuto", BoolLabelType.Generic)
			{
				InitLabelType = BoolLabelType.NonNull,
				Modifier = this.CreateActiveIndexModifier(),
			});

			// Shown only in STEP mode, like the step size below.
			var dwellTime = new NumericParamValue(this._rangeMeasTimeParameterArray, this._scanRangeIndex.Value - 1, "DwellTime", true)
			{
				LabelFunc = SoftpanelResources.Methods.DwellTimeScan,
				Units = UnitTerminations.TimeUnits,
				Modifier = this.AppendStepControlModifier(CreateActiveIndexModifier(), () => this.IsStepDwellMode()),
			};

			this.AddValue(dwellTime);

			this.AddValue(new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeMeasTimeMode), this._scanRangeIndex.Value - 1, "DwellTimeAuto", BoolLabelType.Generic)
			{
				InitLabelType = BoolLabelType.NonNull,
				Modifier = this.CreateActiveIndexModifier(),
			});

			var stepSize = new NumericParamValue(this._rangeStepSizeParameterArray, this._scanRangeIndex.Value - 1, "StepSize", true)
			{
				LabelFunc = SoftpanelResources.Methods.StepSizeScan,
				Units = UnitTerminations.FrequencyUnits,
				Modifier = this.AppendStepControlModifier(CreateActiveIndexModifier(), () => this.IsStepDwellMode()),
			};

			this.AddValue(stepSize);

			this.AddValue(new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeStepMode), this._scanRangeIndex.Value - 1, "StepSizeAuto", BoolLabelType.Generic)
			{
				InitLabelType = BoolLabelType.NonNull,
				Modifier = this.CreateActiveIndexModifier(),
			});

			// Scan points have no Units; they are shown only in TIMEBASE mode.
			var scanPoints = new NumericParamValue(this._rangeScanPtsParameterArray, this._scanRangeIndex.Value - 1, "ScanPoints", true)
			{
				LabelFunc = SoftpanelResources.Methods.ScanPointsScan,
				Modifier = this.AppendStepControlModifier(CreateActiveIndexModifier(), () => this.IsScanTimeMode()),
			};

			this.AddValue(scanPoints);
			this.AddValue(new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>(NameStrings.RangeScanPointsMode), this._scanRangeIndex.Value - 1, "ScanPointsAuto", BoolLabelType.Generic)
			{
				InitLabelType = BoolLabelType.NonNull,
				Modifier = this.CreateActiveIndexModifier(),
			});

			// The frequency bounds of the selected range, with no key, so the graph can outline
			// that range.
			this.ViewStartFrequency = new NumericParamValue(this._rangeStartFrequencyParameterArray, this._scanRangeIndex.Value - 1, null, true)
			{
				Modifier = this.CreateActiveIndexModifier(),
			};
			this.AddValue(this.ViewStartFrequency);

			this.ViewStopFrequency = new NumericParamValue(this._rangeStopFrequencyParameterArray, this._scanRangeIndex.Value - 1, null, true)
			{
				Modifier = this.CreateActiveIndexModifier(),
			};
			this.AddValue(this.ViewStopFrequency);

			this.InitializeAnnotations();

			this.InitGraphLines();
		}

		/// <summary>
		/// Creates the values for the display line, the peak threshold line, peak excursion and the
		/// subrange outline. Each value is also exposed as a property for the graph.
		/// </summary>
		private void InitGraphLines()
		{
			var dispLine = this.Data.SafeGet<IAmplitudeParameter>("DisplayLineValue");
			this.DisplayLineValue = new NumericParamValue(dispLine, null, true)
			{
				// Label to the value right now because the label needs to be on top of the value,
				//  not left of the value because of space becoming an issue
				LabelFunc = () => dispLine.FormattedValue,
			};
			this.AddValue(this.DisplayLineValue);
			this.DisplayLineState = new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>("DisplayLineState"), null, BoolLabelType.Generic);
			this.AddValue(this.DisplayLineState);

			var peakThreshold = this.Data.SafeGet<IAmplitudeParameter>("PeakThreshold");
			this.PeakThresholdLineValue = new NumericParamValue(peakThreshold, null, true)
			{
				// Label to the value right now because the label needs to be on top of the value,
				//  not left of the value because of space becoming an issue
				LabelFunc = () => peakThreshold.FormattedValue,
			};
			this.AddValue(this.PeakThresholdLineValue);
			this.PeakThresholdLineState = new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>("PeakThreshLineState"), null, BoolLabelType.Generic);
			this.AddValue(this.PeakThresholdLineState);

			var peakExcursion = this.Data.SafeGet<IRelativeAmplitudeParameter>("PeakExcursion");
			this.PeakExcursionValue = new NumericParamValue(peakExcursion, null, true);
			this.AddValue(this.PeakExcursionValue);
			var peakExcursionOn = this.Data.SafeGet<IBooleanParameter>("PeakExcursionOn");
			// A local value recomputed whenever the threshold line state or the excursion flag
			// changes.
			this.PeakExcursionState = new LocalBoolValueEx("PeakExcursionOn")
			{
				Modifier = new ValueModifier<LocalValueEx<bool>>(
					pv => pv.Value = (bool)this.PeakThresholdLineState.Value && peakExcursionOn.Value,
					this.PeakThresholdLineState,
					peakExcursionOn),
			};
			this.AddValue(this.PeakExcursionState);
			// The value is seeded immediately so the text shows before the first change of the
			// excursion parameter.
			this.PeakExcursionAnnotation = new LocalStringValueEx("PeakExcursionAnnotaion")
			{
				Value =  peakExcursion.FormattedValue,
				Modifier = new ValueModifier<LocalValueEx<string>>(
					pv => pv.Value = peakExcursion.FormattedValue,
					peakExcursion),
			};
			this.AddValue(this.PeakExcursionAnnotation);
			this.NextRangeOutlineState = new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>(NameStrings.NextRangeOutlineState), null, BoolLabelType.Generic);
			this.AddValue(this.NextRangeOutlineState);
			this.SubrangeNo = new NumericParamValue(this.Data, NameStrings.NumOfSubranges, null, true);
			this.AddValue(this.SubrangeNo);
			this._searchCriteria = this.Data.SafeGet<IEnumParameter<SearchCriteria>>(NameStrings.SearchCriteria);
			this.SubrangeState = new LocalBoolValueEx("SubrangeState")
			{
				Modifier = new ValueModifier<LocalValueEx<bool>>(
					pv => pv.Value = this._searchCriteria.Value == SearchCriteria.NFP_TRACE_EXTREMA_WT_LIMITS,
					this._searchCriteria),
			};
			this.AddValue(this.SubrangeState);
		}

		/// <summary>
		/// Adds a visibility action to an existing modifier, keyed on the step control parameter,
		/// so one modifier handles both the range index and the mode. It returns the same instance
		/// it was given.
		/// </summary>
		private ValueModifier<ParamValue> AppendStepControlModifier(ValueModifier<ParamValue> modifier, Func<bool> IsVisible) 
		{
			modifier.AddAction(pv => pv.IsVisible = IsVisible(), this._stepControlParameter);
			return modifier;
		}

		/// <summary>
		/// A new modifier for each value. For example, when the range parameter becomes 2, the
		/// value's ActiveIndex becomes 1.
		/// </summary>
		private ValueModifier<ParamValue> CreateActiveIndexModifier()
		{
			return new ValueModifier<ParamValue>(pv => pv.ActiveIndex = (this._scanRangeIndex.Value - 1), this._scanRangeIndex);
		}

		/// <summary>
		/// RBW text comes from the selected range's RBW element. VBW text comes from the scalar
		/// "Resolution Band Width" parameter. After these, the scan-time and scan-points
		/// annotations are added.
		/// </summary>
		private void InitializeAnnotations()
		{
			var rbwParameter = this.Data.SafeGet<IDoubleParameter>("Resolution Band Width");
			this.AddValue(new ComputedValue<string>(
				this.Data,
				"RbwAnnotation",
				true,
				Utils.RbwAnnotUtil.GetRangeRbwDependentParams(this.Data)
			)
			{
				LabelFunc = () => this.GetRbwLabel(),
				GetFunction = () => this.GetRbwAnnotation(this._rangeRbw[this._scanRangeIndex.Value - 1].Value),
			});
			this.AddValue(new ComputedValue<string>(
				this.Data,
				"VbwAnnotation",
				true,
				rbwParameter)
			{
				LabelFunc = () => SoftpanelResources.Methods.VideoBw(),
				GetFunction = () =>
				this.GetVbwAnnotation(rbwParameter.Value),
			});

			this.AddSweepTimeAnnotation("SweepTimeAnnotation");
			this.AddSweepPtsAnnotation("SweepPointsAnnotation");
		}

		/// <summary>
		/// In STEP mode the text is the step size, such as " (9 kHz)"; otherwise it is the point
		/// count, such as " (1001 pts)". The range index is a dependency so the text follows range
		/// changes.
		/// </summary>
		private void AddSweepPtsAnnotation(string annotationKey)
		{
			var result = new ComputedValue<string>(this.Data, annotationKey, true,
				this._rangeStepSizeParameterArray,
				this._rangeScanPtsParameterArray,
				this._stepControlParameter,
				this._scanRangeIndex)
			{
				GetFunction = () => this.IsStepDwellMode() ?
					String.Format(" ({0})", GetStepSizeAnnot(_rangeStepSizeParameterArray[this._scanRangeIndex.Value - 1].Value)) :
					String.Format(" ({0} pts)", _rangeScanPtsParameterArray[this._scanRangeIndex.Value - 1].FormattedValue),
			};

			this.AddValue(annotationKey, result);
		}

		/// <summary>
		/// Both the label and the value switch between dwell time and scan time with the step
		/// control mode, and both read the selected range's element.
		/// </summary>
		private void AddSweepTimeAnnotation(string annotationKey)
		{
			var result = new ComputedValue<string>(this.Data, annotationKey, true,
				this._rangeMeasTimeParameterArray,
				this._rangeScanTimeParameterArray,
				this._stepControlParameter,
				this._scanRangeIndex)
			{
				LabelFunc = () => this.IsStepDwellMode() ? SoftpanelResources.DwellTime : SoftpanelResources.ScanTime,
				GetFunction = () => this.IsStepDwellMode() ?
					_rangeMeasTimeParameterArray[this._scanRangeIndex.Value - 1].FormattedValue :
					_rangeScanTimeParameterArray[this._scanRangeIndex.Value - 1].FormattedValue,
			};

			this.AddValue(annotationKey, result);
		}

		/// <summary>
		/// When the step control is neither STEP nor TIMEBASE, both checks are false and all four
		/// mode-gated values are hidden.
		/// </summary>
		private bool IsStepDwellMode()
		{
			return this._stepControlParameter.Value == StepTimeControl.STEP;
		}

		private bool IsScanTimeMode()
		{
			return this._stepControlParameter.Value == StepTimeControl.TIMEBASE;
		}

		/// <summary>
		/// The start text is recomputed from start frequency and span, and the stop text from stop
		/// frequency and span, whenever either of its pair changes.
		/// </summary>
		protected override void AddStartStopFreqAnnot()
		{
			ComputedValue<string> frequencyAnnotation = new ComputedValue<string>(
				this.Data,
				LeftFrequencyAnnotationName,
				true,
				this._startFreqParameter,
				this._spanParameter);
			frequencyAnnotation.LabelFunc = SoftpanelResources.Methods.Start;
			frequencyAnnotation.GetFunction = () =>
				GetLeftFrequencyAnnotation(this._startFreqParameter.Value, this._spanParameter.Value);
			this.SetLeftFrequencyAnnotation(frequencyAnnotation);

			frequencyAnnotation = new ComputedValue<string>(this.Data, RightFrequencyAnnotationName, true, this._stopFreqParameter, this._spanParameter);
			frequencyAnnotation.LabelFunc = SoftpanelResources.Methods.Stop;
			frequencyAnnotation.GetFunction = () => GetRightFrequencyAnnotation(this._stopFreqParameter.Value, this._spanParameter.Value);
			this.SetRightFrequencyAnnotation(frequencyAnnotation);
		}

		/// <summary>
		/// Shows ten times the RBW, so an RBW of 9 kHz gives 90 kHz. The product is written into
		/// the shared annotation parameter so that its formatting produces the text.
		/// </summary>
		protected virtual string GetVbwAnnotation(double rbw)
		{
			_vbwAnnotParameter.Value = rbw * 10;
			return _vbwAnnotParameter.FormattedValue;
		}

		/// <summary>
		/// The shared parameter is used only to format the number with its units.
		/// </summary>
		protected virtual string GetRbwAnnotation(double rbw)
		{
			_rbwAnnotParameter.Value = rbw;
			return _rbwAnnotParameter.FormattedValue;
		}

		/// <summary>
		/// Divides by 1000 until the magnitude is under 1000 or THz is reached. For example,
		/// 12345678 becomes 12.345678 with " MHz", which "G4" prints as "12.35 MHz". Values under
		/// 1000 stay in Hz, and negative values scale by their magnitude.
		/// </summary>
		private string GetStepSizeAnnot(double stepSize)
		{
			string[] units = { " Hz", " kHz", " MHz", " GHz", " THz" };

			double unitRatio = 1000;
			int i = 0;
			while (Math.Abs(stepSize) >= unitRatio && i < (units.Length - 1))
			{
				stepSize /= unitRatio;
				++i;
			}
			return stepSize.ToString("G4") + units[i];
		}

		private string GetRbwLabel()
		{
			var sb = new System.Text.StringBuilder();

			// A false RBW mode for the selected range adds the "#" prefix.
			if (!_rangeRbwMode[_scanRangeIndex.Value - 1].Value)
			{
				sb.Append("#");
			}

			return sb.Append(SoftpanelResources.ResBw).ToString();
		}

		/// <summary>
		/// Puts the selected trace on top by giving it a ZIndex equal to the trace count, while
		/// every other trace keeps its own index. For example, with 6 traces and trace 2 selected,
		/// trace 2 gets 6. An index outside the range leaves every trace at its own index.
		/// </summary>
		private void OnSelectedTraceChanged()
		{
			int traceNum = this.SelectedTraceIndex;
			for (int i = 0; i < this._minMaxDecSpectrum.Size; ++i)
			{
				if (i == traceNum)
				{
					this.Traces[i].ZIndex = this._minMaxDecSpectrum.Size;
				}
				else
				{
					this.Traces[i].ZIndex = i;
				}
			}
		}

		/// <summary>
		/// A trace whose update flag is off is dimmed and its X axis is fixed, so a frozen trace
		/// keeps its old frequency axis.
		/// </summary>
		protected override void OnTraceUpdateChanged()
		{
			var traceUpdate = this.Data.SafeGet<IBooleanParameterArray>("Trace Update");
			for (var i = 0; i < FreqScanMeasurement.TRACE_NUM; ++i)
			{
				bool dim = !traceUpdate[i].Value;
				this.Traces[i].IsDim = dim;
				this.Traces[i].IsXAxisFixed = dim;
			}
			this.NotifyOfPropertyChange(() => this.Traces);
		}

		protected override void OnTraceVisibleChanged()
		{
			for (int i = 0; i < FreqScanMeasurement.TRACE_NUM; ++i)
			{
				this.Traces[i].IsVisible = this._traceVisibleArray[i].Value;
			}
			this.NotifyOfPropertyChange(() => this.Traces);
		}

		private void OnTraceLabelUpdated()
		{
			// Without the detector array the labels are left as they are.
			if (null == this._detectors)
			{
				return;
			}

			for (int i = 0; i < this._detectors.Size; ++i)
			{
				// Assumes trace i uses the detector at index i.
				var detector = (Agilent.SA.Types.Detector)this._detectors[i].Value;
				this.Traces[i].LabelText = EmiDisplayUtils.GetDetectorAnnot(detector);
			}
		}

		/// <summary>
		/// Converts the requested X range to a center and a span. For example, 100 MHz to 300 MHz
		/// sets 200 MHz mid-span and 200 MHz span.
		/// </summary>
		protected override void UpdateXRangeOverride(double xStart, double xStop)
		{
			this._midSpanFreqParameter = this.Data.SafeGet<IDoubleParameter>(NameStrings.MidSpanFrequency);
			this._midSpanFreqParameter.Value = (xStop + xStart) / 2;
			this._spanParameter.Value = xStop - xStart;
		}

		/// <summary>
		/// Traces, limit lines and signal markers are updated after the base refresh, and observers
		/// are notified once at the end.
		/// </summary>
		protected override void Refresh()
		{
			base.Refresh();
			this.UpdateTraces();
			this.UpdateLimitLines();
			this.UpdateSignalListAnnotationsInfo();

			// Notify our observers
			this.NotifyOfPropertyChange(() => this.Traces);
		}

		protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
		{
			return new MarkerAdapterEmi(viewData, Agilent.SA.Types.ScaleType.Log);
		}

		/// <summary>
		/// The indicator shows while fewer points are valid than the scan holds, that is, while a
		/// scan is still filling in.
		/// </summary>
		protected override bool GetSweepIndicatorVisible()
		{
			return (this._freqScanMeas.ResultTraceHolder.ValidTotalNumberOfPoints != this._freqScanMeas.ResultTraceHolder.TotalNumberOfPoints);
		}

		/// <summary>
		/// Returns the X of the last valid point while a scan is partly done. For example, with 250
		/// valid points it returns TraceX[249]. It returns 0, not null, when no point or every
		/// point is valid.
		/// </summary>
		protected override double? GetIndicatorFreq()
		{
			double indicatorFreq = 0;
			this._fullTraceX = this.Data.SafeGet<SAListParameter<double>>(NameStrings.TraceX);
			if ((this._freqScanMeas.ResultTraceHolder.ValidTotalNumberOfPoints < _fullTraceX.Value.Length) && (this._freqScanMeas.ResultTraceHolder.ValidTotalNumberOfPoints > 0))
			{
				indicatorFreq = this._fullTraceX.Value[_freqScanMeas.ResultTraceHolder.ValidTotalNumberOfPoints - 1];
			}
			return indicatorFreq;
		}

		// Copies minMaxDecimated trace data from MPS into the UI trace.
		protected void UpdateTraces()
		{
			// Stops at the first trace whose X data is empty, so the traces after it are also left
			// unchanged for this refresh.
			for (int i = 0; i < this.ActualNumberOfTraces; ++i)
			{
				// Don't bother displaying while in a middle of a re-acquisition
				if (_minMaxDecTraceX[i].Value.Length == 0)
				{
					return;
				}
				// The X length is passed as both the point count and the valid count.
				this.Traces[i].Update(this._minMaxDecTraceX[i].Value, this._minMaxDecSpectrum[i].Value, _minMaxDecTraceX[i].Value.Length, _minMaxDecTraceX[i].Value.Length);
			}
		}

		/// <summary>
		/// Clears the limit display, then draws every enabled limit and its margin, the combined
		/// extrema curves, and the merged pass/fail state. Last, it places or disables the
		/// draggable limit points.
		/// </summary>
		private void UpdateLimitLines()
		{
			var limitHandler = this._freqScanMeas.LimitHandler;

			// Initialize all limit display parameters
			this.InitializeLimitParameters();

			for (int i = 0; i < limitHandler.Length; i++)
			{
				FreqScanLimit limit = limitHandler[i];
				// The Changed flag is cleared for every limit, including limits that are off.
				limit.Changed = false;
				if (limit.On)
				{
					int traceNum = this.GetLimitTraceIndex(i);
					int marginNum = this.GetLimitMarginTraceIndex(i);
					int traceExtremaNum = this.GetLimitExtremaTraceIndex(i);
					int marginExtremaNum = this.GetMarginExtremaTraceIndex(i);

					if ((this._limitTrace == null) || (_limitTrace.Length != limit.TraceLength))
					{
						this._limitTrace = new SpannedArray<float>(limit.TraceLength);
					}

					if ((this._limitMarginTrace == null) || (_limitMarginTrace.Length != limit.TraceLength))
					{
						this._limitMarginTrace = new SpannedArray<float>(limit.TraceLength);
					}

					// The current limit is on, so BuildExtrema includes at least this limit in the
					// combined curves.
					this.BuildExtrema(i, this._limitTrace, this._limitMarginTrace, limitHandler);
					int[] displayRegion = EmiUtilities.CalculateDisplayRegion(this._freqScanMeas, i);

					// Nothing is drawn unless the X axis matches the trace length. Each derived
					// trace is drawn only when its own Y data also matches.
					if (limit.X.Length == limit.TraceLength)
					{
						if (limit.X.Length == _limitTrace.Length)
						{
							this.Traces[traceExtremaNum].Update(limit.X, _limitTrace, limit.TraceLength, limit.TraceLength);
							this.Traces[traceExtremaNum].DisplayRegions = displayRegion;
							this.Traces[traceExtremaNum].IsVisible = true;
						}

						if ((limit.MarginY.Length > 0) && (limit.X.Length == _limitMarginTrace.Length))
						{
							this.Traces[marginExtremaNum].Update(limit.X, this._limitMarginTrace, limit.TraceLength, limit.TraceLength);
							this.Traces[marginExtremaNum].DisplayRegions = displayRegion;
							this.Traces[marginExtremaNum].IsVisible = true;
						}

						if (limit.X.Length == limit.Y.Length)
						{
							this.Traces[traceNum].Update(limit.X, limit.Y, limit.TraceLength, limit.TraceLength);
							this.Traces[traceNum].DisplayRegions = displayRegion;
							this.Traces[traceNum].IsVisible = true;

							// Links the measured trace to its combined upper-limit curve.
							this.Traces[limit.TraceNum].LimitTraceNumberUpper = traceExtremaNum;
						}

						if ((limit.MarginY.Length > 0) && (limit.X.Length == limit.MarginY.Length))
						{
							this.Traces[marginNum].Update(limit.X, limit.MarginY, limit.TraceLength, limit.TraceLength);
							this.Traces[marginNum].DisplayRegions = displayRegion;
							this.Traces[marginNum].IsVisible = true;
							// Links the measured trace to its combined margin curve.
							this.Traces[limit.TraceNum].MarginTraceNumberUpper = marginExtremaNum;
						}

						// Update annotations
						this.UpdateLimitAnnotations(limit);
					}
				}
			}

			// Now update UI Pass/Fail status
			this.NotifyOfPropertyChange(() => this.LimitPassFailStates);

			if (this.ViewData != null && this.ShowLimitLineCircle)
			{
				// Update the position of the movable limit points
				LimitCircleHandler.Enabled = true;
				// The selected limit index and its raw point arrays come from the view data by
				// name.
				int selectedLimitIndex = (int)this.ViewData["SelectedLimitIndex"].Value;
				Keysight.SA.Data.IListParameter originalX = (Keysight.SA.Data.IListParameter)this.ViewData["SelectedLimitXArray"].Value;
				Keysight.SA.Data.IListParameter originalY = (Keysight.SA.Data.IListParameter)this.ViewData["SelectedLimitYArray"].Value;

				if (originalX == null || originalY == null)
				{
					return;
				}

				IViewValue tempXOffsetValue;
				// A missing offset counts as 0.
				double xOffset = ViewData.TrySafeGetValue("LimitXOffset", out tempXOffsetValue) ? (double)tempXOffsetValue.Value : 0;

				IViewValue tempYOffsetValue;
				double yOffset = ViewData.TrySafeGetValue("LimitYOffset", out tempYOffsetValue) ? (double)tempYOffsetValue.Value : 0;

				LocalEnumValue<LimitControlMode> limitFreqReference;
				if (ViewData.TrySafeGetValue("LimitFreqReference", out limitFreqReference))
				{
					// With an absolute frequency reference, the center frequency is added to the X
					// offset. For example, a 1 MHz offset with a 100 MHz center places the points
					// at 101 MHz.
					if (limitFreqReference.Value == LimitControlMode.Absolute)
					{
						xOffset += this._centerFreqUI.Value;
						LimitCircleHandler.ManualXOffset = this._centerFreqUI.Value;
					}
					else
					{
						LimitCircleHandler.ManualXOffset = 0;
					}
				}

				LocalEnumValue<LimitControlMode> limitAmptdReference;
				if (ViewData.TrySafeGetValue("LimitAmptdReference", out limitAmptdReference))
				{
					if (limitAmptdReference.Value == LimitControlMode.Absolute)
					{
						// With an absolute amplitude reference, both offsets pass through
						// AddReferenceLevel.
						yOffset = AddReferenceLevel(yOffset);
						LimitCircleHandler.ManualYOffset = AddReferenceLevel(0);
					}
					else
					{
						LimitCircleHandler.ManualYOffset = 0;
					}
				}

				// Copies the point lists into arrays for DrawCircleInfo.
				double[] x1 = (double[])(originalX.Value.ToArray());
				double[] y1 = (double[])(originalY.Value.ToArray());

				this.TouchableCirclePositions = new DrawCircleInfo(x1, y1, selectedLimitIndex, xOffset, yOffset, false);
				this.NotifyOfPropertyChange(() => this.TouchableCirclePositions);
				return;
			}

			// Reached when ViewData is null or ShowLimitLineCircle is false.
			LimitCircleHandler.Enabled = false;
		}

		/// <summary>
		/// Merges this limit into its trace's state so that severity only rises within a refresh:
		/// Fail over FailMargin over Pass. For example, if one limit has failed the trace and a
		/// later limit passes, the trace stays Fail. A hidden trace is skipped.
		/// </summary>
		private void UpdateLimitAnnotations(FreqScanLimit limit)
		{
			// Update the pass/fail annotation
			if (!_traceVisibleArray[limit.TraceNum].Value)
			{
				return;
			}

			bool plausiblePass = this.LimitPassFailStates[limit.TraceNum] != LimitAnnotationsRenderCallback.PassFailState.FailMargin &&
				this.LimitPassFailStates[limit.TraceNum] != LimitAnnotationsRenderCallback.PassFailState.Fail;

			bool plausibleFailMargin = this.LimitPassFailStates[limit.TraceNum] != LimitAnnotationsRenderCallback.PassFailState.Fail;

			if ((limit.PassFail == LimitPassEnum.LIMIT_PASS) && plausiblePass)
			{
				this.LimitPassFailStates[limit.TraceNum] = LimitAnnotationsRenderCallback.PassFailState.Pass;
			}
			else if ((limit.PassFail == LimitPassEnum.LIMIT_FAIL_MARGIN) && plausibleFailMargin)
			{
				this.LimitPassFailStates[limit.TraceNum] = LimitAnnotationsRenderCallback.PassFailState.FailMargin;
			}
			else if (limit.PassFail == LimitPassEnum.LIMIT_FAIL)
			{
				this.LimitPassFailStates[limit.TraceNum] = LimitAnnotationsRenderCallback.PassFailState.Fail;
			}
		}

		/// <summary>
		/// For each result trace, hides its four derived traces, clears the links to them, labels
		/// its limit trace with its one-based number, and resets its state to NotTested.
		/// </summary>
		private void InitializeLimitParameters()
		{
			for (int i = 0; i < this._numOfResultTraces; ++i)
			{
				// Reset all of the traces to null
				this.Traces[i].LimitTraceNumberUpper = null;
				this.Traces[i].MarginTraceNumberUpper = null;

				// Get extra trace number values
				var traceNum = this.GetLimitTraceIndex(i);
				var marginNum = this.GetLimitMarginTraceIndex(i);
				var traceExtremaNum = this.GetLimitExtremaTraceIndex(i);
				var marginExtremaNum = this.GetMarginExtremaTraceIndex(i);

				// Don't show the limit line annotations from the last measurement, they are obsolete
				this.Traces[traceNum].IsVisible = false;
				this.Traces[marginNum].IsVisible = false;
				this.Traces[traceExtremaNum].IsVisible = false;
				this.Traces[marginExtremaNum].IsVisible = false;

				// Update the line label text
				this.Traces[traceNum].LabelText = string.Format(SoftpanelResources.LimitFormat, (i + 1).ToString());

				// Reset limit pass/fail flags
				this.LimitPassFailStates[i] = LimitAnnotationsRenderCallback.PassFailState.NotTested;
			}
		}

		/// <summary>
		/// Builds the extreme limit arrays.
		/// </summary>
		/// <returns>
		/// False if there are no valid limit lines
		/// </returns>
		public bool BuildExtrema(int limitNum, IList<float> dest, IList<float> margin, FreqScanLimitHandler handler)
		{
			bool first = true;
			bool found = false;
			FreqScanLimit srcLimit = handler[limitNum];
			int traceNum = srcLimit.TraceNum;
			bool upper = srcLimit.Upper;
			for (int j = 0; j < handler.Length; j++)
			{
				FreqScanLimit limit = handler[j];
				if (limit.On && (limit.TraceNum == traceNum) && (limit.Upper == upper))
				{
					found = true;
					int len = limit.TraceLength;
					IList<float> yData = limit.Y;
					IList<float> yMarginData = limit.MarginY;
					if (first)
					{
						this.CopyLimit(dest, yData);
						if (yMarginData.Count != 0)
						{
							this.CopyLimit(margin, yMarginData);
						}
						first = false;
					}
					else
					{
						if (limit.Upper)
						{
							for (int i = 0; i < len; i++)
							{
								dest[i] = Math.Min(dest[i], yData[i]);
							}
							if (yMarginData.Count != 0)
							{
								for (int i = 0; i < len; i++)
								{
									margin[i] = Math.Min(margin[i], yMarginData[i]);
								}
							}
						}
						else
						{
							for (int i = 0; i < len; i++)
							{
								dest[i] = Math.Max(dest[i], yData[i]);
							}
							if (yMarginData.Count != 0)
							{
								for (int i = 0; i < len; i++)
								{
									margin[i] = Math.Max(margin[i], yMarginData[i]);
								}
							}
						}
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Copies the limit.
		/// </summary>
		/// <param name="target">/// The target./// </param>
		/// <param name="source">/// The source./// </param>
		protected void CopyLimit<T>(IList<T> target, IList<T> source)
		{
			var count = target.Count;
			for (int i = 0; i < count; ++i)
			{
				target[i] = source[i];
			}
		}

		/// <summary>
		/// Copies the signal list into the annotation info. The selected signal is converted from
		/// one-based to zero-based.
		/// </summary>
		private void UpdateSignalListAnnotationsInfo()
		{
			var numSignalsParam = this.Data.SafeGet<Keysight.SA.Data.IIntParameter>("Signal List Number Of Signal");
			var selectedSignalParam = this.Data.SafeGet<Keysight.SA.Data.IIntParameter>("Selected Signal");
			var frequencyParam = this.Data.SafeGet<Keysight.SA.Data.SAListParameter<double>>("Signal List NFrequency");
			var amptdParam = this.Data.SafeGet<Keysight.SA.Data.SAListParameter<double>>("Signal List Amptd");
			var showAnnotParam = this.Data.SafeGet<Keysight.SA.Data.SAListParameter<bool>>("Signal List On Trace");

			this.SignalListAnnotationsInfo.NumSignals = numSignalsParam.Value;
			this.SignalListAnnotationsInfo.SelectedSignal = selectedSignalParam.Value -1;

			// Assumes the Signals and ShowAnnot collections hold at least the current number of
			// signals.
			for (int i = 0; i < numSignalsParam.Value; ++i)
			{
				this.SignalListAnnotationsInfo.Signals[i].X = frequencyParam.Value[i];
				this.SignalListAnnotationsInfo.Signals[i].Y = amptdParam.Value[i];
				this.SignalListAnnotationsInfo.ShowAnnot[i] = showAnnotParam.Value[i];
			}
		}

		#endregion
	}
}
