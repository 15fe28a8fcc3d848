using Xsa.Presentation.DrawEngineBase;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.SweptSA;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.Ccl.Api.UnitConversions;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Agilent.SA.Measurements.TxSpur;
using Agilent.SA.Vsa;
using Keysight.SA;
using MarkerMode = Agilent.SA.Types.MarkerMode;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Swept Result View Model - Uses GPSA
    /// </summary>
	[View(typeof(SweptResultView))]
	public partial class SweptResultViewModel : SpectrumTraceResultViewModel, ISynchronizedSADisplay
	{
		#region resources/fields/double buffers etc.

		/// <summary>
		/// Number of result traces
		/// </summary>
		protected int NumOfResultTraces;

		/// <summary>
		///  Number of limit lines that swept can support.
		/// </summary>
		protected int _numOfLimitLines = 0;

		/// <summary>
		///  Number of limit margin lines that swept can support.
		/// </summary>
		protected int _numOfLimitMarginLines = 0;

		/// <summary>
		/// Number of limit extrema lines that swept can support.
		/// </summary>
		protected int _numOfLimitExtremaLines = 0;

		/// <summary>
		/// Number of margin extrema lines that swept can support.
		/// </summary>
		protected int _numOfMarginExtremaLines = 0;

		/// <summary>
		/// Numver of Ampcor traces swept can support
		/// </summary>
		protected int NumOfAmpcorTrace;

		/// <summary>
		/// Number of Dri traces swept can support
		/// </summary>
		protected int NumOfDriTrace;

		/// <summary>
		/// A flag that indicates if non-result traces (such as limit lines, ampcort traces, Dri trace)
		/// are supported by this swept front panel.
		/// </summary>
		protected bool _supportNonResultTraces;

		/// <summary>
		///  A buffer to store linear trace.
		/// </summary>
		private DoubleArray _traceForLin;

		/// <summary>
		/// A buffer to store display limit line in linear unit.
		/// </summary>
		private double[] _limitLinTrace;

		/// <summary>
		/// A buffer to store display limit margin line in linear unit.
		/// </summary>
		private double[] _limitMarginLinTrace;

		/// <summary>
		/// Total number of traces in this swept front panel. This include result traces, ampcor trace, log trace,
		/// limit lines, as well as limit margin lines.
		/// </summary>
		protected int _numOfTraces;

		/// <summary>
		/// Ampcor trace index
		/// </summary>
		protected int _ampCorTraceIndex;

        /// <summary>
        /// Indicates if trace has been cleared.
        /// </summary>
        private bool _clearedTrace;

        /// <summary>
        /// The largest number of valid points in all current user traces.
        /// </summary>
        private int _maxValid;

		/// <summary>
		/// Graph left column offset
		/// </summary>
		private double _graphColumnOffset;

		/// <summary>
		/// Trace Mask control helper
		/// </summary>
		private TraceMaskControl _traceMaskControl;

		/// <summary>
		/// Attached view, we are able to drop the the view's reference when the view is deactivated.
		/// </summary>
		protected SweptResultView _attachedView;

		/// <summary>
		/// Colorbar column
		/// </summary>
		protected ColorBarColumn[] _colorBarColumn;

		/// <summary>
		/// Color bar Graph
		/// </summary>
		protected ColorBarGraph[] _colorBar;

		protected ColorBarCallBack[] _colorBarCallBack;

		/// <summary>
		/// Bridge between StreamingAnnotation and BooleanParamValues.
		/// </summary>
		protected StreamingAnnotationBridge _streamingAnnotBridge;

		/// <summary>
		/// indicates whether result has been updated but not repainted
		/// </summary>
		protected bool _dirtyFlag;

		/// <summary>
		/// Indicates whether the spectrogram color bar is drawn
		/// </summary>
		protected bool _drawColorBar;

		/// <summary>
		/// Indicates whether this swept view has color bar.
		/// </summary>
		protected bool _useColorBar;

		/// <summary>
		/// State of Color bar column
		/// </summary>
		protected bool[] _useColorBarColumn;

		/// <summary>
		/// minimum x trace value;
		/// </summary>
		protected double _xAxisMin;

		/// <summary>
		/// maximum x trace value;
		/// </summary>
		protected double _xAxisMax;

		/// <summary>
		/// Draw engine adapter.
		/// </summary>
		protected GTCDrawEngineAdapter _gtcAdapter;

		/// <summary>
		/// A reference to the engine
		/// </summary>
		protected GpsaEngine _engine;

		/// <summary>
		/// User traces
		/// </summary>
		protected IListParameterArray _traceDataArray;

		/// <summary>
		/// user trace visibility
		/// </summary>
		protected IBooleanParameterArray _traceVisibleArray;

		/// <summary>
		/// Y Axis Type Y(log scale or linear scal)
		/// </summary>
		private IEnumParameter _yScaleType;

		/// <summary>
		/// ui amplitude value : always in the current reference level unit
		/// </summary>
		private IAmplitudeParameter _refLevelUI;

		/// <summary>
		/// Input Z
		/// </summary>
		private IImpedanceParameter _inputZ;

		/// <summary>
		/// Detectors associated with traces
		/// </summary>
		private IEnumParameterArray _detectors;

		/// <summary>
		/// Average Type
		/// </summary>
		private IEnumParameter _averageType;

		/// <summary>
		/// Trace math types.
		/// </summary>
		private IEnumParameterArray _traceMathTypes;

		/// <summary>
		/// State parameter of Normalizie.
		/// </summary>
		private IBooleanParameter _normalize;

		/// <summary>
		/// Normalize Reference Level.
		/// </summary>
		private IRelativeAmplitudeParameter _normalizeRefLevel;

		/// <summary>
		/// Normalize Ref Position
		/// </summary>
		private IIntParameter _normalizeRefPosition;

		/// <summary>
		/// x scale type
		/// </summary>
		protected IEnumParameter _xScaleType;

		/// <summary>
		/// parameter for center freq annotation
		/// </summary>
		protected IFrequencyParameter _centerFreqAnnotParameter;

		/// <summary>
		/// parameter for span annotation
		/// </summary>
		protected IFrequencyParameter _spanAnnotParameter;

		/// <summary>
		/// parameter for stop freq annotation
		/// </summary>
		protected IFrequencyParameter _stopFreqAnnotParameter;

		/// <summary>
		/// parameter for tracezoom state
		/// </summary>
		private IBooleanParameter _traceZoomState;

		/// <summary>
		/// Center Frequency parameter for zoom
		/// </summary>
		private IFrequencyParameter _zoomCfParam;

		/// <summary>
		/// Span parameter for zoom
		/// </summary>
		private IFrequencyParameter _zoomSpan;

		/// <summary>
		/// CenterTime parameter for zoom
		/// </summary>
		private ITimeParameter _zoomCenterTimeParam;

		/// <summary>
		/// Time parameter for zoom
		/// </summary>
		private ITimeParameter _zoomTime;

		/// <summary>
		/// ZeroSpan parameter 
		/// </summary>
		private IBooleanParameter _zeroSpan;

		/// <summary>
		/// Display Line value array states
		/// </summary>
		private BooleanParamValue[] _dLineStateArray;

		/// <summary>
		/// Display Line values
		/// </summary>
		private NumericParamValue[] _dLineValueArray;

		/// <summary>
		/// Freq Line value array states
		/// </summary>
		private ComputedValue<bool>[] _fLineStateArray;

		/// <summary>
		/// Den Line values
		/// </summary>
		private NumericParamValue[] _fLineValueArray;

		/// <summary>
		/// Time Line value array states
		/// </summary>
		private ComputedValue<bool>[] _tLineStateArray;

		/// <summary>
		/// Time Line values
		/// </summary>
		private NumericParamValue[] _tLineValueArray;

		/// <summary>
		/// LabelFunc string for Dispaly Line values
		/// </summary>
		private string[] _dlHeader;

		/// <summary>
		/// LabelFunc string for Freq Line values
		/// </summary>
		private string[] _flHeader;

		/// <summary>
		/// LabelFunc string for Time Line values
		/// </summary>
		private string[] _tlHeader;

        /// <summary>
        /// Use Blue, instead of dark blue, for zoom bar
        /// </summary>
        private bool _useBlueZoomBar = false;

		/// <summary>
		/// Conversion utilities for trace.
		/// </summary>
		private Agilent.SA.Graph.UnitConversion _unitConversion;

		/// <summary>
		/// Gate View info provider.
		/// </summary>
		private GateViewInfoProvider _gateViewInfoProvider;

        /// <summary>
        /// user palette
        /// </summary>
        private Xsa.Presentation.BaseColor.Color[][] _userColors;

        /// <summary>
        /// Streaming bit action for setting the async trace view
        /// </summary>
        private Action<int> _streamingBitAction;
		#endregion

		#region other properties
		/// <summary>
		/// Peak annotation info.
		/// </summary>
		public PeakAnnotationInfo PeakAnnotationInfo { get; private set; }
		/// <summary>
		/// Zoombar on top of graph
		/// </summary>
		public List<BarGraphInfo> ZoomBar { get; set; }

        /// <summary>
        /// Initial graph title
        /// </summary>
        private string _title = SoftpanelResources.SpectrumView;

        /// <summary>
        /// Indicates whether or not to use the blue zoom bar
        /// </summary>
        public bool UseBlueZoomBar
		{
			get { return _useBlueZoomBar; }
			set
			{
				_useBlueZoomBar = value;
				var span = Data.SafeGet<IFrequencyParameter>("TraceZoomSpan");

				if (_useBlueZoomBar && _zoomCfParam == null)
				{
					_zoomCfParam = Data.SafeGet<IFrequencyParameter>("TraceZoomCF");
					_zoomSpan = Data.SafeGet<IFrequencyParameter>("TraceZoomSpan");
					_zoomCenterTimeParam = Data.SafeGet<ITimeParameter>("TraceZoomCenterTime");
					_zoomTime = Data.SafeGet<ITimeParameter>("TraceZoomTime");

					InitializeZeroSpanZoomBarHandler(_zoomCenterTimeParam, _zoomTime);
					InitializeZoomBarHandler(_zoomCfParam, span);
					ZeroSpanZoomBarHandler.Enable = span.Value == 0;
					ZoomBarHandler.Enable = span.Value != 0;
				}
				else if (_useBlueZoomBar)
				{
					ZeroSpanZoomBarHandler.Enable = span.Value == 0;
					ZoomBarHandler.Enable = span.Value != 0;
				}
				else if (!_useBlueZoomBar)
				{
					ZoomBarHandler.Enable = false;
					ZeroSpanZoomBarHandler.Enable = false;
				}
			}
		}

		/// <summary>
		/// Gets a list of passfail states one for each limit line trace.
		/// </summary>
		public List<Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState> LimitPassFailStates
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets draw circle info
		/// </summary>
		public Xsa.Presentation.Graphs.RenderCallbacks.DrawCircleInfo TouchableCirclePositions
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets whether Ampcor circle visibilty.
		/// </summary>
		public bool ShowLimitLineCircle { get; set;}

        /// <summary>
        /// Gets or sets whether the amp cor trace is visible.
        /// </summary>
        public bool ShowAmpcorTrace { get; set; }

		/// <summary>
		/// Gets or sets whether the selected frequency mask is visible
		/// </summary>
		public bool ShowSelectedFrequencyMask
		{
			get
			{
				return _traceMaskControl.ShowSelectedFrequencyMask;
			}
			set
			{
				_traceMaskControl.ShowSelectedFrequencyMask = value;
				_traceMaskControl.UpdateTriggerMask();
			}
		}

		/// <summary>
		/// Gets or sets the handler for touchable limit line selection circles.
		/// </summary>
		public TouchableCircleHandler LimitCircleHandler { get; set;}

		/// <summary>
		/// Gets or sets the handler for touchable ampcor selection circles.
		/// </summary>
		public TouchableCircleHandler AmpcorCircleHandler { get; set;}

		/// <summary>
		/// Gets or sets the handler for touchable zoom bars above the display graph.
		/// </summary>
		public TouchableBarHandler ZoomBarHandler { get; set; }

		/// <summary>
		/// Gets or sets the handler for touchable zero span bars above the display graph
		/// </summary>
		public TouchableBarHandler ZeroSpanZoomBarHandler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable threshold lines
		/// </summary>
		public TouchablePeakThresholdHandler PeakThresholdHandler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable excursion lines
		/// </summary>
		public TouchablePeakExcursionHandler PeakExcursionHandler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable display lines
		/// </summary>
		public TouchableDisplayLineHandler DisplayLine1Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable display lines
		/// </summary>
		public TouchableDisplayLineHandler DisplayLine2Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable display lines
		/// </summary>
		public TouchableDisplayLineHandler DisplayLine3Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable display lines
		/// </summary>
		public TouchableDisplayLineHandler DisplayLine4Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable freq lines
		/// </summary>
		public TouchableFrequencyLineHandler FrequencyLine1Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable freq lines
		/// </summary>
		public TouchableFrequencyLineHandler FrequencyLine2Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable freq lines
		/// </summary>
		public TouchableFrequencyLineHandler FrequencyLine3Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable freq lines
		/// </summary>
		public TouchableFrequencyLineHandler FrequencyLine4Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable time lines
		/// </summary>
		public TouchableTimeLineHandler TimeLine1Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable time lines
		/// </summary>
		public TouchableTimeLineHandler TimeLine2Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable time lines
		/// </summary>
		public TouchableTimeLineHandler TimeLine3Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable time lines
		/// </summary>
		public TouchableTimeLineHandler TimeLine4Handler { get; set; }

		/// <summary>
		/// Gets or sets the handler for the touchable trigger lines
		/// </summary>
		public TouchableTriggerLevelHandler TriggerLevelHandler { get; set; }

		#endregion

		#region setup/init

        /// <summary>
        /// Constructor for Gpsa Result View.
        /// </summary>
        /// <param name="viewData">view data.</param>
        /// <param name="info">information associated with this view</param>
        /// <param name="parent">parent control</param>
        /// <param name="locator">model free service locator</param>
        /// <param name="serviceContext">service context</param>
        /// <param name="useColorBar">if this view has a color bar on the right</param>
        /// <param name="title">initial graph title</param>
        public SweptResultViewModel(IViewDataEx viewData, ValuesInfo info,
           IViewModel parent, Locator locator, ServiceContext serviceContext, bool useColorBar, string title = null)
            : base(viewData, info, parent, locator, serviceContext)
		{
            //change default title
            if (title != null)
            {
                _title = title;
            }

            _useColorBar = useColorBar;
			SetTraceConfig();

            // Maps a 1-based marker trace number onto a 0-based result trace index. Anything
            // outside 1..NumOfResultTraces, such as 0 or a number that points into the limit or
            // ampcor region, maps to -1. With 6 result traces, 3 maps to 2 and 7 maps to -1.
            MarkerAdapter.TraceNumberConverter = n => n > 0 && n <= NumOfResultTraces? n - 1 : -1; 
            MarkerAdapter.IsMarkerZ = false;
		
			// Initialize runs here only when the exact runtime type is this class. A derived view
			// model must call Initialize itself after its own setup, otherwise the traces, values
			// and handlers are never created.
			if (GetType() == typeof(SweptResultViewModel))
			{
				// Derived view models call Initialize themselves
				Initialize(info);
			}

			// The delegate is cached once so that each BeginInvoke from StreamingMarkBitHit reuses
			// it and does not allocate a new delegate per mark bit.
			_streamingBitAction = StreamingBitUiThread;
		}

        /// <summary>
        /// Constructor for Gpsa Result View.
        /// </summary>
        /// <param name="viewData">view data.</param>
        /// <param name="info">information associated with this view</param>
        /// <param name="parent">parent control</param>
        /// <param name="locator">model free service locator</param>
        /// <param name="serviceContext">service context</param>
        /// <param name="title">initial title for graph</param>
        public SweptResultViewModel(IViewDataEx viewData, ValuesInfo info,
           IViewModel parent, Locator locator, ServiceContext serviceContext, string title = null)
            : this(viewData, info, parent, locator, serviceContext, false, title)
        {

        }

        /// <summary>
        /// Sets up number of Result traces, Ampcor traces and Dri traces supported by this view.
        /// May be called by subclass overriding.
        /// </summary>
        protected virtual void SetTraceConfig()
		{
			// These counts feed InitNumTraces, which lays out every trace index. An override must
			// set NumOfResultTraces so that it matches the range returned by
			// GetTraceStartStopIndex.
			NumOfResultTraces = 6;
            NumOfAmpcorTrace = 1;
			NumOfDriTrace = 1;
			_supportNonResultTraces = true;
		}

		/// <summary>
		/// Create markeradapter based on the the current display view.
		/// </summary>
		/// <returns></returns>
		protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
		{
			return new GpsaMarkerAdapter(viewData);
		}

		#region Dispose

		protected override void Dispose(bool isDisposing)
		{
			// Disposes the trace mask control before the base disposes. _traceMaskControl is only
			// created in Initialize, so it is null if Initialize never ran.
			_traceMaskControl.Dispose(isDisposing);
			base.Dispose(isDisposing);
		}

		#endregion

		/// <summary>
		/// unify the initialize 
		/// </summary>
		/// <param name="info"></param>
		protected virtual void Initialize(ValuesInfo info)
		{
			// Initialize base first.
			base.Initialize(info);

			// results
			ResultName = "Spectrum";
			ResultNumber = 1;

			// title
            WindowTitle.LabelFunc = () =>
            {
                return GetWindowTitle(_title);
            };
			
			// friendly/unique name
            Name.GetFunction = () =>
            {
                return _title;
            };

            _unitConversion = new Agilent.SA.Graph.UnitConversion();

			// Num of traces
			InitNumTraces();

			// traces
            for (int i = 0; i < _numOfTraces; i++)
				Traces.Add(new DisplayTrace(i) { Buffered = true });

			// passFailStates
			LimitPassFailStates = new List<Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState>();
			// There is one pass/fail slot per result trace, and it is indexed by Limit.TraceNum in
			// UpdateLimitAnnotations.
			for (int i = 0; i < NumOfResultTraces; i++)
			{
				LimitPassFailStates.Add(Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState.NotTested);
			}

            // Traces - used to update grid controller
            _traceDataArray = Data.SafeGet<IListParameterArray>("TraceResults");

            // trace visible
            _traceVisibleArray = Data.SafeGet<IBooleanParameterArray>("Trace Display");

			// selected trace
			if (Data.Contains("SelectedTrace"))
				RegisterSelectedTraceNumberParameter("SelectedTrace",OnSelectedTraceChanged);

			// trace update
            var traceUpdateArray = Data.SafeGet<IBooleanParameterArray>("Trace Update");
			// The true flag and the ChangedAction make Trace Update and Trace Display changes dim,
			// fix or hide the matching result traces.
			AddValue(new DependencyValue(Data, "traceUpdateArray", true, traceUpdateArray) { ChangedAction = OnTraceUpdateChanged});
			AddValue(new DependencyValue(Data, "traceVisibleArray", true, _traceVisibleArray) { ChangedAction = OnTraceVisibleChanged });

			// OnTraceLabelUpdate
			_detectors = Data.SafeGet<IEnumParameterArray>("Detector");
			_averageType = Data.SafeGet<IEnumParameter>("Average Type");
			_traceMathTypes = Data.SafeGet<IEnumParameterArray>("TraceMathType");
			// The trace labels depend on the detector, the average type and the trace math. A
			// change in any of the three rebuilds all labels.
			AddValue(new DependencyValue(Data, "OnTraceLabelUpdate", true, _detectors, _averageType, _traceMathTypes) { ChangedAction = OnTraceLabelUpdated });
			var keyMap = info.KeyMap;

			// y scale type
			_yScaleType = Data.SafeGet<IEnumParameter>(keyMap["YScaleType"]);
			var scaleTypes = new List<object> { ScaleType.LogScale, ScaleType.LinScale };
			var yScaleType = new EnumParamValue(Data, "YScaleType", scaleTypes, info.KeyMap)
					 {
						 LabelFunc = SoftpanelResources.Methods.DisplayScale
					 };
			AddValue(yScaleType);

			// Scale per division - Display of this is inhibited when we are in linear mode;
			ScalePerDivision.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = _yScaleType.Value.Equals(ScaleType.LogScale),
				_yScaleType);

			// normalize
			_normalize = Data.SafeGet<IBooleanParameter>("NormalizeState");
			AddValue(new BooleanParamValue(Data, "NormalizeState"));

			// normalize ref level
			_normalizeRefLevel = Data.SafeGet<IRelativeAmplitudeParameter>("NormalizeRefLevel");
			var refLevel = new NumericParamValue(_normalizeRefLevel, "NormalizeRefLevel", true)
			{
				LabelFunc = SoftpanelResources.Methods.RefLevel,
				Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DbTermination)
			};
			// The normalize reference level is only shown while normalize is on, and
			// ReferenceLevel below is shown only while it is off, so exactly one of the two is
			// visible.
			refLevel.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = _normalize.Value,
				_normalize);
			AddValue(refLevel);

			// normalize ref position
			_normalizeRefPosition = Data.SafeGet<IIntParameter>("NormalizeRefPosition");
			AddValue(new NumericParamValue(_normalizeRefPosition, "NormalizeRefPosition", true));

			// complete the modifier of Ref level and offset value for normalization
			ReferenceLevel.LabelFunc = SoftpanelResources.Methods.RefLevel;
			ReferenceLevel.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = !_normalize.Value,
				_normalize);

			// Tracezoom related
			// OnTraceZoomState
			_traceZoomState = Data.SafeGet<IBooleanParameter>("TraceZoomState");
			_zeroSpan = Data.SafeGet<IBooleanParameter>("ZeroSpanBoolean");
			// ZoomBar always holds exactly one entry, either a hidden placeholder or the live bar.
			// Handlers clear it and add an entry back rather than leaving it empty.
			ZoomBar = new List<BarGraphInfo>(1);
			ZoomBar.Add(new BarGraphInfo { Visible = false });

			// The zoom-state dependency is only wired when both parameters exist in Data.
			if (_traceZoomState != null && _zeroSpan != null)
			{
                AddValue(new DependencyValue(Data, "OnTraceZoomState", true, _traceZoomState, _zeroSpan) { ChangedAction = OnTraceZoomZeroSpanStateChanged });
			}

            ZoomBarHandler = new TouchableBarHandler();
			ZeroSpanZoomBarHandler = new TouchableBarHandler();

			// ref level : always in the user specified unit (dbm/V/W/dbmV/dbuV etc...)
			_refLevelUI = Data.SafeGet<IAmplitudeParameter>(keyMap["ReferenceLevel"]);

			// input Z
			_inputZ = Data.SafeGet<IImpedanceParameter>(keyMap["InputZ"]);

			// peak annotation
            var peakTableSize = (int)Data["PeakTableSize"];
            // PeakAnnotationInfo is sized from PeakTableSize. UpdatePeakAnnotationInfo then reads
            // that many entries from PeakListX and PeakListY.
            PeakAnnotationInfo = new PeakAnnotationInfo(peakTableSize) { Visible = false };

			InitDisplayLines();

            // ColorAdjustAction, but only if this is a sonogram
			if(info.ViewModels.ContainsKey("MeasDisplayVM") )
			{
				var value =  info.ViewModels["MeasDisplayVM"] as GpsaMeasDisplayViewModel;
				if(value != null && value.Values.ContainsKey("ColorAdjustAction"))
				{
					var ColorAdjustAction = value.Values["ColorAdjustAction"] as ActionValue;
					if( ColorAdjustAction != null )
					{
						AddValue(ColorAdjustAction);
					}
				}
			}

			AddValue(new LocalStringValue("PeakThresholdAnnotation"));
			AddValue(new LocalDoubleValueEx("PeakThreshold"));
            AddValue(new BooleanParamValue(Data, "PeakThreshLineState"));
			AddValue(new LocalStringValue("PeakExcursionAnnotaion"));
			AddValue(new LocalDoubleValueEx("PeakExcursionValue"));

			var peakThresholdLineState = Data.SafeGet<IBooleanParameter>("PeakThreshLineState");
			var excursionState = Data.SafeGet<IBooleanParameter>("PeakExcursionOn");

			// The excursion line is reported as on only when both the threshold line and excursion
			// are on.
			AddValue(new ComputedValue<bool>(Data, "PeakExcursionOn", true, peakThresholdLineState, excursionState) { GetFunction = () => peakThresholdLineState.Value && excursionState.Value });
            
            PeakThresholdHandler = new TouchablePeakThresholdHandler() { PeakThreshold = Data.SafeGet<IAmplitudeParameter>("PeakThreshold"),
                PeakThreasholdState = Data.SafeGet<IBooleanParameter>("PeakThreshLineState"), 
                Impedance = Data.SafeGet<IImpedanceParameter>("Impedance"), 
                YScaleType = Data.SafeGet<IEnumParameter>(keyMap["YScaleType"]),
                ScalePerDivision = Data.SafeGet<IDoubleParameter>(keyMap["ScalePerDivision"])};

			PeakExcursionHandler = new TouchablePeakExcursionHandler() { PeakThreshold = Data.SafeGet<IAmplitudeParameter>("PeakThreshold"),
                PeakExcursion = Data.SafeGet<IRelativeAmplitudeParameter>("PeakExcursion"), 
                PeakThreasholdState = Data.SafeGet<IBooleanParameter>("PeakThreshLineState"),
                PeakExcursionState = Data.SafeGet<IBooleanParameter>("PeakExcursionOn"), 
                Impedance = Data.SafeGet<IImpedanceParameter>("Impedance"), 
                YScaleType = Data.SafeGet<IEnumParameter>(keyMap["YScaleType"]),
                ScalePerDivision = Data.SafeGet<IDoubleParameter>(keyMap["ScalePerDivision"])};

			// Display Lines
			var defLines = Data.SafeGet<IAmplitudeParameterArray>("Defined Line Array");
			var defLinesState = Data.SafeGet<IBooleanParameterArray>("Defined Line State Array");
			DisplayLine1Handler = ConstructTouchableDisplayLineHandler(1, keyMap, defLines, defLinesState);
			DisplayLine2Handler = ConstructTouchableDisplayLineHandler(2, keyMap, defLines, defLinesState);
			DisplayLine3Handler = ConstructTouchableDisplayLineHandler(3, keyMap, defLines, defLinesState);
			DisplayLine4Handler = ConstructTouchableDisplayLineHandler(4, keyMap, defLines, defLinesState);

			// Freq Lines
			var freqLines = Data.SafeGet<IFrequencyParameterArray>("Frequency Line Array");
			var freqLinesState = Data.SafeGet<IBooleanParameterArray>("Frequency Line State Array");
			var freqSpan = Data.SafeGet<IFrequencyParameter>("Span");
			FrequencyLine1Handler = ConstructTouchableFrequencyLineHandler(1, freqLines, freqLinesState, freqSpan);
			FrequencyLine2Handler = ConstructTouchableFrequencyLineHandler(2, freqLines, freqLinesState, freqSpan);
			FrequencyLine3Handler = ConstructTouchableFrequencyLineHandler(3, freqLines, freqLinesState, freqSpan);
			FrequencyLine4Handler = ConstructTouchableFrequencyLineHandler(4, freqLines, freqLinesState, freqSpan);

			// Time Lines
			var timeLines = Data.SafeGet<ITimeParameterArray>("Time Line Array");
			var timeLinesState = Data.SafeGet<IBooleanParameterArray>("Time Line State Array");
			var sweepTime = Data.SafeGet<ITimeParameter>("Sweep Time");
			TimeLine1Handler = ConstructTouchableTimeLineHandler(1, timeLines, timeLinesState, sweepTime);
			TimeLine2Handler = ConstructTouchableTimeLineHandler(2, timeLines, timeLinesState, sweepTime);
			TimeLine3Handler = ConstructTouchableTimeLineHandler(3, timeLines, timeLinesState, sweepTime);
			TimeLine4Handler = ConstructTouchableTimeLineHandler(4, timeLines, timeLinesState, sweepTime);

            // Trigger Line
            var videoTrigLevel = Data.SafeGet<IAmplitudeParameter>("Video Trigger Level");
			// Linear scale plots in volts, so the trigger level is converted to volts there. Log
			// scale uses the parameter value unchanged.
			AddValue(new ComputedValue<double>(Data, "TriggerLineLevel", true, videoTrigLevel, _yScaleType)
			{
				GetFunction = () => (ScaleType)_yScaleType.Value == ScaleType.LinScale ?
					videoTrigLevel.GetValue(AntennaAmplitudeUnit.Volt) : videoTrigLevel.Value
			});

            // This handler is replaced a few lines below by one bound to the RF burst level. After
            // Initialize, TriggerLevelHandler holds the RF burst handler.
            TriggerLevelHandler = new TouchableTriggerLevelHandler()
			{
				TrigLevel = videoTrigLevel,
				TrigSource = Data.SafeGet<IEnumParameter>("TriggerSource"),
                Impedance = Data.SafeGet<IImpedanceParameter>("Impedance"),
                YScaleType = Data.SafeGet<IEnumParameter>(keyMap["YScaleType"]),
                ScalePerDivision = Data.SafeGet<IDoubleParameter>(keyMap["ScalePerDivision"]),
                LineOrientation = Orientation.Horizontal
			};

            var rfBurstAbs = Data.SafeGet<IAmplitudeParameter>("RFBurst Trigger Level Abs");
            AddValue(new ComputedValue<double>(Data, "TriggerLineRfBurstAbs", true, rfBurstAbs, _yScaleType)
            {
                GetFunction = () => (ScaleType)_yScaleType.Value == ScaleType.LinScale ?
                    rfBurstAbs.GetValue(AntennaAmplitudeUnit.Volt) : rfBurstAbs.Value
            });


            TriggerLevelHandler = new TouchableTriggerLevelHandler()
            {
                TrigLevel = rfBurstAbs,
                TrigSource = Data.SafeGet<IEnumParameter>("TriggerSource"),
                Impedance = Data.SafeGet<IImpedanceParameter>("Impedance"),
                YScaleType = Data.SafeGet<IEnumParameter>(keyMap["YScaleType"]),
                ScalePerDivision = Data.SafeGet<IDoubleParameter>(keyMap["ScalePerDivision"]),
                LineOrientation = Orientation.Horizontal
            };

            var triggerSource = Data.SafeGet<IEnumParameter>("TriggerSource");
            var rfTriggerLevelType = Data.SafeGet<IEnumParameter>("RFBurst Trigger Level Type");
            // The RF burst line is visible only for an RF burst trigger source that uses an
            // absolute trigger level.
            AddValue(new ComputedValue<bool>(Data, "TriggerLineRfBurstVisible", true, triggerSource, rfTriggerLevelType)
            {
                GetFunction = () => ((TriggerSource) triggerSource.Value) == TriggerSource.RFBurst &&
                    ((RfBurstTriggerLevelType) rfTriggerLevelType.Value) ==
                    RfBurstTriggerLevelType.UsingAbsoluteTriggerLevel
            });
            


            // added for zero db correct line
            AddValue(new LocalValue<double>("ZeroDbCorrectLineValue"));
			AddValue(new LocalValue<bool>("ZeroDbCorrectLineState"));
			AddValue(new LocalValue<string>("ZeroDbCorrectLineText") { Value = SoftpanelResources.Methods.ZeroDbCorrec() });

            // These are all the keys that can move the left edge of the x axis. Any change
            // recomputes _xAxisMin through ComputeXAxisMin.
            var xAxisMin1 = new DependencyValue(Data, "SRVMXAxisMin", true, Data["GateView"], Data["GateViewStartTime"], 
                                                Data["XAxisRelativeToTriggerUi"],Data["Trigger Delay"], Data["Trigger Delay State"],
                                                Data["Center Frequency UI"], Data["Span"], Data["TraceZoomCF"],
                                                Data["TraceZoomSpan"], Data["TraceZoomPoints"], Data["ZeroSpanBoolean"], 
                                                Data["TraceZoomTime"], Data["TraceZoomCenterTime"]) { ChangedAction = ComputeXAxisMin };

            AddValue(xAxisMin1);


            // This is the same for the right edge, with the gate view sweep time and the sweep
            // time added because the maximum is a start plus a duration.
            var xAxisMax1 = new DependencyValue(Data, "SRVMXAxisMax", true, Data["GateView"], Data["GateViewStartTime"], 
                Data["GateViewSweepTime"], Data["XAxisRelativeToTriggerUi"], Data["Trigger Delay"],Data["Trigger Delay State"], Data["Center Frequency UI"], 
                Data["Span"], Data["Sweep Time"], Data["TraceZoomCF"],Data["TraceZoomSpan"], Data["TraceZoomPoints"], Data["ZeroSpanBoolean"], 
                Data["TraceZoomTime"], Data["TraceZoomCenterTime"]) { ChangedAction = ComputeXAxisMax };
            
            AddValue(xAxisMax1);

            // trigger line val
            var trigSource = Data.SafeGet<IEnumParameter>("TriggerSource");
            AddValue(new ComputedValue<bool>(Data, "TriggerLineVisible", true, trigSource)
                {
                    GetFunction = () => trigSource.Value.Equals(TriggerSource.Ext1)
                });

			// The trigger time line depends on span, delay state, relative-x and delay. Its
			// visibility rule is in IsTriggerZeroLineVisible.
			AddValue(new ComputedValue<bool>(Data, "TriggerTimeLineVisible", true,
														   Data["Span"],
														   Data["Trigger Delay State"],
														   Data["XAxisRelativeToTriggerUi"],
														   Data["Trigger Delay"])
																{ GetFunction = () => IsTriggerZeroLineVisible() });

			AddValue(new LocalValue<string>("TriggerTimeLineText")
						{ Value = ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.Trigger) });

			// marker mode
			var markerModeParam = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
			var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

			// There is one EnumParamValue for the whole marker mode array. Its ActiveIndex follows
			// the 1-based selected marker, so marker 1 edits element 0.
			var markerModeParamValue = new EnumParamValue(markerModeParam, 0, typeof (MarkerMode), null)
			                           {
				                           Modifier =
					                           new ValueModifier<ParamValue>(paramValue =>
						                           paramValue.ActiveIndex = selectedMarkerParameter.Value - 1,
						                                                                                             selectedMarkerParameter)
			                           };

		    EnumParamValue enumParamValue = markerModeParamValue;
		    AddValue(enumParamValue);

			// engine
			_engine = Measurement.GetInterface<IGpsaEngineSource>().Engine;

			// init trace mask control
            _traceMaskControl = new TraceMaskControl(this, Data, ViewData, Dispatcher, Measurement.GetInterface<IDisplaySyncRoot>());

			#region Touchable Limit Line

			// The touchable circle handlers need ViewData. Without it they stay null, and
			// UpdateLimitLines and UpdateAmpcorLines set Enabled on them.
			if (ViewData != null)
			{
				LimitCircleHandler = new TouchableCircleHandler(ViewData, "SelectedLimitIndex", "SelectedLimitXArray", "SelectedLimitYArray", "LimitXOffset", "LimitYOffset") { Span = ViewSpan, ScalePerDiv = ScalePerDivision, FrequencyOffset = FrequencyOffset };
			}

			#endregion

			#region Touchable Ampcor

			if (ViewData != null)
			{
				AmpcorCircleHandler = new TouchableCircleHandler(ViewData, "SelectedAmpcorIndex", "SelectedAmpcorXArray", "SelectedAmpcorYArray") { Span = ViewSpan, ScalePerDiv = ScalePerDivision, ReferenceLevel = ReferenceLevel, FrequencyOffset = FrequencyOffset, IsZeroDbCorrection = true };
			}

			#endregion

			// The common marker and trace menus are skipped when the TraceTypeArray visible state
			// is set. In that case the trace-specific menu items below are registered instead,
			// which also requires a SelectedTrace int parameter.
			var populateCommonContextMenu = !info.VisibleState.ContainsKey("TraceTypeArray") || !info.VisibleState["TraceTypeArray"];

			if (populateCommonContextMenu)
			{
				ContextMenuViewModel.RegisterMarkerPropertiesItem();
				ContextMenuViewModel.RegisterTracePropertiesItem();
			}

			ContextMenuViewModel.RegisterYAxisPropertiesItem();

			ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Normal), enumParamValue, MarkerMode.Normal);
			ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Delta), enumParamValue, MarkerMode.Delta);
			ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Span), enumParamValue, MarkerMode.Span);
			ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Off), enumParamValue, MarkerMode.Off);

            //The following applies to any context menue when there is a peak search
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecutePeakSearch("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeak, () => ExecutePeakSearch("NextPeakAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => ExecutePeakSearch("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => ExecutePeakSearch("NextPeakLeftAction"));

			if (Data["SelectedTrace"] is IIntParameter selectedTraceParameter && !populateCommonContextMenu)
			{
				ContextMenuViewModel.RegisterTracePeakSearchItem(SoftpanelResources.Methods.PeakSearch, () =>
				{
					// Before searching, the selected marker is moved onto the selected trace. The
					// marker number and the trace value are 1-based, so the marker array index
					// subtracts 1.
					Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.TraceNumber)[MarkerAdapter.GetSelectedNumber() - 1].Value = selectedTraceParameter.Value;
					ExecutePeakSearch("PeakSearchAction");
				});

				var traceTypeParamValue = new EnumParamValue(Data.SafeGet<IEnumParameterArray>("Trace Type"), 0, typeof(TraceType))
				{
					Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedTraceParameter.Value - 1, selectedTraceParameter)
				};
				AddValue(traceTypeParamValue);

				ContextMenuViewModel.RegisterTraceTypeItem(() => EnumDisplayNames.TraceClearAndWrite, traceTypeParamValue, TraceType.ClearAndWrite);
				ContextMenuViewModel.RegisterTraceTypeItem(() => EnumDisplayNames.TraceTraceAverage, traceTypeParamValue, TraceType.Average);
				ContextMenuViewModel.RegisterTraceTypeItem(() => EnumDisplayNames.TraceMaxHold, traceTypeParamValue, TraceType.MaxHold);
				ContextMenuViewModel.RegisterTraceTypeItem(() => EnumDisplayNames.TraceMinHold, traceTypeParamValue, TraceType.MinHold);


				var traceModeParamValue = new TraceModeParamValue("TraceViewBlank",
					(int)TraceViewBlank.ViewOnly, Data.SafeGet<IBooleanParameterArray>("Trace Update"),
					Data.SafeGet<IBooleanParameterArray>("Trace Display"))
				{
					Modifier = new ValueModifier<TraceModeParamValue>(paramValue => paramValue.ActiveIndex = selectedTraceParameter.Value - 1, selectedTraceParameter)
				};
				AddValue(traceModeParamValue);

				ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.ViewOnly), traceModeParamValue, TraceViewBlank.ViewOnly);
				ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.WriteOnly), traceModeParamValue, TraceViewBlank.WriteOnly);
				ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.ViewAndWrite), traceModeParamValue, TraceViewBlank.ViewAndWrite);
				ContextMenuViewModel.RegisterTraceWritingItem(() => EnumUtils.GetGuiName(TraceViewBlank.BlankTrace), traceModeParamValue, TraceViewBlank.BlankTrace);
			}

			// Builds the menu items from everything registered above. Items registered after this
			// call would not appear.
			ContextMenuViewModel.CreateItems();

			// refresh x axis when center freq / span is changed
			// update center frequency and span modifier
			var isCenterSpanModeParameter = Data.SafeGet<IBooleanParameter>("CenterSpanMode");
			// These are factories, so each value gets its own modifier instance, even though both
			// are driven by CenterSpanMode.
			Func<ValueModifier<ParamValue>> centerFreqOrSpan =
				() => new ValueModifier<ParamValue>(paramValue => paramValue.IsVisible = isCenterSpanModeParameter.Value, isCenterSpanModeParameter);

			Func<ValueModifier<ParamValue>> startFreqOrStopFreq =
				() => new ValueModifier<ParamValue>(paramValue => paramValue.IsVisible = !isCenterSpanModeParameter.Value, isCenterSpanModeParameter);

			ViewCenterFreq.Modifier = centerFreqOrSpan();
			ViewSpan.Modifier = centerFreqOrSpan();

			NumericParamValue startFreqValue = new NumericParamValue(Data, "Start Frequency UI",null,true){LabelFunc = SoftpanelResources.Methods.StartFreq, Units = UnitTerminations.FrequencyUnits };
			startFreqValue.Modifier = startFreqOrStopFreq();
			AddValue(startFreqValue);

			NumericParamValue stopFreqValue = new NumericParamValue(Data, "Stop Frequency UI",null,true){LabelFunc = SoftpanelResources.Methods.StopFreq, Units = UnitTerminations.FrequencyUnits };
			stopFreqValue.Modifier = startFreqOrStopFreq();
			AddValue(stopFreqValue);

			// freq offset visibility
			var isFreqAnnotVisibleParameter = Data["FrequencyAnnotationVisible"] as IBooleanParameter;
			if (isFreqAnnotVisibleParameter != null)
			{
				// The frequency offset is shown only when it is non-zero and the frequency
				// annotation is visible.
				FrequencyOffset.Modifier = new ValueModifier<ParamValue>(
					paramValue => paramValue.IsVisible = (double)paramValue.Value != 0 && isFreqAnnotVisibleParameter.Value,
					(object)FrequencyOffset.Parameter, isFreqAnnotVisibleParameter);
			}

            var repaintStates = new List<string>();
            PopulateRepaintStateList(repaintStates);
            var repaintListTokens = 
                (from s in repaintStates select (object)Data[s]).Where(d => d != null).ToArray();
            var dependencyValue = new DependencyValue(Data, "DisplayRepaintList", repaintListTokens)
				                  {
					                  ChangedAction = RepaintResults
				                  };
            Values.Add(dependencyValue);

            // InitGateView must run before any axis computation, because ComputeXAxisMin and
            // ComputeXAxisMax read _gateViewInfoProvider.
            InitGateView();
            // Sets up any annotation parameters for frequencly that are not exposed by gpsa
            InitializeFrequencyAnnotations();

            // creates the streaming annotation for the swept modes and adds the necessary properties to the ViewModel
            InitStreaming();


            _xScaleType = Data.SafeGet<IEnumParameter>("X Axis Scale");
            // There are two slots for each color-bar array, indexed by (int)ColorBar.Left (0) and
            // (int)ColorBar.Right (1).
            _colorBar = new ColorBarGraph[2];
            _colorBarColumn = new ColorBarColumn[2];
            _colorBarCallBack = new ColorBarCallBack[2];
            _useColorBarColumn = new bool[2];
            _initializedColorCallback = new bool[2];
            _userColors = new Xsa.Presentation.BaseColor.Color[2][];
		}

        /// <summary>
        /// Helper method to construct a touchable display line
        /// </summary>
        /// <param name="displayLine">display line 1-4</param>
        /// <param name="keyMap"> key map</param>
        /// <param name="defLines">defined lines</param>
        /// <param name="defLinesState">defined lines state</param>
        /// <returns></returns>
        private TouchableDisplayLineHandler ConstructTouchableDisplayLineHandler(int displayLine, IDictionary<string, string> keyMap, IAmplitudeParameterArray defLines, IBooleanParameterArray defLinesState)
        {
            return new TouchableDisplayLineHandler()
            {
                DisplayLine = defLines[displayLine - 1],
                DisplayLineState = defLinesState[displayLine - 1],
                Impedance = Data.SafeGet<IImpedanceParameter>("Impedance"),
                YScaleType = Data.SafeGet<IEnumParameter>(keyMap["YScaleType"]),
                ScalePerDivision = Data.SafeGet<IDoubleParameter>(keyMap["ScalePerDivision"]),
				LineOrientation = Orientation.Horizontal
            };
        }

        /// <summary>
        /// Helper method to construct a touchable frequency line
        /// </summary>
        /// <param name="frequencyLine">freq line 1-4</param>
        /// <param name="freqLines">frequency lines</param>
        /// <param name="freqLinesState">frequency lines state</param>
        /// <param name="span">span</param>
        /// <returns></returns>
        private TouchableFrequencyLineHandler ConstructTouchableFrequencyLineHandler(int frequencyLine, IFrequencyParameterArray freqLines, IBooleanParameterArray freqLinesState, IFrequencyParameter span)
        {
            return new TouchableFrequencyLineHandler() 
            {
                FrequencyLine = freqLines[frequencyLine - 1],
                FrequencyLineState = freqLinesState[frequencyLine - 1],
				Span = span,
				LineOrientation = Orientation.Vertical
            };
        }

        /// <summary>
        /// Helper method to construct a touchable time line
        /// </summary>
        /// <param name="timeLine">time line 1-4</param>
        /// <param name="timeLines">time lines</param>
        /// <param name="timeLinesState">time lines state</param>
        /// <param name="sweepTime">sweep time</param>
        /// <returns></returns>
        private TouchableTimeLineHandler ConstructTouchableTimeLineHandler(int timeLine, ITimeParameterArray timeLines, IBooleanParameterArray timeLinesState, ITimeParameter sweepTime)
        {
            return new TouchableTimeLineHandler()
            {
                TimeLine = timeLines[timeLine - 1],
                TimeLineState = timeLinesState[timeLine - 1],
				SweepTime = sweepTime,
				LineOrientation = Orientation.Vertical
            };
        }

        /// <summary>
        /// Create Display line value parameters.
        /// </summary>
        private void InitDisplayLines()
        {
            var defLines = Data.SafeGet<IAmplitudeParameterArray>("Defined Line Array");
            var defLinesState = Data.SafeGet<IBooleanParameterArray>("Defined Line State Array");
            var freqLines = Data.SafeGet<IFrequencyParameterArray>("Frequency Line Array");
            var freqLinesState = Data.SafeGet<IBooleanParameterArray>("Frequency Line State Array");
            var timeLines = Data.SafeGet<ITimeParameterArray>("Time Line Array");
            var timeLinesState = Data.SafeGet<IBooleanParameterArray>("Time Line State Array");

            _dLineStateArray = new BooleanParamValue[defLinesState.Size];
            _dLineValueArray = new NumericParamValue[defLines.Size];
            _fLineStateArray = new ComputedValue<bool>[freqLinesState.Size];
            _fLineValueArray = new NumericParamValue[freqLines.Size];
            _tLineStateArray = new ComputedValue<bool>[timeLinesState.Size];
            _tLineValueArray = new NumericParamValue[timeLines.Size];

            _dlHeader = new string[defLines.Size];
            _flHeader = new string[freqLines.Size];
            _tlHeader = new string[timeLines.Size];

            // A single loop sized by defLines also fills the frequency and time arrays. All six
            // parameter arrays must be at least defLines.Size long.
            for (int i = 0; i < defLines.Size; i++)
			{
				// curIndex is copied so that each label lambda captures its own index rather than
				// the shared loop variable.
				int curIndex = i;

                _dLineStateArray[i] = new BooleanParamValue(defLinesState[i]);
				AddValue("Defined Line State Array" + i, _dLineStateArray[i]);
				_dlHeader[i] = "DL" + (curIndex + 1) + " ";

				_dLineValueArray[i] = new NumericParamValue(defLines[i], null, true) { LabelFunc = () => _dlHeader[curIndex] + defLines[curIndex].FormattedValue };
				AddValue("Defined Line Array" + i, _dLineValueArray[i]);

                // Frequency lines are visible only in a non-zero span. The time lines below are
                // the reverse and are visible only in zero span.
                _fLineStateArray[i] = new ComputedValue<bool>(Data, "Frequency Line State Array" + i, null, freqLinesState[i], Data["Span"]) { GetFunction = () => Data.SafeGet<IFrequencyParameter>("Span").Value != 0 && Data.SafeGet<IBooleanParameterArray>("Frequency Line State Array")[curIndex].Value };
				AddValue("Frequency Line State Array" + i, _fLineStateArray[i]);

				_flHeader[i] = "FL" + (curIndex + 1) + " ";
				_fLineValueArray[i] = new NumericParamValue(freqLines[i], null, true) { LabelFunc = () => _flHeader[curIndex] + freqLines[curIndex].FormattedValue };
				AddValue("Frequency Line Array" + i, _fLineValueArray[i]);

                _tLineStateArray[i] = new ComputedValue<bool>(Data, "Time Line State Array" + i, null, timeLinesState[i], Data["Span"]) { GetFunction = () => Data.SafeGet<IFrequencyParameter>("Span").Value == 0 && Data.SafeGet<IBooleanParameterArray>("Time Line State Array")[curIndex].Value };
				AddValue("Time Line State Array" + i, _tLineStateArray[i]);

				_tlHeader[i] = "TL" + (curIndex + 1) + " ";
				_tLineValueArray[i] = new NumericParamValue(timeLines[i], null, true) { LabelFunc = () => _tlHeader[curIndex] + timeLines[curIndex].FormattedValue };
				AddValue("Time Line Array" + i, _tLineValueArray[i]);

			}
			AddValue(new NumericParamValue(Data, "SelectedDisplayLine", null, true));
			AddValue(new NumericParamValue(Data, "SelectedFreqLine", null, true));
			AddValue(new NumericParamValue(Data, "SelectedTimeLine", null, true));

        }

        /// <summary>
        /// Indicates whether the time line should be visible or not
        /// </summary>
        /// <returns>True if the time line should be visible</returns>
		private bool IsTriggerZeroLineVisible()
		{
            double span = Data.SafeGet<IFrequencyParameter>("Span").Value;
			// The trigger zero line only makes sense in zero span, where the x axis is time.
			if (span != 0)
			{
				return false;
			}
			return Data.SafeGetValue<IBooleanParameter>("Trigger Delay State").Value &&
							  Data.SafeGet<IBooleanParameter>("XAxisRelativeToTriggerUi").Value;
		}

		#endregion


		#region EventHandlers
		/// <summary>
		/// Called when the trace zoom state changes.
		/// </summary>
		private void OnTraceZoomZeroSpanStateChanged()
		{
			if (UseBlueZoomBar)
			{
				// When zoom is turned off, the bar is replaced by a hidden placeholder. When zoom
				// is on, only one handler is enabled: the time handler in zero span, otherwise the
				// frequency handler.
				if (!_traceZoomState.Value)
				{
					ZoomBar.Clear();
					ZoomBar.Add(new BarGraphInfo { Visible = false });
					NotifyOfPropertyChange(() => ZoomBar);
				}
				else
				{
					ZoomBarHandler.Enable = !_zeroSpan.Value;
					ZeroSpanZoomBarHandler.Enable = _zeroSpan.Value;
				}
			}
			else
			{
				ZoomBar.Clear();
				ZoomBar.Add(new BarGraphInfo { Visible = false });
				NotifyOfPropertyChange(() => ZoomBar);
			}
		}
		#region GateViewInfo

		/// <summary>
		/// Gets gate info provider.
		/// </summary>
		public GateViewInfo GateViewInfo { get; private set; }


        /// <summary>
        /// Gets callback for gate info gesture
        /// </summary>
        public IGateInfoGestureCallback GateInfoGestureCallback { get; private set; }

		#endregion GateViewInfo


		#region Gateview
		/// <summary>
		/// Initialize the gate view by configuring the gate provider, and GateViewInfo
		/// used to run the GateInfoRenderCallback.
		/// </summary>
		private void InitGateView()
		{
			_gateViewInfoProvider = new GateViewInfoProvider(Data) { GateDelayKey = "GateDelay", GateLengthKey = "GateLength" };
			GateViewInfo = new GateViewInfo() {State = false};
			GateInfoGestureCallback = new GateInfoGestureCallbackHandler(_gateViewInfoProvider); 
			//make sure to keep names for easy access to values in the grid controller
			Values.Add(new NumericParamValue(Data, "GateViewSweepTime", null, true) { LabelFunc = SoftpanelResources.Methods.GateViewSweepTime1, Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations) });

		}

		#endregion

		#region Streaming

		/// <summary>
		/// Adds the values used by the streaming annotation.
		/// </summary>
		protected void InitStreaming()
		{
			AddValue(new BooleanParamValue(Data, "Digital Bus Wideband", BoolLabelType.OnOff));

			var mark1Event = new LocalValue<bool>("Digital Bus Mark 1 Event");
			AddValue(mark1Event);

			var mark2Event = new LocalValue<bool>("Digital Bus Mark 2 Event");
			AddValue(mark2Event);
		}

		/// <summary>
		/// Called when the sweep reports a streaming mark bit.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="bit">mark bits</param>
		protected void StreamingMarkBitHit(object sender, int bit)
		{
			if (Dispatcher.CheckAccess())
			{
				StreamingBitUiThread(bit);
				return;
			}

			// A mark bit can arrive off the UI thread. The toggle is marshalled so that the local
			// values change only on the dispatcher.
			Dispatcher.BeginInvoke(DispatcherPriority.Normal, _streamingBitAction, bit);
		}

		/// <summary>
		/// Toggles the mark event values on the UI thread.
		/// </summary>
		/// <param name="bit">mark bits</param>
		protected void StreamingBitUiThread(int bit)
		{
			// Bit 0 is mark 1 and bit 1 is mark 2. For example, bit = 3 toggles both.
			var mark1 = (bit & 1) != 0;
			var mark2 = (bit & 2) != 0;

			if (mark1)
			{
				var mark1Event = (LocalValue<bool>)Values["Digital Bus Mark 1 Event"];
				// The value is toggled rather than set, so that every hit is a change the
				// streaming annotation can see, even for repeated marks.
				mark1Event.Value = !mark1Event.Value;
			}

			if (mark2)
			{
				var mark2Event = (LocalValue<bool>)Values["Digital Bus Mark 2 Event"];
				mark2Event.Value = !mark2Event.Value;
			}
		}

		#endregion

		/// <summary>
		/// Fills the list of data keys that cause a repaint when they change.
		/// </summary>
		/// <param name="list">list to fill</param>
		protected virtual void PopulateRepaintStateList(IList<string> list)
		{
			list.Add("Frequency Offset");
			list.Add("Sweep Points");
			list.Add("PeakThreshold");
			list.Add("PeakThreshLineState");
			list.Add("PeakExcursion");
			list.Add("PeakExcursionOn");
			list.Add("PeakListChanged");
			list.Add("DisplayLineState");
			list.Add("DisplayLineValue");
			list.Add("Defined Line Array");
			list.Add("Defined Line State Array");
			list.Add("Frequency Line Array");
			list.Add("Frequency Line State Array");
			list.Add("Time Line Array");
			list.Add("Time Line State Array");
			list.Add("Video Trigger Level");
			list.Add("TriggerSource");
			list.Add("RFBurst Trigger Level Abs");
			list.Add("RFBurst Trigger Level Type");
			// The y scale key is looked up through the key map, because its Data name varies by
			// measurement.
			list.Add(ValuesInfo.KeyMap["YScaleType"]);

			// The ampcor, limit and gate keys matter only when the non-result traces exist.
			if (_supportNonResultTraces)
			{
				list.Add("AmpcorOn");
				list.Add("AmpcorSelected");
				list.Add("AmpcorX");
				list.Add("AmpcorY");
				list.Add("AmpcorState");
				list.Add("LimitTest");
				list.Add("LimitComment");
				list.Add("LimitDisplay");
				list.Add("GateState");
				list.Add("GateReference");
				list.Add("GateMinFast");
				list.Add("GateDelay");
				list.Add("GateLength");
			}
		}

	    private void InitializeFrequencyAnnotations()
	    {
            InitializeAnnotationParameters();
            var startFrequencyUi = Data.SafeGet<IDoubleParameter>("Start Frequency UI");
            var stopFrequencyUi = Data.SafeGet<IDoubleParameter>("Stop Frequency UI");
            var isCenterSpanModeParameter = Data.SafeGet<IBooleanParameter>("CenterSpanMode");
            var isFreqAnnotVisibleParameter = Data["FrequencyAnnotationVisible"] as IBooleanParameter;

            SetLeftFrequencyAnnotation(new ComputedValue<string>(Data, LeftFrequencyAnnotationName, true, ViewCenterFreq.Parameter, startFrequencyUi, isCenterSpanModeParameter, isFreqAnnotVisibleParameter)
            {
                LabelFunc = () => isCenterSpanModeParameter.Value ? SoftpanelResources.CenterLong : SoftpanelResources.Start,
                GetFunction =
                    () =>
                        GetLeftFrequencyAnnotation(Data.SafeGet<IDoubleParameter>("Start Frequency UI").Value,
                                                   ViewSpan.Value)
            });

            SetRightFrequencyAnnotation(new ComputedValue<string>(Data, RightFrequencyAnnotationName, true, ViewSpan.Parameter, stopFrequencyUi, isCenterSpanModeParameter, isFreqAnnotVisibleParameter)
            {
                LabelFunc = () => isCenterSpanModeParameter.Value ? SoftpanelResources.Span : SoftpanelResources.Stop,
                GetFunction =
                    () =>
                        GetRightFrequencyAnnotation(Data.SafeGet<IDoubleParameter>("Stop Frequency UI").Value, ViewSpan.Value)
            });

	    }

        /// <summary>
        /// Initializes parameters for frequency annotations 
        /// </summary>
        private void InitializeAnnotationParameters()
        {
            _centerFreqAnnotParameter = new FrequencyParameter();
            _centerFreqAnnotParameter.FormatString = "{0:A4}Hz";
            _centerFreqAnnotParameter.Accuracy = AccuracyFactory.Complex(12);
            _spanAnnotParameter = new FrequencyParameter();
            _spanAnnotParameter.FormatString = "{0:A4}Hz";
            _spanAnnotParameter.Accuracy = AccuracyFactory.Complex(12);
            _stopFreqAnnotParameter = new FrequencyParameter();
            _stopFreqAnnotParameter.FormatString = "{0:A4}Hz";
            _stopFreqAnnotParameter.Accuracy = AccuracyFactory.Complex(12);
        }

        /// <summary>
        /// Gets the string representation of the left frequency annotation
        /// </summary>
        /// <param name="startFrequency">start frequency</param>
        /// <param name="span">span</param> 
        /// <returns></returns>
        protected virtual string GetLeftFrequencyAnnotation(double startFrequency, double span)
        {
            if (IsFrequencyAnnotationVisible())
            {
                if (Data.SafeGet<IBooleanParameter>("CenterSpanMode").Value)
                {
                    _centerFreqAnnotParameter.Value = ViewCenterFreq.Value;
                    _centerFreqAnnotParameter.FormatString = GpsaGraphUtils.GetFrequencyFormatString(ViewCenterFreq.Value, span);
                    return _centerFreqAnnotParameter.FormattedValue;
                }
                else
                {
                    return GpsaGraphUtils.GetStartFrequencyAnnotation(startFrequency, span);
                }
            }
            // This placeholder is shown while the frequency annotation is hidden.
            return "--- Hz";
        }

        /// <summary>
        /// Gets the string representation of the right frequency annotation
        /// </summary>
        /// <param name="stopFrequency">stop frequency</param>
        /// <param name="span">span</param>
        /// <returns></returns>
        protected virtual string GetRightFrequencyAnnotation(double stopFrequency, double span)
        {
            // In center/span mode the span is shown even when the frequency annotation is hidden.
            // Only the stop frequency respects the visibility flag.
            if (Data.SafeGet<IBooleanParameter>("CenterSpanMode").Value)
            {
                _spanAnnotParameter.Value = span;
                return _spanAnnotParameter.FormattedValue;
            }
            else if(IsFrequencyAnnotationVisible())
            {
                _stopFreqAnnotParameter.Value = stopFrequency;
                _stopFreqAnnotParameter.FormatString = GpsaGraphUtils.GetFrequencyFormatString(stopFrequency, span);
                return _stopFreqAnnotParameter.FormattedValue;
            }
            return "--- Hz";
        }

        /// <summary>
        /// Indicates if the frequency annotation is visible (based on data dir parameter)
        /// </summary>
        /// <returns>True if the frequency annotation is visible</returns>
        protected bool IsFrequencyAnnotationVisible()
        {
            if (Data["FrequencyAnnotationVisible"] is IBooleanParameter isFreqAnnotVisibleParameter)
            {
                return isFreqAnnotVisibleParameter.Value;
            }

            // When the parameter is absent, annotations count as visible.
            return true;
        }

		/// <summary>
		/// Executes peak search action on selected marker
		/// </summary>
		private void ExecutePeakSearch(string actionName)
		{
			int number = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker).Value;
			var action = Data.SafeGet<ImmediateAction>(actionName);
			// The selected marker number, which is 1-based, is passed to the action's callback.
			action.CallbackDelegate.DynamicInvoke(number);
		}

		/// <summary>
		/// Called when selected trace number parameter changed.
		/// </summary>
		private void OnSelectedTraceChanged()
		{
			var srcIndex = SelectedTraceIndex;

			for (var index = 0; index < _traceDataArray.Size; index++)
			{
				if (index == srcIndex)
				{
					// The selected trace is raised above all others by giving it a ZIndex equal to
					// the trace count. The others keep their own index as ZIndex.
					Traces[index].ZIndex = _traceDataArray.Size;
				}
				else
				{
					Traces[index].ZIndex = index;
				}
			}
		} 

		#endregion

		/// <summary>
		/// Attaches the view, hooks engine and data events and refreshes color bars and zoom bar.
		/// </summary>
		/// <param name="view">activated view</param>
		protected override void Activated(object view)
		{
			base.Activated(view);

			// Event hooks are attached only on the first activation that has a SweptResultView, so
			// that reactivation does not subscribe twice.
			if (_attachedView == null)
			{
				_attachedView = view as SweptResultView;
				if (_attachedView != null)
				{
					Data.SafeGet<IBooleanParameter>("ClearedTrace").DataTouched += OnTracesCleared;
					Data.SafeGet<IBooleanParameter>("ClearedTrace").ValueChanged += OnTracesCleared;
					_traceMaskControl.Activated(_attachedView.TraceControl);
					InitializeColorBar(ColorBar.Left);
					InitializeColorBar(ColorBar.Right);
					_engine.ResultsChanged += EngineResultsChanged;
					_streamingAnnotBridge = new StreamingAnnotationBridge(_attachedView.StreamingAnnotation,
						Values["Digital Bus Wideband"] as BooleanParamValue,
						Values["Digital Bus Mark 1 Event"], Values["Digital Bus Mark 2 Event"]);

					var engineSource = Measurement as IGpsaEngineSource;
					if (engineSource != null && engineSource.Engine != null && engineSource.Engine.Sweep != null)
					{
						engineSource.Engine.Sweep.StreamingMarkBit += StreamingMarkBitHit;
					}
				}
			}

			if (_attachedView != null && _attachedView.TraceControl != null)
			{
				// The trace control's left margin is reset on every activation. _graphColumnOffset
				// is cleared so that LeftGraphMargin recomputes it.
				_attachedView.TraceControl.Margin = new Thickness(0, _attachedView.TraceControl.Margin.Top,
					_attachedView.TraceControl.Margin.Right, _attachedView.TraceControl.Margin.Bottom);
			}
			_graphColumnOffset = 0;

			if (_colorBar[(int)ColorBar.Left] != null)
			{
				_colorBar[(int)ColorBar.Left].ForceColorUpdate();
				InitializeLeftPalette();
			}

			if (_colorBar[(int)ColorBar.Right] != null)
			{
				_colorBar[(int)ColorBar.Right].ForceColorUpdate();
				InitializeRightPalette();
			}

			var traceZoomState = Data.SafeGetIfExists<IBooleanParameter>("TraceZoomState");
			if (traceZoomState != null && traceZoomState.Value && !UseBlueZoomBar && !(this is TraceZoomZoomWindowViewModel))
			{
				// When trace zoom is already on at activation, the main view turns on the blue
				// bar. The zoomed-window view is excluded because it shows the zoomed region
				// itself.
				UseBlueZoomBar = true;
			}
		}

		#region Support for render/update cycle

		/// <summary>
		/// When trace zoom state has a value, initialized corresponding event handing methods.
		/// </summary>
		/// <param name="span">Span parameter</param>
		/// <param name="cf">CF Parameter</param>
        protected void InitializeZoomBarHandler(IFrequencyParameter cf, IFrequencyParameter span)
		{
			ZoomBarHandler.Initialize(cf, span);
		}

        /// <summary>
        /// Initialize handler for the 0 span touchable zoom bar
        /// </summary>
        /// <param name="center">center param</param>
        /// <param name="width">width param</param>
		protected void InitializeZeroSpanZoomBarHandler(ITimeParameter center, ITimeParameter width)
		{
			ZeroSpanZoomBarHandler.Initialize(center, width);
		}


		/// <summary>
		///	Indicates, per side, whether the color bar callback has been added to the trace control
		/// </summary>
		protected bool[] _initializedColorCallback;

		#endregion

		protected virtual ColorBarColumn GetColorBar()
		{
			return _attachedView.LeftColorBar;
		}

		/// <summary>
		/// Called when traces are cleared.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnTracesCleared(object sender, EventArgs e)
		{
			_clearedTrace = true;
		}

		/// <summary>
		/// Get trace start and stop index.
		/// </summary>
		/// <param name="startIndex"></param>
		/// <param name="stopIndex"></param>
		protected virtual void GetTraceStartStopIndex(out int startIndex, out int stopIndex)
		{
			startIndex = 0;
            // The inclusive range 0..5 covers six result traces. Overrides must keep it within
            // Traces and within the trace parameter arrays.
            stopIndex = 5;
		}

		/// <summary>
		/// Called when user trace update parameter array changed.
		/// </summary>
		protected virtual void OnTraceUpdateChanged()
        {
            GetTraceStartStopIndex(out int start, out int stop);

            var traceUpdateArray = Data.SafeGet<IBooleanParameterArray>("Trace Update");
            for (var i = start; i <= stop; i++)
			{
				var tempIsDim = !traceUpdateArray[i].Value;
				Traces[i].IsDim = tempIsDim;
				// A trace that is not updating is dimmed and its x axis is frozen.
				Traces[i].IsXAxisFixed = tempIsDim;
			}
            NotifyOfPropertyChange(() => Traces);
		}

		/// <summary>
		/// Called when user trace visible array changed.
		/// </summary>
		protected virtual void OnTraceVisibleChanged()
		{
            GetTraceStartStopIndex(out int start, out int stop);

            for (var i = start; i <= stop; i++)
				Traces[i].IsVisible = _traceVisibleArray[i].Value;

            NotifyOfPropertyChange(() => Traces);
		}

		private void OnTraceLabelUpdated()
		{
			//this is NULL if OnTraceLabelUpdated is called before Initialize
			if (_detectors == null || _averageType == null || _traceMathTypes == null)
				return;

			var averageType = (AverageType)_averageType.Value;

			// This assumes Traces has at least _detectors.Size entries, with one detector per
			// result trace.
			for (var i = 0; i < _detectors.Size; i++)
			{
				var detector = (Detector)_detectors[i].Value;
				var traceMathType = (TraceMathMode)_traceMathTypes[i].Value;

				Traces[i].LabelText = DisplayUtils.DetectorAnnotation(detector, averageType, traceMathType);
			}
		}

        #region trace and axis update

        /// <summary>
        /// Get left most xaxis value
        /// </summary>
        protected override double GetXAxisMin()
		{
			return _xAxisMin;
		}

		protected void ComputeXAxisMin()
		{
			// Gate view has priority, then the zero-span case relative to a delayed trigger, then
			// the base frequency axis.
			if (_gateViewInfoProvider.State)
            {
                _xAxisMin = Data.SafeGet<IDoubleParameter>("GateViewStartTime").Value;
			}
            else if (Data.SafeGet<IBooleanParameter>("XAxisRelativeToTriggerUi").Value &&
                     Data.SafeGet<IBooleanParameter>("ZeroSpanBoolean").Value &&
                     Data.SafeGet<IBooleanParameter>("Trigger Delay State").Value)
            {
                _xAxisMin = Data.SafeGet<ITimeParameter>("Trigger Delay").Value;
			}
			else
			{
				_xAxisMin = base.GetXAxisMin();
			}
		}

		/// <summary>
		/// right most x axis value
		/// </summary>
		/// <returns></returns>
		protected override double GetXAxisMax()
		{
			return _xAxisMax;
		}

		protected void ComputeXAxisMax()
		{
			if (_gateViewInfoProvider.State)
            {
                // In gate view the axis spans from the gate start time to start plus sweep time.
                // For example, a start of 1 ms with 2 ms gives 1 to 3 ms.
                _xAxisMax = Data.SafeGet<IDoubleParameter>("GateViewStartTime").Value +
                            Data.SafeGet<IDoubleParameter>("GateViewSweepTime").Value;
			}
            else if (Data.SafeGet<IBooleanParameter>("XAxisRelativeToTriggerUi").Value &&
                     Data.SafeGet<IBooleanParameter>("ZeroSpanBoolean").Value &&
                     Data.SafeGet<IBooleanParameter>("Trigger Delay State").Value)
            {
                // The axis is shifted by the trigger delay. For example, a 10 us delay with 1 ms
                // sweep gives 10 us to 1.01 ms.
                _xAxisMax = Data.SafeGet<ITimeParameter>("Trigger Delay").Value +
                            Data.SafeGet<ITimeParameter>("Sweep Time").Value;
			}
			else
			{
				_xAxisMax = base.GetXAxisMax();
			}
		}

		/// <summary>
		/// get the largest y on this trace view
		/// </summary>
		/// <returns></returns>
		protected override double GetYAxisMax()
		{
			double yAxisMax = 0;

            double refValue = _refLevelUI.Value;
			if (_normalize.Value)
				refValue = _normalizeRefLevel.Value + GetYAxisMaxOffset();

            if ((ScaleType)_yScaleType.Value == ScaleType.LogScale)
            {
                yAxisMax = refValue;
            }
            else
            {
                // In linear scale the dBm reference level is converted to volts RMS at the input
                // impedance.
                yAxisMax = refValue.DbmToVrms(_inputZ.Value);
            }

			return yAxisMax;
            
        }

        /// <summary>
        /// Determines if we are in zero span
        /// </summary>
        protected bool IsZeroSpan
		{
			get { return ViewSpan.Value == 0; }
		}

		/// <summary>
		/// Gets the left bounds used when generating a preview image.
		/// </summary>
		/// <returns></returns>
		protected override double GetPreviewXAxisMax()
		{
			if (IsZeroSpan == false)
				return base.GetPreviewXAxisMax();
			return _xAxisMax;
		}

		protected override double GetPreviewXAxisMin()
		{
			if (IsZeroSpan == false)
				return base.GetPreviewXAxisMin();
			return _xAxisMin;
		}

		/// <summary>
		/// Updates to xrange
		/// </summary>
		/// <param name="xStart">min value</param>
		/// <param name="xStop">max value</param>
		protected override void UpdateXRangeOverride(double xStart, double xStop)
		{
			if (IsZeroSpan)
			{
                var interval = xStop - xStart;
				// In zero span, a range change sets the sweep time only if it differs by more than
				// 1 percent. This avoids rewriting it from rounding noise: 1.005 ms against 1 ms
				// is left unchanged.
				if (Math.Abs((interval - SweepTime.Value) / SweepTime.Value) > 0.01)
				{
					SweepTime.Value = interval;
				}
				return;
			}

			base.UpdateXRangeOverride(xStart, xStop);
		}

		/// <summary>
		/// get the smallest y on this trace view
		/// </summary>
		/// <returns></returns>
		protected override double GetYAxisMin()
		{
            return CalcYAxisMin(_refLevelUI.Value, ScalePerDivision.Value, (ScaleType)_yScaleType.Value, _normalize.Value, _normalizeRefLevel.Value, _normalizeRefPosition.Value);
		}

		protected virtual double CalcYAxisMin(double refValue, double scalePerDiv, ScaleType yScaleType, bool normalizeState, double normRefLevel, int normRefPos)
		{
            double yAxisMin = 0;
            int NormPosConst = 10;

            if (normalizeState)
            {
                refValue = normRefLevel;
                NormPosConst = normRefPos;
            }

            if (yScaleType == ScaleType.LogScale)
            {
                // The default reference position is 10, which is the top. For example, with ref 0
                // dBm, 10 dB/div and 10 divisions the minimum is -100. With normalize position 8
                // the minimum is refValue - scalePerDiv*8.
                yAxisMin = refValue - scalePerDiv * (GetNumberOfYAxisDivisions() - (10 - NormPosConst));
            }
            // In linear scale the minimum stays 0.
            return yAxisMin;
		}

	    protected override double GetPreviewYAxisMin()
	    {
		    if ((ScaleType) _yScaleType.Value == ScaleType.LogScale)
			    return PreviewYRange.Start;
			else
			    return 0;
    	}

	    protected override double GetPreviewYAxisMax()
	    {
		    if ((ScaleType) _yScaleType.Value == ScaleType.LogScale)
			    return PreviewYRange.Stop;
		    else 
			    return PreviewYRange.Stop > 0 ? PreviewYRange.Stop : 0;
    	}

        /// <summary>
        /// Get the offset from ref level. This only apply when normalization is on.
        /// </summary>
        /// <returns></returns>
		protected override double GetYAxisMaxOffset()
		{
			var offset = 0.0;
			if (_normalize.Value)
				offset = _scalePerDivData.Value * (GetNumberOfYAxisDivisions() - _normalizeRefPosition.Value);

			return offset;
		}

        protected override double GetXAxisCenter()
        {
            return ViewCenterFreq.Value;
        }

        /// <summary>
        /// Gets the x coordinate type from the x axis scale.
        /// </summary>
        /// <returns>coordinate type</returns>
        protected override DrawEngineAdapter.CoordinateType GetXCoordinateType()
        {
            if ((XAxisScale)_xScaleType.Value != XAxisScale.Lin)
                return DrawEngineAdapter.CoordinateType.LogGraticuleLinearData;

            return DrawEngineAdapter.CoordinateType.LinearGraticuleLinearData;
        }

        /// <summary>
        /// Updates the markers with the current x scale type.
        /// </summary>
        protected override void UpdateMarkers()
        {
            MarkerAdapter.XScaleType = GetXCoordinateType() == DrawEngineAdapter.CoordinateType.LogGraticuleLinearData
                ? ScaleType.LogScale
                : ScaleType.LinScale;
            base.UpdateMarkers();
        }

        protected override void UpdateYRangeOverride(double yStart, double yStop)
		{
			if ((ScaleType) _yScaleType.Value == ScaleType.LogScale)
				base.UpdateYRangeOverride(yStart, yStop);
			else {
				if (yStop < 0) yStop = 0;
				// In linear scale the top of the range becomes the reference level in dBm.
				// Negative volts are clamped to 0 first.
				ReferenceLevel.Parameter.Value = yStop.VrmsToDbm(_inputZ.Value);
			}
		}

		/// <summary>
		/// Event handler. Called whenever engine has new result ready.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		protected void EngineResultsChanged(object sender, EventArgs eventArgs)
		{
			var dataChangeEventArgs = (GpsaEngine.DataChangeEventArgs)eventArgs;
			var changedData = dataChangeEventArgs.ChangedData;

			// This relies on the enum order: values at or below Trace count as trace changes.
			if (changedData <= GpsaEngine.DataChangeEventArgs.ChangedDataType.Trace)
			{
                // If this is a trace data change event, iterate over all the user traces and
                // find the largest number of valid points in all traces. This value will be
                // used to determine the number of points to repaint, which should reduce
                // graph drawing.
                var userTraces = _engine.UserTraces;
                foreach (var userTrace in userTraces)
                {
                    // Only the first updating trace contributes to _maxValid before the loop
                    // breaks. _maxValid is reset to 0 after each UpdateResults.
                    if (userTrace.Update)
                    {
                        _maxValid = Math.Max(_maxValid, userTrace.Result.NumValidPoints);
                        break;
                    }
                }
            }

            RepaintResults();
		}

        protected void RepaintResults()
        {
            UpdateDisplaySyncRootTimeStamp();
        }

        /// <summary>
        /// Refresh display
        /// </summary>
        protected override void Refresh()
		{
            // Holds the data lock so that parameters and results stay consistent while repainting
            // and while the zoom bar reads them.
            lock (Keysight.SA.Data.DataObject.SyncRoot)
            {
                if (_dirtyFlag)
                {
                    RepaintResults();
                    _dirtyFlag = false;
                }

                //Update zoom bars.
                if (_traceZoomState.Value)
                    UpdateZoomBar();
                
                base.Refresh();
            }
        }
		#region Trace Update

		/// <summary>
		/// update some line like limit lines after base update graph
		/// </summary>
		protected override void UpdateResults()
		{
			base.UpdateResults();

            // This is the secondary trace zoom view (showing the zoomed region). Since this view is about the zoomed
            // region we should remove the blue zoom markers.
            if (UseBlueZoomBar && _traceZoomState.Value && this is TraceZoomZoomWindowViewModel)
            {
                ZoomBar.Clear();
                ZoomBar.Add(new BarGraphInfo { Visible = false });
                ZoomBarHandler.Enable = false;
                NotifyOfPropertyChange(() => ZoomBar);
            }

            #region Trace Update
            // update the traces
            var engine = _engine;
			// The engine is locked so that the user trace buffers are not replaced while they are
			// copied into the display traces.
			lock (engine)
			{
				// in GPSA, it doesn't seem like it is possible for more user traces than allowed (i.e., 6 or 9)
				var numberOfTaces = engine.UserTraceHandler.NumOfUserTraces; 

				for (var i = 0; i < numberOfTaces; i++)
				{
					var curTrace = engine.UserTraces[i];
					UpdateTrace(i, curTrace);
				}
                _maxValid = 0;
			}
			// The cleared flag is consumed by one update cycle, in which UpdateTrace draws
			// full-length traces.
			_clearedTrace = false;
			#endregion

			// peak annotation
			UpdatePeakAnnotation();

			UpdatePeakThresholdLines();

			if (_supportNonResultTraces)
			{
				// limit lines
				UpdateLimitLines();

				// ampcor lines
				UpdateAmpcorLines();

				UpdateGateLines();
			}

			NotifyOfPropertyChange(() => Traces);
		}

        /// <summary>
		/// Update Gate Line Info
		/// </summary>
		private void UpdateGateLines()
		{
			GateViewInfo.State = _gateViewInfoProvider.State;
			GateViewInfo.Reference = _gateViewInfoProvider.Reference;
			GateViewInfo.MinFast = _gateViewInfoProvider.MinFast;
			GateViewInfo.GateStart = _gateViewInfoProvider.GateStart;
			GateViewInfo.GateStop = _gateViewInfoProvider.GateStop;
		}

        /// <summary>
        /// Updates the threshold lines
        /// </summary>
		private void UpdatePeakThresholdLines()
		{
			if (!(bool)PeakThresholdLineState.Value)
				return;

            var threshold = Data.SafeGet<IAmplitudeParameter>("PeakThreshold");
            var yUnit = Data.SafeGet<IAmplitudeUnitParameter>("Y Axis Unit");
            var yScaleType = (ScaleType)_yScaleType.Value;
            var yUnitType = _unitConversion.ConvertToYUnitType(yUnit.Value);
            var isLinear = _unitConversion.IsLinUnit(yUnitType);

            if (isLinear)
            {
                // Linear units get 4 significant digits and log units get 2 decimals. The first A
                // or F format digit is rewritten in place.
                threshold.FormatString = Regex.Replace(threshold.FormatString, "[AF]\\d", "A4");
            }
            else
            {
                threshold.FormatString = Regex.Replace(threshold.FormatString, "[AF]\\d", "F2");
            }

            var impedance = Data.SafeGet<IImpedanceParameter>("Impedance");
            PeakThreshold.Value = ConversionUtils.ConvertYScaleValue(threshold.Value, yScaleType, impedance);
            PeakThresholdAnnotation.Value = threshold.FormattedValue;

			if ((bool)PeakExcursionOn.Value)
			{
                var excursion = Data.SafeGet<IRelativeAmplitudeParameter>("PeakExcursion");
                PeakExcursionValue.Value = ConversionUtils.ConvertYScaleValue(excursion.Value, yScaleType, impedance);
                PeakExcursionAnnotation.Value = excursion.FormattedValue;
            }
		}

		/// <summary>
		/// Update Ampcor trace or line
		/// </summary>
		private void UpdateAmpcorLines()
		{
			if (ShowAmpcorTrace)
			{
                // draw ampcor trace
                var ampcorHandler = ((GPSAMeasurement)Measurement).Engine.Sweep.AmpcorHandler;
				// AmpcorSelected is 1-based, and the handler index is 0-based.
				var selectedAmpcorIndex = Data.SafeGet<IIntParameter>("AmpcorSelected").Value - 1;//Conversion to 0 - based
				var ampcor = ampcorHandler[selectedAmpcorIndex];

				// The correction trace is drawn relative to the fifth division below the reference
				// level. For example, ref 0 dBm at 10 dB/div puts 0 dB at -50 dBm.
				var correctionOffset = ReferenceLevel.Value - 5 * ScalePerDivision.Value;
				if (ampcor.Spectrum != null && ampcor.Spectrum.Y != null)
				{
					var srcXArr = ampcor.Spectrum.X;
					var dstXArr = new double[srcXArr.Length];
					var srcYArr = ampcor.Spectrum.Y;
					var dstYArr = new double[srcYArr.Length];

					for (var i = 0; i < dstXArr.Length; i++)
					{
						dstXArr[i] = AddFrequencyOffset(srcXArr[i]);
						dstYArr[i] = srcYArr[i] + correctionOffset;
					}
					Traces[_ampCorTraceIndex].Update(dstXArr, dstYArr, dstYArr.Length, dstYArr.Length);
					Traces[_ampCorTraceIndex].IsVisible = true;

					ZeroDbCorrectLineValue.Value = correctionOffset;

                }
				else
				{
					Traces[_ampCorTraceIndex].IsVisible = false;
				}

				// update touchable points
				var ampcorHandleIndex = (int)ViewData["SelectedAmpcorIndex"].Value;

                var touchableXPos = (IListParameter)ViewData["SelectedAmpcorXArray"].Value;
                var touchableYPos = (IListParameter)ViewData["SelectedAmpcorYArray"].Value;
				if (touchableXPos != null && touchableYPos != null)
				{
                    // The touchable circles get the same frequency offset and correction offset as
                    // the trace, so that they sit on it.
                    var xPos = (double[])touchableXPos.Value.ToArray();
                    var yPos = (double[])touchableYPos.Value.ToArray();
					for (var i = 0; i < xPos.Length; i++)
					{
						xPos[i] = AddFrequencyOffset(xPos[i]);
						yPos[i] = yPos[i] + correctionOffset;
					}
					TouchableCirclePositions = new Xsa.Presentation.Graphs.RenderCallbacks.DrawCircleInfo(xPos, yPos, ampcorHandleIndex);
					TouchableCirclePositions.DrawArrowWhenOffscreen = DrawOffscreenCirclesAsArrows;
					NotifyOfPropertyChange(()=> TouchableCirclePositions); }
			}

			// update zero db correct line info.
			ZeroDbCorrectLineState.Value = ShowAmpcorTrace;

			// update ampcorcirclehandle
			AmpcorCircleHandler.Enabled = ShowAmpcorTrace;
		}

		/// <summary>
		/// Update PeakAnnotationInfo with latest data.
		/// </summary>
		private void UpdatePeakAnnotation()
		{
			var peakTableState = Data.SafeGet<IBooleanParameter>("PeakTableState").Value;
			UpdatePeakAnnotationInfo(peakTableState);
		}

		private void UpdatePeakAnnotationInfo(bool visible)
		{
			PeakAnnotationInfo.Visible = visible;

			if (!visible)
				return;

			var peakListX = Data.SafeGet<ITimeFreqParameterArray>("PeakListX");
			var peakListY = Data.SafeGet<IAmplitudeParameterArray>("PeakListY");
			for (var i = 0; i < PeakAnnotationInfo.Peaks.Length; i++)
			{
				PeakAnnotationInfo.Peaks[i].X = (float)peakListX[i].Value;
				PeakAnnotationInfo.Peaks[i].Y = (float)peakListY[i].Value;
			}
		}

		/// <summary>
		/// Update zoom bar info.
		/// </summary>
		protected virtual void UpdateZoomBar()
		{
            if (_zoomCfParam == null)
				return;

            double ZoomFreq = _zoomCfParam.Value;
            double ZoomSpan = _zoomSpan.Value;
			// Change to time rather than frequency when the view is zerospan
			if (ZoomSpan == 0)
			{
                ZoomFreq = _zoomCenterTimeParam.Value;
                ZoomSpan = _zoomTime.Value;
			}

			// This is the ratio of zoom width to center. Below 0.4 percent the width is widened,
			// so that 1 GHz with a 1 MHz span becomes 4 MHz wide.
			var resBW = ZoomSpan / ZoomFreq;
			if (resBW < 0.004)
				ZoomSpan = ZoomFreq * 0.004;

            var level = _refLevelUI.Value;
			if ((ScaleType)_yScaleType.Value == ScaleType.LinScale)
			{
				level = level.DbmToVrms(_inputZ.Value);
			}

			ZoomBar.Clear();
            ZoomBar.Add(new BarGraphInfo
            {
                HorizontalPosition = ZoomFreq,
                ReferenceBandwidth = ZoomSpan,
                UnitString = "dBm",
                ReadoutValue = 0.0,
                ArrowMarginPercent = 0,
                LimitEnabled = false,
                LimitValue = 0.0,
                Visible = ZoomSpan != 0,
                IsSelected = false,
                PowerLevel = level,
                TextVisible = false,
                ArrowVisible = false,
                LineVisible = false
            });
			NotifyOfPropertyChange(() => ZoomBar);
			NotifyOfPropertyChange(() => Traces);
		}

		#endregion

        /// <summary>
        /// Converts the array of values from dbm to vrms.
        /// </summary>
        /// <param name="source">dbm values</param>
        /// <param name="convertedTrace">vrms values</param>
        /// <param name="points">points</param>
        private void DbmToVrms(double[] source, double[] convertedTrace, int points)
        {
            var inputZ = _inputZ.Value;
            // Each point converts independently, so source and destination may be the same array,
            // as UpdateLimitLines does.
            Parallel.For(0, points, j => convertedTrace[j] = (source[j]).DbmToVrms(inputZ));
        }

        /// <summary>
        /// Converts the array of values from dbm to vrms.
        /// </summary>
        /// <param name="source">dbm values</param>
        /// <param name="convertedTrace">vrms values</param>
        /// <param name="points">points</param>
        private void DbmToVrms(DoubleArray source, DoubleArray convertedTrace, int points)
        {
            var inputZ = _inputZ.Value;
            Parallel.For(0, points, j => convertedTrace[j] = (source[j]).DbmToVrms(inputZ));
        }

        /// <summary>
        /// Indicates is sweep indicator should be visible
        /// </summary>
        /// <returns>True if sweep indicator should be visible</returns>
        protected override bool GetSweepIndicatorVisible()
        {
            var measurement = (GPSAMeasurement)Measurement;
            var traces = measurement.Engine.UserTraceHandler.UserTraces;
            bool hasPartialTrace = false;
            for (int i = 0; i < traces.Length; i++)
            {
                // Any trace still filling a sweep means that a sweep is in progress.
                if (traces[i].Output.NumValidPoints < traces[i].Output.NumPoints)
                {
                    hasPartialTrace = true;
                    break;
                }
            }

            return hasPartialTrace && (SweepTime.Value >= FastestSweepTimeNeedsSweepIndicator);
        }

        /// <summary>
        /// Gets the indicator frequency
        /// </summary>
        /// <returns>nullable frequency for indicator</returns>
        protected override double? GetIndicatorFreq()
        {
            var max = 0;
            var maxNumPoints = 0;
            var measurement = (GPSAMeasurement)Measurement;
            var traces = measurement.Engine.UserTraceHandler.UserTraces;
            var updatingAndDisplayingTraces = traces.Where(i => i.Update && i.Display).ToArray();
            if (updatingAndDisplayingTraces.Length > 0)
            {
                max = updatingAndDisplayingTraces.Max(i => i.Output.NumValidPoints);
                maxNumPoints = updatingAndDisplayingTraces.Max(i => i.Output.NumPoints);
            }

            if (max < maxNumPoints && updatingAndDisplayingTraces.Length > 0)
            {
                // The indicator sits at the first point not yet valid. Its x is taken from the
                // first updating and displayed trace.
                return updatingAndDisplayingTraces[0].Output.X[max];
            }
            else
                return null;
        }

        /// <summary>
        /// Update all limt lines if any limit line data on this swept view are connected.
        /// </summary>
        private void UpdateLimitLines()
		{
			var measurement = (GPSAMeasurement) Measurement;
			var limitHandler = measurement.Engine.LimitHandler;

            // This is the same lock order as elsewhere: the data lock first, then the engine.
            lock (Keysight.SA.Data.DataObject.SyncRoot)
            {
                lock (measurement.Engine)
                {
                    // Reset limit line specific stuff
                    InitializeLimitLineParameters();

                    for (var i = 0; i < limitHandler.Length; i++)
                    {
                        var limit = limitHandler[i];
                        var spectrum = limit.Spectrum;

                        // Set change flag to false since this is the update cycle. Once we have updated
                        // there are no changes to report.
                        limit.Changed = false;
                        var numberOfPoints = spectrum.NumPoints;

                        // If the limit line is not on, or the number of valid points is less than the total
                        // number of point then skip this step.
                        if (limit.On && numberOfPoints == spectrum.NumValidPoints)
                        {
                            var marginLength = limit.MarginY != null ? limit.MarginY.Length : 0;

                            // Resize limit lines if needed
                            if (_limitLinTrace == null || _limitLinTrace.Length < numberOfPoints)
                            {
                                // The buffers only grow and are reused across updates, so they may
                                // be longer than numberOfPoints.
                                _limitLinTrace = new double[numberOfPoints];
                            }
                            if (_limitMarginLinTrace == null || _limitMarginLinTrace.Length < numberOfPoints)
                            {
                                _limitMarginLinTrace = new double[numberOfPoints];
                            }

                            // Here we will build two arrays - one array is the updated limit line points and the other
                            // is the array of margin points. Essentially the margin points in this array will contain
                            // either limit line points or margin points, depending on the limit line points.
                            // These are used to update the margin extrema points that are drawn below.
                            limitHandler.BuildExtrema(i, _limitLinTrace, _limitMarginLinTrace);

                            // Get the index to the updated trace points
                            var limitTraceIndex = GetLimitExtremaTraceIndex(i);

                            // Get the index to the updated margin points
                            var marginExtremaTraceIndex = GetMarginExtremaTraceIndex(i);

                            // If we are not in log mode (dbm) then we need to convert from voltage to power for
                            // the limit line values and the extrema values
                            if (!_yScaleType.Value.Equals(ScaleType.LogScale))
                            {
                                DbmToVrms(_limitLinTrace, _limitLinTrace, numberOfPoints);
                                DbmToVrms(_limitMarginLinTrace, _limitMarginLinTrace, numberOfPoints);
                            }

                            // Apply any frequency offsets, if this is not zero span. The frequency offset is for second LO.
                            double[] adjXAry;
                            if (FrequencyOffset != null && FrequencyOffset.Value != 0)
                            {
                                adjXAry = new double[numberOfPoints];
                                var currLimitXArray = limit.Spectrum.X;
                                for (var j = 0; j < numberOfPoints; j++)
                                {
                                    adjXAry[j] = AddFrequencyOffset(currLimitXArray[j]);
                                }
                            }
                            else
                            {
                                adjXAry = limit.Spectrum.X;
                            }

                            // Update limit extrema points
                            Traces[limitTraceIndex].Update(adjXAry, _limitLinTrace, numberOfPoints, numberOfPoints);
                            Traces[marginExtremaTraceIndex].Update(adjXAry, _limitMarginLinTrace, numberOfPoints,
                                                                   numberOfPoints);

                            // update both limit line and margin curve
                            if (_yScaleType.Value.Equals(ScaleType.LogScale))
                            {
                                UpdateLimitTrace(i, limit, adjXAry, spectrum.Y, limit.MarginY, numberOfPoints,
                                                 marginLength);
                            }
                            else
                            {
                                // because the trace update will draw before the y axis trace, we need to update y value separatly
                                DbmToVrms(spectrum.Y, _limitLinTrace, numberOfPoints);
                                // The margin is converted only when a margin exists. Otherwise the
                                // margin buffer keeps its extrema contents, and UpdateLimitTrace
                                // draws the margin curve only when MarginY is non-null.
                                if (limit.Margin > 0)
                                    DbmToVrms(limit.MarginY, _limitMarginLinTrace, marginLength);
                                UpdateLimitTrace(i, limit, adjXAry, _limitLinTrace, _limitMarginLinTrace,
                                                 numberOfPoints, marginLength);
                            }

                            // determine if PassStates array needs to hold a new value
                            UpdateLimitAnnotations(limit);
                        }
                    }
                }
            }
				// Notify of changes to the trace list
				NotifyOfPropertyChange(() => LimitPassFailStates);

				// Add any selectable limit line nodes for this trace
				if (ViewData != null && ShowLimitLineCircle)
				{
					// Enable the circle handle if we reached this point
					LimitCircleHandler.Enabled = true;

				// TouchableCirclePositions is shared with the ampcor circles. Whichever of the two
				// updates last wins.
				TouchableCirclePositions = _traceMaskControl.UpdateDrawCircleInfo(LimitCircleHandler);
				TouchableCirclePositions.DrawArrowWhenOffscreen = DrawOffscreenCirclesAsArrows;

					NotifyOfPropertyChange(() => TouchableCirclePositions);
				}
				else
				{
					LimitCircleHandler.Enabled = false;
				}
		}

		private void UpdateLimitTrace(int index, Limit limit, double[] xArray, double[] limitTrace, double[] marginTrace, int limitLength, int marginLength)
		{
			var limitTraceIndex = GetLimitTraceIndex(index);
			var marginTraceIndex = GetLimitMarginTraceIndex(index);
			var limitExtremaTraceIndex = GetLimitExtremaTraceIndex(index);
			var marginExtremaTraceIndex = GetMarginExtremaTraceIndex(index);

			Traces[limitTraceIndex].Update(xArray, limitTrace, limitLength, limitLength);
			Traces[limitTraceIndex].IsVisible = true;
			Traces[limitTraceIndex].IsYAxisFixed = limit.RelToRL;
			if (limit.Upper)
			{
				// The result trace records which extrema trace bounds it, split into upper and
				// lower.
				Traces[limit.TraceNum].LimitType = LimitType.Upper;
				Traces[limit.TraceNum].LimitTraceNumberUpper = limitExtremaTraceIndex;
			}
			else
			{
				Traces[limit.TraceNum].LimitType = LimitType.Lower;
				Traces[limit.TraceNum].LimitTraceNumberLower = limitExtremaTraceIndex;
			}

			Traces[limitExtremaTraceIndex].IsVisible = true;
			Traces[limitExtremaTraceIndex].IsDrawnOnGraph = false;
			Traces[limitExtremaTraceIndex].IsYAxisFixed = limit.RelToRL;

			if (limit.MarginY != null)
			{
				Traces[marginTraceIndex].Update(xArray, marginTrace, marginLength,
										   marginLength);
				Traces[marginTraceIndex].IsVisible = true;
				Traces[marginTraceIndex].IsYAxisFixed = limit.RelToRL;
				if (limit.Upper)
				{
					Traces[limit.TraceNum].MarginTraceNumberUpper = marginExtremaTraceIndex;
				}
				else
				{
					Traces[limit.TraceNum].MarginTraceNumberLower = marginExtremaTraceIndex;
				}

				Traces[marginExtremaTraceIndex].IsVisible = true;
				Traces[marginExtremaTraceIndex].IsDrawnOnGraph = false;
			}
		}

		private void InitializeLimitLineParameters()
		{
			for (var i = 0; i < NumOfResultTraces; i++)
			{
				Traces[i].LimitTraceNumberUpper = null;
				Traces[i].LimitTraceNumberLower = null;
				Traces[i].MarginTraceNumberUpper = null;
				Traces[i].MarginTraceNumberLower = null;

				var limitTraceIndex = GetLimitTraceIndex(i);
				var limitMarginTraceIndex = GetLimitMarginTraceIndex(i);
				var limitExtremaTraceIndex = GetLimitExtremaTraceIndex(i);
				var limitMarginExtremaTraceIndex = GetMarginExtremaTraceIndex(i);

				var limitLineTrace = Traces[limitTraceIndex];
				limitLineTrace.IsVisible = false;
				Traces[limitMarginTraceIndex].IsVisible = false;
				Traces[limitExtremaTraceIndex].IsVisible = false;
				Traces[limitMarginExtremaTraceIndex].IsVisible = false;

				// Default labels use 1-based limit numbers, so index 0 gives limit 1.
				if (limitLineTrace.LabelText == null)
					limitLineTrace.LabelText = String.Format(SoftpanelResources.LimitFormat, (i + 1));

				LimitPassFailStates[i] = Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState.NotTested;
			}
		}

		/// <summary>
		/// Update LimitAnnotationsRenderCallback with limit line status
		/// </summary>
		/// <param name="limit">instance of Limit</param>
		private void UpdateLimitAnnotations(Limit limit)
		{
			if (!_traceVisibleArray[limit.TraceNum].Value)
			{
				return;
			}

            // The states only worsen within a cycle, in the order Pass, FailMargin, Fail. Several
            // limits on one trace resolve to the worst state, and limits are skipped while the
            // trace is hidden.
            var passCheck = LimitPassFailStates[limit.TraceNum] != Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState.FailMargin &&
                LimitPassFailStates[limit.TraceNum] != Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState.Fail;
            var failMarginCheck = LimitPassFailStates[limit.TraceNum] != Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState.Fail;

			if (limit.PassFail == LimitPassEnum.LimitPassEnumPass && passCheck)
			{
				LimitPassFailStates[limit.TraceNum] = Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState.Pass;
			}
			else if (limit.PassFail == LimitPassEnum.LimitPassEnumFailMargin && failMarginCheck)
			{
				LimitPassFailStates[limit.TraceNum] = Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState.FailMargin;
			}
			else if (limit.PassFail == LimitPassEnum.LimitPassEnumFail)
			{
				LimitPassFailStates[limit.TraceNum] = Xsa.Presentation.Graph.LimitAnnotationsRenderCallback.PassFailState.Fail;
			}
		}

		/// <summary>
		/// update a single trace from VM data store to draw engine adapter.
		/// </summary>
		/// <param name="i">trace number</param>
		/// <param name="listValue">data to update trace</param>
		protected virtual void UpdateTrace(int i, SAListValue listValue)
		{
		    Traces[i].Update(listValue, listValue.Length);
		}

		/// <summary>
		/// Virtual method
		/// </summary>
		/// <param name="i"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="valid"></param>
		/// <param name="total"></param>
		protected virtual void UpdateTrace(int i, double[] x, double[] y, int valid, int total)
		{
			Traces[i].Update(x, y, valid, total);
		}

		/// <summary>
		/// Update a trace in graph
		/// </summary>
		/// <param name="i">0-based index</param>
		/// <param name="input">user traces</param>
		protected void UpdateTrace(int i, UserTrace input)
		{
			// A displayed trace that is not updating is shown in full at its stored length.
			var doNotDisplay = !input.Update && input.Display;
			var keepState = input.Update || input.Display;

			var output = input.Output;
			var numValid = 0;
			var validInt = _maxValid;
			// The & evaluates both sides without short-circuiting. The result is the same as &&
			// here.
			if (output.NumValidPoints > 0 & keepState)
			{
				numValid = Math.Max(output.NumValidPoints, validInt);
			}

			// The full length is used when not updating, on overflow, right after a clear with no
			// valid points, or when a slot other than 0 is shown.
			if (doNotDisplay || numValid > output.NumPoints || (numValid == 0 && _clearedTrace || output.SlotNumber > 0))
			{
				numValid = output.NumPoints;
			}

            // Skip empty traces
			if (numValid == 0)
			{
                return;
			}

            var source = output.FindYArrayFromZIndex(output.SlotNumber);
			DoubleArray convertedTrace;
			var created = false;
			if ((ScaleType)_yScaleType.Value != ScaleType.LogScale)
			{
                if (_traceForLin == null || _traceForLin.Length < output.NumPoints)
				{
					_traceForLin = new DoubleArray(output.NumPoints);
				}
				DbmToVrms(source, _traceForLin, numValid);
				convertedTrace = _traceForLin;
			}
			else
			{
				convertedTrace = source;
			}

			var sourceX = output.X;
			var pointCount = output.NumPoints;
			// A single-point trace is stretched to a flat two-point line from XStart to XStop so
			// that it still draws.
			if (pointCount == 1)
			{
				_xTwoPoint[0] = output.XStart;
				_xTwoPoint[1] = output.XStop;
				_yTwoPoint[0] = _yTwoPoint[1] = source[0];
				sourceX = _xTwoPoint;
				if (convertedTrace.Length < 2)
				{
					convertedTrace = new DoubleArray(2);
					created = true;
				}
				convertedTrace[0] = _yTwoPoint[0];
				convertedTrace[1] = _yTwoPoint[1];
				numValid = 2;
				pointCount = 2;
			}
			TraceUpdate(i, doNotDisplay, numValid, convertedTrace, sourceX, pointCount);

			if (created)
			{
				// A temporary native buffer is freed only when it was created here, never
				// _traceForLin or the engine's source.
				convertedTrace.Dispose();
				convertedTrace = null;
			}
		}

		private double[] _xTwoPoint = new double[2];

		private double[] _yTwoPoint = new double[2];

		protected virtual void TraceUpdate(int i, bool traceInView, int numToCopy, DoubleArray ySource,
											double[] xSource, int tracePoints)
		{
			if (traceInView)
			{
				Traces[i].Update(ySource, numToCopy, tracePoints);
			}
			else
			{
				// The frequency offset is applied only in a non-zero span, where x is frequency.
				Traces[i].Update(xSource, ySource, numToCopy, tracePoints,
					IsZeroSpan ? 0 : FrequencyOffset.Value);
			}
		}

		protected virtual void TraceUpdate(int i, bool traceInView, int numToCopy, SpannedArray<double> ySource,
										   double[] xSource, int tracePoints)
		{
			if (traceInView)
			{
				Traces[i].Update(ySource, numToCopy, tracePoints);
			}
			else
			{
				Traces[i].Update(xSource, ySource, numToCopy, tracePoints,
					IsZeroSpan ? 0 : FrequencyOffset.Value);
			}
		}

		#region Num of Traces
		/// <summary>
		/// Initializes number of traces.
		/// </summary>

		protected virtual void InitNumTraces()
		{
			_numOfLimitLines = NumOfResultTraces;
			_numOfLimitMarginLines = _numOfLimitLines;
			_numOfLimitExtremaLines = _numOfLimitLines;
			_numOfMarginExtremaLines = _numOfLimitLines;

			// The layout is result, limit, margin, ampcor, Dri, limit extrema and margin extrema.
			// For 6 result traces that is 6+6+6+1+1+6+6 = 32 traces, with ampcor at index 18.
			_numOfTraces = NumOfResultTraces + _numOfLimitLines + _numOfLimitMarginLines +
						  NumOfAmpcorTrace + NumOfDriTrace +
						  _numOfLimitExtremaLines + _numOfMarginExtremaLines;

			_ampCorTraceIndex = NumOfResultTraces + _numOfLimitLines + _numOfLimitMarginLines;
		}

		private int GetLimitTraceIndex(int indexOfLimitLine)
		{
			return NumOfResultTraces + indexOfLimitLine;
		}

		private int GetLimitMarginTraceIndex(int indexOfMarginTrace)
		{
			return NumOfResultTraces + _numOfLimitLines + indexOfMarginTrace;
		}

		private int GetLimitExtremaTraceIndex(int indexOfExtremaTrace)
		{
			// With the defaults, limit 0's extrema index is 6+6+6+1+1+0 = 20.
			return NumOfResultTraces + _numOfLimitLines + _numOfLimitMarginLines + NumOfAmpcorTrace + NumOfDriTrace + indexOfExtremaTrace;
		}

		private int GetMarginExtremaTraceIndex(int indexOfExtremaTrace)
		{
			return NumOfResultTraces + _numOfLimitLines + _numOfLimitMarginLines + NumOfAmpcorTrace + NumOfDriTrace + _numOfLimitExtremaLines + indexOfExtremaTrace;
		}
		#endregion
		#endregion


		public ComputedValue<bool> PeakExcursionOn
		{
			get { return (ComputedValue<bool>)Values["PeakExcursionOn"]; }
		}

		public ComputedValue<double> TriggerLineLevel
		{
			get { return (ComputedValue<double>)Values["TriggerLineLevel"]; }
		}

        public LocalValue<double> ZeroDbCorrectLineValue
		{
			get { return (LocalValue<double>)Values["ZeroDbCorrectLineValue"]; }
		}

        public LocalValue<bool> ZeroDbCorrectLineState
		{
			get { return (LocalValue<bool>)Values["ZeroDbCorrectLineState"]; }
		}

        public LocalValue<string> ZeroDbCorrectLineText
		{
			get { return (LocalValue<string>)Values["ZeroDbCorrectLineText"]; }
		}

		public ComputedValue<bool> TriggerLineVisible
		{
			get { return (ComputedValue<bool>)Values["TriggerLineVisible"]; }
		}

		public ComputedValue<bool> TriggerTimeLineVisible
		{
			get { return (ComputedValue<bool>)Values["TriggerTimeLineVisible"]; }
		}

		public LocalValue<string> TriggerTimeLineText
		{
			get { return (LocalValue<string>)Values["TriggerTimeLineText"]; }
		}

		public NumericParamValue StartFrequencyUI
		{
			get { return (NumericParamValue)Values["Start Frequency UI"]; }
		}

		public NumericParamValue StopFrequencyUI
		{
			get { return (NumericParamValue)Values["Stop Frequency UI"]; }
		}

		public NumericParamValue SelectedDisplayLine
		{
			get { return (NumericParamValue)Values["SelectedDisplayLine"]; }
		}

		public NumericParamValue SelectedFreqLine
		{
			get { return (NumericParamValue)Values["SelectedFreqLine"]; }
		}

		public NumericParamValue SelectedTimeLine
		{
			get { return (NumericParamValue)Values["SelectedTimeLine"]; }
		}

		/// <summary>
		/// Gets GateViewSweepTime value.
		/// </summary>
		public NumericParamValue GateViewSweepTime
		{
			get { return (NumericParamValue)Values["GateViewSweepTime"]; }
		}

		/// <summary>
		/// Value to allow wideband streaming display for the bus
		/// </summary>
		public BooleanParamValue DigitalBusWideband
		{
			get { return (BooleanParamValue)Values["Digital Bus Wideband"]; }
		}

        /// <summary>
        /// Value to determine if the RFBurst trigger level type trigger line should be visible
        /// </summary>
        public ComputedValue<bool> TriggerLineRfBurstVisible
        {
            get { return (ComputedValue<bool>)Values["TriggerLineRfBurstVisible"]; }
        }

        /// <summary>
        /// Value to determine the RFBurst trigger line position
        /// </summary>
        public ComputedValue<double> TriggerLineRfBurstAbs
        {
            get { return (ComputedValue<double>)Values["TriggerLineRfBurstAbs"]; }
        }

        public enum ColorBar
        {
            Left,
            Right
        }
	}
}
