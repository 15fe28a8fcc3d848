/*
 * Shows the demodulated waveform as a single line trace with frequency units on the Y axis and
 * time on the X axis. ConfigValuesInfo maps the generic graph keys to demod-specific parameter
 * keys before the base constructor runs. Initialize creates display trace 0, and each Refresh
 * copies the "DemodWaveform" samples into that trace while holding the data lock. Marker readouts
 * follow the selected marker: X as time, Y in Hz, and empty when that marker is off. The context
 * menu offers marker modes, Y axis properties and peak search actions.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Xsa.Presentation.Graph;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    [View(typeof(TxWaveformView))]
    public class TxDemodWaveformViewModel : WaveformTraceResultViewModel
    {
        public List<BarGraphInfo> BarResults { get; set; }

        public TxDemodWaveformViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, ConfigValuesInfo(), parent, locator, serviceContext)
        {
            ResultName = "DemodWaveform";
            // Initialize runs only for this exact type, but the marker and context menu setup
            // below runs for derived types as well.
            if (GetType() == typeof(TxDemodWaveformViewModel))
            {
                Initialize(ValuesInfo);
            }

            InitializeMarkerAdapter();
            InitializeContextMenus();
        }

        private void InitializeMarkerAdapter()
        {
            // Marker trace 1 maps to display trace 0 and every other trace number maps to -1,
            // since this view has only one trace.
            MarkerAdapter.TraceNumberConverter = n => n == 1 ? 0 : -1;
            // Y readouts use the unit "Hz" with the format "{0:f2}", so values are shown with two
            // decimals.
            SingleUnitConverter yScaleConverter = new SingleUnitConverter("Hz", "{0:f2}");
            MarkerY.GetFunction = () =>
            {
                // The selected marker number is 1-based while the marker arrays are 0-based, so
                // marker 1 reads index 0.
                var mrkNum = MarkerAdapter.GetSelectedNumber() - 1;
                if (!MarkerAdapter.GetState(mrkNum))
                {
                    return string.Empty;
                }
                else
                    return yScaleConverter.ConvertToString(MarkerAdapter.GetGraphY(mrkNum), ValueConverterCulture.SystemCulture);
            };
            TimeConverter xScaleConverter = new TimeConverter(TimePrecision.DigitalitizedTime);
            InputMarkerX.Converter = xScaleConverter;
            var timeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            InputMarkerX.Units = timeUnits;
            // ModifyAction is tied to the selected marker, marker mode, DisplayEnable and marker
            // trace number parameters, so the input field can be rebound when any of them changes.
            InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction,
                Data[MarkerAdapter.Keys.SelectedMarker],
                Data[MarkerAdapter.Keys.Mode],
                Data["DisplayEnable"],
                Data[MarkerAdapter.Keys.TraceNumber]);
            MarkerX.GetFunction = () =>
            {
                var mrkNum = MarkerAdapter.GetSelectedNumber() - 1;
                if (!MarkerAdapter.GetState(mrkNum))
                {
                    return string.Empty;
                }
                return xScaleConverter.ConvertToString(MarkerAdapter.GetGraphX(mrkNum),
                    ValueConverterCulture.SystemCulture, null);
            };
        }

        /// <summary>
        /// Points the input marker X field at the selected marker's X parameter. It is shown only
        /// when that marker is on and its trace number is 0, and it is labelled as delta time or
        /// time according to the marker mode. When DisplayEnable is false it returns early, so the
        /// field keeps its previous binding and label.
        /// </summary>
        private void ModifyAction(ParamValue pv)
        {
            if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
                return;
            var mrkNum = MarkerAdapter.GetSelectedNumber() - 1;
            pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[mrkNum]);
            pv.IsVisible = MarkerAdapter.GetState(mrkNum) && MarkerAdapter.GetTraceNumber(mrkNum) == 0;
            pv.NotifyChange();

            pv.LabelFunc = MarkerInfo.IsDelta(MarkerAdapter.GetMode(mrkNum))
                                    ? SoftpanelResources.Methods.MarkerDeltaTime
                                    : SoftpanelResources.Methods.MarkerTime;
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            ((NumericParamValue)Values["ScalePerDivision"]).Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            // The single trace that UpdateTraces fills on every refresh.
            Traces.Add(new DisplayTrace(0));
        }

        /// <summary>
        /// Static because it is called in the base constructor argument list, where no instance
        /// members can be used yet. Several generic keys can map to one parameter: the X center row
        /// value and both X popups all map to "XScalePerDivision_Demod".
        /// </summary>
        private static ValuesInfo ConfigValuesInfo()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("XScaleRef", "XReferenceValue_Demod");
            info.KeyMap.Add("XScalePerDiv", "XScalePerDivision_Demod");
            info.KeyMap.Add("XScaleRefPos", "XRefPosition_Demod");

            info.KeyMap.Add("XLeftRow2Value", "InfoBw");
            info.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.DigitalIFBw);

            info.KeyMap.Add("XLeftPopup1", "XReferenceValue_Demod");
            info.KeyMap.Add("XCenterRow1Value", "XScalePerDivision_Demod");
            info.KeyMap.Add("XCenterPopup1", "XScalePerDivision_Demod");
            info.KeyMap.Add("XRightRow2_1Value", "DemodTime");
            info.LabelFuncs.Add("XRightRow2_1Value", SoftpanelResources.Methods.DemodTime);
            info.KeyMap.Add("XRightPopup1", "XScalePerDivision_Demod");

            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel_Demod");
            info.KeyMap.Add("ScalePerDivision", "ScalePerDivision_Demod");
            info.KeyMap.Add("YRefPosition", "YRefPosition_Demod");
            info.KeyMap.Add("YAutoScaling", "YAutoScale_Demod");

            info.KeyMap.Add("InputZ", "Impedance");

            // The Y reference position choices are offered in the order Bottom, Center, Top.
            var YRefPositionList = new List<object>();
            YRefPositionList.Add(YRefPosition.Bottom);
            YRefPositionList.Add(YRefPosition.Center);
            YRefPositionList.Add(YRefPosition.Top);
            info.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            info.EnumTypeLists.Add("YRefPosition", YRefPositionList);

            // The X reference position map is the identity for 0, 1 and 2, so positions pass
            // through unchanged.
            var XRefPosMapping = new Dictionary<int, int>();
            XRefPosMapping.Add(0, 0);
            XRefPosMapping.Add(1, 1);
            XRefPosMapping.Add(2, 2);
            info.MiscItems[XREFPOS_MAP_KEY] = XRefPosMapping;

            return info;
        }

        protected override void Refresh()
        {
            // The base refresh and the trace copy run under the same lock, so both read one
            // consistent snapshot of the data.
            lock (DataObject.SyncRoot)
            {
                base.Refresh();
                UpdateTraces();
            }
        }

        private void UpdateTraces()
        {
            var demodWaveform = Data.SafeGet<SAListParameter<float>>("DemodWaveform");
            var sampleInterval = Data.SafeGet<IDoubleParameter>("DemodSampleInterval");
            // The trace receives the sample list, the value 0, the sample interval and the list
            // length taken from the same sample list.
            Traces[0].Update(demodWaveform.Value, 0, sampleInterval.Value, ((ListValue)demodWaveform.Value).Length);
            Traces[0].IsVisible = true;
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// The axis top depends on the reference position, and a null position parameter counts as
        /// Bottom. With ref 0, scale 100 and 10 divisions, the top is 500 for Center, 0 for Bottom
        /// and 1000 for Top. numYDivision / 2 is integer division, so 11 divisions use 5 above
        /// center. Any other enum value throws ArgumentOutOfRangeException.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double max = 0;
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            YRefPosition yRefPosition = YRefPosition.Bottom;
            if (yRefPositionData != null)
                yRefPosition = (YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    max = refLevel + scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Bottom:
                    max = refLevel;
                    break;
                case YRefPosition.Top:
                    max = refLevel + scalePerDiv * (numYDivision);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }
            return max;

        }
        /// <summary>
        /// The mirror of GetYAxisMax: with ref 0, scale 100 and 10 divisions, the bottom is -500
        /// for Center, -1000 for Bottom and 0 for Top. Bottom therefore spans -1000 to 0 and Top
        /// spans 0 to 1000. Center uses the same integer half of the divisions.
        /// </summary>
        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double min = 0;
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            YRefPosition yRefPosition = YRefPosition.Bottom;
            if (yRefPositionData != null)
                yRefPosition = (YRefPosition)yRefPositionData.Value;
            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    min = refLevel - scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Bottom:
                    min = refLevel - scalePerDiv * (numYDivision);
                    break;
                case YRefPosition.Top:
                    min = refLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }
            return min;

        }
        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Line;
        }

        /// <summary>
        /// Registers the context menu entries. CreateItems must come last so it sees every
        /// registration before it.
        /// </summary>
        private void InitializeContextMenus()
        {
            IParameterArray markerModeArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // The enum starts at marker mode index 0; its modifier moves ActiveIndex to the
            // selected marker minus one whenever the selection changes. This way the Normal, Delta
            // and Off items act on the selected marker.
            var mrkTraceEnum = new EnumParamValue(markerModeArray, 0, typeof(MarkerType));
            mrkTraceEnum.Modifier = new ValueModifier<ParamValue>((ParamValue paramValue) =>
            {
                paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
            }, selectedMarkerParameter);
            AddValue(mrkTraceEnum);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), mrkTraceEnum, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), mrkTraceEnum, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Off), mrkTraceEnum, MarkerType.Off);
            // Each peak search item runs a named marker action: peak search, next peak right, next
            // peak left and minimum search.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("MinSearchAction"));
            ContextMenuViewModel.CreateItems();
        }
    }
}
