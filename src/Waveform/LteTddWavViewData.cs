/*
 * Completes the LTE TDD waveform view: frequency data and the setup override below are run by the
 * LteWavViewData constructor, after which this constructor adds the measurement bar.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{
    class LteTddWavViewData : LteWavViewData
    {
        public LteTddWavViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
              : base(meas, info, serviceContext)
        {
            this.AddMeasBarViewData();
        }

        protected override void AddMeasSetupViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            // MeasSetupViewData, not the waveform setup type, forms the base; waveform settings
            // and LTE radio, carrier, standard, advanced and global panels merge into it through
            // one shared vInfo.
            MeasSetupViewData md = new MeasSetupViewData(this.Measurement, vInfo, this.ServiceContext);
            md.Merge(new WaveformSettingsViewData(this.Measurement, vInfo, this.ServiceContext));
            md.Merge(new LteRadioViewData(this.Measurement, vInfo, this.ServiceContext));
            md.Merge(new LteCcViewData(this.Measurement, vInfo, this.ServiceContext));
            md.Merge(new LteMeasStandardViewData(this.Measurement, vInfo, this.ServiceContext));
            md.Merge(new AdvancedViewData(this.Measurement, vInfo, this.ServiceContext));
            md.Merge(new GlobalViewData(this.Measurement, vInfo, this.ServiceContext));

            this.MeasSetup = md;
        }

        /// <summary>
        /// A hiding, non-virtual method reached only by the constructor call. It maps
        /// MechanicalAttenWithoutAuto instead of MechanicalAtten, registers the Detector enum, adds
        /// LTE-specific key maps and leaves out CenterFrequency and the BBIQ range keys.
        /// </summary>
        protected void AddMeasBarViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("Pause", null);
            vInfo.KeyMap.Add("IfGainState", "WAV_IFGain");

            vInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            vInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            vInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");

            vInfo.EnumTypes.Add("Detector", typeof(Detector));

            MeasBarViewData.SetUsingExtGainBtsMs(this, vInfo);

            Xsa.Presentation.Utils.Lte.LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(vInfo, this.Data, false);

            WavMeasBarViewData vd = new WavMeasBarViewData(this.Measurement, vInfo, this.ServiceContext);
            this.MeasBar = vd;
        }
    }
}
