/*
 * Reuses the common SEM layout and changes only the frequency part: it does not map
 * CenterFrequency as the base does, and it hides the two Center Frequency Step entries as well as
 * Span.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Sem
{
    class MsrSemViewData : CommonSemViewData
    {
        public MsrSemViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {

        }

        protected override void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add(string.Empty, string.Empty);
            info.VisibleState.Add("Span", false);
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);
            Frequency = new FrequencyViewData(Measurement, info, _serviceContext);
        }
    }
}
