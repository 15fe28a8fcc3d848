/*
 * Adapts the common waveform panels for GSM by merging GSM radio, carrier and measurement-bar data
 * into the standard panels rather than replacing them; the overrides run from
 * CommonWaveformViewData's constructor.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation.Waveform
{
    class GsmWaveformViewData : CommonWaveformViewData
    {
        public GsmWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void AddFrequencyViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            GsmFrequencyViewData fd = new GsmFrequencyViewData(this.Measurement, vInfo, this.ServiceContext);
            // The radio data shares vInfo with the frequency panel and so sees its CenterFrequency
            // mapping; the same radio type is merged into the setup panel with false instead of
            // true.
            fd.Merge(new GsmMeasSetupRadioViewData(this.Measurement, vInfo, this.ServiceContext, true));
            this.Frequency = fd;
        }

        protected override void AddMeasSetupViewData()
        {
               ValuesInfo vInfo = new ValuesInfo();
            WaveformMeasSetupViewData md = new WaveformMeasSetupViewData(this.Measurement, vInfo, this.ServiceContext);
            md.Merge(new GsmMeasSetupRadioViewData(this.Measurement, vInfo, this.ServiceContext, false));
            md.Merge(new GsmMeasSetupCarrierSetupViewData(this.Measurement, vInfo, this.ServiceContext));
            this.MeasSetup = md;
        }

        protected override void AddMeasBarViewData()
        {
            // Must come first: the base creates the WavMeasBarViewData extended below, and the GSM
            // bar reuses its ValuesInfo and key mappings.
            base.AddMeasBarViewData();
            ViewData baseView = this.MeasBar as ViewData;
            AssertUtil.DebugAssert("IViewDataEx could not be cast into ViewData", baseView != null);
            baseView.Merge(new GsmMeasBarViewData(this.Measurement, baseView.ValuesInfo, this.ServiceContext));
        }
    }
}
