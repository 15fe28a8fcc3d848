using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.ListPowerStep
{
    /// <summary>
    /// W-CDMA list power step view data: the shared list power step panels, with a meas setup that
    /// also carries the global settings.
    /// </summary>
    internal class WcdmaListPowerStepViewData : ListPowerStepViewData
    {
        public WcdmaListPowerStepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void AddMeasSetupViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            MeasSetupViewData md = new MeasSetupViewData(Measurement, vInfo, ServiceContext);
            md.Merge(new GlobalViewData(Measurement, vInfo, ServiceContext));
            MeasSetup = md;
        }
    }
}
