/*
 * Shows the RF envelope result as a time-domain line trace with trigger-line and marker support.
 * The constructor hands the key map from InitValuesInfo to the base, installs a marker adapter
 * that maps trace number 6 to display trace 0, then runs Initialize when the object is exactly
 * this type. Initialize adds titles, an optional sample-interval readout, one display trace, two
 * trigger-line values and the context menus. UpdateResults copies the "RfEnvelopeTrace" samples
 * and the post-demod sample interval into that trace. GetYAxisMax and GetYAxisMin turn reference
 * level, scale per division and reference position into the vertical range.
 */
#region Import Directives
using System;
using System.Diagnostics;
using System.Collections.Generic;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;


using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;

using Xsa.Presentation.Graph;
using MarkerMode = Agilent.SA.Types.MarkerMode;
using Agilent.SA.Vsa;
#endregion

namespace Xsa.Presentation.AnalogDemod
{
    [Keysight.XFramework.Presentation.View(typeof(RfEnvelopeTraceView))]
    public class RfEnvelopeTraceViewModel : WaveformTraceResultViewModel
    {
        #region Constructors

        // Constructor
        public RfEnvelopeTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            MarkerAdapter = new ADemodMarkerAdapter(viewData);
            // Trace number 6 maps to display trace 0, the only trace this class adds, and every
            // other number maps to -1.
            MarkerAdapter.TraceNumberConverter = (n) => (n == 6) ? 0 : -1;

            // To support extensibility allow derived types to call Initialize if concrete type
            if (typeof(RfEnvelopeTraceViewModel) == GetType())
            {
                // A derived type skips this call and must call Initialize itself, or none of the
                // values, traces or menus below are added.
                Initialize(ValuesInfo);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // Window and Result Titles
            WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.RfEnvelope); };
            this.ResultName = "RF Envelope";
            Name.GetFunction = SoftpanelResources.Methods.RfEnvelope;
            // The same 4 appears as the suffix of the scale keys mapped in InitValuesInfo, such as
            // XReferenceLevel4.
            this.ResultNumber = 4;

            // Optional Values
            if (info.KeyMap.ContainsKey( "XCenterRow2Value" ))
            {
                // X Center Bottom Row
                var value = new NumericParamValue(Data, "XCenterRow2Value", info.KeyMap, true) { LabelFunc = () => SoftpanelResources.Methods.AtMark() };
                // The XCenterRow2Value property reads Values by this key, so it depends on this
                // entry having been added here.
                AddValue(value);
            }

            //Trace
            Traces.Add(new DisplayTrace(0));

            //Trigger Line
            var trigLevel = Data.SafeGet<IDoubleParameter>("Trigger Level");
            // Both parameters are passed as the computed values' parameters, tying each value to
            // the parameter its GetFunction reads.
            var trigSource = Data.SafeGet<IEnumParameter>("TriggerSource");
            AddValue(new ComputedValue<double>(Data, "TriggerLineLevel", readOnly: true, parameters: trigLevel)
            {
                GetFunction = () => trigLevel.Value
            });

            // The trigger line counts as visible only while the trigger source equals
            // VideoBandwidthEnvelope.
            AddValue(new ComputedValue<bool>(Data, "TriggerLineVisible", readOnly: true, parameters: trigSource)
            {
                GetFunction = () => trigSource.Value.Equals(TriggerSource.VideoBandwidthEnvelope)
            });

