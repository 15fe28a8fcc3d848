/*
 * Registers the values that the TRFL measurement bar blocks later look up by key. The constructor
 * adds them in a fixed order: RF input auto-range, external attenuation, a branch on the
 * measurement name, then accuracy, range switching, range hold, measurement mode, display mode and
 * preamp. Several settings get two entries. One is a computed annotation string under an
 * annotation key, and the other is the parameter value itself. The attenuation override swaps the
 * base attenuation item for one built on the MechanicalAttenWithoutAuto parameter.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Trfl
{
    internal class TrflMeasBarViewData : MeasBarViewData
    {
        public TrflMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            AddRfInputAutoRange();
            AddExternalAtten();

            // TRFL registers the IF bandwidth. Any other measurement name registers track range
            // and integration bandwidth instead, which is why the block view models check those
            // keys for null.
            if (meas.MeasurementInfo.Name == "TRFL")
                AddIfBw();
            else
            {
                AddTrackRange();
                AddIntegBw();
            }

            AddAccuracyMode();
            AddRangeSwitchingMode();
            AddRangeHoldState();
            AddMeasurementMode();
            AddDisplayMode();
            AddInternalPAMode();
        }

        private void AddRfInputAutoRange()
        {
            // If the measurement has no MmrRfInputAutoRange boolean, SafeGet returns null and
            // neither the annotation nor the value is registered.
            var mmrRfInputAutoRange = Data.SafeGet<IBooleanParameter>("MmrRfInputAutoRange");
            if (mmrRfInputAutoRange == null) return;

            // The annotation text is recomputed from the parameter: true shows the Auto text and
            // false shows the Man text.
            var value = new ComputedValue<string>(Data, MmrRfInputAutoRangeAnnotationKey, true, mmrRfInputAutoRange) { LabelFunc = SoftpanelResources.Methods.InputRanging, GetFunction = () => mmrRfInputAutoRange.Value ? SoftpanelResources.Auto : SoftpanelResources.Man };
            AddValue(value);

            //MmrRfInputAutoRange
            AddValue(new BooleanParamValue(Data, "MmrRfInputAutoRange", null) { LabelFunc = SoftpanelResources.Methods.RfInputRanging, InitLabelType = BoolLabelType.OnOff });
        }

        private void AddExternalAtten()
        {
            AddValue(new NumericParamValue(Data, "ExternalAttenuation", null, true) { LabelFunc = SoftpanelResources.Methods.ExtAtten, Units = UnitTerminations.DbUnits });
        }

        /// <summary>
        /// Each check below returns without registering anything. It does so if attenuation is
        /// unavailable, the annotation key is excluded, the key map is null or empty, or the mapped
        /// parameter is missing or not a relative amplitude parameter.
        /// </summary>
        protected override void AddAttenuation()
        {
            if (!AmplitudePanelUtils.IsAttenuationAvailable(Measurement.DataDictionary))
                return;

            if (ValuesInfo.ExcludeKeys.Contains(AttenAnnotationKey))
                return;

            var keyMap = ValuesInfo.KeyMap;
            if (keyMap == null || keyMap.Count == 0)
                return;

            // Parameter names are resolved through the ValuesInfo key map, so
            // MechanicalAttenWithoutAuto may refer to a differently named underlying parameter.
            var parameters = new MappedParameter(Data, ValuesInfo);
            if (!parameters.ItemExists("MechanicalAttenWithoutAuto"))
                return;

            var inputAtten = parameters.GetParameter("MechanicalAttenWithoutAuto") as IRelativeAmplitudeParameter;
            if (inputAtten == null)
                return;

            var value = new ComputedValue<string>(Data, AttenAnnotationKey, true, inputAtten) { LabelFunc = SoftpanelResources.Methods.InputAtten, GetFunction = () => inputAtten.FormattedValue };
            // The annotation is also stored in the AttenAnnotation property before registration,
            // so code that reads that property sees this item.
            AttenAnnotation = value;
            AddValue(AttenAnnotation);

            // Unlike the other values here, this one passes the key map, so it resolves the same
            // mapped parameter as the annotation.
            AddValue(new NumericParamValue(Data, "MechanicalAttenWithoutAuto", ValuesInfo.KeyMap, true) { LabelFunc = SoftpanelResources.Methods.InputAtten });
        }

        private void AddIfBw()
        {
            AddValue(new EnumParamValue(Data, "IfBandwidth", null, null) { LabelFunc = SoftpanelResources.Methods.IFBW });
        }

        private void AddTrackRange()
        {
            var trackRange = Data.SafeGet<IFrequencyParameter>("TrackRange");
            // The annotation shows the track range parameter's own formatted text rather than a
            // computed label.
            var value = new ComputedValue<string>(Data, TrackRangeAnnotationKey, true, trackRange) { LabelFunc = SoftpanelResources.Methods.TrackRng, GetFunction = () => trackRange.FormattedValue };
            AddValue(value);

            AddValue(new NumericParamValue(Data, "TrackRange", null, true) { LabelFunc = SoftpanelResources.Methods.TrackRange, Units = UnitTerminations.FrequencyUnits });
        }

        private void AddIntegBw()
        {
            AddValue(new NumericParamValue(Data, "IntegBw", null, true) { LabelFunc = SoftpanelResources.Methods.IntegBw, Units = UnitTerminations.FrequencyUnits });
        }

        private void AddAccuracyMode()
        {
            AddValue(new EnumParamValue(Data, "AccuracyMode", null, null) { LabelFunc = SoftpanelResources.Methods.Accuracy });
        }

        private void AddRangeSwitchingMode()
        {
            var rangeSwitchingMode = Data.SafeGet<IEnumParameter<ManualAuto>>("RangeSwitchingMode");
            if (rangeSwitchingMode == null) return;

            // The annotation shows the Auto text only for ManualAuto.Auto; any other enum value
            // shows Man.
            var value = new ComputedValue<string>(Data, RangeSwitchingModeAnnotationKey, true, rangeSwitchingMode) { LabelFunc = SoftpanelResources.Methods.RSwitching, GetFunction = () => rangeSwitchingMode.Value == ManualAuto.Auto ? SoftpanelResources.Auto : SoftpanelResources.Man };
            AddValue(value);

            AddValue(new EnumParamValue(Data, "RangeSwitchingMode", null, null) { LabelFunc = SoftpanelResources.Methods.RangeSwitching });
        }

        private void AddRangeHoldState()
        {
            var rangeHoldState = Data.SafeGet<IBooleanParameter>("RangeHoldState");
            if (rangeHoldState == null) return;

            // A true hold state shows the On text and false shows Off; the plain value entry below
            // uses the OnOff_Pressed label style.
            var value = new ComputedValue<string>(Data, RangeHoldStateAnnotationKey, true, rangeHoldState) { LabelFunc = SoftpanelResources.Methods.RHold, GetFunction = () => rangeHoldState.Value ? SoftpanelResources.On : SoftpanelResources.Off };
            AddValue(value);

            AddValue(new BooleanParamValue(Data, "RangeHoldState", null) { LabelFunc = SoftpanelResources.Methods.RangeHold, InitLabelType = BoolLabelType.OnOff_Pressed });
        }

        private void AddMeasurementMode()
        {
            //MeasurementMode
            AddValue(new EnumParamValue(Data, "MeasurementMode", null, null) { LabelFunc = SoftpanelResources.Methods.MeasMode });
        }

        private void AddDisplayMode()
        {
            AddValue(new EnumParamValue(Data, "DisplayMode", null, null) { LabelFunc = SoftpanelResources.Methods.DisplayMode });
        }

        private void AddInternalPAMode()
        {
            //Internal Preamp
            AddValue(new BooleanParamValue(Data, "Internal Preamp", null) { LabelFunc = SoftpanelResources.Methods.Preamp });
        }
    }
}
