/*
 * Presents measured traces on a graph with their axis settings, markers and gesture editing,
 * mapping instrument parameters to display values and turning touch or mouse gestures into
 * parameter changes. A subclass builds it, calls Initialize to fill the value table and marker
 * list, and then relies on Refresh to rebuild GraphProperties and, when the display time stamp has
 * moved, pull new results through UpdateResults. Gesture calls come in through the nested
 * TraceGestureHandler, which forwards to protected methods here. Drag previews set IsPreviewMode,
 * which starts a timer that periodically commits the previewed Y range. Pinch changes to marker
 * bandwidth are gathered under a lock and applied by a thread-pool worker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public abstract partial class TraceResultViewModelBase : ResultViewModelEx
    {
        #region Constants

        protected const double FastestSweepTimeNeedsSweepIndicator = 0.75;
        protected const int NUMBER_OF_Y_DIVISIONS = 10;
        protected const int NUMBER_OF_X_DIVISIONS = 10;

        /// <summary>
        /// Read once per process by the static constructor and passed to Timer.Change, so both
        /// values are milliseconds: delay before the first preview tick and period between ticks.
        /// </summary>
        private static readonly int _previewTimerDelay;
        private static readonly int _previewTimerPeriod;
        /// <summary>
        /// Guards the pending bandwidth gesture fields below, which the UI thread writes and the
        /// thread-pool worker in UpdateMarkerBandwidthPeriodic reads and clears.
        /// </summary>
        private readonly object _markerGestureSyncRoot = new object();
        /// <summary>
        /// Taken with Monitor.TryEnter by the preview timer callback, so a tick that arrives while
        /// the previous tick is still running is skipped instead of queued.
        /// </summary>
        private readonly object _previewSyncRoot = new object();

        #endregion

        #region Members

        private MarkerCollection _markers;
        protected IDoubleParameter _refLevelData;
        protected IDoubleParameter _scalePerDivData;
        protected IEnumParameter _yRefPositionData;
        private IIntParameter _selectedTraceNumberParameter;

        /// <summary>
        /// Previous GraphProperties; UpdateGraphProperties compares against it to decide whether a
        /// deferred marker repaint is needed.
        /// </summary>
        protected GraphProperties _lastGraphProperties;
        /// <summary>
        /// Backing store for SelectedTraceIndex used only when no selected-trace parameter has been
        /// registered.
        /// </summary>
        private int _selectedTraceIndex;
        /// <summary>
        /// True while a worker loop is queued or running; it keeps UpdateMarkerBandwidth from
        /// queueing a second worker.
        /// </summary>
        private bool _isRunningBackgroundMarkerUpdate;
        /// <summary>
        /// Pending marker index and accumulated width ratio of a bandwidth gesture; null once the
        /// worker has taken them.
        /// </summary>
        private int? _markerGestureIndex;
        private double? _markerGestureRatio;

        private TraceGestureHandler _traceGestureHandler;
        private Timer _previewTimer;
        private bool _isPreviewMode;

        /// <summary>
        /// Rectangle read by the ZoomRectangleLeft/Top/Width/Height getters; LastSet records which
        /// of the two setters wrote it last.
        /// </summary>
        protected Rect _zoomRectangle;
        protected bool LastSet = true;
        protected DateTime _lastUpdatedTimeStamp;
        /// <summary>
        /// When true, the next ZoomRectangle or ZoomRectangleRange assignment raises notifications
        /// even if the rectangle is equal, and then resets this flag.
        /// </summary>
        protected bool ForceUpdateRectangle;
        private double _zoomRectangleOpacity = 0.5;
        private double _zoomRectStrokeThickness;
        private bool _zoomRectangleVisiblity = true;
        #endregion

        #region Constructor

        /// <summary>
        /// Lets the registry override the preview timing; when a value is absent the defaults are a
        /// 100 ms delay and a 250 ms period.
        /// </summary>
        static TraceResultViewModelBase()
        {
            int delay;
            if (RegHelper.TryGetKeyValue(RegistryKeys.ScopeKeysight, "TraceGesturePreviewTimerDelay", out delay))
                _previewTimerDelay = delay;
            else
                _previewTimerDelay = 100;

            int period;
            if (RegHelper.TryGetKeyValue(RegistryKeys.ScopeKeysight, "TraceGesturePreviewTimerPeriod", out period))
                _previewTimerPeriod = period;
            else
                _previewTimerPeriod = 250;
        }

        /// <summary>
        /// Only builds the objects that do not need the value table; the value entries, the marker
        /// list, the gesture handler and the undo manager are created later by Initialize.
        /// </summary>
        public TraceResultViewModelBase(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator,
            ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            ValuesInfo = info;
            Traces = new List<DisplayTrace>();
            MarkerAdapter = CreateMarkerAdapter(viewData);
            ContextMenuViewModel = new TraceResultContextMenuViewModel(NavigationService, FindMeasurementViewModelBase());
            GraphProperties = new GraphProperties();
            InitializePreviewTimer();
            
        }

        /// <summary>
        /// Virtual factory called from the base constructor, so an override runs before the derived
        /// constructor body and cannot use fields that body assigns.
        /// </summary>
        protected virtual MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return new MarkerAdapter(viewData, true);
        }

        /// <summary>
        /// Walks the Parent chain starting with this instance and returns the first
        /// MeasurementViewModelBase found, or null when the chain ends without one.
        /// </summary>
        protected MeasurementViewModelBase FindMeasurementViewModelBase()
        {
            IViewModel vm = this;
            while(vm != null)
            {
                MeasurementViewModelBase measurementVm = vm as MeasurementViewModelBase;
                if (measurementVm != null)
                    return measurementVm;

                vm = vm.Parent;
            }
            return null;
        }

        #endregion

        #region Property

        protected ValuesInfo ValuesInfo { get; private set; }
        protected MarkerAdapter MarkerAdapter { get; set; }
        public GraphProperties GraphProperties { get; private set; }
        /// <summary>
        /// Assigned in Initialize from the service provider; until then it is null and
        /// TryTransactChange applies changes without an undo transaction.
        /// </summary>
        protected IUndoRedoManager UndoRedoManager { get; private set; }
        public TraceResultContextMenuViewModel ContextMenuViewModel { get; protected set; }

        /// <summary>
        /// Must run before Refresh or the gesture callbacks are used, because the value accessors
        /// below, Markers and the gesture handler are all set up here. Each optional value is added
        /// only when its key exists in the map or data, so later accessors for missing keys find no
        /// entry.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize();

            // KeyMap translates the generic names used here to the measurement's parameter names;
            // the Y axis parameters kept in fields feed GetYAxisMax and GetYAxisMin.
            var map = info.KeyMap;
            // For graph
            if (map.ContainsKey("ReferenceLevel"))
                _refLevelData = Data.SafeGet<IDoubleParameter>(map["ReferenceLevel"]);
            if (map.ContainsKey("ScalePerDivision"))
                _scalePerDivData = Data.SafeGet<IDoubleParameter>(map["ScalePerDivision"]);
            if (map.ContainsKey("YRefPosition"))
                _yRefPositionData = Data.SafeGet<IEnumParameter>(map["YRefPosition"]);
            // A change of the Y axis unit forces a marker repaint, since marker readouts depend on
            // the unit.
            if (map.ContainsKey("YAxisUnit"))
                AddValue("YAxisUnitDepVal", new DependencyValue(Data, map["YAxisUnit"], Data[map["YAxisUnit"]])
                    {ChangedAction = () => { if (Markers != null) Markers.ForceRepaint(); }});

            // For values
            // Reference level
            if (_refLevelData != null)
            {
                // With no unit given in info.Units, the label takes amplitude units and semantic
                // formatting; an explicit unit replaces both and turns semantics off.
                var useSematics = true;
                var labelTermination = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
                if (info.Units.ContainsKey("ReferenceLevel"))
                {
                    labelTermination = info.Units["ReferenceLevel"];
                    useSematics = false;
                }
                 
                var refLvlValue = new NumericParamValue(Data, "ReferenceLevel", map, useSematics){LabelFunc = SoftpanelResources.Methods.RefValue,Units = labelTermination};
                AddValue(refLvlValue);
            }

            // Reference level offset
            if (Data.Contains("ReferenceLevelOffset") && !info.ExcludeKeys.Contains("ReferenceLevelOffset"))
            {
                // The state parameter is fetched by fixed name and assumed present whenever the
                // offset parameter exists.
                var refLevelOffset = Data.SafeGet<IDoubleParameter>("ReferenceLevelOffset");
                var refLevelOffsetState = Data.SafeGet<IBooleanParameter>("ReferenceLevelOffsetState");

                // Visible only when the offset is both nonzero and enabled, for example 5 dB with
                // the state on shows it, while 0 dB or the state off hides it; the modifier
                // re-evaluates on changes to either parameter.
                var refLvlOffsetValue = new NumericParamValue(refLevelOffset, "ReferenceLevelOffset"){
                        LabelFunc = SoftpanelResources.Methods.RefLevelOffset,
                        Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination),
                        Modifier = new ValueModifier<ParamValue>(
                            (p) => p.IsVisible = refLevelOffset.Value != 0.0 && refLevelOffsetState.Value,
                            refLevelOffset, refLevelOffsetState)};
                AddValue(refLvlOffsetValue);

                // Same offset parameter under a second key with no visibility modifier, so this
                // one stays visible regardless of value.
                refLvlOffsetValue = new NumericParamValue(refLevelOffset, "ReferenceLevelOffsetDropDown"){
                        LabelFunc = SoftpanelResources.Methods.RefLevelOffset,
                        Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination)};
                AddValue(refLvlOffsetValue);

                AddValue(new BooleanParamValue(refLevelOffsetState, "ReferenceLevelOffsetState", BoolLabelType.ONOFF));
            }

            // Frequency offset
            if (Data.Contains("Frequency Offset") && !info.ExcludeKeys.Contains("Frequency Offset"))
            {
                var frequencyOffset = Data.SafeGet<IDoubleParameter>("Frequency Offset");

                // Shown only while the frequency offset is nonzero; the companion drop-down value
                // below always shows.
                var freqOffsetValue = new NumericParamValue(frequencyOffset, "Frequency Offset"){
                    LabelFunc = SoftpanelResources.Methods.FrequencyOffset,
                    Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
                    Modifier = new ValueModifier<ParamValue>(
                        (p) => p.IsVisible = frequencyOffset.Value != 0.0, frequencyOffset)};
                AddValue(freqOffsetValue);

                freqOffsetValue = new NumericParamValue(frequencyOffset, "FrequencyOffsetDropDown"){
                    LabelFunc = SoftpanelResources.Methods.FrequencyOffset,
                    Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
                };
                AddValue(freqOffsetValue);
            }

            // Scale per div
            if (_scalePerDivData != null)
            {
                var scaleValue = new NumericParamValue(Data, "ScalePerDivision", map){
                        LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                        Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination)};
                AddValue(scaleValue);
            }

            // Y Axis unit
            if (map.ContainsKey("YAxisUnit") && Data.Contains(map["YAxisUnit"]))
            {
                // InputZ is looked up through the same map, so a map that has YAxisUnit is
                // expected to also hold an InputZ entry.
                var yAxisUnitData = Data.SafeGet<IAmplitudeUnitParameter>(map["YAxisUnit"]);
                var inputZData = Data.SafeGet<IImpedanceParameter>(map["InputZ"]);
                // YAxisUnit is an alias value of YAxisUnit specialized for user trace
                AddValue(new ComputedValue<AntennaAmplitudeUnit>(Data, "YAxisUnit", map, yAxisUnitData)
                    {GetFunction = () => yAxisUnitData.Value});
                // Read-only computed values that mirror the parameters; Dispose clears this
                // GetFunction along with every other ComputedValue<double> entry.
                AddValue(new ComputedValue<double>(Data, "InputZ", map, inputZData){ GetFunction = () => inputZData.Value });
            }

            // Graticule
            if (Data.Contains("GraticuleState"))
            {
                var isDisplayGridLine = Data.SafeGet<IBooleanParameter>("GraticuleState");
                AddValue(new BooleanParamValue(isDisplayGridLine, "Graticule"));
            }

            // Trace Annotation
            IBooleanParameter traceAnnotState = null;
            // The per-trace annotation switch is optional; when it is missing, the
            // TraceAnnotDefault misc item, or false, takes its place.
            if (map.ContainsKey("TraceAnnotState"))
            {
                traceAnnotState = Data.SafeGet<IBooleanParameter>("TraceAnnotState");
            }
            var allAnnotations = Data.SafeGet<IBooleanParameter>("SystemAnnotations");
            var traceAnnotStateDefalut = false;
            if (info.MiscItems.ContainsKey("TraceAnnotDefault"))
            {
                traceAnnotStateDefalut = (bool)info.MiscItems["TraceAnnotDefault"];
            }
            // Result is the trace switch (or the default) ANDed with the system-wide annotation
            // switch, for example trace on and system off gives false, and with no trace switch
            // and no default the result is always false.
            AddValue(new ComputedValue<bool>(Data, "TraceAnnot", true, traceAnnotState, allAnnotations){
                    GetFunction = () =>
                    {
                        var p = traceAnnotStateDefalut;
                        if (traceAnnotState != null)
                        {
                            p = traceAnnotState.Value;
                        }
                        return p && allAnnotations.Value;
                    }});

            // Screen Axis Diaply
            if (Data.Contains("ScreenAnnotState"))
            {
                AddValue(new BooleanParamValue(Data, "ScreenAnnotState"));
            }

            // Marker
            if (MarkerAdapter != null)
            {
                // Marker readouts need the MarkerAdapter; a subclass factory returning null leaves
                // them out, and later code checks for a null adapter.
                AddMarkerAnnotation();
            }

            // Local values held only in this view model; the gesture handler reads and writes
            // zooming mode and the hide-on-finish flag through them.
            var zoomingModeValue = new LocalBoolValue("ZoomingMode") { Default = false };
            AddValue(zoomingModeValue);

            var hideZoomRectOnGestureFinishValue = new LocalBoolValue("HideZoomRectOnGestureFinish") { Default = true };
            AddValue(hideZoomRectOnGestureFinishValue);

            var supportsGesturesValue = new LocalBoolValue("SupportsGestures") { Default = false };
            AddValue(supportsGesturesValue);

            // Fixed list of twelve marker slots filled by UpdateMarkers from the adapter; display
            // positions are marked as handled here so repaints are driven by ForceRepaint calls in
            // this class.
            Markers = new MarkerCollection();
            for (int i = 0; i < 12; i++)
                Markers.Add(new MarkerInfo());

            // We will handle repainting of markers
            for (var i = 0; i < Markers.Count; i++)
                Markers[i].DisplayPositionExternal = false;
            Markers.ForceRepaint();

            // Created after the value table is complete, since the handler's zoom properties read
            // ZoomingMode and HideZoomRectOnGestureFinish from it.
            _traceGestureHandler = new TraceGestureHandler(this);

            UndoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
        }

        /// <summary>
        /// These accessors cast entries from the value table by key; they depend on Initialize
        /// having added the entry, and the cast fixes the expected value type per key.
        /// </summary>
        public NumericParamValue ReferenceLevel
        {
            get { return (NumericParamValue)Values["ReferenceLevel"]; }
        }

        public NumericParamValue ReferenceLevelOffset
        {
            get { return (NumericParamValue)Values["ReferenceLevelOffset"]; }
        }

        public NumericParamValue ReferenceLevelOffsetDropDown
        {
            get { return (NumericParamValue)Values["ReferenceLevelOffsetDropDown"]; }
        }

        public BooleanParamValue ReferenceLevelOffsetState
        {
            get { return (BooleanParamValue)Values["ReferenceLevelOffsetState"]; }
        }

        public NumericParamValue FrequencyOffset
        {
            get { return (NumericParamValue)Values["Frequency Offset"]; }
        }

        public NumericParamValue FrequencyOffsetDropDown
        {
            get { return (NumericParamValue)Values["FrequencyOffsetDropDown"]; }
        }

        public NumericParamValue ScalePerDivision
        {
            get { return (NumericParamValue)Values["ScalePerDivision"]; }
        }

        public ComputedValue<AntennaAmplitudeUnit> YAxisUnit
        {
            get { return (ComputedValue<AntennaAmplitudeUnit>)Values["YAxisUnit"]; }
        }

        public ComputedValue<double> InputZ
        {
            get { return (ComputedValue<double>)Values["InputZ"]; }
        }

        public BooleanParamValue Graticule
        {
            get { return (BooleanParamValue)Values["Graticule"]; }
        }

        public ComputedValue<bool> TraceAnnot
        {
            get { return (ComputedValue<bool>)Values["TraceAnnot"]; }
        }

        public BooleanParamValue ScreenAnnotState
        {
            get { return (BooleanParamValue)Values["ScreenAnnotState"]; }
        }

        public LocalBoolValue ZoomingMode
        {
            get { return (LocalBoolValue)Values["ZoomingMode"]; }
        }

        public LocalBoolValue HideZoomRectOnGestureFinish
        {
            get { return (LocalBoolValue) Values["HideZoomRectOnGestureFinish"]; }
        }

        public CachedResultValueEx MarkerX
        { 
            get { return (CachedResultValueEx)Values["MarkerX"]; }
        }

        public CachedResultValueEx MarkerY
        { 
            get { return (CachedResultValueEx)Values["MarkerY"]; }
        }

        public ResultValueEx MarkerZ
        {
            get { return (ResultValueEx)Values["MarkerZ"]; }
        }

        public NumericParamValue InputMarkerX
        {
            get { return (NumericParamValue)Values["InputMarkerX"]; }
        }

        public NumericParamValue InputMarkerY
        {
            get { return (NumericParamValue)Values["InputMarkerY"]; }
        }

        public ActionValue ZeroDelta
        {
            get { return (ActionValue)Values["ZeroDelta"]; }
        }

        public ActionValue SettingsDiagram
        {
            // Uses the adapter's own key, which Initialize adds only when that key is a non-empty
            // string.
            get { return (ActionValue)Values[MarkerAdapter.Keys.SettingsDiagram]; }
        }

        public DependencyValue SelectedTraceDependency
        {
            get { return (DependencyValue)Values["SelectedTraceDependency"]; }
        }

        #endregion

        #region WeakEventHandler

        /// <summary>
        /// Subscribes to the view's size changes so markers repaint after a resize; Deactivated
        /// removes the same handler.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);

            var viewElement = view as FrameworkElement;
            if (viewElement == null)
                return;

            viewElement.SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Unsubscribes before the base call so no resize reaches this instance after deactivation.
        /// </summary>
        protected override void Deactivated(object view)
        {
            var viewElement = view as FrameworkElement;
            if (viewElement != null)
                viewElement.SizeChanged -= OnSizeChanged;

            base.Deactivated(view);
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            if (Markers != null)
                Markers.ForceRepaint();
        }

        #endregion

        #region MarkerAnnotation

        /// <summary>
        /// Builds the marker readout and input values for the selected marker. The input X and Y
        /// values are bound to that marker's array element at the time this runs, while the mode
        /// value swaps its parameter whenever the selected marker or trace number changes.
        /// </summary>
        private void AddMarkerAnnotation()
        {
            // Marker numbers are 1-based and array indexes 0-based, so selected marker 1 maps to
            // element 0.
            int index = MarkerAdapter.GetSelectedNumber() - 1;

            //Add MarkerX
            AddValue(new CachedResultValueEx("MarkerX") );
            MarkerAdapter.SetMarkerXProperties(MarkerX);

            // Add MarkerY
            AddValue(new CachedResultValueEx("MarkerY"));
            MarkerAdapter.SetMarkerYProperties(MarkerY);

            // Add MarkerZ
            if (MarkerAdapter.IsMarkerZ)
            {
                AddValue(new ResultValueEx("MarkerZ"));
                MarkerAdapter.SetMarkerZProperties(MarkerZ);
            }

            // The X array is fetched as a required parameter; the Y array below is optional and
            // its input value is added only when it exists as a double array.
            var inputMarkerXParameter = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[index];
            AddValue(new NumericParamValue(inputMarkerXParameter, "InputMarkerX"));
            MarkerAdapter.SetInputMarkerXProperties(InputMarkerX, Data);

            var markerYArray = Data[MarkerAdapter.Keys.Y] as IDoubleParameterArray;
            if (markerYArray != null)
            {
                AddValue(new NumericParamValue(markerYArray[index], "InputMarkerY"));
                MarkerAdapter.SetInputMarkerYProperties(InputMarkerY, Data);
            }

            // MarkerModeEntries
            var measurementModel = (MeasurementViewModelBaseEx) FindMeasurementViewModelBase();
            // Requires the measurement view model found above to be a MeasurementViewModelBaseEx,
            // since the cast is direct.
            List<object> markerModeEntries = measurementModel.MarkerModeEntries;

            var selectedMarker = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            var traceNumberArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.TraceNumber);
            var markerModeArray = Data.SafeGet<IEnumParameterArray>(MarkerAdapter.Keys.Mode);

            // The modifier re-points this value at the mode element of the currently selected
            // marker; for example selecting marker 3 swaps to element 2.
            var markerModeValue = new EnumParamValue(markerModeArray[index], markerModeEntries, "MarkerModeEnum")
                {
                    LabelFunc = SoftpanelResources.Methods.MarkerMode,
                    Modifier = new ValueModifier<ParamValue>((pv) =>
                    {
                        // Update this value according to selectedMarker
                        pv.SafeSwapParam(markerModeArray[MarkerAdapter.GetSelectedNumber()-1]);
                    }, selectedMarker, traceNumberArray)
                };
            AddValue(markerModeValue);

            ActionValue av;
            // The zero-delta action is added only when the adapter names a key and the data holds
            // it; otherwise ZeroDelta has no entry.
            if(!string.IsNullOrEmpty(MarkerAdapter.Keys.ZeroDelta) && Data.Contains(MarkerAdapter.Keys.ZeroDelta))
            {
                av = new ActionValue("ZeroDelta")
                    {
                        ImmediateAction = Data.SafeGet<ImmediateAction>(MarkerAdapter.Keys.ZeroDelta),
                        LabelFunc = SoftpanelResources.Methods.ZeroDelta
                    };
               AddValue(av);
            }

            // This action runs a local method instead of an instrument action, opening the
            // settings diagram on the marker panel.
            if(!string.IsNullOrEmpty(MarkerAdapter.Keys.SettingsDiagram))
            {
                av = new ActionValue(MarkerAdapter.Keys.SettingsDiagram)
                    {
                        LabelFunc = SoftpanelResources.Methods.MarkerSettingsDiagram,
                        Action = ShowMarkerSettingsDiagram
                    };
                AddValue(av);
            }
        }

        private void ShowMarkerSettingsDiagram()
        {
            var measurementVM = FindMeasurementViewModelBase();
            // Resolves the marker panel as child "Marker" at index 0 of the measurement's locator;
            // if the navigation result is not a MarkersHardkeyPanelViewModel nothing happens.
            var markerVM = NavigationService.GetViewModel(measurementVM.ViewLocator.CreateChild("Marker", 0)) as MarkersHardkeyPanelViewModel;
            if (markerVM != null)
            {
                markerVM.ShowSettingsDiagram();
            }
        }

        #endregion

        #region IDispose

        /// <summary>
        /// On explicit disposal clears computed getters, stops and drops the preview timer, and
        /// releases trace resources before the base disposes.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if(isDisposing)
            {
                // Setting GetFunction to null drops the lambdas that capture parameters, such as
                // the InputZ getter added in Initialize.
                foreach(var p in Values)
                {
                    if(p is ComputedValue<double>)
                        (p as ComputedValue<double>).GetFunction = null;
                }

                if (_previewTimer != null)
                {
                    _previewTimer.Dispose();
                    _previewTimer = null;
                }

                ReleaseTraces();
            }
            base.Dispose(isDisposing);
        }

        #endregion

        #region YRange handling

        /// <summary>
        /// Axis top is the reference level plus an offset that depends on where the reference sits;
        /// see GetYAxisMaxOffset.
        /// </summary>
        protected virtual double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData,
                                                  IEnumParameter yRefPositionData, int numYDivision)
        {
            return refLevelData.Value + GetYAxisMaxOffset(scalePerDivData.Value, yRefPositionData, numYDivision); ;
        }

        /// <summary>
        /// Distance from the reference level up to the axis top. With 10 dB per division and 10
        /// divisions, Center gives 50, Top gives 100 and Bottom gives 0. Center uses integer
        /// division, so 11 divisions count as 5. Any other enum value throws.
        /// </summary>
        protected virtual double GetYAxisMaxOffset(double scalePerDiv, IEnumParameter yRefPositionData, int numYDivision)
        {
            YRefPosition yRefPosition = GetYRefPosition(yRefPositionData);

            double offset = 0.0;
            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    offset = scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    offset = scalePerDiv * numYDivision;
                    break;
                case YRefPosition.Bottom:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPositionData");
            }
            return offset;
        }

        /// <summary>
        /// Uses the stored scale and position parameters and the current division count.
        /// </summary>
        protected virtual double GetYAxisMaxOffset()
        {
            return GetYAxisMaxOffset(_scalePerDivData.Value, _yRefPositionData, GetNumberOfYAxisDivisions());
        }

        /// <summary>
        /// Axis bottom from the same inputs. With reference 0, 10 per division and 10 divisions:
        /// Center gives -50, Bottom gives -100 and Top returns the reference itself, which matches
        /// GetYAxisMaxOffset so the span is always scale times divisions.
        /// </summary>
        protected virtual double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            YRefPosition yRefPosition = GetYRefPosition(yRefPositionData);

            switch (yRefPosition)
            {
                case YRefPosition.Center: return refLevel - scalePerDiv * (numYDivision / 2);
                case YRefPosition.Bottom: return refLevel - scalePerDiv * numYDivision;
                case YRefPosition.Top: return refLevel;
                default:
                    throw new ArgumentOutOfRangeException("yRefPositionData");
            }
        }

        /// <summary>
        /// A missing position parameter is treated as Bottom, so the reference level becomes the
        /// axis top.
        /// </summary>
        protected virtual YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            if (yRefPositionParameter == null)
                return YRefPosition.Bottom;

            return (YRefPosition)yRefPositionParameter.Value;
        }

        #endregion

        #region Traces

        /// <summary>
        /// Once registered, SelectedTraceIndex reads and writes this parameter, and changes to it
        /// run changedAction through the SelectedTraceDependency value.
        /// </summary>
        protected void RegisterSelectedTraceNumberParameter(string key, Action changedAction)
        {
            _selectedTraceNumberParameter = Data.SafeGet<IIntParameter>(key);
            AddValue(new DependencyValue(Data, "SelectedTraceDependency", true, _selectedTraceNumberParameter)
            {
                ChangedAction = changedAction
            });
        }

        public List<DisplayTrace> Traces { get; private set; }

        #endregion

        #region Markers

        public MarkerCollection Markers
        {
            get { return _markers; }
            private set
            {
                _markers = value;
                NotifyOfPropertyChange(() => Markers);
            }
        }

        /// <summary>
        /// Skips when the markers, adapter or view are missing, for example before Initialize or
        /// while no view is attached.
        /// </summary>
        protected virtual void UpdateMarkers()
        {
            if(Markers == null || MarkerAdapter == null || View == null)
                return;

            // Marker background follows the theme of the current view.
            Markers.Background = ThemeUtils.GetDarkestColor(View);

            // Copies positions and states from the adapter into the twelve slots, then notifies so
            // bindings re-read the collection.
            Markers.UpdateMarkerCollection(MarkerAdapter);
            NotifyOfPropertyChange(() => Markers);

            (Values["InputMarkerX"] as ParamValue).NotifyChange();
            
            // InputMarkerX always exists once markers are set up, while InputMarkerY exists only
            // when the data has a double Y array, hence the check.
            if (Values.ContainsKey("InputMarkerY"))
                (Values["InputMarkerY"] as ParamValue).NotifyChange();
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Order matters: graph properties are rebuilt first so results and markers are placed on
        /// the current axes.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();

            // Don't refresh if current view is busy
            if (!ShouldRefresh())
                return;

            UpdateGraphProperties();

            var instrStateManager = Measurement.GetInterface<IDisplaySyncRoot>();
            var timeStamp = instrStateManager.TimeStamp;
            // Results are pulled only when the display sync time stamp differs from the last one
            // seen, so repeated refreshes without new data skip UpdateResults.
            if (View != null && timeStamp != _lastUpdatedTimeStamp)
            {   
                UpdateResults();
                _lastUpdatedTimeStamp = timeStamp;
            }
            
            UpdateMarkers();    
        }

        /// <summary>
        /// Refresh is allowed for an active view when no modal dialog is open, or when this view
        /// model sits under the modal dialog.
        /// </summary>
        protected virtual bool ShouldRefresh()
        {
            if (!IsActive)
                return false;

            var dialogModel = NavigationService.CurrentDialog as ViewModelBase;
            if (dialogModel == null)
                return true;

            // Only modal dialogs block refresh; any other dialog kind lets it proceed.
            DialogKind dialogKind = dialogModel.Kind;
            if (dialogKind != DialogKind.ModalNoCancel && dialogKind != DialogKind.ModalCancelable)
                return true;

            // Check if current control is dialog or under dialog.
            IViewModel current = this;
            // Starts from the parent, so the dialog must be an ancestor; reaching the root without
            // meeting it means the view is covered by the modal dialog.
            while (current.Parent != null)
            {
                current = current.Parent;
                if (current == dialogModel)
                    return true;
            }

            return false;
        }

        protected virtual void UpdateResults()
        {
            // Nothing to do in base
        }

        /// <summary>
        /// Moving the shared time stamp makes the next Refresh of every view model watching it call
        /// UpdateResults again.
        /// </summary>
        protected void UpdateDisplaySyncRootTimeStamp()
        {
            var instrStateManager = Measurement.GetInterface<IDisplaySyncRoot>();
            instrStateManager.UpdateTimeStamp();
        }

        /// <summary>
        /// Update display graph properties for drawing.
        /// This method should be execute before draw procedure.
        /// </summary>
        protected virtual void UpdateGraphProperties()
        {
            // Each axis part comes from a virtual hook, so subclasses change one part without
            // rewriting this assembly.
            GraphDrawType graphDrawType = GetGraphDrawType();
            // Preview ranges replace the committed limits only while in preview mode and only for
            // the axis that has a preview, for example an X drag leaves Y on its committed range.
            var isPreviewX = IsPreviewMode && PreviewXRange != null;
            var isPreviewY = IsPreviewMode && PreviewYRange != null;
            double xAxisMax = isPreviewX ? GetPreviewXAxisMax() : GetXAxisMax();
            double xAxisMin = isPreviewX ? GetPreviewXAxisMin() : GetXAxisMin();
            double yAxisMax = isPreviewY ? GetPreviewYAxisMax() : GetYAxisMax();
            double yAxisMin = isPreviewY ? GetPreviewYAxisMin() : GetYAxisMin();
            double xAxisCenter = GetXAxisCenter();
            DrawEngineAdapter.CoordinateType xCoord = GetXCoordinateType();
            DrawEngineAdapter.CoordinateType yCoord = GetYCoordinateType();
            int numberOfYaxisDivisions = GetNumberOfYAxisDivisions();
            int numberOfXaxisDivisions = GetNumberOfXAxisDivisions();
            double yAxisRef = GetYAxisRef();
            double yAxisScalePerDiv = GetYAxisScalePerDiv();
            // Both values are unboxed directly, so the Graticule and TraceAnnot entries must exist
            // by this point.
            bool isDisplayGridLine = (bool)Graticule.Value;
            bool isDisplayAnnotation = (bool)TraceAnnot.Value;
            bool showSweepIndicator = GetSweepIndicatorVisible();
            // The sweep indicator frequency is queried only when the indicator is shown; otherwise
            // null is passed.
            var indicatorFreq = showSweepIndicator ? GetIndicatorFreq() : null;

            GraphProperties = new GraphProperties(graphDrawType,
                                                  xAxisMax, xAxisMin,
                                                  yAxisMax, yAxisMin,
                                                  xCoord, yCoord,
                                                  numberOfYaxisDivisions,
                                                  IsPreviewMode, 
                                                  isDisplayGridLine,
                                                  isDisplayAnnotation,
                                                  showSweepIndicator,
                                                  yAxisRef,
                                                  yAxisScalePerDiv,
                                                  numberOfXaxisDivisions,
                                                  indicatorFreq,
                                                  xAxisCenter);
            if (!_lastGraphProperties.Equals(GraphProperties))
            {
                // The marker repaint is queued at Background priority so it runs after layout has
                // applied the new axes.
                _lastGraphProperties = GraphProperties;

                // Delay markers repaint (Required for trace header vs right bound zoom error)
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => { Markers.ForceRepaint(); }));
            }

            // Notifies even when unchanged, since a new GraphProperties object is assigned on
            // every call.
            NotifyOfPropertyChange(() => GraphProperties);
        }

        /// <summary>
        /// A change of selected result repaints markers so their highlighting follows the
        /// selection.
        /// </summary>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);

            if (_markers != null)
                _markers.ForceRepaint();
        }

        protected virtual GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.SINGLE_Y_AXIS_WITH_MARKERS;
        }

        protected virtual double GetPreviewXAxisMax()
        {
            return PreviewXRange.Stop;
        }

        protected virtual double GetPreviewXAxisMin()
        {
            return PreviewXRange.Start;
        }

        protected virtual double GetPreviewYAxisMax()
        {
            return PreviewYRange.Stop;
        }

        protected virtual double GetPreviewYAxisMin()
        {
            return PreviewYRange.Start;
        }

        protected abstract double GetXAxisMax();

        protected abstract double GetXAxisMin();

        protected virtual double GetYAxisMax()
        {
            return GetYAxisMax(_refLevelData, _scalePerDivData, _yRefPositionData, GetNumberOfYAxisDivisions());
        }

        protected virtual double GetYAxisMin()
        {
            return GetYAxisMin(_refLevelData, _scalePerDivData, _yRefPositionData, GetNumberOfYAxisDivisions());
        }

        private double GetYAxisScalePerDiv()
        {
            return ScalePerDivision == null ? 0.0 : ScalePerDivision.Value;
        }

        private double GetYAxisRef()
        {
            return ReferenceLevel == null ? 0.0 : ReferenceLevel.Value;
        }

        /// <summary>
        /// NaN means no center value; subclasses with a meaningful center return one.
        /// </summary>
        protected virtual double GetXAxisCenter()
        {
            return double.NaN;
        }

        protected virtual DrawEngineAdapter.CoordinateType GetXCoordinateType()
        {
            return DrawEngineAdapter.CoordinateType.LinearGraticuleLinearData;
        }

        protected virtual DrawEngineAdapter.CoordinateType GetYCoordinateType()
        {
            return DrawEngineAdapter.CoordinateType.LinearGraticuleLinearData;
        }

        /// <summary>
        /// A NumberOfDivisions parameter in the data overrides the default of 10.
        /// </summary>
        protected virtual int GetNumberOfYAxisDivisions()
        {
            return Data.Contains("NumberOfDivisions") ? Data.SafeGet<IIntParameter>("NumberOfDivisions").Value : NUMBER_OF_Y_DIVISIONS;
        }

        protected virtual int GetNumberOfXAxisDivisions()
        {
            return NUMBER_OF_X_DIVISIONS;
        }

        protected virtual bool GetSweepIndicatorVisible()
        {
            return false;
        }

        protected virtual double? GetIndicatorFreq()
        {
            return null;
        }

        /// <summary>
        /// The parameter holds a 1-based trace number while the property is 0-based; trace number 1
        /// maps to index 0 and setting index 2 writes 3.
        /// </summary>
        protected virtual int SelectedTraceIndex
        {
            get 
            {
                return _selectedTraceNumberParameter != null
                           ? _selectedTraceNumberParameter.Value - 1 
                           : _selectedTraceIndex;
            }
            set
            {
                if (_selectedTraceNumberParameter != null)
                    _selectedTraceNumberParameter.Value = value + 1;
                else
                    _selectedTraceIndex = value;
            }
        }

        /// <summary>
        /// Same 1-based to 0-based mapping for markers; with no adapter the getter returns 0 and
        /// the setter does nothing.
        /// </summary>
        protected virtual int SelectedMarkerIndex
        {
            get
            {
                return MarkerAdapter != null ? MarkerAdapter.GetSelectedNumber() - 1 : 0;
            }
            set
            {
                if (MarkerAdapter != null)
                {
                    var selectedMarker = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
                    selectedMarker.Value = value + 1;
                }
            }
        }

        /// <summary>
        /// Wraps the move in an undo transaction when possible, so one gesture step can be undone
        /// as a unit.
        /// </summary>
        protected void SetMarkerPosition(int markerIndex, double xValue, double yValue, GestureUndoRedoInfo info)
        {
            TryTransactChange(info, () => SetMarkerPositionOverride(markerIndex, xValue, yValue));
        }

        /// <summary>
        /// Writes X then Y for the given 0-based index on the adapter.
        /// </summary>
        protected virtual void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            MarkerAdapter.SetX(markerIndex, xValue);
            MarkerAdapter.SetY(markerIndex, yValue);
        }

        /// <summary>
        /// The instrument action takes a 1-based marker number, so index 0 is passed as 1; the call
        /// is skipped when no such action exists.
        /// </summary>
        protected virtual void RunPeakSearch(int markerIndex)
        {
            var peakSearchAction = Data["PeakSearchAction"] as ImmediateAction;
            if (peakSearchAction != null)
                peakSearchAction.CallbackDelegate.DynamicInvoke(markerIndex + 1);
        }

        /// <summary>
        /// Immutable start and stop of a previewed axis range with the undo information of the
        /// gesture that produced it.
        /// </summary>
        protected class GesturePreviewRange
        {
            public double Start { get; private set; }
            public double Stop { get; private set; }
            public GestureUndoRedoInfo GestureUndoRedoInfo { get; private set; }

            public GesturePreviewRange(double start, double stop, GestureUndoRedoInfo gestureUndoRedoInfo)
            {
                Start = start;
                Stop = stop;
                GestureUndoRedoInfo = gestureUndoRedoInfo;
            }
        }

        /// <summary>
        /// Set only by the gesture handler's preview calls and cleared to null when preview mode
        /// ends.
        /// </summary>
        protected GesturePreviewRange PreviewXRange { get; private set; }
        protected GesturePreviewRange PreviewYRange { get; private set; }

        /// <summary>
        /// A single handler instance serves every gesture interface, so all gestures share the same
        /// view model state.
        /// </summary>
        public IMarkersGestureCallback MarkersGestureCallback { get { return _traceGestureHandler; } }
        public ITracesGestureCallback TracesGestureCallback { get { return _traceGestureHandler; } }
        public IGridGestureCallback GridGestureCallback { get { return _traceGestureHandler; } }
        public IZoomRectangleGestureCallback ZoomRectangleGestureCallback { get { return _traceGestureHandler; } }
        public IDisplayTraceGestureCallback DisplayTraceGestureCallback { get { return _traceGestureHandler; } }
        public IMapGestureCallback MapGestureCallback { get { return _traceGestureHandler; } }

        /// <summary>
        /// Adapter from gesture callbacks to this view model; it holds no state of its own beyond
        /// the view model reference.
        /// </summary>
        public class TraceGestureHandler : IMarkersGestureCallback, ITracesGestureCallback, IGridGestureCallback,
                                           IZoomRectangleGestureCallback, IDisplayTraceGestureCallback, IMapGestureCallback
        {
            private readonly TraceResultViewModelBase _viewModel;

            public TraceGestureHandler(TraceResultViewModelBase viewModel)
            {
                _viewModel = viewModel;
            }

            public int SelectedMarkerIndex
            {
                get { return _viewModel.SelectedMarkerIndex; }
                set { _viewModel.SelectedMarkerIndex = value; }
            }

            public int SelectedTraceIndex
            {
                get { return _viewModel.SelectedTraceIndex; }
                set { _viewModel.SelectedTraceIndex = value; }
            }

            public void AutoScaleX()
            {
            }

            public void AutoScaleY()
            {
            }

            public void AutoScale()
            {
            }

            public void SetMarkerPosition(int markerIndex, double xValue, double yValue, GestureUndoRedoInfo info)
            {
                _viewModel.SetMarkerPosition(markerIndex, xValue, yValue, info);
            }

            public void RunPeakSearch(int markerIndex)
            {
                _viewModel.RunPeakSearch(markerIndex);
            }

            public void RunLocalPeakSearch(int traceIndex, double center)
            {
            }

            public void UpdateBandwidth(int markerIndex, double ratio, GestureUndoRedoInfo info)
            {
                _viewModel.UpdateMarkerBandwidth(markerIndex, ratio, info);
            }

            /// <summary>
            /// Leaving preview mode first stops the timer and clears the preview ranges, then the
            /// final range is committed.
            /// </summary>
            public void UpdateXRange(double xStart, double xStop, GestureUndoRedoInfo info)
            {
                _viewModel.IsPreviewMode = false;
                _viewModel.UpdateXRange(xStart, xStop, info);
            }

            public virtual void UpdateYRange(double yStart, double yStop, GestureUndoRedoInfo info)
            {
                _viewModel.IsPreviewMode = false;
                _viewModel.UpdateYRange(yStart, yStop, info);
            }

            /// <summary>
            /// Entering preview mode starts the timer that periodically commits the previewed Y
            /// range; the X preview only changes what is drawn.
            /// </summary>
            public void PreviewXRange(double xStart, double xStop, GestureUndoRedoInfo info)
            {
                _viewModel.IsPreviewMode = true;
                _viewModel.PreviewXRange = new GesturePreviewRange(xStart, xStop, info);
            }

            public void PreviewYRange(double yStart, double yStop, GestureUndoRedoInfo info)
            {
                _viewModel.IsPreviewMode = true;
                _viewModel.PreviewYRange = new GesturePreviewRange(yStart, yStop, info);
            }

            public IEnumerable<int> GetTraceIndexesIn(ValueRange range)
            {
                return _viewModel.GetTraceIndexesIn(range);
            }

            public void SetMarkerContext()
            {
                _viewModel.ContextMenuViewModel.ResetContext();
                _viewModel.ContextMenuViewModel.IsInMarkerContext = true;
            }

            public void SetTraceContext()
            {
                _viewModel.ContextMenuViewModel.ResetContext();
                _viewModel.ContextMenuViewModel.IsInTraceContext = true;
            }

            public void SetYAxisContext()
            {
                _viewModel.ContextMenuViewModel.ResetContext();
                _viewModel.ContextMenuViewModel.IsInYAxisContext = true;
            }

            public void SetGridContext()
            {
                _viewModel.ContextMenuViewModel.ResetContext();
                _viewModel.ContextMenuViewModel.IsInGridContext = true;
            }

            public void SetZoomRectangle(Rect rect)
            {
                _viewModel.ZoomRectangle = rect;
            }

            /// <summary>
            /// Applies both ranges directly, with no undo transaction and without changing preview
            /// mode.
            /// </summary>
            public void SetRange(ValueRange range)
            {
                _viewModel.UpdateXRange(range.XMin, range.XMax, null);
                _viewModel.UpdateYRange(range.YMin, range.YMax, null);
            }

            public bool ZoomingMode
            {
                get { return _viewModel.ZoomingMode.Value; }
                set { _viewModel.ZoomingMode.Value = value; }
            }

            public bool HideZoomRectOnGestureFinish
            {
                get { return _viewModel.HideZoomRectOnGestureFinish.Value; }
                set { _viewModel.HideZoomRectOnGestureFinish.Value = value; }
            }

            public double GetDisplayTraceYPosition()
            {
                return _viewModel.GetDisplayTraceYPosition();
            }

            public void IncrementPosition(double sizeOfIncrement)
            {
                _viewModel.IncrementPosition(sizeOfIncrement);
            }

            public void DecrementPosition(double sizeOfDecrement)
            {
                _viewModel.DecrementPosition(sizeOfDecrement);
            }

            public virtual void SetMapVerticalPosition(double deltaPosition)
            {
                _viewModel.SetMapVerticalPosition(deltaPosition);
            }

            public virtual void SetMapHorizontalPosition(double deltaPosition)
            {
                _viewModel.SetMapHorizontalPosition(deltaPosition);
            }

            /// <summary>
            /// Resets the context menu flags before selecting the map context, so only one context
            /// is active at a time.
            /// </summary>
            public virtual void SetMapContext(double xPosition, double yPosition)
            {
                _viewModel.ContextMenuViewModel.ResetContext();
                _viewModel.ContextMenuViewModel.IsInMapContext = true;
                _viewModel.SetMapContext(xPosition, yPosition);
            }

            public virtual void SetMarkerPosition(int markerIndex)
            {
                _viewModel.SetMarkerPosition(markerIndex);
            }
        }

        /// <summary>
        /// Pinch ratios from successive gesture events are multiplied together until the worker
        /// takes them; for example 1.1 followed by 1.2 leaves 1.32 pending. Only the latest marker
        /// index is kept.
        /// </summary>
        protected virtual void UpdateMarkerBandwidth(int markerIndex, double ratio, GestureUndoRedoInfo info)
        {
            lock (_markerGestureSyncRoot)
            {
                _markerGestureIndex = markerIndex;
                if (_markerGestureRatio.HasValue)
                    _markerGestureRatio *= ratio;
                else
                    _markerGestureRatio = ratio;

                // A single worker is started per burst; later calls only update the pending values
                // it will pick up.
                if (!_isRunningBackgroundMarkerUpdate)
                {
                    ThreadPool.QueueUserWorkItem(state => UpdateMarkerBandwidthPeriodic(info));
                    _isRunningBackgroundMarkerUpdate = true;
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread, repeatedly taking the pending index and ratio and widening or
        /// narrowing that marker's span around its center, until an iteration finds nothing
        /// pending.
        /// </summary>
        private void UpdateMarkerBandwidthPeriodic(GestureUndoRedoInfo info)
        {
            int i = 0;
            while (true)
            {
                int markerIndex;
                double ratio;
                lock (_markerGestureSyncRoot)
                {
                    // Clearing the running flag inside the lock ensures that a call arriving after
                    // this point queues a new worker instead of leaving its values unread.
                    if (!_markerGestureIndex.HasValue || !_markerGestureRatio.HasValue)
                    {
                        _isRunningBackgroundMarkerUpdate = false;
                        break;
                    }

                    markerIndex = _markerGestureIndex.Value;
                    ratio = _markerGestureRatio.Value;
                    _markerGestureIndex = null;
                    _markerGestureRatio = null;
                }

                var left = MarkerAdapter.GetLeftWidth(markerIndex);
                var right = MarkerAdapter.GetRightWidth(markerIndex);
                // Scales the span about its center: left 10 and right 20 with ratio 1.32 give
                // center 15, width 13.2, and new edges 8.4 and 21.6.
                var center = (left + right) / 2;
                var widthSize = right - left;

                var nextWidth = widthSize * ratio;
                var nextLeft = center - nextWidth / 2;
                var nextRight = center + nextWidth / 2;

                // Uses the undo information of the call that started this worker for every
                // iteration in the burst.
                TryTransactChange(info, () =>
                {
                    MarkerAdapter.SetLeftWidth(markerIndex, nextLeft);
                    MarkerAdapter.SetRightWidth(markerIndex, nextRight);
                });

                // The 30 ms pause lets more gesture events accumulate into one pending ratio
                // before the next update.
                Thread.Sleep(30);
                i++;
            }
        }

        /// <summary>
        /// Without an undo manager or undo information the change is applied directly; otherwise it
        /// is recorded under the gesture's item name and label.
        /// </summary>
        protected void TryTransactChange(GestureUndoRedoInfo info, Action changeAction)
        {
            if (UndoRedoManager == null || info == null)
                changeAction();
            else
                UndoRedoManager.TransactChange(info.ItemName, info.LabelFunc, changeAction);
        }

        #endregion

        #region Helper

        /// <summary>
        /// Both range updates go through TryTransactChange so gesture and non-gesture callers share
        /// one path.
        /// </summary>
        protected void UpdateXRange(double xStart, double xStop, GestureUndoRedoInfo undoRedoInfo)
        {
            TryTransactChange(undoRedoInfo, () => UpdateXRangeOverride(xStart, xStop));
        }

        protected void UpdateYRange(double yStart, double yStop, GestureUndoRedoInfo undoRedoInfo)
        {
            TryTransactChange(undoRedoInfo, () => UpdateYRangeOverride(yStart, yStop) );
        }

        /// <summary>
        /// Derives scale per division from the span and then places the reference level so the
        /// requested stop becomes the axis top.
        /// </summary>
        protected virtual void UpdateYRangeOverride(double yStart, double yStop)
        {
            // The span is divided by the constant 10, not by GetNumberOfYAxisDivisions.
            var scalePerDiv = (yStop - yStart)/NUMBER_OF_Y_DIVISIONS;
            var oldScalePerDiv = ScalePerDivision.Value;
            // Scale is written only for a relative change above 0.1%, for example from 10 to
            // 10.005 is skipped; if the new scale exceeds the parameter maximum the method returns
            // without touching the reference level.
            if (Math.Abs(oldScalePerDiv - scalePerDiv) / oldScalePerDiv > 1e-3)
            {
                ScalePerDivision.Value = scalePerDiv;
                if (scalePerDiv > ScalePerDivision.Parameter.MaxValue)
                    return; // Reference level can not be set
            }

            // Example with position Top and 10 divisions: yStart -100 and yStop 0 give scale 10,
            // offset 100, and reference level -100.
            ReferenceLevel.Value = yStop - GetYAxisMaxOffset(scalePerDiv, _yRefPositionData, GetNumberOfYAxisDivisions());
        }

        /// <summary>
        /// Returns the index of each trace whose samples inside the X span either lie strictly
        /// inside the Y span or jump across it between two neighbouring samples. Traces that are
        /// null or have no Y buffer are skipped.
        /// </summary>
        protected virtual IEnumerable<int> GetTraceIndexesIn(ValueRange range)
        {
            var selectedTraceIndexes = new List<int>();
            for (var traceIndex = 0; traceIndex < Traces.Count; traceIndex++)
            {
                var displayTrace = Traces[traceIndex];
                if (displayTrace == null || displayTrace.BufferArrayY == null)
                    continue;

                var xMin = GetXAxisMin();
                var xRange = GetXAxisMax() - GetXAxisMin();

                // Maps range X to sample positions by proportion: axis 0 to 100, 1001 valid points
                // and range 25 to 50 give start floor(250.25)=250 and end ceil(500.5)=501.
                var startPoint = (int)Math.Floor((range.XMin - xMin) / xRange * displayTrace.ValidNumberOfPoints);
                var endPoint = (int)Math.Ceiling((range.XMax - xMin) / xRange * displayTrace.ValidNumberOfPoints);
                // The buffer offset shifts positions into the buffer, then the indexes are clamped
                // to its bounds so an out-of-view range reads no invalid element.
                var startIndex = Math.Max(startPoint + displayTrace.BufferInnerOffset, 0);
                var endIndex = Math.Min(endPoint + displayTrace.BufferInnerOffset, displayTrace.BufferArrayY.Count - 1);
                double? last = null;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    var value = Convert.ToDouble(displayTrace.BufferArrayY[i]);

                    // Is inside range?
                    var inside = range.YMin < value && value < range.YMax;

                    // Between this point and last point, does the trace pass through range?
                    bool linear = last.HasValue &&
                                  ((last < range.YMin && range.YMax < value) ||
                                   (value < range.YMin && range.YMax < last));

                    // The crossing test also catches steep segments that skip over the Y span, for
                    // example neighbours below YMin and above YMax; the first hit ends the scan
                    // for that trace.
                    if (inside || linear)
                    {
                        selectedTraceIndexes.Add(traceIndex);
                        break;
                    }

                    // Holds the previous sample for the crossing test on the next iteration.
                    last = value;
                }
            }

            return selectedTraceIndexes;
        }

        /// <summary>
        /// Runs the named instrument action with the selected marker's 1-based number as its
        /// argument.
        /// </summary>
        protected void ExecuteMarkerAction(string actionName)
        {
            var selectedMarker = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker).Value;
            var action = Data.SafeGet<ImmediateAction>(actionName);
            action.CallbackDelegate.DynamicInvoke(selectedMarker);
        }

        #endregion

        #region Preview Timer

        /// <summary>
        /// The timer first fires once at start-up, with no periodic repeat; later IsPreviewMode
        /// switches it between running and stopped. Exceptions from the callback are logged so they
        /// do not escape on the timer thread.
        /// </summary>
        private void InitializePreviewTimer()
        {
            _previewTimer = new Timer(state =>
            {
                try
                {
                    // If a previous tick still holds the lock, this tick is dropped.
                    if (Monitor.TryEnter(_previewSyncRoot))
                    {
                        try
                        {
                            ReportInterimGestureResult();
                        }
                        finally
                        {
                            Monitor.Exit(_previewSyncRoot);
                        }
                    }
                }
                catch (Exception x)
                {
                    MessageLogger.Instance.PublishException(x);
                }
            });
            // Fires once immediately; with the base ReportInterimGestureResult this does nothing
            // since no preview range exists yet.
            _previewTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Commits the previewed Y range with its undo information; reads the property once so a
        /// concurrent clear cannot leave a null between check and use.
        /// </summary>
        protected virtual void ReportInterimGestureResult()
        {
            var yRange = PreviewYRange;
            if (yRange != null)
                UpdateYRange(yRange.Start, yRange.Stop, yRange.GestureUndoRedoInfo);
        }

        /// <summary>
        /// Setting the same value again has no effect; a change either starts the timer with the
        /// configured delay and period or stops it, then runs the matching hook.
        /// </summary>
        protected bool IsPreviewMode
        {
            get { return _isPreviewMode; }
            set
            {
                if (_isPreviewMode != value)
                {
                    _isPreviewMode = value;
                    if (_isPreviewMode)
                    {
                        _previewTimer.Change(_previewTimerDelay, _previewTimerPeriod);
                        OnEnteringPreviewMode();
                    }
                    else
                    {
                        _previewTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        OnExisitingPreviewMode();
                    }
                }
            }
        }

        /// <summary>
        /// Publishes the preview state through the IsGestureInPreview parameter, which must exist
        /// in the data.
        /// </summary>
        protected virtual void OnEnteringPreviewMode()
        {
            Data.SafeGet<IBooleanParameter>("IsGestureInPreview").Value = true;
        }

        /// <summary>
        /// Clearing both preview ranges makes UpdateGraphProperties return to the committed axis
        /// limits.
        /// </summary>
        protected virtual void OnExisitingPreviewMode()
        {
            Data.SafeGet<IBooleanParameter>("IsGestureInPreview").Value = false;
            PreviewXRange = null;
            PreviewYRange = null;
        }

        #endregion

        #region ZoomRectangle

        /// <summary>
        /// Setting here marks LastSet true, so the width getter reports the real width.
        /// </summary>
        protected Rect ZoomRectangle
        {
            get { return _zoomRectangle; }
            set
            {
                if (_zoomRectangle != value || ForceUpdateRectangle)
                {
                    _zoomRectangle = value;
                    LastSet = true;

                    NotifyOfPropertyChange(() => ZoomRectangleLeft);
                    NotifyOfPropertyChange(() => ZoomRectangleTop);
                    NotifyOfPropertyChange(() => ZoomRectangleWidth);
                    NotifyOfPropertyChange(() => ZoomRectangleHeight);

                    ForceUpdateRectangle = false;
                }
            }
        }

        /// <summary>
        /// Write-only setter that marks LastSet false, so the width getter reports Left and passes
        /// Right instead of the width.
        /// </summary>
        protected Rect ZoomRectangleRange
        {
            set
            {
                if (_zoomRectangle != value || ForceUpdateRectangle)
                {
                    LastSet = false;
                    _zoomRectangle = value;

                    NotifyOfPropertyChange(() => ZoomRectangleLeft);
                    NotifyOfPropertyChange(() => ZoomRectangleTop);
                    NotifyOfPropertyChange(() => ZoomRectangleWidth);
                    NotifyOfPropertyChange(() => ZoomRectangleHeight);

                    ForceUpdateRectangle = false;
                }
            }
        }

        public WaterfallRectValue ZoomRectangleLeft
        {
            get { return new WaterfallRectValue(_zoomRectangle.Left, LastSet); }
        }

        public WaterfallRectValue ZoomRectangleTop
        {
            get { return new WaterfallRectValue(_zoomRectangle.Top, LastSet); }
        }

        /// <summary>
        /// With LastSet true this carries the rectangle width; otherwise it carries Left, and Right
        /// is passed in both cases.
        /// </summary>
        public WaterfallRectValue ZoomRectangleWidth
        {
            get
            {
                return new WaterfallRectValue(LastSet ? _zoomRectangle.Width : _zoomRectangle.Left, LastSet,
                                              _zoomRectangle.Right);
            }
        }

        public WaterfallRectValue ZoomRectangleHeight
        {
            get { return new WaterfallRectValue(_zoomRectangle.Height, LastSet); }
        }

        public double ZoomRectangleStrokeThickness
        {
            get { return _zoomRectStrokeThickness; }
            set
            {
                if (_zoomRectStrokeThickness != value)
                {
                    _zoomRectStrokeThickness = value;
                    NotifyOfPropertyChange(() => ZoomRectangleStrokeThickness);
                }
            }
        }

        public double ZoomRectangleOpacity
        {
            get { return _zoomRectangleOpacity; }
            set
            {
                if (_zoomRectangleOpacity != value)
                {
                    _zoomRectangleOpacity = value;
                    NotifyOfPropertyChange(() => ZoomRectangleOpacity);
                }
            }
        }

        /// <summary>
        /// Always notifies, even when the value is unchanged.
        /// </summary>
        public bool ZoomRectangleVisiblity
        {
            get { return _zoomRectangleVisiblity; }
            set
            {
                _zoomRectangleVisiblity = value;
                NotifyOfPropertyChange(() => ZoomRectangleVisiblity);
            }
        }

        #endregion

        #region Reference Level Offset

        /// <summary>
        /// This method will add frequency offset to the given value
        /// if frequency offset is not zero.
        /// </summary>
        public double AddFrequencyOffset(double value)
        {
            // Adds the current offset value, so a zero offset leaves the input unchanged;
            // RemoveFreqOffset below subtracts the same value.
            if (FrequencyOffset != null)
                return value + FrequencyOffset.Value;
            else
                return value;
        }

        /// <summary>
        /// This method will remove frequency offset to the given value
        /// if frequency offset is not zero.
        /// </summary>
        protected double RemoveFreqOffset(double value)
        {
            if (FrequencyOffset != null)
                return value - FrequencyOffset.Value;
            else
                return value;
        }

        /// <summary>
        /// Adds the current reference level value when the ReferenceLevel entry resolves to
        /// non-null.
        /// </summary>
        public double AddReferenceLevel(double value)
        {
            if (ReferenceLevel != null)
                return value + ReferenceLevel.Value;
            else
                return value;
        }

        #endregion

        /// <summary>
        /// Appends numTraces new traces with indexes starting at 0 and prepares their resources;
        /// existing entries in Traces are kept.
        /// </summary>
        protected virtual void PrepareTraces(int numTraces)
        {
            AssertUtil.DebugAssert("Traces cannot be null", Traces != null);

            for (int index = 0; index < numTraces; index++)
            {
                var trace = new DisplayTrace(index);
                trace.PrepareResources();
                Traces.Add(trace);
            }
        }

        /// <summary>
        /// Releases resources of non-null traces while leaving the list entries in place; called
        /// from Dispose.
        /// </summary>
        protected virtual void ReleaseTraces()
        {
            if (Traces == null)
                return;

            foreach (DisplayTrace trace in Traces)
            {
                if (trace != null)
                    trace.ReleaseResources();
            }
        }
    }
}
