/*
 * Builds the softpanel values for the trace limit at the given index: display on/off, margin in
 * dB, margin on/off, and limit type (LimitUpperLower). All of them are read from the measurement's
 * data dictionary.
 */
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public class TraceLimitViewDataSlice : ViewDataSlice
    {
        public TraceLimitViewDataSlice(IMeasurementEx meas, int index, ValuesInfo info, ServiceContext context) : base(meas, index, info, context)
        {
            this.Measurement = meas;
            this.Data = this.Measurement.DataDictionary;

            this.AddOnOffValue(Data.SafeGet<IParameterArray>("LimitDisplay"), index, SoftpanelResources.Methods.Limit());

            var selectedLimit = Data.SafeGet<IIntParameter>("SelectedLimit");
            // The margin's ActiveIndex comes from SelectedLimit rather than from index, shifted
            // down by one, so SelectedLimit 2 gives ActiveIndex 1. SelectedLimit is passed to the
            // modifier as its source parameter.
            var limitMarginValue = new NumericParamValue(Data, "LimitMarginVal", index, createMin: true)
            {
                LabelFunc = SoftpanelResources.Methods.Margin,
                Units = UnitTerminations.DbUnits,
                Converter = new NumericConverter(Units.ParseWithoutSemantics(UnitTerminations.DbTermination)),
                Modifier = new ValueModifier<ParamValue>(p => { p.ActiveIndex = selectedLimit.Value - 1; }, selectedLimit),
            };
            this.AddValue(limitMarginValue);

            this.AddOnOffValue(Data.SafeGet<IParameterArray>("LimitMarginState"), index);
            this.AddEnumValue(Data.SafeGet<IParameterArray>("LimitType"), index, typeof(LimitUpperLower), SoftpanelResources.Methods.Type);
        }
    }
}
