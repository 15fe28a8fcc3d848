using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Setup view Settings for Sem.
    /// sets the view data for softpanel at startup.
    /// </summary>
    internal class ZigBeeSemMeasSetupViewData : SemMeasSetupViewData
    {
        public ZigBeeSemMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
        }
         
        /// <summary>
        /// Only the standard setup differs from the base; it supplies the ZigBee view data.
        /// </summary>
        protected override void AddMeasStandard(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
        {
            Merge(new ZigBeeMeasStandardViewData(meas, info, context));
        }
    }
}
