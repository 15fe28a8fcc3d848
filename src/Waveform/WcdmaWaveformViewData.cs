/*
 * WCDMA waveform view whose setup panel combines the waveform setup with global settings.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{
    class WcdmaWaveformViewData : CommonWaveformViewData
    {
        public WcdmaWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Replaces rather than extends the base method, so only this merged setup panel is
        /// assigned to MeasSetup.
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            WaveformMeasSetupViewData md = new WaveformMeasSetupViewData(this.Measurement, vInfo, this.ServiceContext);
            md.Merge(new GlobalViewData(this.Measurement, vInfo, this.ServiceContext));
            this.MeasSetup = md;
        }
    }
}
