/*
 * Builds the measurement-bar values for the frequency counter: after the base class sets up its
 * entries, the constructor adds an input-ranging pair and then an external-attenuation readout.
 * Each value is created against the shared Data and registered through AddValue.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.FreqCounter
{
    internal class FreqCounterMeasBarViewData : MeasBarViewData
    {
        public FreqCounterMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddRfInputAutoRange();
            AddExternalAtten();
        }
        private void AddRfInputAutoRange()
        {
            var mmrRfInputAutoRange = Data.SafeGet<IBooleanParameter>("MmrRfInputAutoRange");
            // When the lookup yields null, neither ranging value is added, so the bar simply lacks
            // both.
            if (mmrRfInputAutoRange != null)
            {
                // Read-only annotation that lists the parameter as its dependency and shows Auto
                // when the parameter is true, Man when false.
                ComputedValue<string> cv = new ComputedValue<string>(Data, MmrRfInputAutoRangeAnnotationKey, true,
                    new object[] { mmrRfInputAutoRange })
                {
                    LabelFunc = () => SoftpanelResources.Methods.InputRanging(),
                    GetFunction = () => mmrRfInputAutoRange.Value ? SoftpanelResources.Auto : SoftpanelResources.Man
                };
                AddValue(cv);
                // Editable counterpart bound to the same parameter, shown with On/Off labels.
                BooleanParamValue bpv = new BooleanParamValue(Data, "MmrRfInputAutoRange")
                {
                    LabelFunc = () => SoftpanelResources.Methods.RfInputRanging(),
                    InitLabelType = BoolLabelType.OnOff
                };
                AddValue(bpv);
            }
        }
        private void AddExternalAtten()
        {
            // Added unconditionally, unlike the ranging pair, and displayed in dB.
            NumericParamValue npv = new NumericParamValue(Data, nameof(IAmptd.ExternalAttenuation))
            {
                LabelFunc = () => SoftpanelResources.Methods.ExtAtten(),
                Units = UnitTerminations.DbUnits
            };
            AddValue(npv);
        }
    }
}
