/*
 * Extends the swept measurement-setup view data with one child, stored under "Scpilc Settings",
 * that holds FspSettingsViewData built from the same measurement, values info and service context.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Xsa.Presentation.SweptSA;

namespace Xsa.Presentation.Fsp
{
    class FspMeasSetupViewData : SweptMeasSetupViewData
    {
        public FspMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : 
            base(meas, info, serviceContext)
        {
            this.AddChild("Scpilc Settings", new FspSettingsViewData(Measurement, info, ServiceContext));
        }
    }
}
