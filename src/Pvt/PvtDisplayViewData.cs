/*
 * Display view data for the Power vs Time measurement that extends the base display values with up
 * to four On/Off toggles, for the trigger line, burst line, limit mask and ramp line.
 * AddParameters lets the base class add its values first. It then adds each toggle only when the
 * values-info key map holds that toggle's PVT_ key, so a measurement without a key simply gets no
 * control for it.
 */
namespace Xsa.Presentation.Pvt
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    internal class PvtDisplayViewData : DisplayViewData
    {
        /// <summary>
        /// The constructor adds nothing itself and passes everything to DisplayViewData; the
        /// PVT-specific values come from the AddParameters override.
        /// </summary>
        public PvtDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Add parameters to the PVT display.
        /// </summary>
        protected override void AddParameters()
        {
            base.AddParameters();

            if (this.ValuesInfo.KeyMap.ContainsKey("PVT_TriggerLineState"))
            {
                // Each toggle is bound to the Data parameter of the same key, labelled through the
                // resource methods and shown with On/Off labels.
                BooleanParamValue result = new BooleanParamValue(this.Data, "PVT_TriggerLineState")
                {
                    LabelFunc = SoftpanelResources.Methods.TriggerLineState,
                    InitLabelType = BoolLabelType.OnOff
                };
                this.AddValue(result);
            }

            if (this.ValuesInfo.KeyMap.ContainsKey("PVT_BurstLineState"))
            {
                BooleanParamValue result = new BooleanParamValue(this.Data, "PVT_BurstLineState")
                {
                    LabelFunc = SoftpanelResources.Methods.BurstLineState,
                    InitLabelType = BoolLabelType.OnOff
                };
                this.AddValue(result);
            }

            if (this.ValuesInfo.KeyMap.ContainsKey("PVT_LimitMaskState"))
            {
                BooleanParamValue result = new BooleanParamValue(this.Data, "PVT_LimitMaskState")
                {
                    LabelFunc = SoftpanelResources.Methods.LimitMaskState,
                    InitLabelType = BoolLabelType.OnOff
                };
                this.AddValue(result);
            }


            // The ramp line toggle follows the same pattern; when none of the four keys is
            // present, the display holds only the base values.
            if (this.ValuesInfo.KeyMap.ContainsKey("PVT_RampLineState"))
            {
                BooleanParamValue result = new BooleanParamValue(this.Data, "PVT_RampLineState")
                {
                    LabelFunc = SoftpanelResources.Methods.RampLineState,
                    InitLabelType = BoolLabelType.OnOff
                };
                this.AddValue(result);
            }
        }
    }
}
