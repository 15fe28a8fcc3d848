/*
 * Provides the RF envelope result of the in-band emissions measurement. ConfigValuesInfo builds a
 * key map from panel value names to data dictionary parameter names, and the constructor passes it
 * to the base class. InitializeMarkerAdapter sets up the marker readouts. Marker Y is shown in dBm
 * with two decimals and marker X as time. The editable marker X input is bound through
 * ModifyAction, which runs again whenever the selected marker, marker mode, display enable or
 * trace number changes. GetEnvelopeTrace and GetSampleInterval give the base class its trace and
 * sample interval parameters by name.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;

using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothIbem
{
    /// <summary>
    /// The ViewModel of in band emissions envelope measurement. 
    /// </summary>
    public class IbemEnvelopeViewModel : InBandEmissionsEnvelopeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IbemEnvelopeViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The view locator associated with this measurement.</param>
        /// <param name="serviceContext">The service context.</param>
        public IbemEnvelopeViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, ConfigValuesInfo(), parent, locator, serviceContext)
        {
            // Assigned before the Initialize call below, so the result name is already set when
            // initialization runs.
            this.ResultName = "RfEnvelope";

            // Base constructors run before a derived constructor's body, so Initialize runs here
            // only for this exact type. A subclass is left to call it once its own setup is done.
            if (this.GetType() == typeof(IbemEnvelopeViewModel))
            {
                this.Initialize(this.ValuesInfo);
            }
        }

        /// <summary>
        /// Initialize MarkerAdapter
        /// </summary>
        protected override void InitializeMarkerAdapter()
        {
            // Only trace number 0 maps to trace 0 on this graph. Any other number, for example 1,
            // maps to -1.
            MarkerAdapter.TraceNumberConverter = n => (n == 0) ? 0 : -1;
            var yScaleConverter = new SingleUnitConverter("dBm", "{0:f2}");
            this.MarkerY.GetFunction = () =>
            {
                // The selected marker number is 1-based, so marker 1 reads index 0 of the marker
                // arrays.
                var i = this.MarkerAdapter.GetSelectedNumber() - 1;
                // A marker that is off shows an empty readout instead of a number.
                if (!this.MarkerAdapter.GetState(i))
                {
                    return string.Empty;
                }

                return yScaleConverter.ConvertToString(
                    MarkerAdapter.GetGraphY(i),
                    ValueConverterCulture.UserInterface,
                    null);
            };
            var xScaleConverter = new TimeConverter(2);
            this.InputMarkerX.Converter = xScaleConverter;
            // The units come from the time terminations, so typed marker X values accept time
            // suffixes.
            var unit = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            this.InputMarkerX.Units = unit;
            // ModifyAction is re-run whenever any of these four parameters changes, which keeps
            // the input bound to the marker that is currently selected.
            this.InputMarkerX.Modifier = new ValueModifier<ParamValue>(
                ModifyAction,
                this.Data[MarkerAdapter.Keys.SelectedMarker],
                this.Data[MarkerAdapter.Keys.Mode],
                this.Data["DisplayEnable"],
                this.Data[MarkerAdapter.Keys.TraceNumber]);
            this.MarkerX.GetFunction = () =>
            {
                var i = this.MarkerAdapter.GetSelectedNumber() - 1;
                if (!this.MarkerAdapter.GetState(i))
                {
                    return string.Empty;
                }

                return xScaleConverter.ConvertToString(
                    MarkerAdapter.GetGraphX(i),
                    ValueConverterCulture.UserInterface,
                    null);
            };
        }

        private void ModifyAction(ParamValue pv)
        {
            // While the display is disabled, the method returns early and the value keeps its
            // previous binding and visibility.
            if (!this.Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
            {
                return;
            }

            int i = MarkerAdapter.GetSelectedNumber() - 1;
            // Rebinds the input to the X element of the selected marker, using the same 1-based to
            // 0-based step as the readouts.
            pv.SafeSwapParam(this.Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[i]);
            // The input is shown only for a marker that is on and sits on trace 0, the one trace
            // that TraceNumberConverter maps to this graph.
            pv.IsVisible = MarkerAdapter.GetState(i) && MarkerAdapter.GetTraceNumber(i) == 0;
            // LabelFunc is set before NotifyChange, so the notification shows the label of the
            // marker's current mode.
            pv.LabelFunc = MarkerInfo.IsDelta(MarkerAdapter.GetMode(i)) ? SoftpanelResources.Methods.MarkerDeltaTime : SoftpanelResources.Methods.MarkerTime;
            pv.NotifyChange();
        }

        /// <summary>
        /// Creates the value information of configuration.
        /// </summary>
        /// <returns>Value information.</returns>
        private static ValuesInfo ConfigValuesInfo() //For XScale Plane 
        {
            // Each entry maps a view-side key on the left to a data dictionary parameter name on
            // the right.
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("XScaleRef", "XReferenceValue");
            valuesInfo.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
            valuesInfo.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");

            // Left popup
            valuesInfo.KeyMap.Add("XLeftRow2Value", "Resolution Band Width");
            // LabelFuncs supplies the label text for a mapped key, here the RBW label for the left
            // popup row.
            valuesInfo.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.RBW);

            // Left Soft key
            valuesInfo.KeyMap.Add("XLeftPopup1", "XReferenceValue");
            valuesInfo.KeyMap.Add("XLeftPopup2", "Resolution Band Width");
            valuesInfo.LabelFuncs.Add("XLeftPopup2", SoftpanelResources.Methods.RBW);

            // Center popup
            valuesInfo.KeyMap.Add("XCenterRow1Value", "XScalePerDivision");

            // Center Soft key
            valuesInfo.KeyMap.Add("XCenterPopup1", "XScalePerDivision");

            // Right popup
            valuesInfo.KeyMap.Add("XRightRow2_1Value", "DisplayTime");
            valuesInfo.LabelFuncs.Add("XRightRow2_1Value", SoftpanelResources.Methods.AcqTime);

            valuesInfo.KeyMap.Add("XRightRow2_2Value", "EnvelopePoints");

            // Right Soft key
            valuesInfo.KeyMap.Add("XRightPopup1", "XScalePerDivision");
            // The right soft key edits BTModeAcqTime, while the right popup row displays
            // DisplayTime.
            valuesInfo.KeyMap.Add("XRightPopup2", "BTModeAcqTime"); 

            // for y scale
            valuesInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel_RF");
            valuesInfo.KeyMap.Add("ScalePerDivision", "ScalePerDivision_RF");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition_RF");
            valuesInfo.KeyMap.Add("YAutoScaling", "YAutoScale_RF");
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("InputZ", "Impedance");

            // The list order Top, Center, Bottom is the set of choices offered for YRefPosition.
            var yRefPositionList = new List<object>();
            yRefPositionList.Add(YRefPosition.Top);
            yRefPositionList.Add(YRefPosition.Center);
            yRefPositionList.Add(YRefPosition.Bottom);
            valuesInfo.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            valuesInfo.EnumTypeLists.Add("YRefPosition", yRefPositionList);

            var yAxisUnitList = new List<object>();
            // YAxisUnit offers a single choice, linear ampere per meter.
            yAxisUnitList.Add(AntennaAmplitudeUnit.LinearAmperePerMeter);
            valuesInfo.EnumTypes.Add("YAxisUnit", typeof(AntennaAmplitudeUnit));
            valuesInfo.EnumTypeLists.Add("YAxisUnit", yAxisUnitList);

            // An identity map in which reference position indices 0, 1 and 2 each map to
            // themselves. It is stored under the XREFPOS_MAP_KEY entry.
            var yRefPosMapDic = new Dictionary<int, int>();
            yRefPosMapDic.Add(0, 0);
            yRefPosMapDic.Add(1, 1);
            yRefPosMapDic.Add(2, 2);
            valuesInfo.MiscItems[IbemEnvelopeViewModel.XREFPOS_MAP_KEY] = yRefPosMapDic;

            valuesInfo.KeyMap.Add("MeasMethod", "MeasMethod");

            return valuesInfo;
        }

        /// <summary>
        /// Gets the envelope trace from attls.xml which create measurement parameters from datadictionary
        /// </summary>
        /// <returns>The in band emissions envelope trace parameter.</returns>
        protected override SAListParameter<float> GetEnvelopeTrace()
        {
            // Looks up the envelope trace by its data dictionary name, RfEnvelopeTrace.
            return this.Data.SafeGet<SAListParameter<float>>("RfEnvelopeTrace");
        }

        /// <summary>
        /// Gets the sample interval which create measurement parameters from datadictionary
        /// </summary>
        /// <returns>The sample interval value.</returns>
        protected override IDoubleParameter GetSampleInterval()
        {
            // Looks up the sample interval by its data dictionary name, SampleInterval.
            return this.Data.SafeGet<IDoubleParameter>("SampleInterval");
        }
    }
}
