/*
 * Abstract base for the LTE waveform views. The constructor adds LTE frequency data, then calls
 * the abstract setup method, so a subclass's setup runs before its own constructor body; the
 * measurement bar is left to subclasses. Trigger data uses fixed flags rather than platform
 * lookups.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Waveform;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils.Lte;

namespace Xsa.Presentation.Waveform
{
    abstract class LteWavViewData : WaveformSharedViewData
    {
        public LteWavViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
              : base(meas, info, serviceContext)
        {
            AddFrequencyViewData();
            AddMeasSetupViewData();
        }

        #region AddFrequencyViewData
        private void AddFrequencyViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("CarrierRefFreq", "CarrierRefFreq");
            vInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            vInfo.KeyMap.Add("CenterFrequencyAuto", "CenterFrequencyAuto");
            vInfo.KeyMap.Add("CenterFreqOffset", "CenterFreqOffset");

            // Only CarrierRefFreq is given a label function here; the other three keys are just
            // mapped.
            vInfo.LabelFuncs.Add("CarrierRefFreq", SoftpanelResources.Methods.CarrierRefFreq);

            LteFreqViewData fd = new LteFreqViewData(this.Measurement, vInfo, this.ServiceContext);
            this.Frequency = fd;
        }
        #endregion
        protected override void AddTriggerViewData()
        {
            // Passes true where CommonWaveformViewData passes its holdoff check and false where it
            // passes External3 trigger availability.
            this.AddCommonTriggerViewData(false, true, true, true, false);
        }
        protected abstract void AddMeasSetupViewData();
    }
}
