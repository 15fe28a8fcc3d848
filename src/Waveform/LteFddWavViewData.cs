/*
 * Completes the LTE FDD waveform view. The LteWavViewData constructor adds frequency data and
 * calls the setup override here; only after it returns does this constructor add the measurement
 * bar.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{
    class LteFddWavViewData : LteWavViewData
    {
        public LteFddWavViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
              : base(meas, info, serviceContext)
        {
            this.AddMeasBarViewData();
        }

        protected override void AddMeasSetupViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            // Built on a plain MeasSetupViewData rather than WaveformMeasSetupViewData; waveform
            // settings and the LTE radio, carrier, standard, advanced and global panels are merged
            // in, all sharing one vInfo.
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
        /// Hides rather than overrides the shared virtual method, so it runs only via the
        /// constructor call. Unlike the shared bar it maps MechanicalAttenWithoutAuto, registers
        /// the Detector enum and adds LTE key maps, without CenterFrequency or BBIQ ranges.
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
