/*
 * WLAN waveform view that adds WLAN measurement-standard data to the standard setup panel.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;

using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{

    class WlanWaveformViewData : CommonWaveformViewData
    {
        public WlanWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void AddMeasSetupViewData()
        {
            // Creates MeasSetup, which the following call needs, so it has to come first.
            base.AddMeasSetupViewData();
            WlanMeasStandardViewData.AddMeasStandardViewData(this.MeasSetup);
        }
    }
}
