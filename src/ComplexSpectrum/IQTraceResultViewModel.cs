using Agilent.SA.Measurements.ComplexSpectrum;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Measurements.Waveform;
using Agilent.SA.Vsa;
using eMarkerMode = Agilent.SA.Measurements.Waveform.eMarkerMode;

namespace Xsa.Presentation.ComplexSpectrum
{
    [Keysight.XFramework.Presentation.View(typeof(IQTraceResultView))]
    public class IQTraceResultViewModel : WaveformTraceResultViewModel
    {
        public IQTraceResultViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator locator,
                                ServiceContext serviceContext)
            : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            // Passing false yields a MarkerAdapterIQ whose trace converter maps measurement traces
            // 2, 3 and 4 to graph traces 0, 1 and 2. It is assigned before Initialize because
            // InitializeContextMenus reads MarkerAdapter.Keys.
            MarkerAdapter = ResultsCommon.CreateMarkerAdapter(viewData, false);

            if (GetType() == typeof(IQTraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            ResultName = "IQ Waveform";

            PrepareTraces(2);

            WindowTitle.LabelFunc = () => { return GetWindowTitle(() => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IQWaveformTitle(); }); };
            this.Name.GetFunction = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IQWaveformTitle(); };
            // "ReferenceLevel" resolves through the key map to SPEC_YRefLevelIQ. The as-cast gives
            // null when that entry is not numeric, and in that case the units are left unchanged.
            NumericParamValue refLevel = Values["ReferenceLevel"] as NumericParamValue;
            if (refLevel != null)
            {
                refLevel.Units = UnitTerminations.VoltUnits;
            }

            NumericParamValue scale = Values["ScalePerDivision"] as NumericParamValue;
            if (scale != null)
            {
                scale.Units = UnitTerminations.VoltUnits;
            }

