/*
 * Drives the RF envelope trace display. A static configuration maps axis and annotation keys onto
 * RF parameter keys and limits the Y reference position and unit choices; it reaches the base
 * class before this constructor's body runs. On refresh, the base refresh and the trace update
 * both run under the data object's lock, copying the RfEnvelopeTrace samples and the sample
 * interval into display trace 0. Marker readouts and the marker X input follow the selected marker
 * and show only for trace 0, and the context menu offers marker mode and peak-search actions. The
 * Y axis bounds come from the reference level, the scale per division and the reference position.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Utils;
using Xsa.Presentation.Graph;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    [View(typeof(TxEnvelopeView))]
    public class TxEnvelopeViewModel : WaveformTraceResultViewModel
    {
        public List<BarGraphInfo> BarResults { get; set; }

        public TxEnvelopeViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            :base(viewData, ConfigValuesInfo(), parent, locator, serviceContext)
        {
            ResultName = "RfEnvelope";
            
            // Initialize runs here only when the object is exactly TxEnvelopeViewModel. For a
            // derived type the call is skipped, and display trace 0, which UpdateTraces writes, is
            // then not added by this constructor.
            if (GetType() == typeof(TxEnvelopeViewModel))
            {
                Initialize(ValuesInfo);
            }

            InitializeMarkerAdapter();
            InitializeContextMenus();
        }

        private void InitializeMarkerAdapter()
        {
            // Marker trace number 0 maps to 0 and any other number maps to -1, since only one
            // display trace is added.
            MarkerAdapter.TraceNumberConverter = (n) => (n == 0) ? 0 : -1;

            // The Y readout uses the f2 format (two decimals) with a dBm unit.
            var yScaleConverter = new SingleUnitConverter("dBm", "{0:f2}");
            MarkerY.GetFunction = () =>
            {
                // The selected marker number is 1-based, so marker 1 uses index 0; a marker that
                // is off yields an empty readout instead of a value.
                int markerNumber = MarkerAdapter.GetSelectedNumber() - 1;
                if (!MarkerAdapter.GetState(markerNumber)) return string.Empty;
                return yScaleConverter.ConvertToString(MarkerAdapter.GetGraphY(markerNumber));
            };

            var xScaleConverter = new TimeConverter(2);
            InputMarkerX.Converter = xScaleConverter;
            Units convertUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            InputMarkerX.Units = convertUnits;
            // The modifier does nothing while DisplayEnable is false. Otherwise it rebinds the
            // input to the selected marker's X entry and shows it only for an enabled marker on
            // trace 0. It labels the input as delta time or time according to the marker mode. It
            // is tied to the selected marker, mode, DisplayEnable and trace number parameters, so
            // a change to any of these can run it again.
            InputMarkerX.Modifier = new ValueModifier<ParamValue>((pv) =>
                {
                    if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
                    return;
                    int markerNumber = MarkerAdapter.GetSelectedNumber() - 1;
                    pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[markerNumber]);
                    pv.IsVisible = MarkerAdapter.GetState(markerNumber) && (MarkerAdapter.GetTraceNumber(markerNumber) == 0);
                    pv.LabelFunc = MarkerInfo.IsDelta(MarkerAdapter.GetMode(markerNumber)) ?
                                new Func<string>(SoftpanelResources.Methods.MarkerDeltaTime) :
                                SoftpanelResources.Methods.MarkerTime;
                    pv.NotifyChange();
                }, Data[MarkerAdapter.Keys.SelectedMarker],
                Data[MarkerAdapter.Keys.Mode],
                Data["DisplayEnable"],
                Data[MarkerAdapter.Keys.TraceNumber]);

            // Same 1-based selection and empty-when-off rule as MarkerY, formatted with the
            // two-digit time converter.
            MarkerX.GetFunction = () =>
            {
                int markerNumber = MarkerAdapter.GetSelectedNumber() - 1;
                if (!MarkerAdapter.GetState(markerNumber)) return string.Empty;
                return xScaleConverter.ConvertToString(MarkerAdapter.GetGraphX(markerNumber));
            };
        }

        /// <summary>
        /// Runs the base setup with the given info, then sets the title and name and adds display
        /// trace 0, which UpdateTraces later fills; the second Name assignment replaces the first.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.RfEnvelope);
            this.Name.GetFunction = SoftpanelResources.Methods.RfEnvelope;
            Traces.Add(new DisplayTrace(0));
            this.Name.GetFunction = () => SoftpanelResources.RfEnvelope;
        }

        /// <summary>
        /// This is static because constructor-initializer arguments are evaluated before the
        /// instance exists and cannot use instance members. Each KeyMap entry pairs a key with a
        /// parameter key, for example XScaleRef with XReferenceValue_RF. Several keys, such as the
        /// popups, reuse the same parameter.
        /// </summary>
        private static ValuesInfo ConfigValuesInfo()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("XScaleRef", "XReferenceValue_RF");
            info.KeyMap.Add("XScalePerDiv", "XScalePerDivision_RF");
            info.KeyMap.Add("XScaleRefPos", "XRefPosition_RF");
            info.KeyMap.Add("XLeftRow2Value", "InfoBw");
            info.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.DigitalIFBw);
            info.KeyMap.Add("XLeftPopup1", "XReferenceValue_RF");
            info.KeyMap.Add("XCenterRow1Value", "XScalePerDivision_RF");
            info.KeyMap.Add("XCenterPopup1", "XScalePerDivision_RF");
            info.KeyMap.Add("XRightRow2_1Value", "BTModeAcqTime");
            info.LabelFuncs.Add("XRightRow2_1Value", SoftpanelResources.Methods.AcqTime);
            info.KeyMap.Add("XRightPopup1", "XScalePerDivision_RF");
            info.KeyMap.Add("XRightPopup2", "BTModeAcqTime");
            info.LabelFuncs.Add("XRightPopup2", SoftpanelResources.Methods.AcquisitionTime);

            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel_RF");
            info.KeyMap.Add("ScalePerDivision", "ScalePerDivision_RF");
            info.KeyMap.Add("YRefPosition", "YRefPosition_RF");
            info.KeyMap.Add("YAutoScaling", "YAutoScale_RF");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");

            // Only Bottom, Center and Top are offered as Y reference positions, the same three
            // cases GetYAxisMax and GetYAxisMin handle.
            List<object> allowedRefPos = new List<object>();
            allowedRefPos.Add(YRefPosition.Bottom);
            allowedRefPos.Add(YRefPosition.Center);
            allowedRefPos.Add(YRefPosition.Top);
            info.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            info.EnumTypeLists.Add("YRefPosition", allowedRefPos);

            // Log is the only Y axis unit offered.
            List<object> allowedUnits = new List<object>();
            allowedUnits.Add(AntennaAmplitudeUnit.Log);
            info.EnumTypes.Add("YAxisUnit", typeof(AntennaAmplitudeUnit));
            info.EnumTypeLists.Add("YAxisUnit", allowedUnits);

            // X reference positions 0, 1 and 2 map to themselves, stored under XREFPOS_MAP_KEY.
            Dictionary<int, int> xRefPosMap = new Dictionary<int, int>();
            xRefPosMap.Add(0, 0);
            xRefPosMap.Add(1, 1);
            xRefPosMap.Add(2, 2);
            info.MiscItems[XREFPOS_MAP_KEY] = xRefPosMap;

            return info;
        }

        protected override void Refresh()
        {
            // Holding the lock across both steps means no other code that takes the same lock can
            // change the data between the base refresh and the trace update.
            lock (DataObject.SyncRoot)
            {
                base.Refresh();
                UpdateTraces();            
            }
        }

        private void UpdateTraces()
        {
            //Getting required parameters
            var rfEnvelopeTrace = Data.SafeGet<SAListParameter<Single>>("RfEnvelopeTrace");
            var sampleInterval = Data.SafeGet<IDoubleParameter>("SampleInterval");

            // With fewer than two samples the trace is left as it was: no update, no visibility
            // change and no notification.
            if (rfEnvelopeTrace.Value.Length < 2) return;            

            // Trace 0 must already exist, since Initialize adds it. It receives the samples, 0,
            // the sample interval and the sample count; it is then made visible and the Traces
            // change is announced.
            Traces[0].Update(rfEnvelopeTrace.Value, 0, sampleInterval.Value, rfEnvelopeTrace.Value.Length);
            Traces[0].IsVisible = true;
            NotifyOfPropertyChange(()=>Traces);
        }
            

        /// <summary>
        /// Example with 10 divisions, a reference of -10 and 10 per division: Center gives -10 +
        /// 10*5 = 40, Bottom gives -10 + 100 = 90 and Top gives -10. numYDivision / 2 is integer
        /// division, so 9 divisions give 4. A null position parameter counts as Bottom, and any
        /// other enum value throws.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double yAxisMax = 0;

            double refLevel = refLevelData.Value;
            double yScalePerDiv = scalePerDivData.Value;
            YRefPosition yRefPosition = yRefPositionData == null ? YRefPosition.Bottom : (YRefPosition)yRefPositionData.Value;
            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    yAxisMax = refLevel + (yScalePerDiv * (numYDivision / 2));
                    break;
                case YRefPosition.Bottom:
                    yAxisMax = refLevel + (yScalePerDiv * numYDivision);
                    break;
                case YRefPosition.Top:
                    // With Top selected this returns ref, and GetYAxisMin returns ref - full span;
                    // Bottom returns ref + full span here and ref there. Keep both methods in
                    // step.
                    yAxisMax = refLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }
            return yAxisMax;
        }

        /// <summary>
        /// Mirrors GetYAxisMax. With the same 10 divisions, -10 reference and 10 per division,
        /// Center gives -60, Bottom gives -10 and Top gives -110. With an odd count such as 9,
        /// Center spans only 8 divisions, 4 on each side.
        /// </summary>
        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double yAxisMin = 0;

            double refLevel = refLevelData.Value;
            double yScalePerDiv = scalePerDivData.Value;
            YRefPosition yRefPosition = yRefPositionData == null ? YRefPosition.Bottom : (YRefPosition)yRefPositionData.Value;
            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    yAxisMin = refLevel - (yScalePerDiv * (numYDivision / 2));
                    break;
                case YRefPosition.Bottom:
                    yAxisMin = refLevel;
                    break;
                case YRefPosition.Top:
                    yAxisMin = refLevel - (yScalePerDiv * numYDivision);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }
            return yAxisMin;
        }
        
        protected override GraphDrawType GetGraphDrawType()
        {
            // The envelope is drawn as a connected line.
            return GraphDrawType.Line;
        }
    
        private void InitializeContextMenus()
        {
            Keysight.SA.Data.IParameterArray markerModeParameterArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // One enum value covers the marker mode array. Its modifier keeps ActiveIndex at the
            // selected marker number minus one, so the mode items act on that entry; for example,
            // selected marker 2 uses index 1.
            var contextMarkerTypeEnumParam = new EnumParamValue(markerModeParameterArray, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>((paramValue) => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
            };
            AddValue(contextMarkerTypeEnumParam);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), contextMarkerTypeEnumParam, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), contextMarkerTypeEnumParam, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Off), contextMarkerTypeEnumParam, MarkerType.Off);

            // Each peak-search item runs the marker action named by its string through
            // ExecuteMarkerAction.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.PeakSearch(),
                () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.NextPeakRight(),
                () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.NextPeakLeft(),
                () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => SoftpanelResources.Methods.MinimumPeak(),
                () => ExecuteMarkerAction("MinSearchAction"));

            // Called once every marker, Y axis and peak-search item above has been registered.
            ContextMenuViewModel.CreateItems();
        }
    }
}
