/*
 * Runs the power-versus-time result view on top of the swept result view model. The constructor
 * sets a marker adapter that maps trace numbers into this view's trace window. For this exact
 * type, it also runs Initialize, which binds the x-axis annotations to the time-domain reference,
 * scale and position parameters, remaps some keys and builds the color adjust dialog. Activation
 * stores the view, installs the left color bar and subscribes to engine result changes, which
 * Dispose removes. The x-axis bounds all come from one shared XAxisTimeDomain helper.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Dsp;

using Dsp = Agilent.Dsp;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;


using Xsa.Presentation.Graph;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa
{
    [ViewAttribute(typeof(PvtResultView))]
    public class PvtResultViewModel : SweptResultViewModel
    {
        /// <summary>
        /// Offset of this view's first trace; the marker trace converter and GetTraceStartStopIndex
        /// both derive their ranges from it.
        /// </summary>
        private readonly int PVT_START_INDEX = 6;
        private ColorAdjustDialogViewModel _dialogAdjustVM;

        public ColorAdjustDialogViewModel ColorAdjustDialogVM
        {
            get { return _dialogAdjustVM; }
        }

        private IDoubleParameter _xRefLevelData;
        private IDoubleParameter _xScalePerDivData;
        private IEnumParameter _xRefPositionData;
        
        private IBooleanParameter _useWbDifDuplex;

        // Time Axis utilities
        protected Agilent.SA.Measurements.XAxisTimeDomain _XAxisUtil;
        protected XAxisTimeAnnotation _XAxisAnnot;
        protected NumericConverter _timeAnnotationConverter;
        protected NumericConverter _acqBWAnnotationConverter;
        protected const string XREFPOS_MAP_KEY = "XRefPosMapKey";

        private PvtResultView _view;

        public PvtResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext, SoftpanelResources.PvtView)
        {

            // Set up marker adapter
            int traceCountMax = 12;

            // No second argument is passed to the adapter.
            MarkerAdapter = new GpsaMarkerAdapter(viewData, null);
            // Trace numbers 7 through 12 map to 0 through 5 (n = 7 gives 7 - 6 - 1 = 0, n = 12
            // gives 5); any n of 6 or less, or above 12, gives -1.
            MarkerAdapter.TraceNumberConverter = n =>
            {
                if (PVT_START_INDEX < n && n <= traceCountMax)
                    return n - PVT_START_INDEX - 1;

                return -1;
            };

#pragma warning disable LAA0001 // Virtual call from Constructor
            // A subclass skips Initialize here, so Initialize never runs inside this constructor
            // for a derived type.
            if (this.GetType() == typeof(PvtResultViewModel))
                Initialize(ValuesInfo);
#pragma warning restore LAA0001 // Virtual call from Constructor
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            // A view of any other type leaves _view and the engine subscription unchanged.
            PvtResultView resultView = view as PvtResultView;
            if (resultView != null)
            {
                _view = resultView;
                _view.TraceControl.GraphColorManager.NumOfResultTraces = NumOfResultTraces;

                // Only the left bar is installed; InitializeColorBar ignores the right side.
                InitializeColorBar(ColorBar.Left);

                // Removing before adding keeps repeated activations from attaching the handler
                // twice.
                _engine.ResultsChanged -= EngineResultsChanged;
                _engine.ResultsChanged += EngineResultsChanged;
            }
        }

        /// <summary>
        /// The engine subscription is kept across deactivation; only Dispose removes it.
        /// </summary>
        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            return;
        }

        /// <summary>
        /// Returns without effect until Activated has set _view. The _initializedColorCallback flag
        /// tracks whether the callback is registered, so the trace control never holds it twice.
        /// </summary>
        protected override void InitializeColorBar(ColorBar side)
        {
            if (_view != null)
            {
                if (side == ColorBar.Right)
                {
                    return;
                }

                // The column is the view's left color bar, shown or collapsed by its use flag.
                _colorBarColumn[(int)side] = _view.LeftColorBar;
                _colorBarColumn[(int)side].Visibility = _useColorBarColumn[(int)side] ? Visibility.Visible : Visibility.Collapsed;

                // An existing registration is taken off first, so the steps below add it back
                // exactly once.
                if (_colorBarCallBack[(int)side] != null && _view.TraceControl != null && _initializedColorCallback[(int)side])
                {
                    _view.TraceControl.AfterDataRenderCallbacks.Remove(_colorBarCallBack[(int)side]);
                    _initializedColorCallback[(int)side] = false;
                }

                // The graph and its render callback are created only once, when the column is
                // used.
                if (_useColorBarColumn[(int)side] && _colorBar[(int)side] == null)
                {
                    _colorBar[(int)side] = new Xsa.Presentation.Graph.ColorBarGraph(_colorBarColumn[(int)side]);
                    _colorBarCallBack[(int)side] = new Xsa.Presentation.SweptSA.ColorBarCallBack(_colorBar[(int)side]);
                }

                if (_colorBarCallBack[(int)side] != null && _view.TraceControl != null && !_initializedColorCallback[(int)side])
                {
                    _view.TraceControl.AfterDataRenderCallbacks.Add(_colorBarCallBack[(int)side]);
                    _initializedColorCallback[(int)side] = true;
                }
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // The handler is removed only on the disposing path.
                _engine.ResultsChanged -= EngineResultsChanged;
            }

            base.Dispose(isDisposing); // Call Dispose on base class
        }

        /// <summary>
        /// Twelve result traces, matching traceCountMax in the marker converter, with no ampcor,
        /// DRI or non-result traces.
        /// </summary>
        protected override void SetTraceConfig()
        {
            NumOfResultTraces = 12;
            NumOfAmpcorTrace = 0;
            NumOfDriTrace = 0;
            _supportNonResultTraces = false;
        }

        /// <summary>
        /// No limit or margin lines, so the trace count is just the result traces.
        /// </summary>
        protected override void InitNumTraces()
        {
            _numOfLimitLines = 0;
            _numOfLimitMarginLines = 0;
            _numOfLimitExtremaLines = 0;
            _numOfMarginExtremaLines = 0;

            _numOfTraces = NumOfResultTraces;
        }

        protected void Initialize(ValuesInfo info)
        {
            // The base initialization runs first; ViewData is then replaced with the view data for
            // this view.
            base.Initialize(info);
            ViewData = new PvtDisplayViewData(Measurement, ValuesInfo, ServiceContext);

            ResultName = "PVT";
            ResultNumber = 8;

            // Add x-axis value
            var keyMap = info.KeyMap;
            Units xFreqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            Units xTimeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            // Points the centre annotation key at the x scale-per-division parameter.
            keyMap.Add("XCenterRow1Value", "PvtXScalePerDiv");

            _timeAnnotationConverter = new TimeConverter(3);
            _acqBWAnnotationConverter = new NumericConverter(Units.Hz, 3);

            _useWbDifDuplex = Data.SafeGet<IBooleanParameter>("UseWBDIFDuplex");

            // Maps x reference-position values 0, 5 and 10 to indices 0, 1 and 2. It is stored for
            // other users under XREFPOS_MAP_KEY and also handed to the time-domain helper.
            Dictionary<int, int> xRefPosMap = new Dictionary<int, int>() { { 0, 0 }, { 5, 1 }, { 10, 2 } };
            info.MiscItems[XREFPOS_MAP_KEY] = xRefPosMap;

            _xRefLevelData = Data.SafeGet<IDoubleParameter>("PvtXRefValue");
            _xScalePerDivData = Data.SafeGet<IDoubleParameter>("PvtXScalePerDiv");
            _xRefPositionData = Data.SafeGet<IEnumParameter>("PvtXRefPosition");

            // This helper is shared by the edge annotations, GetXAxisMin/GetXAxisMax and
            // UpdateXRangeOverride.
            _XAxisUtil = new Agilent.SA.Measurements.XAxisTimeDomain(_xRefLevelData, _xScalePerDivData, _xRefPositionData, xRefPosMap, 10);
            _XAxisAnnot = new XAxisTimeAnnotation(3);

            // The left edge label is recomputed from the helper's minimum whenever the reference
            // value, scale or reference position changes.
            AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", keyMap, _xRefLevelData, _xScalePerDivData, _xRefPositionData) { GetFunction = () => _XAxisAnnot.GetTimeAnnotation(_XAxisUtil.GetXAxisMin()) });

            // Acquisition bandwidth is read from PvtSpan and shown through the Hz converter with 3
            // digits.
            var bw = new NumericParamValue(Data.SafeGet<IFrequencyParameter>("PvtSpan"), "XLeftRow2Value", true) { LabelFunc = SoftpanelResources.Methods.AcqBW, Units = xFreqUnits };
            bw.Converter = _acqBWAnnotationConverter;
            AddValue(bw);

            AddValue(new NumericParamValue(_xRefLevelData, "XLeftPopup1", true) { LabelFunc = SoftpanelResources.Methods.RefValue, Units = xTimeUnits });
            // The popup reads PvtSpan through its own lookup and converter setup, with the same
            // label and units as the row value.
            var bwPopup = new NumericParamValue(Data.SafeGet<IFrequencyParameter>("PvtSpan"), "XLeftPopup2", true) { LabelFunc = SoftpanelResources.Methods.AcqBW, Units = xFreqUnits };
            bwPopup.Converter = _acqBWAnnotationConverter;
            AddValue(bwPopup);

            AddValue(new NumericParamValue(_xScalePerDivData, "XCenterRow1Value", true) { LabelFunc = SoftpanelResources.Methods.ScalePerDiv, Units = xTimeUnits });
            AddValue(new NumericParamValue(_xScalePerDivData, "XCenterPopup1", true) { LabelFunc = SoftpanelResources.Methods.ScalePerDiv, Units = xTimeUnits });

            // The right edge label uses the helper's maximum and has the same three parameter
            // dependencies as the left one.
            AddValue(new ComputedValue<string>(Data, "XRightRow1Value", keyMap, _xRefLevelData, _xScalePerDivData, _xRefPositionData) { GetFunction = () => _XAxisAnnot.GetTimeAnnotation(_XAxisUtil.GetXAxisMax()) });

            var measTime = Data.SafeGet<ITimeParameter>("PvtSweepTime");
            var acqPts = Data.SafeGet<IIntParameter>("PvtPoints");
            // Combines acquisition time and point count in one label, recomputed when either
            // parameter changes.
            AddValue(new ComputedValue<string>(Data, "XRightRow2Value", true, measTime, acqPts) { GetFunction = () => _XAxisAnnot.GetAcqTimeAcqPointsAnnotation(SoftpanelResources.Methods.AcqTime, measTime, acqPts) });
            AddValue(new NumericParamValue(measTime, "XRightPopup1", true) { LabelFunc = SoftpanelResources.Methods.AcqTime, Units = xTimeUnits });

            // Local Patch
            if (info.KeyMap.ContainsKey("ReferenceLevel"))
            {
                // Remove then Add retargets the reference-level key to this view's own parameter.
                info.KeyMap.Remove("ReferenceLevel");
                info.KeyMap.Add("ReferenceLevel", "PvtReferenceLevelUI");
            }
            if (info.KeyMap.ContainsKey("ScalePerDivision"))
            {
                info.KeyMap.Remove("ScalePerDivision");
                // The target name is used exactly as spelled.
                info.KeyMap.Add("ScalePerDivision", "PvtScalePerDivison");
            }

            // The allowed Y reference positions are 0, 5 and 10, registered below for enum lookups
            // under YRefPosition.
            var list = new List<Object>();
            list.Add((YRefPosition)0);
            list.Add((YRefPosition)5);
            list.Add((YRefPosition)10);

            info.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            info.EnumTypeLists.Add("YRefPosition", list);

            Name.GetFunction = () => SoftpanelResources.PvtView;

            // Color Adjust Dialog Parameters
            if (Values.ContainsKey("ColorAdjustAction"))
                Values.Remove("ColorAdjustAction");

            // Built after ViewData is replaced above, so the dialog works on this view's data.
            _dialogAdjustVM = new Xsa.Presentation.SweptSA.ColorAdjustDialogViewModel(ViewData, this, ViewLocator.CreateChild("ColorAdjustDialog"), ServiceContext);
            // Points the dialog page at the powergram hue and hue-position parameters.
            _dialogAdjustVM.ColorAdjustPageViewModel.SetParameters("PowergramHue", "PowergramRefHuePosition", "PowergramBottomHuePosition", "PowergramAutoAdjustHuePosition", "PowergramColorBarUpdate");
            _dialogAdjustVM.ColorAdjustPageViewModel.ResultView = this;

            // bind the child in ColorAdjust dialog
            AddChild(_dialogAdjustVM, true, false);

            // Opening the dialog goes through the navigation service with the child created above.
            Values.Add(new ActionValue("ColorAdjustAction", null) { LabelFunc = SoftpanelResources.Methods.ColorAdjust, Action = () => NavigationService.OpenDialog(_dialogAdjustVM) });
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            // Recomputes the helper's range; the axis bounds and edge annotations read the result
            // afterward.
            _XAxisUtil.CalcXMinMaxFromXStartStop(xStart, xStop);
        }

        protected override double GetXAxisMin()
        {
            return _XAxisUtil.GetXAxisMin();
        }

        protected override double GetXAxisMax()
        {
            return _XAxisUtil.GetXAxisMax();
        }

        /// <summary>
        /// The linear Y bounds are just the current Y axis limits.
        /// </summary>
        public override double YMaxLin { get { return GetYAxisMax(); } }

        public override double YMinLin { get { return GetYAxisMin(); } }

        protected override void GetTraceStartStopIndex(out int startIndex, out int stopIndex)
        {
            startIndex = PVT_START_INDEX;
            // Covers six traces: indexes 6 through 11.
            stopIndex = startIndex + 6 - 1;
        }
    }
}
