/*
 * VMA waveform view that extends the standard setup panel with measurement-standard data.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{
    class VmaWaveformViewData : CommonWaveformViewData
    {
        public VmaWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void AddMeasSetupViewData()
        {
            // Must run first: it creates the MeasSetup that the next line extends.
            base.AddMeasSetupViewData();
            VmaMeasStandardViewData.AddMeasStandardViewData(this.MeasSetup);
        }
    }
}
