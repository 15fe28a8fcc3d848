/*
 * Plots WLAN preamble frequency error against time as one trace drawn as symbols, with a Y axis in
 * frequency units and an X axis in time units. InitValuesInfo maps the base class's generic axis
 * keys to the preamble-frequency-error parameters, and that map reaches the base constructor. For
 * this exact type, the constructor then runs Initialize, which caches the parameters, creates the
 * trace, adds the X axis annotations and popups, and registers the context menu. On each
 * UpdateResults, the base refresh runs first and then the result vector is placed on a time axis
 * from the standard-dependent sample period and bypass count. The axis overrides turn reference
 * value, scale per division and reference position into limits, using 10 divisions for X and
 * numYDivision for Y.
 */
using Agilent.SA.Instrument.Shared.Utils;
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(WlanPreambleFreqErrorView))]
    public class WlanPreambleFreqErrorViewModel : GeneralTraceResultViewModel
    {
        /// <summary>
        /// Initialize creates and shows this many DisplayTrace objects, indexed from 0;
        /// UpdateTraces writes only Traces[0].
        /// </summary>
        private const int TotalTraceNum = 1;
        /// <summary>
        /// Cached once in InitializeData; UpdateTraces reads its current Value on every update.
        /// </summary>
        private SAListParameter<float> _pfeResult;
        private IEnumParameter _radioStd;
        /// <summary>
        /// The three X-axis parameters feed the annotations and both X-limit overrides, so
        /// InitializeData must run before any of them.
        /// </summary>
        private IDoubleParameter _xScaleDiv;
        private IDoubleParameter _xRefValue;
        private IEnumParameter _xRefPos;

        public WlanPreambleFreqErrorViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, WlanEVMMarkerDataHandler markerDataHandler)
            : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            // The marker adapter must exist before Initialize, because InitializeContextMenus
            // reads its key names.
            MarkerAdapter = new WlanEvmPfeMarkerAdapter(viewData, markerDataHandler);
            
			// Derived types skip this call, so the virtual InitializeData and AddAnnotationValue
			// do not run before their constructor bodies; such types must call Initialize
			// themselves.
			if (GetType() == typeof(WlanPreambleFreqErrorViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

		/// <summary>
		/// Static so the map can be built inside the base constructor call, before the instance
		/// exists. Each entry pairs a generic value name with a preamble-frequency-error parameter
		/// name.
		/// </summary>
		protected static ValuesInfo InitValuesInfo()
        {
            ValuesInfo info = new ValuesInfo();

            info.KeyMap.Add("ReferenceLevel", NameStrings.YScaleRefPFE);
            info.KeyMap.Add("ScalePerDivision", NameStrings.YScaleDivPFE);
            info.KeyMap.Add("YRefPosition", NameStrings.YScaleRefPosPFE);
			info.KeyMap.Add("YAutoScaling", NameStrings.YScaleAutoPFE);
            info.KeyMap.Add("XLeftPopup1", NameStrings.XScaleRefPFE);
            info.KeyMap.Add("XRightPopup1", NameStrings.XScaleDivPFE);

            return info;
        }

        protected void Initialize(ValuesInfo info)
        {
            // The base setup runs first, so ReferenceLevel, ScalePerDivision and the base value
            // collection exist before the trace and annotations are added.
            base.Initialize(info);

            // Must come before AddAnnotationValue, whose annotations capture the X-axis parameters
            // cached here.
            InitializeData();
            
            WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.PreambleFreqError); };
            Name.GetFunction = () => { return SoftpanelResources.PreambleFreqError; };
			// TotalTraceNum is 1, so this adds a single visible trace at index 0.
			for (int i = 0; i < TotalTraceNum; ++i)
	        {
                Traces.Add(new DisplayTrace(i));
                Traces[i].IsVisible = true;;
	        }

            AddAnnotationValue(info);
            InitializeContextMenus();
        }

        /// <summary>
        /// Virtual so a derived view can bind different parameters; each lookup goes through
        /// SafeGet by name.
        /// </summary>
        protected virtual void InitializeData()
        {
            _pfeResult = Data.SafeGet<SAListParameter<float>>(NameStrings.OFDMPreFreqErrV);
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            _xRefValue = Data.SafeGet<IDoubleParameter>(NameStrings.XScaleRefPFE);
            _xScaleDiv = Data.SafeGet<IDoubleParameter>(NameStrings.XScaleDivPFE);
            _xRefPos = Data.SafeGet<IEnumParameter>(NameStrings.XScaleRefPosPFE);
        }

        protected virtual void AddAnnotationValue(ValuesInfo info)
        {
            var paramKeyMap = info.KeyMap;

            // The Y-axis reference and scale values are shown in frequency units, while the X-axis
            // popups below use time units.
            Units units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

            ReferenceLevel.Units = units;
            ScalePerDivision.Units = units;

            Units timeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            // This map and the 10 go to XAxisTimeDomain, which computes the annotated X limits
            // from the same three parameters.
            var XRefPosition = new Dictionary<int, int>();
            XRefPosition.Add(0, 0);
            XRefPosition.Add(5, 1);
            XRefPosition.Add(10, 2);
            var _xAxisUtil = new XAxisTimeDomain(_xRefValue, _xScaleDiv, _xRefPos, XRefPosition, 10);

            var xAxisAnnot = new XAxisTimeAnnotation(3);

            //Left
            if (_xRefValue != null && _xScaleDiv != null && _xRefPos != null)
            {
                // Recomputed when any of the three listed parameters changes, showing the left
                // edge as a time annotation with 3 digits as set by XAxisTimeAnnotation(3).
                AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", paramKeyMap, _xRefValue, _xScaleDiv, _xRefPos)
                {
                    GetFunction = () => xAxisAnnot.GetTimeAnnotation(_xAxisUtil.GetXAxisMin())
                });
            }

            var menuRow1Value1 = new NumericParamValue(Data, "XLeftPopup1", paramKeyMap, true);
            menuRow1Value1.LabelFunc = SoftpanelResources.Methods.RefValue;
            menuRow1Value1.Units = timeUnits;
            AddValue(menuRow1Value1);

            //Right
            if (_xRefValue != null && _xScaleDiv != null && _xRefPos != null)
            {
                AddValue(new ComputedValue<string>(Data, "XRightRow1Value", paramKeyMap, _xRefValue, _xScaleDiv, _xRefPos)
                {
                    GetFunction = () => xAxisAnnot.GetTimeAnnotation(_xAxisUtil.GetXAxisMax())
                });
            }

            // InitValuesInfo always adds this key, so the check matters only when a derived type
            // supplies a different map.
            if (paramKeyMap.ContainsKey("XRightPopup1"))
            {
                menuRow1Value1 = new NumericParamValue(Data, "XRightPopup1", paramKeyMap, true);
                menuRow1Value1.LabelFunc = SoftpanelResources.Methods.ScalePerDiv;
                menuRow1Value1.Units = timeUnits;
                AddValue(menuRow1Value1);
            }
        }

        private void InitializeContextMenus()
        {
            IParameterArray mode = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // Binds the marker mode array to the selected marker: marker numbers start at 1 and
            // array indexes at 0, so selected marker 1 edits mode[0].
            var enumValueSelectedMarker = new EnumParamValue(mode, 0, typeof(MarkerType), null)
            {
                Modifier = new ValueModifier<ParamValue>(
                    paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
            };
            AddValue(enumValueSelectedMarker);

            // Items are registered first, and CreateItems at the end builds the menu from
            // everything registered so far.
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Position), enumValueSelectedMarker, MarkerType.Position);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), enumValueSelectedMarker, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Off), enumValueSelectedMarker, MarkerType.Off);
            // Each peak-search item runs the named marker action through ExecuteMarkerAction.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("MinSearchAction"));

            ContextMenuViewModel.CreateItems();
        }

        protected override void UpdateResults()
        {
            // Base results are refreshed first, then the trace data.
            base.UpdateResults();

            UpdateTraces();
        }

        private void UpdateTraces()
        {
            // With an empty result vector, the trace keeps its previous data and no change is
            // announced.
            if (_pfeResult.Value.Length == 0)
            {
                return;
            }
            int pfeLength = _pfeResult.Value.Length;
            double samplePeriod = Utilities.GetPFESampleTime(_radioStd);
            // The start time is chosen so the vector ends near zero. For 100 points, a bypass
            // count of 0 and a 1 µs period, the start is −99 µs; if the trace places sample k at
            // start + k·period, the last point lands at −bypass·period, here 0.
            double startTime = (1 - pfeLength - Utilities.GetPFEByPassPoints(_radioStd)) * samplePeriod;

            Traces[0].Update(_pfeResult.Value, startTime, samplePeriod, pfeLength);
            NotifyOfPropertyChange(() => Traces);
        }
        protected override double GetXAxisMin()
        {
            // The X axis spans 10 divisions. Left puts the reference at the minimum, Center puts
            // it 5 divisions in, and Right puts it at the maximum. For a reference of 0 with 1
            // µs/div at Center, this gives −5 µs and GetXAxisMax gives +5 µs.
            var xRefPosition = (XRefPosition)_xRefPos.Value;
            var xRef = _xRefValue.Value;
            var scaleDiv = _xScaleDiv.Value;

            switch (xRefPosition)
            {
                case XRefPosition.Left:
                    return xRef;

                case XRefPosition.Center:
                    return xRef - 5 * scaleDiv;

                case XRefPosition.Right:
                    return xRef - 10 * scaleDiv;
                default:
                    throw new Exception("No valid XRefPositionRfEnv exists in SpectralFlatAbsTraceView.cs");
            }
        }
        protected override double GetXAxisMax()
        {
            // Mirrors GetXAxisMin, so for every position the maximum minus the minimum is exactly
            // 10 divisions.
            var xRefPosition = (XRefPosition)_xRefPos.Value;
            var xRef = _xRefValue.Value;
            var scaleDiv = _xScaleDiv.Value;

            switch (xRefPosition)
            {
                case XRefPosition.Left:
                    return xRef + 10 * scaleDiv;

                case XRefPosition.Center:
                    return xRef + 5 * scaleDiv;

                case XRefPosition.Right:
                    return xRef;
                default:
                    throw new Exception("No valid XRefPositionRfEnv exists in SpectralFlatAbsTraceView.cs");
            }
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Symbol;
        }

        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            var retVal = 0.0;

            var refLevel = refLevelData.Value;
            var scalePerDiv = scalePerDivData.Value;
            // A missing reference-position parameter is treated as Bottom, so the reference level
            // becomes the top of the axis.
            var yRefPosition = (yRefPositionData != null) ? (YRefPosition)yRefPositionData.Value : YRefPosition.Bottom;

            switch (yRefPosition)
            {
                case YRefPosition.Middle:
                    // numYDivision/2 is integer division: with 9 divisions at Middle, the axis
                    // reaches 4 divisions above and 4 below the reference.
                    retVal = refLevel + scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Bottom:
                    retVal = refLevel;
                    break;
                case YRefPosition.Top:
                    retVal = refLevel + scalePerDiv * numYDivision;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }
            return retVal;
        }

        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            var retVal = 0.0;

            var refLevel = refLevelData.Value;
            var scalePerDiv = scalePerDivData.Value;
            var yRefPosition = (yRefPositionData != null) ? (YRefPosition)yRefPositionData.Value : YRefPosition.Bottom;

            switch (yRefPosition)
            {
                case YRefPosition.Middle:
                    // Uses the same integer halving as GetYAxisMax, so with an odd division count
                    // the Middle range covers one division less than numYDivision.
                    retVal = refLevel - scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Bottom:
                    retVal = refLevel - scalePerDiv * numYDivision;
                    break;
                case YRefPosition.Top:
                    retVal = refLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }
            return retVal;
        }
    }
}
