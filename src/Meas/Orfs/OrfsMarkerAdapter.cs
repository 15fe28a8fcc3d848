/*
 * Adapts a marker display so that each marker's X readout follows its trace type: Power and Phase
 * traces show time, and Difference and Spectrum traces show frequency. GetXUnits,
 * GetXUnitConverter and GetXLabel look up the selected marker's entry in the MarkerTraceEnum
 * array. The modifier installed by SetInputMarkerXProperties reapplies all three of them to the
 * parameter. GetXFormattedValue makes the same choice for any given marker index, and GetState
 * turns off markers whose trace is not valid.
 */
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.GpsaEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Presentation.Rpq2;
using Agilent.SA.Presentation.Rpq2.Graph;
using Agilent.SA.Types;

using IEnumParameterArray = Keysight.SA.Data.IEnumParameterArray;
using GraphPropertiesPlugIn = Agilent.SA.Presentation.Rpq2.Graph.GraphPropertiesPlugIn;
using Agilent.SA.Vsa;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Meas.Orfs
{
    internal class OrfsMarkerAdapter : MarkerAdapter
    {
        /// <summary>
        /// Precision given to the time converter; the frequency converter receives
        /// PrecisionForFrequency in the constructor.
        /// </summary>
        public const int PrecisionForTime = 3; // none-SCPI
        public const int PrecisionForFrequency = 6;
        /// <summary>
        /// GetTime shows values at or below this as InvalidString.
        /// </summary>
        private const double InvalidData = -999; // since the invalid data is -1000 at use kernel. Use less than this value.
        private const string InvalidString = "---";

        /// <summary>
        /// The modifier and the readout formatting share these converters, so both use the same
        /// precision.
        /// </summary>
        readonly ValueConverter _timeValueConverter = new TimeConverter(PrecisionForTime);
        readonly FrequencyConverter _frequencyConverter = new FrequencyConverter();

        public OrfsMarkerAdapter(IViewDataEx viewData) :
            base(viewData, true)
        {
            _frequencyConverter.Precision = PrecisionForFrequency;
        }

        /// <summary>
        /// A marker counts as on only if the base state is on and OrfsUtil reports its trace valid
        /// for this index; the trace check is skipped for markers that are already off.
        /// </summary>
        public override bool GetState(int index)
        {
            if (!base.GetState(index))
                return false;

            return OrfsUtil.IsMarkerTraceValid(Dictionary, index);
        }

        /// <summary>
        /// Override function to set the property of Marker X.
        /// </summary>
        /// <param name="paramValue"></param>
        /// <param name="model"></param>
        /// Use model parameters by designated functions because we need to convert based on Marker Trace.
        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            // These are fetched once and captured by the modifier, which indexes them by the
            // currently selected marker each time it runs.
            var markerXArray = model.SafeGet<Keysight.SA.Data.IDoubleParameterArray>(Keys.X);
            var markerModeArray = model.SafeGet<IEnumParameterArray>(Keys.Mode);
            var selectedMarker = model.SafeGet<Keysight.SA.Data.IIntParameter>(Keys.SelectedMarker);
            paramValue.LabelFunc = () => GetXLabel(model);
            var markerTraceModeArray = model.SafeGet<IEnumParameterArray>("MarkerTraceEnum");
            paramValue.Units = GetXUnits(model);
            paramValue.Modifier = new ValueModifier<ParamValue>(delegate(ParamValue pv)
            {
                // With the display disabled, the parameter is left unchanged.
                if (!IsDisplayEnabled())
                    return;

                // Selected marker numbers start at 1 and array indexes start at 0; e.g. marker 1
                // reads markerXArray[0].
                var index = GetSelectedNumber() - 1;
                pv.SafeSwapParam(markerXArray[index]);
                // Visibility follows GetState, so markers that are off or on an invalid trace are
                // hidden.
                pv.IsVisible = GetState(index);

                pv.LabelFunc = null;  // To update the label. NotifyChange does not update it. LabelFunc sets a change notification. Somehow is setting null first
                pv.LabelFunc = () => GetXLabel(model);
                ((NumericParamValue)pv).Units = GetXUnits(model);
                ((NumericParamValue)pv).Converter = GetXUnitConverter(model);

                // Notification comes after the label, units and converter have all been replaced.
                pv.NotifyChange();
            }, 
                selectedMarker, markerModeArray, DisplayEnable, markerTraceModeArray);
        }

        /// <summary>
        /// Get Unit converter of Marker X axis depending on Marker trace.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private ValueConverter GetXUnitConverter(IDataDictionary model)
        {
            var markerTraceEnumArray = model.SafeGet<IEnumParameterArray>("MarkerTraceEnum");

            var selectedMarker = model.SafeGet<Keysight.SA.Data.IIntParameter>(Keys.SelectedMarker);

            // Uses the selected marker minus one as the index; e.g. selected marker 2 reads entry
            // 1, and a trace type outside the four listed ones gets a null converter.
            var markerTrace = (OrfsMeasurement.MarkerTrace)markerTraceEnumArray[selectedMarker.Value - 1].Value;

            switch (markerTrace)
            {
                case OrfsMeasurement.MarkerTrace.Power:
                case OrfsMeasurement.MarkerTrace.Phase:
                    return _timeValueConverter;

                case OrfsMeasurement.MarkerTrace.Difference:
                case OrfsMeasurement.MarkerTrace.Spectrum:
                    return _frequencyConverter;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Get Unit of Marker X axis depending on Marker trace.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private Units GetXUnits(IDataDictionary model)
        {
            var markerTraceEnumArray = model.SafeGet<IEnumParameterArray>("MarkerTraceEnum");

            var selectedMarker = model.SafeGet<Keysight.SA.Data.IIntParameter>(Keys.SelectedMarker);

            // Same lookup as GetXUnitConverter; a trace type outside the listed ones gets no
            // units.
            var markerTrace = (OrfsMeasurement.MarkerTrace)markerTraceEnumArray[selectedMarker.Value - 1].Value;

            switch (markerTrace)
            {
                case OrfsMeasurement.MarkerTrace.Power:
                case OrfsMeasurement.MarkerTrace.Phase:
                    return UnitTerminations.TimeUnits;

                case OrfsMeasurement.MarkerTrace.Difference:
                case OrfsMeasurement.MarkerTrace.Spectrum:
                    return Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

                default:
                    return Units.NoUnits;
            }
        }

        protected override string GetXLabel(IDataDictionary model)
        {
            var selectedMarkerTraceEnumArray = model.SafeGet<IEnumParameterArray>("MarkerTraceEnum");
           
            string markerAbbreviation = SoftpanelResources.Marker;
            int markerIndex = GetSelectedNumber() - 1;
            // Delta-mode markers get a delta sign between the marker and axis words, and other
            // markers get a single space.
            string deltaIndication = MarkerInfo.IsDelta(GetMode(markerIndex)) ? " \u0394 " : " ";
            string frequencyMarkerAbbreviation = markerAbbreviation + deltaIndication + SoftpanelResources.Frequency;
            string timeMarkerAbbreviation = markerAbbreviation + deltaIndication + SoftpanelResources.Time;

            // Uses GetSelectedNumber rather than the model's selected-marker parameter, and a
            // trace type outside the listed ones gives an empty label.
            var markerTrace = (OrfsMeasurement.MarkerTrace)selectedMarkerTraceEnumArray[markerIndex].Value;

            switch (markerTrace)
            {
                case OrfsMeasurement.MarkerTrace.Power:
                case OrfsMeasurement.MarkerTrace.Phase:
                    return timeMarkerAbbreviation;

                case OrfsMeasurement.MarkerTrace.Difference:
                case OrfsMeasurement.MarkerTrace.Spectrum:
                    return frequencyMarkerAbbreviation;

                default:
                    return "";
            }
        }

        protected override string GetXFormattedValue(int index)
        {
            // Reads the trace type and X value of the given index rather than the selected marker,
            // so each marker is formatted by its own trace; other trace types fall back to the
            // base formatting.
            var markerTrace = (OrfsMeasurement.MarkerTrace)Dictionary.SafeGet<IEnumParameterArray>("MarkerTraceEnum")[index].Value;
            var markerXVal = Dictionary.SafeGet<Keysight.SA.Data.IDoubleParameterArray>("MarkerXValue")[index];

            switch (markerTrace)
            {
                case OrfsMeasurement.MarkerTrace.Power:
                case OrfsMeasurement.MarkerTrace.Phase:
                    return GetTime(markerXVal);

                case OrfsMeasurement.MarkerTrace.Difference:
                case OrfsMeasurement.MarkerTrace.Spectrum:
                    return GetFrequency(markerXVal);

                default:
                    return base.GetXFormattedValue(index);
            }
        }

        private string GetTime(Keysight.SA.Data.IDoubleParameter param)
        {
            // NaN shows as a dashed time, values at or below InvalidData show as InvalidString,
            // and anything else goes through the time converter.
            if (double.IsNaN(param.Value))
            {
                return "--- s";
            }
            else  if( param.Value <= InvalidData )
            {
                return InvalidString;
            }

            return _timeValueConverter.ConvertToString(param.Value, ValueConverterCulture.Module);
        }

        private string GetFrequency(Keysight.SA.Data.IDoubleParameter param)
        {
            // NaN shows as a dashed frequency, and any other value is formatted by the frequency
            // converter.
            if (double.IsNaN(param.Value))
            {
                return "--- Hz";
            }

            return _frequencyConverter.ConvertToString(param.Value, ValueConverterCulture.Module);
        }
    }
}