            // ContextMenus
            InitializeContextMenus();
        }
        #endregion Constructors

        #region View Values

        /// <summary>
        /// These accessors cast entries that Initialize adds under the same keys, so reading one
        /// before Initialize has run, or when its key was skipped, fails.
        /// </summary>
        public NumericParamValue XCenterRow2Value { get { return (NumericParamValue)Values["XCenterRow2Value"]; } }
        public ComputedValue<double> TriggerLineLevel { get { return (ComputedValue<double>)Values["TriggerLineLevel"]; } }
        public ComputedValue<bool> TriggerLineVisible { get { return (ComputedValue<bool>)Values["TriggerLineVisible"]; } }
        #endregion View Values

        #region Init Methods
        /// <summary>
        /// Static because it is evaluated in the base-constructor call, before any instance state
        /// exists. It maps each view key to a data parameter name, and several view keys share one
        /// parameter: XScaleRef, XLeftRow1Value and XLeftPopup1 all read XReferenceLevel4.
        /// </summary>
        protected static ValuesInfo InitValuesInfo()
        {
            var info = new ValuesInfo();

            // (This summary: plain map from viewValueKey -> KeyMapValue, EnumTypeMapValue, LabelFuncMapValue)
            info.KeyMap.Add("XScaleRef", "XReferenceLevel4");
            info.KeyMap.Add("XScalePerDiv", "XScalePerDiv4");
            info.KeyMap.Add("XScaleRefPos", "XReferencePosition4");

            info.KeyMap.Add("XLeftRow1Value", "XReferenceLevel4");
            info.KeyMap.Add("XLeftRow2Value", "ActualInfoBandwidth");
            // Replaces the default label of this readout with the information-bandwidth label.
            info.LabelFuncs.Add("XLeftRow2Value", () => SoftpanelResources.Methods.InfoBw());

            info.KeyMap.Add("XLeftPopup1", "XReferenceLevel4");

            info.KeyMap.Add("XCenterRow1Value", "XScalePerDiv4");
            info.KeyMap.Add("XCenterPopup1", "XScalePerDiv4");

            // Initialize checks for this key before adding the at-mark readout, so removing it
            // here silently drops that value.
            info.KeyMap.Add("XCenterRow2Value", "PostDemodActualSampleInterval");

            info.KeyMap.Add("XRightRow1Value", "XStopTime4");
            info.KeyMap.Add("XRightRow2_1Value", "DemodTime");
            info.LabelFuncs.Add("XRightRow2_1Value", () => SoftpanelResources.Methods.MeasTime);

            info.KeyMap.Add("XRightRow2_2Value", "PostDemodActualNumberOfSamples");
            info.KeyMap.Add("XRightPopup2", "DemodTime");

            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel4");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv4");
            info.KeyMap.Add("YRefPosition", "YReferencePosition4");
            info.KeyMap.Add("InputZ", "Impedance");

            // Offers the reference positions in the order Top, Middle, Bottom.
            var yRefPositionList = new List<object>();
            yRefPositionList.Add(YRefPosition.Top);
            yRefPositionList.Add(YRefPosition.Middle);
            yRefPositionList.Add(YRefPosition.Bottom);
            info.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            info.EnumTypeLists["YRefPosition"] = yRefPositionList;

            //Partial MiscItems Specification
            var XRefPosMap = new Dictionary<int, int>();
            // An identity map from X reference position index to itself (0 to 0, 1 to 1, 2 to 2).
            XRefPosMap.Add(0, 0);
            XRefPosMap.Add(1, 1);
            XRefPosMap.Add(2, 2);
            info.MiscItems[XREFPOS_MAP_KEY] = XRefPosMap;
            
            return info;
        }

        /// <summary>
        /// Builds the marker-mode value on the marker mode parameter array with Off as its default
        /// and registers the menu items. CreateItems comes last, after every item has been
        /// registered.
        /// </summary>
        private void InitializeContextMenus()
        {
            var markerMode = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var marker = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // Marker Mode
            var markerModeValue = new EnumParamValue(markerMode, (int)MarkerMode.Off, typeof(MarkerMode))
            {
                Modifier = new ValueModifier<ParamValue>((paramValue) =>
                {
                    // Points the mode value at the selected marker's element: selected marker 3
                    // gives ActiveIndex 2.
                    paramValue.ActiveIndex = marker.Value - 1;
                }, marker)
            };

            AddValue(markerModeValue);

            // Marker Properties menu item
            ContextMenuViewModel.RegisterMarkerPropertiesItem();

            // Y Axis Properties menu item
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Normal), markerModeValue, MarkerMode.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Delta), markerModeValue, MarkerMode.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Fixed), markerModeValue, MarkerMode.Fixed);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Off), markerModeValue, MarkerMode.Off);

            // Marker Peak Search options            
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => { ExecuteMarkerAction("m_maxPeakSearch"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeak, () => { ExecuteMarkerAction("m_nextPeakSearch"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => { ExecuteMarkerAction("m_minPeakSearch"); });

            ContextMenuViewModel.CreateItems();
        }

        #endregion

        #region Update Methods

        protected override void UpdateResults()
        {
            UpdateTraces();
        }

        private void UpdateTraces()
        {
            // The trace is updated only when samples are present. A null or empty list leaves the
            // earlier data and visibility in place, but the change notification is still raised.
            var traceData = Data.SafeGet<SAListParameter<float>>("RfEnvelopeTrace");
            var prop = Data.SafeGet<ITimeParameter>("PostDemodActualSampleInterval");
            var xScaleInc = prop.Value;

            if(traceData.Value != null && traceData.Value.Length > 0)
            {
                // Passes 0 and the post-demod sample interval along with the sample count, so 1000
                // samples at a 1 µs interval lay out with that spacing from 0.
                Traces[0].Update( traceData.Value, 0, xScaleInc, traceData.Value.Length);
                Traces[0].IsVisible = true;
            }
            NotifyOfPropertyChange(() => Traces);
        }
        #endregion Update Methods

        #region Control Visibility Methods

        /// <summary>
        /// Example with reference 0, 10 per division and 10 divisions: Top gives a maximum of 0,
        /// Middle 0 + 10 * 5 = 50, Bottom 100. A null position parameter counts as Top, and an
        /// unlisted position throws.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double result = 0.0;
            double refLevel = refLevelData.Value;
            double scaleDiv = scalePerDivData.Value;
            YRefPosition position = (yRefPositionData == null) ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;

            switch (position)
            {
                case YRefPosition.Middle: // Middle
                    // numYDivision / 2 is integer division, so 11 divisions use 5 and leave the
                    // reference half a division off center.
                    result = refLevel + scaleDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:// Top
                    result = refLevel;
                    break;
                case YRefPosition.Bottom:// bottom
                    result = refLevel + scaleDiv * numYDivision; 
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }
            return result;
        }

        /// <summary>
        /// Mirrors GetYAxisMax. With reference 0, 10 per division and 10 divisions: Top gives a
        /// minimum of -100, Middle -50, Bottom 0.
        /// </summary>
        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double result = 0.0;
            double refLevel = refLevelData.Value;
            double scaleDiv = scalePerDivData.Value;
            YRefPosition position = (yRefPositionData == null) ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;

            switch (position)
            {
                case YRefPosition.Middle: // Middle
                    result = refLevel - scaleDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:// Top
                    result = refLevel - scaleDiv * numYDivision;
                    break;
                case YRefPosition.Bottom:// bottom
                    result = refLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }

            return result;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.LineDrawType;
        }
        #endregion Results
    }
}