            InitializeContextMenus();
        }

        /// <summary>
        /// Must stay static because the constructor calls it in the base initializer, before any
        /// instance member exists.
        /// </summary>
        protected static ValuesInfo InitValuesInfo()
        {
            ValuesInfo ret = new ValuesInfo();
            ret.KeyMap.Add("XScaleRef", "SPEC_XRefLevelIQ");
            ret.KeyMap.Add("XScalePerDiv", "SPEC_XScalePerDivIQ");
            ret.KeyMap.Add("XScaleRefPos", "SPEC_XRefPositionIQ");
            
            // The label function replaces the parameter's own label with the DigitalIFBw resource
            // text, which is resolved each time the label is read.
            ret.KeyMap.Add("XLeftRow2Value", "SPEC_Pre-FFT BW");
            ret.LabelFuncs.Add("XLeftRow2Value", () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.DigitalIFBw);

            // The popups reuse the same parameter keys as the row values, so editing in a popup
            // changes the value shown in its row.
            ret.KeyMap.Add("XLeftPopup1", "SPEC_XRefLevelIQ");
            ret.KeyMap.Add("XLeftPopup2", "SPEC_Pre-FFT BW");
            ret.KeyMap.Add("XLeftPopup2Toggle", "SPEC_IFBWAutoMan");

            ret.KeyMap.Add("XCenterRow1Value", "SPEC_XScalePerDivIQ");
            ret.KeyMap.Add("XCenterPopup1", "SPEC_XScalePerDivIQ");

            ret.KeyMap.Add("XRightRow2_1Value", "SPEC_SweepTime");
            ret.LabelFuncs.Add("XRightRow2_1Value", () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AcqTime());
            ret.KeyMap.Add("XRightRow2_2Value", "SPEC_ActualAcqPoints");
            ret.KeyMap.Add("XRightPopup1", "SPEC_XScalePerDivIQ");

            ret.KeyMap.Add("ReferenceLevel", "SPEC_YRefLevelIQ");
            ret.KeyMap.Add("ScalePerDivision", "SPEC_YScalePerDivIQ");
            ret.KeyMap.Add("YRefPosition", "SPEC_YRefPositionIQ");
            ret.KeyMap.Add("YAutoScaling", "SPEC_YAutoScaleIQ");
            ret.KeyMap.Add("YAxisUnit", "Y Axis Unit IQ");
            ret.KeyMap.Add("InputZ", "Impedance");

            {
                // The order of this list (Bottom, Center, Top) sets the order in which the choices
                // are offered. GetYAxisMax and GetYAxisMin handle exactly these three values.
                var eList = new List<object>();
                eList.Add(YRefPositionEnum.Bottom);
                eList.Add(YRefPositionEnum.Center);
                eList.Add(YRefPositionEnum.Top);
                ret.EnumTypes.Add("YRefPosition", typeof(YRefPositionEnum));
                ret.EnumTypeLists.Add("YRefPosition", eList);
            }
            {
                var eList = new List<object>();
                // Only Volts is listed, so the Y axis unit cannot be switched away from volts in
                // this view.
                eList.Add(Keysight.SA.Data.AntennaAmplitudeUnit.Volts);
                ret.EnumTypes.Add("YAxisUnit", typeof(Keysight.SA.Data.AntennaAmplitudeUnit));
                ret.EnumTypeLists.Add("YAxisUnit", eList);
            }

            // Identity map: Left, Center and Right each map to the same integer, stored under
            // XREFPOS_MAP_KEY for the base class to look up.
            Dictionary<int, int> xrefLevelDic = new Dictionary<int, int>();
            xrefLevelDic.Add((int)XRefPosition.Left, (int)XRefPosition.Left);
            xrefLevelDic.Add((int)XRefPosition.Center, (int)XRefPosition.Center);
            xrefLevelDic.Add((int)XRefPosition.Right, (int)XRefPosition.Right);
            ret.MiscItems[XREFPOS_MAP_KEY] = xrefLevelDic;

            return ret;
        }

        protected override void Refresh()
        {
            base.Refresh();

            UpdateTraces();

            UpdateMarkers();
        }

        private void UpdateTraces()
        {
            NativeSingleListParameter traceIData = Data.SafeGet<NativeSingleListParameter>("SPEC_ITrace");
            NativeSingleListParameter traceQData = Data.SafeGet<NativeSingleListParameter>("SPEC_QTrace");
            double sampleInterval = Data.SafeGet<IDoubleParameter>("SPEC_SampleInterval").Value;

            // If either array has fewer than two samples, the method returns early. The traces
            // then keep their previous data and visibility, and no change notice is raised.
            if (traceIData.Value.Length < 2 || traceQData.Value.Length < 2)
            {
                return;
            }
            Traces[0].Update(traceIData.Value, 0.0, sampleInterval, traceIData.Value.Length);
            Traces[0].IsVisible = true;
            Traces[1].Update(traceQData.Value, 0.0, sampleInterval, traceQData.Value.Length);
            Traces[1].IsVisible = true;

            NotifyOfPropertyChange(() => Traces);
        }

        protected override void UpdateMarkers()
        {
            base.UpdateMarkers();
        }

        /// <summary>
        /// A null position parameter is treated as Center. For example, with ref 0.5 V, 0.1 V/div
        /// and 10 divisions, Top gives 1.5, Center gives 0.5 + 0.1 × 5 = 1.0, and Bottom gives 0.5.
        /// numYDivision / 2 is integer division, so 9 divisions use 4.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData,
                                              IEnumParameter yRefPositionData, int numYDivision)
        {
            double ret = 0;

            double refValue = refLevelData.Value;
            double deltaValue = scalePerDivData.Value;
            var yPos = yRefPositionData != null
                           ? (YRefPositionEnum)yRefPositionData.Value
                           : YRefPositionEnum.Center;
            switch (yPos)
            {
                case YRefPositionEnum.Top:
                    ret = refValue + deltaValue * (numYDivision);
                    break;
                case YRefPositionEnum.Center:
                    ret = refValue + deltaValue * (numYDivision / 2);
                    break;
                case YRefPositionEnum.Bottom:
                    ret = refValue;
                    break;
                default:
                    // Any position value outside the three listed enum members throws instead of
                    // returning a range.
                    throw new ArgumentOutOfRangeException("yRefPosition");
            }

            return ret;
        }

        /// <summary>
        /// Mirrors GetYAxisMax, so for each position max − min equals the scale times the divisions
        /// (exactly so for an even count). With 0.5 V, 0.1 V/div and 10 divisions: Top gives 0.5,
        /// Center gives 0.0, and Bottom gives −0.5.
        /// </summary>
        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData,
                                              IEnumParameter yRefPositionData, int numYDivision)
        {
            double ret = 0;

            double refValue = refLevelData.Value;
            double deltaValue = scalePerDivData.Value;
            var yPos = yRefPositionData != null
                           ? (YRefPositionEnum)yRefPositionData.Value
                           : YRefPositionEnum.Center;
            switch (yPos)
            {
                case YRefPositionEnum.Top:
                    ret = refValue;
                    break;
                case YRefPositionEnum.Center:
                    ret = refValue - deltaValue * (numYDivision / 2);
                    break;
                case YRefPositionEnum.Bottom:
                    ret = refValue - deltaValue * (numYDivision);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition");
            }

            return ret;
        }

        protected override Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType GetGraphDrawType()
        {
            return Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType.Line;
        }

        /// <summary>
        /// Builds one enum value over the marker-mode array, registers it with AddValue, and then
        /// hands it to the three mode menu items so they read and set the selected marker's mode.
        /// CreateItems runs last, after every item is registered.
        /// </summary>
        private void InitializeContextMenus()
        {
            IParameterArray markerModes = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            var selectedMarker = new EnumParamValue(markerModes, 0, typeof(eMarkerMode), null)
            {
                Modifier = new ValueModifier<ParamValue>(paramValue =>
                {
                    // The selected-marker parameter counts from 1 while the mode array index
                    // counts from 0, so marker 3 selects index 2. The modifier is tied to
                    // selectedMarkerParameter, which reapplies the index when the selection
                    // changes.
                    paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                }, selectedMarkerParameter)
            };

            AddValue(selectedMarker);


            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(eMarkerMode.Normal), selectedMarker, eMarkerMode.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(eMarkerMode.Delta), selectedMarker, eMarkerMode.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(eMarkerMode.Off), selectedMarker, eMarkerMode.Off);

            // Each peak-search item runs the marker action named by the string. These names are
            // resolved by ExecuteMarkerAction, not checked here.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PeakSearch(), () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.NextPeak(), () => ExecuteMarkerAction("NextPeakAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.NextPeakRight(), () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.NextPeakLeft(), () => ExecuteMarkerAction("NextPeakLeftAction"));

            ContextMenuViewModel.CreateItems();
        }
    }
}
