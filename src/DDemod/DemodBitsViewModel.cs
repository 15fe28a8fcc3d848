/*
 * Shows demodulated bits as text, either binary or hex, with the sync word and one marker's symbol
 * highlighted, plus the marker readouts and menu entries for this result window. Initialize looks
 * up the bit trace, the sync-word indices and the marker parameter arrays in Data. It then adds
 * dependency values whose handlers decide whether marker highlighting is on and which marker is
 * active. Refresh reads the current values into DemodBits through UpdateDemodBits and then
 * refreshes the marker annotations. Initialize must run before Activated or Refresh, because both
 * use the fields and values that it creates.
 */
using System;
using System.Windows;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Graph;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Links this view model to DemodBitsView, which shows the DemodBits container as text.
    /// </summary>
    [View(typeof(DemodBitsView))]
    public class DemodBitsViewModel : DDemodMetricsResultViewModelBase
    {
        #region Fields

        private const string DemodBitsDataText = "Demod Bits Data";
        private SAListParameter<float> _traceDemodBits;
        private IEnumParameter _displayBitsFormat;
        private IBooleanParameter _isSyncWordFound;
        private IIntParameter _matchBitStartIndex;
        private IIntParameter _matchBitEndIndex;
        private IBooleanParameter _isInsufficientData;
        private IIntParameter _selectedMarker;
        private IDoubleParameterArray _markerXArray;
        private IEnumParameterArray _markerTraceArray;
        private IBooleanParameterArray _markerStateArray;

        private bool _isHighlightMarkerBits;
        private double _markerX;
        private int activeMkrIndex;

        /// <summary>
        /// One converter with zero decimals and symbol units is shared by the InputMarkerX entry
        /// and the MarkerX readout, so both show marker positions the same way.
        /// </summary>
        private ValueConverter _symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits, 0);
        #endregion
        protected MarkerAdapter MarkerAdapter { get; set; }
        public BitDataContainer DemodBits { get; set; }

        #region Construction

        public DemodBitsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                ServiceContext serviceContext, TraceDataType traceData, TraceFormatType traceFormat,
                bool isCascadingResultMenu = true)
            : base(viewData, parent, viewLocator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
        {
            ResultName = "Demod Bits";
            // Initialize runs here only for this exact type. A derived class must call Initialize
            // itself, after its own setup.
            if (GetType() == typeof(DemodBitsViewModel))
            {
                Initialize();
            }
        }

        #region MarkerX and MarkerY

        public CachedResultValueEx MarkerX
        {
            get
            {
                return (CachedResultValueEx)Values["MarkerX"];
            }
        }

        public CachedResultValueEx MarkerY
        {
            get
            {
                return (CachedResultValueEx)Values["MarkerY"];
            }
        }

        public NumericParamValue InputMarkerX
        {
            get
            {
                return (NumericParamValue)Values["InputMarkerX"];
            }
        }

        public NumericParamValue InputMarkerY
        {
            get
            {
                return (NumericParamValue)Values["InputMarkerY"];
            }
        }

        #endregion
        #endregion

        #region Initialization

        protected void Initialize()
        {
            // The base setup runs first so that Data, Values and WindowTitle exist before the
            // lookups below.
            base.Initialize();
            MarkerAdapter = new DDemodMarkerAdapter(ViewData, false, false);
            // Maps the demod-bit trace to 0 and every other trace to -1. ModifyAction shows the X
            // entry only when a marker's trace number is 0.
            MarkerAdapter.TraceNumberConverter = n => n == (int)TraceTypes.DemodBitData ? 0 : -1;
            // AddMarkerAnnotation must come first: SetMarkerXAnnotation reads
            // Values["InputMarkerX"] and Values["MarkerX"], which are added there.
            AddMarkerAnnotation();
            SetMarkerXAnnotation();
            _isSyncWordFound = Data.SafeGet<IBooleanParameter>("IsSyncWordFound");
            _matchBitStartIndex = Data.SafeGet<IIntParameter>("ResSyncWordFoundStartIndex");
            _matchBitEndIndex = Data.SafeGet<IIntParameter>("ResSyncWordFoundEndIndex");
            _isInsufficientData = Data.SafeGet<IBooleanParameter>("IsInsufficientInputData");
            _selectedMarker = Data.SafeGet<IIntParameter>("SelectedMarker");
            _markerXArray = Data.SafeGet<IDoubleParameterArray>("MarkerXValue");
            _markerTraceArray = Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum");
            _markerStateArray = Data.SafeGet<IBooleanParameterArray>("MarkerState");
            // Each dependency value watches one parameter and calls its handler when that
            // parameter changes. These handlers are the only code that sets _isHighlightMarkerBits
            // and activeMkrIndex.
            AddValue(new DependencyValue(Data, "SelectedMarkerChanged", true, _selectedMarker)
            {
                ChangedAction = OnSelectedMarkerChanged
            });

            AddValue(new DependencyValue(Data, "SelectedMarkerTraceChanged", true, _markerTraceArray)
            {
                ChangedAction = OnSelectedMarkerTraceChanged
            });

            AddValue(new DependencyValue(Data, "SelectedMarkerStateChanged", true, _markerStateArray)
            {
                ChangedAction = OnSelectedMarkerStateChanged
            });

            _traceDemodBits = Data.SafeGet<SAListParameter<float>>("ResDemodBitsV");
            _displayBitsFormat = Data.SafeGet<IEnumParameter>("DisplayBitsFormat");

            // Starts with lines of 5 blocks of 8 bits. Activated and the size handler then
            // recompute the blocks per line from the view width.
            DemodBits = new BitDataContainer(DemodBitsDataText)
            {
                NumOfBlocksPerLine = 5,
                NumOfBitsPerBlock = 8
            };

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.DemodBits);
            Name.GetFunction = SoftpanelResources.Methods.DemodBits;
        }

        protected override void Activated(object view)
        {
            // One block takes about 100 units of width after a 60-unit margin. For example, a
            // width of 575 gives floor(515 / 100) = 5 blocks.
            DemodBits.NumOfBlocksPerLine = (int)Math.Floor((View.ActualWidth - 60) / 100);
            base.Activated(view);
        }

        #endregion

        protected override void Refresh()
        {
            base.Refresh();
            UpdateDemodBits(_traceDemodBits.Value, (BitsFormatType)_displayBitsFormat.Value);
            UpdateMarkerAnnotations();
        }

        private void UpdateDemodBits(SAListValue<float> bitsData, BitsFormatType formatType)
        {
            // The sync word is highlighted only when it was found and the input data was not too
            // short.
            var isSyncWordFound = _isSyncWordFound.Value && !_isInsufficientData.Value;
            int startIndex = _matchBitStartIndex.Value;
            int endIndex = _matchBitEndIndex.Value;

            int bitsPerSymbol = DDemodMeasUtils.GetBitsPerSymbol(Data);
            bool highlightMarkerBits = _isHighlightMarkerBits;
            // activeMkrIndex is 0 until a marker handler sets it, so the first marker's position
            // is used until then. The indices are always computed, and highlightMarkerBits decides
            // whether they are drawn.
            var marker_value = _markerXArray[activeMkrIndex].Value;
            // The symbol position is cast to int before multiplying, so a fractional marker snaps
            // to the start of its symbol. For example, X = 3.7 with 2 bits per symbol gives bits 6
            // to 7. A NaN position gives -1 for both indices.
            int markerStartIndex = double.IsNaN(marker_value) ? -1 : (int)marker_value * bitsPerSymbol;
            int markerEndIndex = double.IsNaN(marker_value) ? -1 : markerStartIndex + bitsPerSymbol - 1;
            if (formatType == BitsFormatType.Binary)
            {
                DDemodDisplayUtils.GenerateBitsString(DemodBits, bitsData,
                    startIndex, endIndex, isSyncWordFound, markerStartIndex, markerEndIndex, highlightMarkerBits);
            }
            else
            {
                // One hex digit holds 4 bits, so bit indices become digit indices. For example,
                // sync bits 8 to 15 become digits 2 to 3.
                startIndex /= 4;
                endIndex /= 4;
                markerStartIndex /= 4;
                markerEndIndex /= 4;
                DDemodDisplayUtils.GenerateBitsStringHex(DemodBits, bitsData,
                        startIndex, endIndex, isSyncWordFound, markerStartIndex, markerEndIndex, highlightMarkerBits);
            }
            // Raises a change on DemodBits so the view redraws the regenerated text.
            NotifyOfPropertyChange(() => DemodBits);
        }

        [Binding]
        public void this_SizeChanged(object sender, EventArgs e)
        {
            // Uses the same width formula as Activated, so the layout follows resizes.
            DemodBits.NumOfBlocksPerLine = (int)Math.Floor((View.ActualWidth - 60) / 100);
        }

        private void OnSelectedMarkerChanged()
        {
            // SelectedMarker counts from 1 and the arrays count from 0, so marker 1 maps to index
            // 0.
            int selectedMarker = _selectedMarker.Value - 1;
            // Selecting a marker that is on and placed on the demod-bit trace makes it the
            // highlighted marker. Selecting one that is off on that trace turns highlighting off.
            // A marker on any other trace leaves the current state unchanged.
            if (_markerStateArray[selectedMarker].Value == true &&
                    _markerTraceArray[selectedMarker].Value.Equals(MarkerTrace.TraceDigitalDemodBits))
            {
                _isHighlightMarkerBits = true;
                _markerX = _markerXArray[selectedMarker].Value;
                activeMkrIndex = selectedMarker;
            }

            if (_markerStateArray[selectedMarker].Value == false &&
                    _markerTraceArray[selectedMarker].Value.Equals(MarkerTrace.TraceDigitalDemodBits))
            {
                _isHighlightMarkerBits = false;
            }
        }

        private void OnSelectedMarkerTraceChanged()
        {
            int selectedMarker = _selectedMarker.Value - 1;
            // PreviousValue makes this react only when the trace moves onto the demod-bit trace,
            // not on every trace change.
            if (_markerStateArray[selectedMarker].Value == true
                    && !_markerTraceArray[selectedMarker].PreviousValue.Equals(MarkerTrace.TraceDigitalDemodBits)
                    && _markerTraceArray[selectedMarker].Value.Equals(MarkerTrace.TraceDigitalDemodBits))
            {
                _isHighlightMarkerBits = true;
                _markerX = _markerXArray[selectedMarker].Value;
                activeMkrIndex = selectedMarker;
            }

            // Highlighting stops only when an enabled marker leaves the demod-bit trace.
            if (_markerStateArray[selectedMarker].Value == true
                    && _markerTraceArray[selectedMarker].PreviousValue.Equals(MarkerTrace.TraceDigitalDemodBits)
                    && !_markerTraceArray[selectedMarker].Value.Equals(MarkerTrace.TraceDigitalDemodBits))
            {
                _isHighlightMarkerBits = false;
            }
        }

        private void OnSelectedMarkerStateChanged()
        {
            int selectedMarker = _selectedMarker.Value - 1;
            // Reacts only to the off-to-on edge of a marker that is already on the demod-bit
            // trace.
            if (_markerStateArray[selectedMarker].PreviousValue == false
                    && _markerStateArray[selectedMarker].Value == true
                    && _markerTraceArray[selectedMarker].Value.Equals(MarkerTrace.TraceDigitalDemodBits))
            {
                _isHighlightMarkerBits = true;
                _markerX = _markerXArray[selectedMarker].Value;
                activeMkrIndex = selectedMarker;
            }

            // Reacts only to the on-to-off edge of a marker on the demod-bit trace.
            if (_markerStateArray[selectedMarker].PreviousValue == true
                    && _markerStateArray[selectedMarker].Value == false
                    && _markerTraceArray[selectedMarker].Value.Equals(MarkerTrace.TraceDigitalDemodBits))
            {
                _isHighlightMarkerBits = false;
            }
        }

        private void AddMarkerAnnotation()
        {
            // The index is taken once, when values are built. The modifiers below swap in the
            // parameter for whichever marker is selected later.
            int markerNum = MarkerAdapter.GetSelectedNumber() - 1;

            AddValue(new CachedResultValueEx("MarkerX"));
            MarkerAdapter.SetMarkerXProperties(MarkerX);
            AddValue(new CachedResultValueEx("MarkerY"));
            MarkerAdapter.SetMarkerYProperties(MarkerY);
            var markerXParameter = (IParameter)Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[markerNum];

            AddValue(new NumericParamValue(markerXParameter, "InputMarkerX", true));
            MarkerAdapter.SetInputMarkerXProperties(InputMarkerX, Data);

            var markerYArray = Data.SafeGet<IDoubleParameterArray>(MarkerAdapter.Keys.Y);

            var selectedMarker = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            var markerModeArray = Data.SafeGet<IEnumParameterArray>(MarkerAdapter.Keys.Mode);
            var displayEnable = Data.SafeGet<IBooleanParameter>("DisplayEnable");

            var markerYParamValue = new NumericParamValue(markerYArray[markerNum], "InputMarkerY", true);
            {
                markerYParamValue.LabelFunc = () => "Marker Amplitude";
                markerYParamValue.Units = Units.NoUnits;
                // Runs when the selected marker, a marker mode or DisplayEnable changes. It does
                // nothing while the display is disabled. Otherwise it rebinds to the selected
                // marker's Y value and shows it only in Fixed mode.
                markerYParamValue.Modifier = new ValueModifier<ParamValue>(pv => {
                    if (displayEnable.Value == false)
                        return;

                    var markerNumber = selectedMarker.Value - 1;
                    pv.SafeSwapParam(markerYArray[markerNumber]);
                    pv.IsVisible = (MarkerAdapter.GetMode(markerNumber) == Graph.MarkerMode.Fixed);
                    pv.NotifyChange();
                }, selectedMarker, markerModeArray, displayEnable);
                AddValue(markerYParamValue);
            }


            var viewModel = (MeasurementViewModelBaseEx)FindMeasurementViewModelBase();
            // The mode choices come from the enclosing measurement view model, found by walking up
            // the parents.
            var validMarkerModes = viewModel.MarkerModeEntries;
            var markerTraceArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.TraceNumber);

            AddValue(new EnumParamValue(markerModeArray[markerNum], validMarkerModes, "MarkerModeEnum")
            {
                LabelFunc = SoftpanelResources.Methods.MarkerMode,
                Modifier = new ValueModifier<ParamValue>(pv => {
                    // When the selection or a marker's trace changes, the mode entry rebinds to
                    // the marker that is now selected.
                    pv.SafeSwapParam(markerModeArray[MarkerAdapter.GetSelectedNumber() - 1]);
                }, selectedMarker, markerTraceArray)
            });

            ActionValue menuItem;
            // The ZeroDelta entry is added only when the adapter names a key and Data contains it.
            if (!String.IsNullOrEmpty(MarkerAdapter.Keys.ZeroDelta) && Data.Contains(MarkerAdapter.Keys.ZeroDelta))
            {
                menuItem = new ActionValue("ZeroDelta", null);
                menuItem.ImmediateAction = Data.SafeGet<ImmediateAction>(MarkerAdapter.Keys.ZeroDelta);
                menuItem.LabelFunc = SoftpanelResources.Methods.ZeroDelta;
                AddValue(menuItem);
            }


            // The settings-diagram entry is added only when the adapter names a key; its action
            // opens the diagram from the Marker panel.
            if (!String.IsNullOrEmpty(MarkerAdapter.Keys.SettingsDiagram))
            {
                menuItem = new ActionValue(MarkerAdapter.Keys.SettingsDiagram, null);
                menuItem.LabelFunc = SoftpanelResources.Methods.MarkerSettingsDiagram;
                menuItem.Action = ShowMarkerSettingsDiagram;
                AddValue(menuItem);
            }
        }

        private void ShowMarkerSettingsDiagram()
        {
            var rootViewModel = FindMeasurementViewModelBase();
            var displayDialog = NavigationService.GetViewModel(rootViewModel.ViewLocator.CreateChild("Marker")) as MarkersHardkeyPanelViewModel;

            // If the Marker child is not a MarkersHardkeyPanelViewModel, nothing is shown.
            displayDialog?.ShowSettingsDiagram();
        }

        protected MeasurementViewModelBase FindMeasurementViewModelBase()
        {
            // Searches from this view model upward, so the nearest measurement view model wins. It
            // returns null if there is none.
            for (IViewModel VM = this; VM != null; VM = VM.Parent)
                if (VM is MeasurementViewModelBase)
                    return VM as MeasurementViewModelBase;

            return null;
        }

        protected void SetMarkerXAnnotation()
        {
            InputMarkerX.Converter = _symbolConverter;
            InputMarkerX.Units = UnitTerminations.SymbolsUnits;
            // ModifyAction runs again whenever the selected marker, a mode, DisplayEnable or a
            // trace number changes.
            InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction,
                Data[MarkerAdapter.Keys.SelectedMarker], Data[MarkerAdapter.Keys.Mode], Data["DisplayEnable"]
                , Data[MarkerAdapter.Keys.TraceNumber]);
            // The readout always formats the X value of the currently selected marker in symbols.
            MarkerX.GetFunction = () => _symbolConverter.ConvertToString(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[MarkerAdapter.GetSelectedNumber() - 1].Value);
        }

        private void ModifyAction(ParamValue pv)
        {
            if (Data.SafeGet<IBooleanParameter>("DisplayEnable").Value == false)
                return;

            int markerNum = MarkerAdapter.GetSelectedNumber() - 1;
            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[markerNum]);

            // The X entry is visible only for a marker that is on and placed on trace 0, which is
            // the demod-bit trace.
            pv.IsVisible = MarkerAdapter.GetState(markerNum) && (MarkerAdapter.GetTraceNumber(markerNum) == 0);
            pv.NotifyChange();

            // Delta modes get the delta-time label and all other modes get the plain time label.
            pv.LabelFunc = MarkerInfo.IsDelta(MarkerAdapter.GetMode(markerNum)) ?
                (Func<string>)SoftpanelResources.Methods.MarkerDeltaTime
                : SoftpanelResources.Methods.MarkerTime;
        }

        private void UpdateMarkerAnnotations()
        {
            // Refresh can run before Initialize has created the adapter or before a view is
            // attached. In that case nothing is refreshed.
            if (MarkerAdapter == null || View == null)
                return;

            ((ParamValue)Values["InputMarkerX"]).NotifyChange();

            // InputMarkerX is read directly, while InputMarkerY is looked up with a check.
            if (Values.ContainsKey("InputMarkerY"))
            {
                ((ParamValue)Values["InputMarkerY"]).NotifyChange();
            }
        }
    }
}
