/*
 * Backs the "RfEnvelope" time-domain view. It passes the base a statically built ValuesInfo with
 * axis, annotation and amplitude keys, and supplies the envelope trace and sample interval
 * parameters through overrides. Marker setup maps only trace 0 to a marker trace. The selected
 * marker's Y reads out in dBm and its X reads out as a time. The marker X input entry goes through
 * ModifyAction. That method swaps the entry onto the selected marker's X array element and shows
 * it only while that marker is on trace 0. Marker numbers from the adapter are 1-based, and every
 * lookup first subtracts one.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothIbsp
{
    public class IbspEnvelopeViewModel : InBandEmissionsEnvelopeViewModel
    {
        public IbspEnvelopeViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, ConfigValuesInfo(), parent, locator, serviceContext)
        {
            this.ResultName = "RfEnvelope";

            // Initializes only when the object is exactly this type. A derived type's constructor
            // has not run yet at this point, so it is not initialized here half-built.
            if (GetType() == typeof(IbspEnvelopeViewModel))
            {
                this.Initialize(this.ValuesInfo);
            }
        }

        protected override void InitializeMarkerAdapter()
        {
            // Envelope trace 0 maps to marker trace 0, and any other trace maps to -1. For
            // example, n = 1 gives -1.
            this.MarkerAdapter.TraceNumberConverter = n => { return (n == 0) ? 0 : -1; };

            var yScaleConverter = new SingleUnitConverter("dBm", "{0:f2}");
            // Shows an empty string when the selected marker is off. Otherwise it formats the
            // marker's graph Y with two decimals using the "{0:f2}" pattern.
            this.MarkerY.GetFunction = () =>
            {
                int selectedMarker = this.MarkerAdapter.GetSelectedNumber() - 1;
                if (!this.MarkerAdapter.GetState(selectedMarker))
                    return string.Empty;
                return yScaleConverter.ConvertToString(this.MarkerAdapter.GetGraphY(selectedMarker), ValueConverterCulture.Current, null);
            };

            var xScaleConverter = new TimeConverter(2);
            InputMarkerX.Converter = xScaleConverter;
            InputMarkerX.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            // The modifier runs ModifyAction. The selected marker, marker mode, "DisplayEnable"
            // and trace number parameters are passed along with it.
            InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction,
                this.Data[this.MarkerAdapter.Keys.SelectedMarker],
                this.Data[this.MarkerAdapter.Keys.Mode],
                this.Data["DisplayEnable"],
                this.Data[this.MarkerAdapter.Keys.TraceNumber]);

            this.MarkerX.GetFunction = () =>
            {
                // Marker service is 0base. Translate selected marker to 0base.
                int selectedMarker = this.MarkerAdapter.GetSelectedNumber() - 1;
                if (!this.MarkerAdapter.GetState(selectedMarker))
                {
                    return string.Empty;
                }
                return xScaleConverter.ConvertToString(this.MarkerAdapter.GetGraphX(selectedMarker), ValueConverterCulture.Current, null);
            };
        }

        /// <summary>
        /// Leaves the entry untouched while "DisplayEnable" is false. Otherwise it rebinds the
        /// entry to the selected marker's X value. The entry is visible only when that marker is on
        /// and on trace 0. The label is the delta-time one for delta marker modes and the plain
        /// time one otherwise.
        /// </summary>
        private void ModifyAction(ParamValue pv)
        {
            if (!this.Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
                return;

            int selectedMarker = this.MarkerAdapter.GetSelectedNumber() - 1;
            pv.SafeSwapParam(this.Data.SafeGet<IParameterArray>(this.MarkerAdapter.Keys.X)[selectedMarker]);
            pv.IsVisible = this.MarkerAdapter.GetState(selectedMarker) && this.MarkerAdapter.GetTraceNumber(selectedMarker) == 0;
            // Change notification is raised after the swap and the visibility update, so listeners
            // see the new parameter and state together.
            pv.NotifyChange();

            pv.LabelFunc
                = Xsa.Presentation.Graph.MarkerInfo.IsDelta(this.MarkerAdapter.GetMode(selectedMarker))
                ? SoftpanelResources.Methods.MarkerDeltaTime
                : SoftpanelResources.Methods.MarkerTime;
        }

        /// <summary>
        /// Static because it is evaluated as a base-constructor argument, before the instance
        /// exists.
        /// </summary>
        private static ValuesInfo ConfigValuesInfo()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("XScaleRef", "XReferenceValue");
            valuesInfo.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
            valuesInfo.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");

            // The X annotation slots and their popups reuse a few parameters. The left slots show
            // RBW with an explicit label, and the center slot and right popup both show X scale
            // per division.
            valuesInfo.KeyMap.Add("XLeftRow2Value", "Resolution Band Width");
            valuesInfo.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.RBW);
            valuesInfo.KeyMap.Add("XLeftPopup1", "XReferenceValue");

            valuesInfo.KeyMap.Add("XLeftPopup2", "Resolution Band Width");
            valuesInfo.LabelFuncs.Add("XLeftPopup2", SoftpanelResources.Methods.RBW);

            valuesInfo.KeyMap.Add("XCenterRow1Value", "XScalePerDivision");
            valuesInfo.KeyMap.Add("XCenterPopup1", "XScalePerDivision");

            valuesInfo.KeyMap.Add("XRightRow2_1Value", "DisplayTime");
            valuesInfo.LabelFuncs.Add("XRightRow2_1Value", SoftpanelResources.Methods.AcqTime);
            valuesInfo.KeyMap.Add("XRightRow2_2Value", "EnvelopePoints");

            valuesInfo.KeyMap.Add("XRightPopup1", "XScalePerDivision");
            valuesInfo.KeyMap.Add("XRightPopup2", "BTModeAcqTime");

            valuesInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel_RF");
            valuesInfo.KeyMap.Add("ScalePerDivision", "ScalePerDivision_RF");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition_RF");
            valuesInfo.KeyMap.Add("YAutoScaling", "YAutoScale_RF");
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("InputZ", "Impedance");

            // Offers three Y reference positions, while the Y axis unit list below offers only
            // Meter.
            var yRefPosEntries = new List<object>();
            yRefPosEntries.Add(YRefPosition.Bottom_0Div);
            yRefPosEntries.Add(YRefPosition.Middle);
            yRefPosEntries.Add(YRefPosition.Top_10Div);
            valuesInfo.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            valuesInfo.EnumTypeLists.Add("YRefPosition", yRefPosEntries);

            var yAxisUnitEntries = new List<object>();
            yAxisUnitEntries.Add(AntennaAmplitudeUnit.Meter);
            valuesInfo.EnumTypes.Add("YAxisUnit", typeof(AntennaAmplitudeUnit));
            valuesInfo.EnumTypeLists.Add("YAxisUnit", yAxisUnitEntries);

            // Identity mapping, 0→0, 1→1 and 2→2, stored under the inherited XREFPOS_MAP_KEY.
            var refPosMap = new Dictionary<int, int>();
            refPosMap.Add(0, 0);
            refPosMap.Add(1, 1);
            refPosMap.Add(2, 2);
            valuesInfo.MiscItems[XREFPOS_MAP_KEY] = refPosMap;

            valuesInfo.KeyMap.Add("MeasMethod", "MeasMethod");
            
            return valuesInfo;
        }

        /// <summary>
        /// These two overrides name the data keys the base reads for the envelope samples and their
        /// spacing.
        /// </summary>
        protected override SAListParameter<float> GetEnvelopeTrace()
        {
            return this.Data.SafeGet<SAListParameter<float>>("RfEnvelopeTrace");
        }

        protected override IDoubleParameter GetSampleInterval()
        {
            return this.Data.SafeGet<IDoubleParameter>("SampleInterval");
        }
    }
}
