/*
 * Builds the setup view data for a measurement by passing the measurement, values info and service
 * context to the base class and then registering four child view data objects, one each under the
 * settings, global, limits and advanced tab keys.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Xsa.Presentation;
using Xsa.Presentation.SweptSA;

namespace Xsa.Presentation
{
    internal class RtsaMeasSetupViewData : MeasSetupViewData
    {
        public RtsaMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            this.AddChild(SettingsTab, new SweptSettingsViewData(meas, info, serviceContext));
            this.AddChild(GlobalTab, new GlobalViewData(this.Measurement, info, this.ServiceContext));
            this.AddChild(LimitsTab, new SweptSaLimitViewData(this.Measurement, info, this.ServiceContext));
            this.AddChild(AdvancedTab, new AdvancedViewData(this.Measurement, info, this.ServiceContext));
        }
    }
}
