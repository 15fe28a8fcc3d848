/*
 * Drives the spectral flatness trace window: it pulls the result and limit parameters from the
 * view data, feeds them into three discrete traces, and derives the X and Y axis ranges from
 * reference value, scale per division and reference position. The constructor sets up the marker
 * adapter, then runs Initialize. Initialize reads the parameters first, because the traces,
 * annotation values and context menus built afterwards use them. After that, each UpdateResults
 * call refreshes the traces from the current parameter values. The axis methods turn the reference
 * settings into the edges of ten X divisions, or of a caller-supplied number of Y divisions.
 */
using Agilent.SA.Measurements.SpectralFlatness;
using System;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Types;
using Agilent.SA.Utils;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpectralFlatness
{
    [View(typeof(TraceResultView))]
    public class TraceResultViewModel : GeneralTraceResultViewModel
    {
        #region Constructor
        /// <summary>
        /// Trace 0 holds the flatness result, trace 1 the upper limit and trace 2 the lower limit,
        /// as UpdateTraces fills them.
        /// </summary>
        private const int TotalTraceNum = 3;
        /// <summary>
        /// These parameters are looked up once, in InitializeData, and read again on every trace
        /// update and axis calculation.
        /// </summary>
        private SAListParameter<float> _spectFlatnessResult;
        private SAListParameter<float> _upperLimitTrace;
        private SAListParameter<float> _lowerLimitTrace;
        private IOnOffParameter _limitLine;
        private IDoubleParameter _xScaleDiv;
        private IDoubleParameter _xRefValue;
        private IEnumParameter _xRefPos;

        public TraceResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            // Set before Initialize runs, because InitializeContextMenus reads MarkerAdapter.Keys
            // to find the marker mode and selected marker parameters.
            MarkerAdapter = new SpectralFlatnessMarkerAdapter(viewData);
            // Initialize runs here only when the runtime type is exactly this class, so a
            // subclass's own constructor is left to make that call.
            if (GetType() == typeof(TraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        #endregion

        #region Initialize
        /// <summary>
        /// Static because its result is passed to the base constructor before the instance exists;
        /// it maps view keys to the parameter names that the axis annotations bind to.
        /// </summary>
        protected static ValuesInfo InitValuesInfo()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", NameStrings.YRefLevel_RfEnv);
            info.KeyMap.Add("ScalePerDivision", NameStrings.YScalePerDiv_RfEnv);
            info.KeyMap.Add("YRefPosition", NameStrings.YRefPosition_RfEnv);
            info.KeyMap.Add("YAutoScaling", NameStrings.YAutoScale_RfEnv);
            // AddAnnotationValue adds the X annotation values only when these popup keys are
            // present in the map.
            info.KeyMap.Add("XLeftPopup1", NameStrings.XRefLevel_RfEnv);
            info.KeyMap.Add("XRightPopup1", NameStrings.XScalePerDiv_RfEnv);
            return info;
        }

        /// <summary>
        /// The order matters: the fields must be filled before the traces, annotation values and
        /// menus that read them are created.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            InitializeData();

            ((ValueMetadataBase)WindowTitle).LabelFunc = () => GetWindowTitle(SoftpanelResources.Trace);
            Name.GetFunction = () => SoftpanelResources.Trace;

            // Initialize traces             
            for (int i = 0; i < TotalTraceNum; i++)
            {
                // Trace indices 0 to 2 match the ones that the marker adapter's
                // TraceNumberConverter passes through unchanged.
                Traces.Add(new SymbolTrace(i));
                Traces[i].IsVisible = true;
            }

            AddAnnotationValue(info);
            InitializeContextMenus();
        }

        protected virtual void InitializeData()
        {
            _spectFlatnessResult = Data.SafeGet<SAListParameter<float>>(NameStrings.SpectralFlatnessResult);
            _upperLimitTrace = Data.SafeGet<SAListParameter<float>>("UpperLimitTrace");
            _lowerLimitTrace = Data.SafeGet<SAListParameter<float>>("LowerLimitTrace");
            _limitLine = Data.SafeGet<IOnOffParameter>(NameStrings.LimitLineName);
            _xRefValue = Data.SafeGet<IDoubleParameter>(NameStrings.XRefLevel_RfEnv);
            _xScaleDiv = Data.SafeGet<IDoubleParameter>(NameStrings.XScalePerDiv_RfEnv);
            _xRefPos = Data.SafeGet<IEnumParameter>(NameStrings.XRefPosition_RfEnv);
        }

        /// <summary>
        /// Adds the X axis annotations: the left and right edge values computed from GetXAxisMin
        /// and GetXAxisMax, plus editable popups for the reference value and scale per division.
        /// </summary>
        protected virtual void AddAnnotationValue(ValuesInfo info)
        {
            ReferenceLevel.Units = UnitTerminations.DbUnits;

            var keyMap = info.KeyMap;
            if (keyMap.ContainsKey("XLeftPopup1"))
            {
                var xValueConverter = new NumericConverter(new Units(SoftpanelResources.CarrierUnits), 0);
                // The computed edge values are added only when all three X parameters were found,
                // and they list those parameters as their inputs.
                if (_xRefValue != null && _xScaleDiv != null && _xRefPos != null)
                {
                    AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", keyMap, _xRefValue, _xScaleDiv, _xRefPos)
                    {
                        GetFunction = () => xValueConverter.ConvertToString(GetXAxisMin())
                    });
                }
                var xlp1Val = new NumericParamValue(Data, "XLeftPopup1", keyMap).SetLabelFunc(SoftpanelResources.Methods.RefValue);
                AddValue(xlp1Val);
                if (_xRefValue != null && _xScaleDiv != null && _xRefPos != null)
                {
                    AddValue(new ComputedValue<string>(Data, "XRightRow1Value", keyMap, _xRefValue, _xScaleDiv, _xRefPos)
                    {
                        GetFunction = () => xValueConverter.ConvertToString(GetXAxisMax())
                    });
                }
            }
            if (keyMap.ContainsKey("XRightPopup1"))
            {
                var xrp1Val = new NumericParamValue(Data, "XRightPopup1", keyMap).SetLabelFunc(SoftpanelResources.Methods.ScalePerDiv);
                AddValue(xrp1Val);
            }
        }

        private void InitializeContextMenus()
        {
            // The marker mode value edits the parameter array entry chosen by ActiveIndex. The
            // modifier moves that index to the selected marker minus one, so a selected marker 1
            // edits entry 0.
            var paramArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            var markerModeValue = new EnumParamValue(paramArray, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
            };
            AddValue(markerModeValue);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // Marker Mode submenu
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.Normal.GetGuiName(), markerModeValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.Delta.GetGuiName(), markerModeValue, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => MarkerType.DeltaPair.GetGuiName(), markerModeValue, MarkerType.DeltaPair);

            // Marker Peak Search submenu
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("MinSearchAction"));
            // Runs after every Register call, so the items built include all the registered
            // entries.
            ContextMenuViewModel.CreateItems();
        }
        #endregion

        #region DataFunction
        protected override void UpdateResults()
        {
            // The base update runs before the traces are redrawn.
            base.UpdateResults();
            UpdateTraces();
        }

        private void UpdateTraces()
        {
            // The point count comes from the lower limit trace. The start value centres the X
            // positions on zero with a step of 1: for numX 5, xStart is -2, giving positions -2 to
            // 2. The result trace shares that start but uses its own length.
            var numX = _lowerLimitTrace.Value.Length;
            var xStart = -(numX - 1.0) / 2;
            // With one point or none, the traces keep their previous data and no change is raised.
            if (numX > 1)
            {
                Traces[0].Update(_spectFlatnessResult.Value, xStart, 1,
                        _spectFlatnessResult.Value.Length, _spectFlatnessResult.Value.Length);
                // The limit traces get new data only while the limit line is On; otherwise they
                // are only hidden.
                if (_limitLine.Value == OnOffValue.On)
                {
                    Traces[1].Update(_upperLimitTrace.Value, xStart, 1, numX, numX);
                    Traces[1].IsVisible = true;
                    Traces[2].Update(_lowerLimitTrace.Value, xStart, 1, numX, numX);
                    Traces[2].IsVisible = true;
                }
                else
                {
                    Traces[1].IsVisible = false;
                    Traces[2].IsVisible = false;
                }
                NotifyOfPropertyChange(() => Traces);
            }

        }

        /// <summary>
        /// The X span is ten divisions, and the reference value sits at the left edge, the centre
        /// or the right edge. For example, with reference 0, 2 per division and Center, the minimum
        /// is -10 and GetXAxisMax gives 10.
        /// </summary>
        protected override double GetXAxisMin()
        {
            var xRefPos = (XRefPositionIQ)_xRefPos.Value;
            double refVal = _xRefValue.Value;
            double divVal = _xScaleDiv.Value;

            const string ExceptionMsg = "No valid XRefPositionRfEnv exists in SpectralFlatAbsTraceView.cs";
            switch (xRefPos)
            {
                case XRefPositionIQ.Left:
                    return refVal;
                case XRefPositionIQ.Center:
                    return refVal - divVal * 5;
                case XRefPositionIQ.Right:
                    return refVal - divVal * 10;
                default:
                    // Any reference position other than Left, Center or Right throws here, and
                    // also in GetXAxisMax.
                    throw new Exception(ExceptionMsg);
            }
        }

        protected override double GetXAxisMax()
        {
            XRefPositionIQ xRefPos = (XRefPositionIQ)_xRefPos.Value;
            double refVal = _xRefValue.Value;
            double divVal = _xScaleDiv.Value;

            const string ExceptionMsg = "No valid XRefPositionRfEnv exists in SpectralFlatAbsTraceView.cs";
            switch (xRefPos)
            {
                case XRefPositionIQ.Left:
                    return refVal + divVal * 10;
                case XRefPositionIQ.Center:
                    return refVal + divVal * 5;
                case XRefPositionIQ.Right:
                    return refVal;
                default:
                    throw new Exception(ExceptionMsg);
            }
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            // Discrete drawing plots each flatness point as its own symbol instead of a joined
            // line.
            return GraphDrawType.Discrete;
        }

        /// <summary>
        /// If no Y reference position parameter is given, Top is assumed. The Center case uses
        /// integer division, so with 9 divisions the top is the reference plus 4 divisions.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double val = 0.0;
            double refVal = refLevelData.Value;
            double divVal = scalePerDivData.Value;
            YRefPosition yRefPos = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;
            switch (yRefPos)
            {
                case YRefPosition.Center:
                    val = refVal + divVal * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    val = refVal;
                    break;
                case YRefPosition.Bottom:
                    // At Bottom the reference is the lowest line. For reference -10, 1 per
                    // division and 10 divisions, the maximum is 0.
                    val = refVal + divVal * numYDivision;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(@"yRefPosition Max");
            }

            return val;
        }

        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double val = 0.0;
            double refVal = refLevelData.Value;
            double divVal = scalePerDivData.Value;
            YRefPosition yRefPos = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;
            switch (yRefPos)
            {
                case YRefPosition.Center:
                    val = refVal - divVal * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    // At Top the reference is the highest line, so the minimum lies a full
                    // numYDivision divisions below it. For reference 0, 5 per division and 10
                    // divisions, that gives -50.
                    val = refVal - divVal * numYDivision;
                    break;
                case YRefPosition.Bottom:
                    val = refVal;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(@"yRefPosition Min");
            }

            return val;
        }
        #endregion
        /// <summary>
        /// Model traces 0 to 2 map to the same display trace; every other number maps to -1.
        /// </summary>
        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx vd)
        {
            MarkerAdapter markerAdapter = base.CreateMarkerAdapter(vd);
            markerAdapter.TraceNumberConverter = modelTrace =>
                {
                    switch (modelTrace)
                    {
                        case 0:
                        case 1:
                        case 2:
                            return modelTrace;
                        default:
                            return -1;
                    }
                };
            return markerAdapter;
        }
    }
}
