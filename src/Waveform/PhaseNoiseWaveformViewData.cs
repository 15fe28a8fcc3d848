/*
 * Phase-noise waveform view built directly on WaveformSharedViewData rather than
 * CommonWaveformViewData, so it keeps the inherited trigger setup and the shared measurement bar.
 * Its constructor adds frequency data, the measurement bar and a plain waveform setup panel, in
 * that order.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{
    using Agilent.SA.Application;
    using Agilent.SA.Measurements.Waveform;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;



    class PhaseNoiseWaveformViewData : WaveformSharedViewData
    {
        public PhaseNoiseWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            this.AddFrequencyViewData();
            this.AddMeasBarViewData();
            this.AddMeasSetupViewData();
        }
        private void AddFrequencyViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            // Center frequency is shown under the carrier-frequency label.
            vInfo.LabelFuncs.Add("CenterFrequency", SoftpanelResources.Methods.CarrierFreq);

            FrequencyViewData fd = new FrequencyViewData(this.Measurement, vInfo, this.ServiceContext);
            this.Frequency = fd;
        }
        private void AddMeasSetupViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            this.MeasSetup = new WaveformMeasSetupViewData(this.Measurement, vInfo, this.ServiceContext);
        }
    }
}
