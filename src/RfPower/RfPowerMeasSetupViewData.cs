/*
 * Meas setup view data for RF power, built on the power meter sensor setup. It attaches a settings
 * view data under the settings tab, and that settings view data adds a Use Power Meter on/off
 * value.
 */
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.RfPower
{
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;

    public class RfPowerMeasSetupViewData : PowerMeterSensorMeasSetupViewData
    {
        public RfPowerMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            var childData = new RfPowerMeasSetupSettingsViewData(meas, info, ServiceContext); 
            // The child view data is registered under the inherited settings tab key.
            this.AddChild(SettingsTab, childData);
        }
    }

    public class RfPowerMeasSetupSettingsViewData : MeasSetupSettingsViewData
    {
        public RfPowerMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            this.AddValue(new BooleanParamValue(this.Data, "UsePowerMeter")
            {
                LabelFunc = SoftpanelResources.Methods.UsePowerMeter,
                InitLabelType = BoolLabelType.OnOff
            });
        }
    }
}
