using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.Toi
{
    /// <summary>
    /// Zero-span section of the TOI meas setup; ToiMeasSetupViewData puts it in its view data
    /// collection next to the Settings and Global tabs.
    /// </summary>
    class ZeroSpanSetupViewData : ViewData
    {
        public ZeroSpanSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
        }
    }
}
