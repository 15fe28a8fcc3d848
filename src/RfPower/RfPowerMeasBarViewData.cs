/*
 * Supplies the values that the RF power measurement bar blocks look up by key. The constructor
 * adds the input auto-range annotation and checkbox, the external attenuation in dB, and the
 * measurement-source annotation and power-meter checkbox. The AddAttenuation override binds the
 * attenuation entries to the mechanical attenuation parameter.
 */
namespace Xsa.Presentation.RfPower
{
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    internal class RfPowerMeasBarViewData : MeasBarViewData
    {
        public RfPowerMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddRfInputAutoRange();
            AddExternalAtten();
            AddPowerMeter();
        }

        private void AddRfInputAutoRange()
        {
            var autoRange = Data.SafeGet<IBooleanParameter>("MmrRfInputAutoRange");
            // Both auto-range entries are added only when the measurement exposes the parameter;
            // otherwise neither appears.
            if (autoRange != null)
            {
                var label = new ComputedValue<string>(Data, MmrRfInputAutoRangeAnnotationKey, true, autoRange);
                label.LabelFunc = SoftpanelResources.Methods.InputRanging;
                // Reads the parameter on each evaluation, so the annotation shows the Auto text
                // while auto ranging is on and the Man text when it is off.
                label.GetFunction = () => { return autoRange.Value ? SoftpanelResources.Auto : SoftpanelResources.Man; };

                AddValue(label);

                var value = new BooleanParamValue(Data, "MmrRfInputAutoRange");
                value.LabelFunc = SoftpanelResources.Methods.RfInputRanging;
                value.InitLabelType = BoolLabelType.CheckboxOnly;
                AddValue(value);
            }
        }

        private void AddExternalAtten()
        {
            // Added whether or not other parameters exist, unlike the auto-range pair, with dB as
            // its unit termination.
            var extAtten = new NumericParamValue(Data, "ExternalAttenuation", null, true);
            extAtten.LabelFunc = SoftpanelResources.Methods.ExtAtten;
            extAtten.Units = UnitTerminations.DbUnits;
            AddValue(extAtten);
        }

        private void AddPowerMeter()
        {
            var powerMeterSourse = Data.SafeGet<IBooleanParameter>("UsePowerMeter");

            var powerMeter = new ComputedValue<string>(Data, MeasSourceAnnotationKey, true, powerMeterSourse);
            powerMeter.LabelFunc = SoftpanelResources.Methods.Measurement;
            // True gives the power-meter text and false the sweep text, read from the parameter
            // each time the annotation is evaluated.
            powerMeter.GetFunction = () => { return powerMeterSourse.Value ? SoftpanelResources.PowerMeter : SoftpanelResources.Sweep; };
            AddValue(powerMeter);


            var value = new BooleanParamValue(Data, "UsePowerMeter", BoolLabelType.CheckboxOnly);
            value.LabelFunc = SoftpanelResources.Methods.UsePowerMeter;
            AddValue(value);
        }

        protected override void AddAttenuation()
        {
            // Each early return leaves no attenuation entries. Attenuation must be available, its
            // annotation key must not be excluded, and the key map must hold at least one entry.
            if (!Xsa.Presentation.Utils.AmplitudePanelUtils.IsAttenuationAvailable(Measurement.DataDictionary))
            {
                return;
            }

            if (ValuesInfo.ExcludeKeys.Contains(AttenAnnotationKey))
            {
                return;
            }

            var map = ValuesInfo.KeyMap;

            if (map == null || map.Count == 0)
            {
                return;
            }

            var data = new MappedParameter(Data, ValuesInfo);

            if (data.ItemExists("MechanicalAttenWithoutAuto"))
            {
                var input = data.GetParameter("MechanicalAttenWithoutAuto") as IRelativeAmplitudeParameter;
                // A parameter that is not a relative amplitude yields no entries; otherwise the
                // annotation shows that parameter's own formatted value.
                if (input != null)
                {
                    AttenAnnotation = new ComputedValue<string>(Data, AttenAnnotationKey, true, input);
                    AttenAnnotation.LabelFunc = SoftpanelResources.Methods.InputAtten;
                    AttenAnnotation.GetFunction = () => input.FormattedValue;

                    AddValue(AttenAnnotation);

                    // Passes the key map so this value resolves through the same mapping as the
                    // annotation's parameter.
                    var atten = new NumericParamValue(Data, "MechanicalAttenWithoutAuto", ValuesInfo.KeyMap, true);
                    atten.LabelFunc = SoftpanelResources.Methods.InputAtten;

                    AddValue(atten);
                }
            }
        }
    }
}
