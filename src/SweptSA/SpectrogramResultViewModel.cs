/*
 * Drives a waterfall (spectrogram) result window for one of four stored gram types, either swept
 * or real-time, on top of the spectrum trace result view model. The constructor picks the gram
 * whose zoom parameters this window writes and sets the trace count. It also installs a marker
 * adapter whose trace-number mapping depends on whether the gram is power-versus-time. Initialize
 * then registers parameter values and context menu items. The first activation wraps the view's
 * draw engine in a GpsaSpectCtl adapter and creates the SpectrogramResultData that colors, draws
 * and converts between times, Z indices and screen positions. For the two real-time grams, the
 * window listens to the stored gram's zoom parameters and turns them into a zoom rectangle;
 * handlers attached in Activated are detached in Deactivated, and Dispose releases the result data
 * and adapter.
 */
using Xsa.Presentation.DrawEngineBase;
using System;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;

using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Agilent.SA.GPSA;
using Xsa.Presentation.BaseColor;
using Agilent.SA.Measurements;
using Agilent.SA.Graph;
using Agilent.SA.Utils;
using System.Windows;
using DataObject = Keysight.SA.Data.DataObject;
using MarkerMode = Agilent.SA.Types.MarkerMode;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(Xsa.Presentation.SweptSA.SpectrogramResultViewModelView))]
    public class SpectrogramResultViewModel : SpectrumTraceResultViewModel
    {
        /// <summary>
        /// Adapter around the view's GTC draw engine. It is created on the first activation,
        /// re-pointed at each later view's engine, and disposed in Dispose.
        /// </summary>
        protected GpsaSpectCtl _gtcAdapter;
        /// <summary>
        /// Drawing and conversion object for the gram, created once on the first activation and
        /// null until then. SetMapVerticalPosition, SetMapHorizontalPosition, UpdateYRangeOverride
        /// and SetMarkerPositionOverride use it without a null check, so they need an earlier
        /// activation.
        /// </summary>
        protected Agilent.SA.GPSA.SpectrogramResultData _spectrogramResultData;
        /// <summary>
        /// Set in Activated and cleared in Deactivated; AdjustMarkerVisibility does nothing while
        /// it is null.
        /// </summary>
        protected SpectrogramResultViewModelView _spectrogramView;
        /// <summary>
        /// Left slider taken from the view; on the first activation its range is set from the
        /// result data's TraceMarkerMin and TraceMarkerMax.
        /// </summary>
        protected VerticalPositionSlider _leftSlider;
        /// <summary>
        /// Optional synchronized display, which may be null; when present it receives this model's
        /// PaletteChanged events.
        /// </summary>
        protected ISynchronizedSADisplay _synchDisplay;
        /// <summary>
        /// Number of result traces set by SetTraceConfig; the non-power-versus-time trace number
        /// converter accepts 1 through this value.
        /// </summary>
        protected int _numOfResultTraces;
        protected DrawEngineBase.GTCDrawEngineWpf _gtcEngine;

        /// <summary>
        /// Last map X value passed to SetMapContext.
        /// </summary>
        protected double _xMapInputPosition = 0;

        /// <summary>
        /// Last map Y position passed to SetMapContext.
        /// </summary>
        protected double _yMapInputPosition = 0;


        /// <summary>
        /// Windows whose ActualHeight is below this value hide the marker readouts (see
        /// AdjustMarkerVisibility).
        /// </summary>
        protected const int _minimumWindowHeight = 400;

        #region GPSA Zooming
        protected StoredGramType _gramType;
        /// <summary>
        /// Gram whose zoom parameters this window reads and writes; its integer value indexes the
        /// Gram* parameter arrays. It differs from _gramType only for the two real-time grams, and
        /// that difference switches on the zoom listening code.
        /// </summary>
        protected StoredGramType _zoomAdjustGram;
        
        /// <summary>
        /// Zoom edges of the stored gram, read to place the zoom rectangle. These are fetched in
        /// Initialize only when the two gram types differ and stay null otherwise.
        /// </summary>
        protected IDoubleParameter _zoomLeftListenUi;
        protected IDoubleParameter _zoomRightListenUi;
        protected IDoubleParameter _zoomTopListenUi;
        protected IDoubleParameter _zoomBottomListenUi;
        protected IDoubleParameter _zoomLeftUi;
        protected IDoubleParameter _zoomRightUi;
        protected IDoubleParameter _zoomTopUi;
        protected IDoubleParameter _zoomBottomUi;
        /// <summary>
        /// Zoom on/off flag of the stored gram, fetched under the same condition as the listen
        /// parameters.
        /// </summary>
        private IBooleanParameter _zoomState;

        /// <summary>
        /// Changing this later redirects the array index used by UpdateXRangeOverride,
        /// UpdateYRangeOverride and UpdateZoomRectangle. The listened parameters stay those fetched
        /// in Initialize, and the Activated/Deactivated subscriptions depend on it matching
        /// _gramType.
        /// </summary>
        public StoredGramType ModifyZoom
        {
            get
            {
                return _zoomAdjustGram;
            }
            set
            {
                _zoomAdjustGram = value;
            }
        }
        #endregion

        /// <summary>
        /// When true, Initialize adds the real-time measurement setup item to the context menu.
        /// </summary>
        protected bool _realTime = true;

        public delegate void ColorArrayEventHandler(Color[] userPalette);
        /// <summary>
        /// Raised when the result data reports a new palette; the synchronized display's left color
        /// bar subscribes to it.
        /// </summary>
        public event ColorArrayEventHandler PaletteChanged;

        public SpectrogramResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, ISynchronizedSADisplay synchDisplay, StoredGramType gramType, bool realTime = true)
            : base(viewData, info, parent, viewLocator, serviceContext)
        {
            _synchDisplay = synchDisplay;
            _gramType = gramType;
            _realTime = realTime;

            // Real-time grams adjust the zoom of their stored counterpart; for example,
            // StoredGramRtTrace maps to StoredGramTrace, and every other gram maps to itself.
            switch (_gramType)
            {
                case StoredGramType.StoredGramRtTrace:
                    _zoomAdjustGram = StoredGramType.StoredGramTrace;
                    break;
                case StoredGramType.StoredGramRtPvTime:
                    _zoomAdjustGram = StoredGramType.StoredGramPvTime;
                    break;
                default:
                    _zoomAdjustGram = _gramType;
                    break;
            }

            // The display trace count for this gram, plus one, becomes the trace count; for
            // example, a stored value of 3 gives 4, so the converter accepts traces 1 to 4.
            IIntParameterArray traceNumberDisplayTraces = Data.SafeGet<IIntParameterArray>("TraceNumberDisplayTraces");
            SetTraceConfig(traceNumberDisplayTraces[(int)_gramType].Value + 1);

            MarkerAdapter = new GpsaMarkerAdapter(viewData, null);
            if (_gramType == StoredGramType.StoredGramPvTime || _gramType == StoredGramType.StoredGramRtPvTime)
            {
                int pvtStartIndex = 6;
                int traceCountMax = 12;
                // Power-versus-time grams accept trace numbers 7 through 12 and map them to
                // indices 0 through 5 (7 gives 0, 12 gives 5); numbers of 6 or less, or above 12,
                // give -1.
                MarkerAdapter.TraceNumberConverter = (n) => { return (pvtStartIndex >= n || n > traceCountMax) ? -1 : n - pvtStartIndex - 1; };
            }
            else
            {
                // The lambda reads _numOfResultTraces at call time, so a later SetTraceConfig
                // changes the accepted range; for example, with 4 traces, 4 maps to 3 and 5 maps
                // to -1.
                MarkerAdapter.TraceNumberConverter = (n) => { return (n > 0 && n <= _numOfResultTraces) ? n - 1 : -1; };
            }
            MarkerAdapter.IsMarkerZ = true;            
            
            // Only the exact type initializes here, so a derived class must call Initialize itself
            // once its own constructor has set up its state.
            if (this.GetType() == typeof(SpectrogramResultViewModel))
            {
                Initialize(info);
            }
        }

        /// <summary>
        /// Virtual and called from the base constructor, so an override runs before the derived
        /// constructor's body.
        /// </summary>
        protected virtual void SetTraceConfig(int numOfResultTraces)
        {
            _numOfResultTraces = numOfResultTraces;
        }

        /// <summary>
        /// Must run once after construction. It registers the displayed values and every context
        /// menu item, and for real-time grams it fetches the zoom parameters that Activated later
        /// subscribes to.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            ResultNumber = SelectResultNumber(this._gramType);
            string windowName = SelectWindowName(this._gramType);
            ResultName = windowName;
            // The title is rebuilt from the captured window name each time the label is read.
            WindowTitle.LabelFunc = () =>
                {
                    return this.GetWindowTitle(windowName);
                };

            Name.Value = ResultName;

            IIntParameterArray traceNumberDisplayTraces = Data.SafeGet<IIntParameterArray>("TraceNumberDisplayTraces");
            // Unlike the constructor, the stored value is used unchanged as the index into the
            // trace parameter arrays.
            int traceNumber = traceNumberDisplayTraces[(int)_gramType].Value;

            NumericParamValue markerValue;
            NumericParamValue markerTimeValue;
            NumericParamValue displayTraceValue;
            NumericParamValue dipslayTraceMinValue;
            NumericParamValue displayTraceMaxValue;

            markerValue = new NumericParamValue(Data.SafeGet<IIntParameterArray>("TraceMarkers"), traceNumber, "TraceMarkers", retrieveBaseMetadata: true);
            markerValue.LabelFunc = () => { return SoftpanelResources.Methods.TraceMarker(); };
            AddValue(markerValue);

            markerTimeValue = new NumericParamValue(Data.SafeGet<ITimeParameterArray>("TraceMarkerTimeUIs"), traceNumber, "TraceMarkerTimeUIs", retrieveBaseMetadata: true);
            markerTimeValue.LabelFunc = () => { return SoftpanelResources.Methods.TraceMarkerTimeUI(); };
            // Marker time is shown with four decimals and a seconds suffix.
            markerTimeValue.FormatString = "{0:F4}s";
            markerTimeValue.Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            AddValue(markerTimeValue);

            // Display trace values are shown as whole numbers.
            displayTraceValue = new NumericParamValue(Data.SafeGet<IDoubleParameterArray>("DisplayTrace"), traceNumber, "DisplayTrace", retrieveBaseMetadata: true)
            {
                FormatString = "{0:F0}",
            };
            AddValue(displayTraceValue);

            dipslayTraceMinValue = new NumericParamValue(Data.SafeGet<IDoubleParameterArray>("DisplayTraceMin"), traceNumber, "DisplayTraceMin", retrieveBaseMetadata: true)
            {
                FormatString = "{0:F0}",
            };
            AddValue(dipslayTraceMinValue);

            displayTraceMaxValue = new NumericParamValue(Data.SafeGet<IDoubleParameterArray>("DisplayTraceMax"), traceNumber, "DisplayTraceMax", retrieveBaseMetadata: true)
            {
                FormatString = "{0:F0}",
            };
            AddValue(displayTraceMaxValue);

            // Marker screen positions are supplied from outside; SynchronizeDisplayMarkers copies
            // them from the GTC adapter on each active refresh.
            for (int i = 0; i < Markers.Count; i++)
            {
                Markers[i].DisplayPositionExternal = true;
            }

            IEnumParameterArray mode = Data.SafeGet<IEnumParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            NumericParamValue markerNumberValue = new NumericParamValue(selectedMarkerParameter, null, retrieveBaseMetadata: true);

            // Starts on mode element 0, but the modifier re-points ActiveIndex whenever the
            // selected marker parameter changes. The 1-based marker number becomes a 0-based
            // index, so marker 3 selects element 2.
            EnumParamValue markerModeValue = new EnumParamValue(mode, 0, typeof(MarkerMode))
            {
                Modifier = new ValueModifier<ParamValue>(
                    (ParamValue paramValue) =>
                    {
                        paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                    },
                    selectedMarkerParameter)
            };
            AddValue(markerModeValue);
            AddValue(markerNumberValue);

            // One value per marker mode element, used by the marker number menu to show each
            // marker's mode.
            EnumParamValue[] modeValues = new EnumParamValue[mode.Size];
            for (int i = 0; i < mode.Size; i++)
            {
                modeValues[i] = new EnumParamValue(mode[i]);
                AddValue(modeValues[i]);
            }

            ContextMenuViewModel.RegisterMarkerNumber(modeValues, MarkerMode.Actual, MarkerMode.Off, markerNumberValue, MapGestureCallback);

            ContextMenuViewModel.RegisterMapPeakSearchItem(() => { return SoftpanelResources.Methods.PeakSearch(); }, () => { ExecutePeakSearch("PeakSearchAction"); });
            ContextMenuViewModel.RegisterMapPeakSearchItem(() => { return SoftpanelResources.Methods.PeakSearchAll(); }, () => { ExecutePeakSearch("PeakSearchAllAction"); });

            #region GPSA Zooming

            // Real-time grams only: the zoom rectangle stays visible after a gesture, is drawn
            // with a thin stroke, and tracks the stored gram's zoom parameters at its array index.
            if (_gramType != _zoomAdjustGram)
            {
                int gramOffset = (int)_zoomAdjustGram;
                HideZoomRectOnGestureFinish.Value = false;
                ZoomRectangleStrokeThickness = 1.0;

                // Initialize some of the zoom vars here
                _zoomState = Data.SafeGet<IBooleanParameterArray>("GramZoomState")[gramOffset];
                _zoomLeftListenUi = Data.SafeGet<IDoubleParameterArray>("GramZoomLeftUi")[gramOffset];
                _zoomRightListenUi = Data.SafeGet<IDoubleParameterArray>("GramZoomRightUi")[gramOffset];
                _zoomBottomListenUi = Data.SafeGet<IDoubleParameterArray>("GramZoomBottomUi")[gramOffset];
                _zoomTopListenUi = Data.SafeGet<IDoubleParameterArray>("GramZoomTopUi")[gramOffset];

            }
            #endregion

            // The first delegate enters zooming mode. The second is true in continuous mode only
            // while pausing, and otherwise once averaging is done or while pausing; for example,
            // single mode at average 5 of 10 without pausing gives false.
            ContextMenuViewModel.RegisterZoomingModeItem(
                                    delegate
                                    {
                                        ZoomingMode.Value = true;
                                    },
                                    delegate
                                    {
                                        bool isContinuous = Measurement.DataDictionary.SafeGet<IBooleanParameter>("Continuous Mode").Value;
                                        int currentAverageCount = Measurement.DataDictionary.SafeGet<IIntParameter>("Average Counter").Value;
                                        int maxAverageCount = Measurement.DataDictionary.SafeGet<IIntParameter>("Average Number").Value;
                                        bool isPausing = Measurement.DataDictionary.SafeGet<IBooleanParameter>("m_isPausing").Value;

                                        return isContinuous ? isPausing: currentAverageCount >= maxAverageCount || isPausing;
                                    });


             // Zoom out clears the result data's zoom flag and leaves zooming mode; its condition
             // reads IsZoomed, which needs the result data from an earlier activation.
             ContextMenuViewModel.RegisterZoomOutItem(
                                    delegate
                                    {
                                        _spectrogramResultData.IsZoomed = false;
                                        ZoomingMode.Value = false;

                                    },
                                    delegate
                                    {
                                        return _spectrogramResultData.IsZoomed;
                                    });

            ContextMenuViewModel.RegisterMarkerPropertiesItem();

            // All four mode items act on markerModeValue, whose active element follows the
            // selected marker.
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return MarkerMode.Actual.GetGuiName(); }, markerModeValue, MarkerMode.Actual);
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return MarkerMode.DisplayTrace.GetGuiName(); }, markerModeValue, MarkerMode.DisplayTrace);
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return MarkerMode.MaxTrace.GetGuiName(); }, markerModeValue, MarkerMode.MaxTrace);
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return MarkerMode.Off.GetGuiName(); }, markerModeValue, MarkerMode.Off);

            // Each action runs through ExecutePeakSearch, so it receives the marker selected at
            // click time.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => { return SoftpanelResources.Methods.MoveMarkerToDisplayTrace(); }, () => { ExecutePeakSearch("MoveMarkerToDisplayTraceAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => { return SoftpanelResources.Methods.MoveDisplayTraceToMarker(); }, () => { ExecutePeakSearch("MoveDisplayTraceToMarkerAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => { return SoftpanelResources.Methods.PeakSearch(); }, () => { ExecutePeakSearch("PeakSearchAction"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => { return SoftpanelResources.Methods.PeakSearchAll(); }, () => { ExecutePeakSearch("PeakSearchAllAction"); });

            if (_realTime)
            {
                ContextMenuViewModel.RegisterMeasSetupItem<RtsaMeasSetupHardkeyPanelViewModel>();
            }

            // Builds the menu from the registrations above, so every item must be registered
            // before this call.
            ContextMenuViewModel.CreateItems();
        }

        public NumericParamValue TraceMarker
        {
            get
            {
                return (NumericParamValue)Values["TraceMarker"];
            }
        }

        public NumericParamValue TraceMarkerTimeUI
        {
            get
            {
                return (NumericParamValue)Values["TraceMarkerTimeUI"];
            }
        }

        public StoredGramType GramType
        {
            get
            {
                return _gramType;
            }
        }

        /// <summary>
        /// Reads the selected marker number at call time and passes it as the only argument to the
        /// named action's callback through DynamicInvoke, so that callback must take one
        /// int-compatible parameter.
        /// </summary>
        private void ExecutePeakSearch(string actionName)
        {
            int marker = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker).Value;
            ImmediateAction action = Data.SafeGet<Keysight.SA.Data.ImmediateAction>(actionName);
            action.CallbackDelegate.DynamicInvoke(marker);
        }

        #region View Support

        /// <summary>
        /// Colors are updated under the data lock even when inactive. The base refresh and drawing
        /// run only when active, and marker positions are synchronized after the lock is released.
        /// </summary>
        protected override void Refresh()
        {

            lock (DataObject.SyncRoot)
            {
                if (_spectrogramResultData != null)
                {
                    _spectrogramResultData.UpdateAndChangeColors();
                }
            }

            if (IsActive)
            {
                lock (DataObject.SyncRoot)
                {
                    base.Refresh();

                    if (_spectrogramResultData != null)
                    {
                        _spectrogramResultData.DrawResults();
                    }
                }
                SynchronizeDisplayMarkers();
            }
        }

        public override void Activate(ViewModelActivationInfo info = null)
        {
            base.Activate(info);
        }

        /// <summary>
        /// Order matters: view references, then adapter, then result data, then slider and
        /// visibility, before connecting events and activating the result data.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);

            _spectrogramView = (SpectrogramResultViewModelView)view;
            _gtcEngine = (Xsa.Presentation.DrawEngineBase.GTCDrawEngineWpf)((SpectrogramResultViewModelView)view).TraceControl.DrawEngine;
            _leftSlider = ((SpectrogramResultViewModelView)view)._LeftSlider;

            // The adapter survives deactivation; each activation gives it the engine of the new
            // view.
            if (_gtcAdapter == null)
            {
                _gtcAdapter = new GpsaSpectCtl(_gtcEngine);
            }
            else
            {
                _gtcAdapter.SetEngineControl(_gtcEngine);
            }
            

            // First activation only: builds the result data, subscribes to its palette changes,
            // turns playback off for real-time grams and sets the slider range.
            if (_spectrogramResultData == null)
            {
                _spectrogramResultData = new Agilent.SA.GPSA.SpectrogramResultData(Measurement, _gtcAdapter, _synchDisplay, _gramType);
                _spectrogramResultData.SetXMarginDefault(0, 0);
                _spectrogramResultData.ShowGraphMarginAnnotation = false;
                _spectrogramResultData.PaletteChanged += OnPaletteChanged;

                if (_gramType == StoredGramType.StoredGramRtPvTime
                    || _gramType == StoredGramType.StoredGramRtTrace)
                {
                    _spectrogramResultData.DoPlayback = false;
                }
                if (_synchDisplay != null)
                {
                    // The synchronized display listens to this model's event, which
                    // OnPaletteChanged forwards from the result data.
                    PaletteChanged += _synchDisplay.UpdateLeftColorBarColors;
                }
                if (_leftSlider != null)
                {
                    _leftSlider.MinSliderValue = _spectrogramResultData.TraceMarkerMin;
                    _leftSlider.MaxSliderValue = _spectrogramResultData.TraceMarkerMax;
                }
            }

            if (_leftSlider != null)
            {
                // The slider is reset to its minimum width on every activation.
                _leftSlider.Width = _leftSlider.MinWidth; 
            }

            // Applies visibility for the current height now; the HeightChanged subscription below
            // reapplies it later.
            AdjustMarkerVisibility( this, System.EventArgs.Empty );

            _spectrogramResultData.HeightChanged += AdjustMarkerVisibility;
            _spectrogramResultData.ConnectEvents();
            _spectrogramResultData.Activate();
            
             // Real-time grams redraw the zoom rectangle when zoom state, zoom edges, data height
             // or view size change, and draw it once immediately.
             if (_zoomAdjustGram != _gramType)
             {
                // Initialize listening status and event handling if necessary
                _zoomState.AfterValueChanged += OnZoomStateChanged;
                _zoomState.AfterValueChanged += UpdateZoomRectangle;
                _zoomBottomListenUi.AfterValueChanged += UpdateZoomRectangle;
                _zoomTopListenUi.AfterValueChanged += UpdateZoomRectangle;
                _zoomLeftListenUi.AfterValueChanged += UpdateZoomRectangle;
                _zoomRightListenUi.AfterValueChanged += UpdateZoomRectangle;
                _spectrogramResultData.HeightChanged += UpdateZoomRectangle;

                this.View.SizeChanged += RedrawZoomRectangleOnResize;
                RedrawZoomRectangleOnResize(this, null);
            }
        }

        /// <summary>
        /// Undoes the subscriptions made in Activated; the result data and adapter are kept for the
        /// next activation.
        /// </summary>
        protected override void Deactivated(object view)
        {
            if (_spectrogramResultData != null)
            {
                _spectrogramResultData.HeightChanged -= AdjustMarkerVisibility;
                _spectrogramResultData.DisconnectEvents();
            }
            
            if (_spectrogramView != null)
            {
                _spectrogramView = null;
            }

            if (_zoomAdjustGram != _gramType)
            {
                _zoomState.AfterValueChanged -= OnZoomStateChanged;
                _zoomState.AfterValueChanged -= UpdateZoomRectangle;
                _zoomBottomListenUi.AfterValueChanged -= UpdateZoomRectangle;
                _zoomTopListenUi.AfterValueChanged -= UpdateZoomRectangle;
                _zoomLeftListenUi.AfterValueChanged -= UpdateZoomRectangle;
                _zoomRightListenUi.AfterValueChanged -= UpdateZoomRectangle;
                _spectrogramResultData.HeightChanged -= UpdateZoomRectangle;

                this.View.SizeChanged -= RedrawZoomRectangleOnResize;
            }
            
            base.Deactivated(view);
        }

        /// <summary>
        /// The getter returns the slider width. The setter acts only when active with a slider and
        /// never goes below MinWidth; for example, 10 with MinWidth 40 sets width 40.
        /// </summary>
        public double LeftGraphMargin
        {
            get
            {
                return _leftSlider.Width;
            }

            set
            {
                double gm = value;

                if (IsActive)
                {
                    if (_leftSlider != null)
                    {
                        if (gm > _leftSlider.MinWidth)
                        {
                            _leftSlider.Width = gm;
                        }
                        else
                        {
                            _leftSlider.Width = _leftSlider.MinWidth;
                            gm = _leftSlider.MinWidth;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads 0.0 when there is no engine. Setting it rebuilds the engine Margin, keeping left,
        /// top and bottom and replacing only the right side.
        /// </summary>
        public double RightGraphMargin
        {
            get
            {
                double rightGraphMargin = 0.0;
                if (_gtcEngine != null)
                {
                    rightGraphMargin = _gtcEngine.Margin.Right;
                }
                return rightGraphMargin;
            }

            set
            {
                double rm = value;
                if (_gtcEngine != null)
                {
                    _gtcEngine.Margin = new Thickness(_gtcEngine.Margin.Left, _gtcEngine.Margin.Top, rm, _gtcEngine.Margin.Bottom);
                }
            }
        }

        /// <summary>
        /// Reads true before the result data exists; setting it before then has no effect.
        /// </summary>
        public bool DoPlayback
        {
            get
            {
                bool doPlayback = true;

                if (_spectrogramResultData != null)
                {
                    doPlayback = _spectrogramResultData.DoPlayback;
                }

                return doPlayback;
            }

            set
            {
                if (_spectrogramResultData != null)
                {
                    _spectrogramResultData.DoPlayback = value;
                }
            }
        }

        /// <summary>
        /// Relays the result data's palette to this model's PaletteChanged subscribers, if any.
        /// </summary>
        protected void OnPaletteChanged(Color[] userPalette)
        {
            if (PaletteChanged != null)
            {
                PaletteChanged(userPalette);
            }
        }

        /// <summary>
        /// Clears the zoom rectangle only when the sender is a boolean parameter whose value is
        /// false and the two gram types are equal.
        /// </summary>
        protected void OnZoomStateChanged(object sender, System.EventArgs e)
        {
            IBooleanParameter param = sender as IBooleanParameter;
            if (_gramType == _zoomAdjustGram && param != null && param.Value == false)
            {
                ZoomRectangle = Rect.Empty;
            }
        }

        /// <summary>
        /// Forces the rectangle update, because a resize changes screen positions even when the
        /// zoom parameters are unchanged.
        /// </summary>
        protected void RedrawZoomRectangleOnResize(object sender, System.EventArgs e)
        {
            ForceUpdateRectangle = true;
            UpdateZoomRectangle(sender, e);
        }

        /// <summary>
        /// Converts the zoom top and bottom times to Z indices and then to screen positions, using
        /// 0.0 for an index of -1. Callers pass bottom first and top second.
        /// </summary>
        protected void GetTopBottomRectanglePositions(out double lower, out double upper)
        {
            double top = _spectrogramResultData.GetMarkerZIndexFromTime(_zoomTopListenUi.Value);
            double bottom = _spectrogramResultData.GetMarkerZIndexFromTime(_zoomBottomListenUi.Value);

            upper = top > -1 ? _spectrogramResultData.GetPositionFromMarkerZIndex(top) : 0.0;
            lower = bottom > -1 ? _spectrogramResultData.GetPositionFromMarkerZIndex(bottom) : 0.0;
        }

        /// <summary>
        /// Converts the zoom times to Z indices, treating -1 as 0. If the top lies above DisplayTop
        /// or the bottom below DisplayBottom, it scrolls by the difference (for example, DisplayTop
        /// 50 and top 80 scroll by -30). It then builds the rectangle from the left and right
        /// values and the converted positions.
        /// </summary>
        protected void UpdateZoomRectangle(object sender, System.EventArgs e)
        {
            int offset = (int)_zoomAdjustGram;

            if (_spectrogramResultData != null)
            {
                double top = _spectrogramResultData.GetMarkerZIndexFromTime(_zoomTopListenUi.Value);
                double bottom = _spectrogramResultData.GetMarkerZIndexFromTime(_zoomBottomListenUi.Value);

                top = top == -1 ? 0 : top;
                bottom = bottom == -1 ? 0 : bottom;

                if (_spectrogramResultData.DisplayTop < top)
                {
                    SetMapVerticalPosition(_spectrogramResultData.DisplayTop - top, true, true);
                    ForceUpdateRectangle = true;
                }
                else if (bottom < _spectrogramResultData.DisplayBottom)
                {
                    SetMapVerticalPosition(_spectrogramResultData.DisplayBottom - bottom, true, true);
                    ForceUpdateRectangle = true;
                }

                top = _spectrogramResultData.GetPositionFromMarkerZIndex(top);
                bottom = _spectrogramResultData.GetPositionFromMarkerZIndex(bottom);

                Rect range = new Rect(new Point(_zoomLeftListenUi.Value, top), new Point(_zoomRightListenUi.Value, bottom));
                ZoomRectangleRange = range;
            }
        }

        /// <summary>
        /// Detaches the palette chain before disposing the result data and adapter, then nulls them
        /// so later checks see them as gone.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_synchDisplay != null)
                {
                    PaletteChanged -= _synchDisplay.UpdateLeftColorBarColors;
                }

                if (_spectrogramResultData != null)
                {
                    _spectrogramResultData.PaletteChanged -= OnPaletteChanged;
                    _spectrogramResultData.Dispose();
                }
                _spectrogramResultData = null;

                if (_gtcAdapter != null)
                {
                    _gtcAdapter.Dispose();
                    _gtcAdapter = null;
                }
            }
            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Copies each marker's pixel location from the adapter's markers into this model's
        /// markers, writing a coordinate only when it changed; the adapter must hold at least
        /// Markers.Count markers.
        /// </summary>
        protected void SynchronizeDisplayMarkers()
        {
            // Check to see if display positions have changed
            for (int i = 0; i < Markers.Count; i++)
            {
                System.Drawing.Point pt = ((DisplayBase)_gtcAdapter).Markers[i].GetLocation(_gtcAdapter.Coordinate);
                if (Markers[i].DisplayXPosition != pt.X)
                {
                    Markers[i].DisplayXPosition = pt.X;
                }
                if (Markers[i].DisplayYPosition != pt.Y)
                {
                    Markers[i].DisplayYPosition = pt.Y;
                }
            }
        }

        /// <summary>
        /// Moves the marker onto the spectrogram trace, sets X directly and converts the Y position
        /// to a Z index.
        /// </summary>
        protected override void SetMarkerPositionOverride(int markerIndex, double xValue, double yValue)
        {
            _spectrogramResultData.SetMarkerToSpectrogramTrace(markerIndex);
            MarkerAdapter.SetX(markerIndex, xValue);
            MarkerAdapter.SetZIndex(markerIndex, _spectrogramResultData.GetMarkerZIndexFromPosition( yValue, false ) );
        }


        #endregion

        #region MapView Interface Methods

        /// <summary>
        /// Returns 0.0 before the first activation.
        /// </summary>
        public override double GetDisplayTraceYPosition()
        {
            if (_spectrogramResultData == null)
                return 0.0;
            else
                return _spectrogramResultData.DisplayTracePosition;
        }

        /// <summary>
        /// Incrementing lowers TraceMarker by the rounded step. Math.Round rounds ties to even, so
        /// 2.5 moves by 2.
        /// </summary>
        public override void IncrementPosition(double sizeOfIncrement)
        {
            if (_spectrogramResultData != null)
                _spectrogramResultData.TraceMarker -= Convert.ToInt32(Math.Round(sizeOfIncrement));
        }

        /// <summary>
        /// The opposite of IncrementPosition: raises TraceMarker by the step rounded the same way.
        /// </summary>
        public override void DecrementPosition(double sizeOfDecrement)
        {
            if (_spectrogramResultData != null)
                _spectrogramResultData.TraceMarker += Convert.ToInt32(Math.Round(sizeOfDecrement));
        }

        /// <summary>
        /// Swept grams just move the data. Real-time grams also recompute the zoom rectangle and
        /// keep it on screen.
        /// </summary>
        public override void SetMapVerticalPosition(double deltaPosition)
        {
            bool isZoomVertical = (_zoomAdjustGram == _gramType);
            SetMapVerticalPosition(deltaPosition, !isZoomVertical, isZoomVertical);
        }

        private void SetMapVerticalPosition(double deltaPosition, bool listenToExternal, bool allowOffscreen)
        {
            // Moves the data reference opposite to the delta before any rectangle adjustment.
            _spectrogramResultData.MoveDataReference(-1 * deltaPosition);
            if (listenToExternal)
            {
                double top;
                double bottom;

                GetTopBottomRectanglePositions(out bottom, out top);

                // When the rectangle may not leave the screen, a negative top shifts the data down
                // by that amount (top -20 moves by 20), and a bottom past Height shifts it up; the
                // positions are then re-read.
                if (!allowOffscreen && top < 0)
                {
                    _spectrogramResultData.MoveDataReference(-top);
                    GetTopBottomRectanglePositions(out bottom, out top);
                }
                else if (!allowOffscreen && bottom > _spectrogramResultData.Height)
                {
                    _spectrogramResultData.MoveDataReference(_spectrogramResultData.Height - bottom);
                    GetTopBottomRectanglePositions(out bottom, out top);
                }

                // Keeps the current left and right edges. LastSet chooses whether the rectangle or
                // its range receives the new vertical span.
                Rect range = new Rect(new Point(_zoomRectangle.Left, top), new Point(_zoomRectangle.Right, bottom));
                ForceUpdateRectangle = true;

                if (LastSet)
                    ZoomRectangle = range;
                else
                    ZoomRectangleRange = range;
            }
        }

        public override void SetMapHorizontalPosition(double deltaPosition)
        {
            // Horizontal panning is passed to the result data unchanged.
            _spectrogramResultData.TranslateX(deltaPosition);
        }

        /// <summary>
        /// Stores the pointer position and sets the result data's focus points, which
        /// SetMarkerPosition later reads, then refreshes the marker number labels.
        /// </summary>
        public override void SetMapContext(double xValue, double yPosition)
        {
            _xMapInputPosition = xValue;
            _yMapInputPosition = yPosition;
            _spectrogramResultData.SetFocusPoints(xValue, yPosition);
            ContextMenuViewModel.UpdateMarkerNumberLabels();
        }

        /// <summary>
        /// Places the marker at the focus X value and focus Z position left by the last
        /// SetMapContext.
        /// </summary>
        protected override void SetMarkerPosition( int markerIndex )
        {
            SetMarkerPosition( markerIndex, _spectrogramResultData.GetFocusXValue(), _spectrogramResultData.GetFocusZPosition( ), null );
        }

        
        /// <summary>
        /// Skipped without a view, without an adapter, or when the selected marker's trace number
        /// is -1. Otherwise the readouts are hidden when the marker is off or the window is shorter
        /// than _minimumWindowHeight, and shown in every other case.
        /// </summary>
        protected void AdjustMarkerVisibility( object sender, System.EventArgs args )
        {
            if ( _spectrogramView != null && MarkerAdapter != null && MarkerAdapter.GetTraceNumber( SelectedMarkerIndex ) > -1 )
            {
                if ( MarkerAdapter.GetMode( SelectedMarkerIndex ) == Graph.MarkerMode.Off ||
                    _spectrogramView.ActualHeight < _minimumWindowHeight &&
                    MarkerAdapter.GetMode( SelectedMarkerIndex ) != Graph.MarkerMode.Off )
                {
                    MarkerX.Visibility = VisibilityType.Hidden;
                    MarkerY.Visibility = VisibilityType.Hidden;
                }
                else
                {
                    MarkerX.Visibility = VisibilityType.Visible;
                    MarkerY.Visibility = VisibilityType.Visible;
                }
            }
        }

        /// <summary>
        /// Setting the selected marker reapplies marker readout visibility for the new marker.
        /// </summary>
        protected override int SelectedMarkerIndex
        {
            get
            {
                return base.SelectedMarkerIndex;
            }
            set
            {
                base.SelectedMarkerIndex = value;
                AdjustMarkerVisibility( this, System.EventArgs.Empty );
            }
        }
        
        /// <summary>
        /// Maps each gram to its result number; any other value falls back to Spectrogram.
        /// </summary>
        protected int SelectResultNumber(StoredGramType gramType)
        {
            int result = (int)GpsaFunctionality.Spectrogram;
            switch (gramType)
            {
                case StoredGramType.StoredGramTrace:
                    result = (int)GpsaFunctionality.Spectrogram;
                    break;
                case StoredGramType.StoredGramRtTrace:
                    result = (int)GpsaFunctionality.SpectrogramRealTime;
                    break;
                case StoredGramType.StoredGramPvTime:
                    result = (int)GpsaFunctionality.SpectrogramPvt;
                    break;
                case StoredGramType.StoredGramRtPvTime:
                    result = (int)GpsaFunctionality.SpectrogramPvtRealtime;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Maps each gram to its window name; any other value falls back to the plain waterfall
        /// name.
        /// </summary>
        protected string SelectWindowName(StoredGramType gramType)
        {
            string result = SoftpanelResources.Waterfall;
            switch (gramType)
            {
                case StoredGramType.StoredGramTrace:
                    result = SoftpanelResources.Waterfall;
                    break;
                case StoredGramType.StoredGramRtTrace:
                    result = SoftpanelResources.WaterfallRTTrace;
                    break;
                case StoredGramType.StoredGramPvTime:
                    result = SoftpanelResources.WaterfallPvt;
                    break;
                case StoredGramType.StoredGramRtPvTime:
                    result = SoftpanelResources.WaterfallRTPVT;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes the X zoom range into the zoom gram's slot and sets its X monitor flag, only when
        /// both range arrays exist.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            IDoubleParameterArray xStartArray = (IDoubleParameterArray)Data["GramZoomLeft"];
            IDoubleParameterArray xStopArray = (IDoubleParameterArray)Data["GramZoomRight"];
            IBooleanParameterArray xMonitorArray = (IBooleanParameterArray)Data["GramZoomMonitorXUi"];
            int offset = (int)_zoomAdjustGram;
            
            if (xStartArray != null && xStopArray != null)
            {
                xStartArray[offset].Value = xStart;
                xStopArray[offset].Value = xStop;
                xMonitorArray[offset].Value = true;
            }
        }

        /// <summary>
        /// Converts each screen position to a Z index and then to a time. yStart goes into
        /// GramZoomBottom, yStop into GramZoomSlices, and the Y monitor flag is set.
        /// </summary>
        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            IDoubleParameterArray yStartArray = (IDoubleParameterArray)Data["GramZoomBottom"];
            IDoubleParameterArray yStopArray = (IDoubleParameterArray)Data["GramZoomSlices"];
            IBooleanParameterArray yMonitorArray = (IBooleanParameterArray)Data["GramZoomMonitorYUi"];
            int offset = (int)_zoomAdjustGram;

            if (yStartArray != null)
            {
                yStartArray[offset].Value = _spectrogramResultData.GetTimeFromMarkerZIndex((int)_spectrogramResultData.GetMarkerZIndexFromPosition(yStart, true));
                yStopArray[offset].Value = _spectrogramResultData.GetTimeFromMarkerZIndex((int)_spectrogramResultData.GetMarkerZIndexFromPosition(yStop, true));
                yMonitorArray[offset].Value = true;
            }
        }
        #endregion
    }


}
