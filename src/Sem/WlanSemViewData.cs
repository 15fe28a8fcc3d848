/*
 * Adapts the common SEM layout for WLAN by swapping in a WLAN setup object, which still receives
 * the base's three merges, and by building the frequency part's info with a segment helper.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Xsa.Presentation.Common.Util;

namespace Xsa.Presentation.Sem
{
    class WlanSemViewData : CommonSemViewData
    {
        public WlanSemViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {

        }

        protected override SemMeasSetupViewData GetMeasSetupViewData(ValuesInfo info)
        {
            return new WlanSemMeasSetupViewData(Measurement, info, _serviceContext);
        }

        protected override void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.VisibleState.Add("Span", false);
            // Info is passed by ref, so the helper may replace it; the frequency view data must
            // therefore be built after this call.
            WlanFrequencyDataUtil.ConfigFrequencySegmentValuesInfo(Data, ref info);
            var freqViewData = new FrequencyViewData(Measurement, info, _serviceContext);
            Frequency = freqViewData;
        }
    }
}
