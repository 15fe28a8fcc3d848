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
            var obj = new ValuesInfo();
            // Adds an empty-to-empty key mapping in place of the base class's center frequency
            // mapping.
            obj.KeyMap.Add(string.Empty, string.Empty);
            obj.VisibleState.Add("Span", false);
            // Span and center frequency step controls are all hidden.
            obj.VisibleState.Add("Center Frequency Step", false);
            obj.VisibleState.Add("Center Frequency Step State", false);
            Frequency = new FrequencyViewData(Measurement, obj, _serviceContext);
        }
    }
}
