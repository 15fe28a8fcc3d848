/*
 * Exposes the LTE EVM uplink decode settings as view values tied to the active component carrier
 * provider, each naming its parameter by string. AddUplinkDecodeViewData builds three PUSCH groups
 * (HARQ-ACK, RI, CQI/PMI), each an Auto on/off toggle, an info size and an offset index. It then
 * builds two PUCCH groups (HARQ-ACK, CQI/PMI), each a toggle and an info size with no offset.
 * Values go to AddValue in creation order, and every local is reassigned only after its object has
 * been passed on.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <summary>
        /// Virtual, so a derived setup class can override this to register a different set of
        /// uplink decode values.
        /// </summary>
        protected virtual void AddUplinkDecodeViewData()
        {
            // Shown with On/Off labels but created with InitLabelType True_False; the caption
            // comes from the shared Auto resource, as it does for the other four toggles.
            var pusch_auto = new BooleanParamValue(_activeCcProvider, "DemodLTEPuschHarqAckInfoSizeAuto", null, BoolLabelType.OnOff)
            {
                InitLabelType = BoolLabelType.True_False,
                LabelFunc = () => SoftpanelResources.Methods.Auto
            };
            AddValue(pusch_auto);

            // The parameter name is a plain string, so a misspelled name still compiles; the true
            // argument is passed the same way to every numeric value here.
            var pusch_araSize = new NumericParamValue(_activeCcProvider, "DemodLTEPuschHarqAckInfoSize", null, true)
            {
                LabelFunc = () => SoftpanelResources.Methods.HarqAckInfoSize,
                Units = Units.NoUnits,
            };
            AddValue(pusch_araSize);

            // The pusch_araSize local is reused for the offset index, which like the sizes carries
            // no units.
            pusch_araSize = new NumericParamValue(_activeCcProvider, "DemodLTEPuschHarqAckOffsetIndex", null, true)
            {
                LabelFunc = () => SoftpanelResources.Methods.HarqAckOffset,
                Units = Units.NoUnits,
            };
            AddValue(pusch_araSize);

            // The RI group repeats the HARQ-ACK pattern: toggle, then size, then offset index.
            pusch_auto = new BooleanParamValue(_activeCcProvider, "DemodLTEPuschRiInfoSizeAuto", null, BoolLabelType.OnOff)
            {
                InitLabelType = BoolLabelType.True_False,
                LabelFunc = () => SoftpanelResources.Methods.Auto
            };
            AddValue(pusch_auto);

            pusch_araSize = new NumericParamValue(_activeCcProvider, "DemodLTEPuschRiInfoSize", null, true)
            {
                LabelFunc = () => SoftpanelResources.Methods.RiInfoSize,
                Units = Units.NoUnits,
            };
            AddValue(pusch_araSize);

            pusch_araSize = new NumericParamValue(_activeCcProvider, "DemodLTEPuschRiOffsetIndex", null, true)
            {
                LabelFunc = () => SoftpanelResources.Methods.RiOffset,
                Units = Units.NoUnits,
            };
            AddValue(pusch_araSize);

            // The CQI/PMI group closes the PUSCH part with the same three-value pattern.
            pusch_auto = new BooleanParamValue(_activeCcProvider, "DemodLTEPuschCqiPmiInfoSizeAuto", null, BoolLabelType.OnOff)
            {
                InitLabelType = BoolLabelType.True_False,
                LabelFunc = () => SoftpanelResources.Methods.Auto
            };
            AddValue(pusch_auto);

            pusch_araSize = new NumericParamValue(_activeCcProvider, "DemodLTEPuschCqiPmiInfoSize", null, true)
            {
                LabelFunc = () => SoftpanelResources.Methods.CqiPmiInfoSize,
                Units = Units.NoUnits,
            };
            AddValue(pusch_araSize);

            pusch_araSize = new NumericParamValue(_activeCcProvider, "DemodLTEPuschCqiPmiOffsetIndex", null, true)
            {
                LabelFunc = () => SoftpanelResources.Methods.CqiPmiOffset,
                Units = Units.NoUnits,
            };
            AddValue(pusch_araSize);

            // PUCCH groups hold only a toggle and an info size; no offset index is registered for
            // them.
            var pucch_auto = new BooleanParamValue(_activeCcProvider, "DemodLTEPucchHarqAckInfoSizeAuto", null, BoolLabelType.OnOff)
            {
                InitLabelType = BoolLabelType.True_False,
                LabelFunc = () => SoftpanelResources.Methods.Auto
            };
            AddValue(pucch_auto);


            var pucch_araSize = new NumericParamValue(_activeCcProvider, "DemodLTEPucchHarqAckInfoSize", null, true)
            {
                LabelFunc = () => SoftpanelResources.Methods.HarqAckInfoSize,
                Units = Units.NoUnits,
            };
            AddValue(pucch_araSize);

            pucch_auto = new BooleanParamValue(_activeCcProvider, "DemodLTEPucchCqiPmiInfoSizeAuto", null, BoolLabelType.OnOff)
            {
                InitLabelType = BoolLabelType.True_False,
                LabelFunc = () => SoftpanelResources.Methods.Auto
            };
            AddValue(pucch_auto);


            // Last value added, so it ends the order in which these settings were registered.
            pucch_araSize = new NumericParamValue(_activeCcProvider, "DemodLTEPucchCqiPmiInfoSize", null, true)
            {
                LabelFunc = () => SoftpanelResources.Methods.CqiPmiInfoSize,
                Units = Units.NoUnits,
            };
            AddValue(pucch_araSize);
        }
    }
}
