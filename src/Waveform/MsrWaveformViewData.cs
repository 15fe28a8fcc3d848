/*
 * Builds the MSR variant of the waveform view data. It extends the common measurement-setup view
 * data with MSR standard entries and replaces the frequency view data with one built from a
 * reduced key map.
 */
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    ///     Msr specific WaveformViewData
    /// </summary>
    internal class MsrWaveformViewData : CommonWaveformViewData
    {
        public MsrWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
        }

        protected override void AddMeasSetupViewData()
        {
            base.AddMeasSetupViewData();
            // The cast goes through object, so it is checked only at run time and throws
            // InvalidCastException if MeasSetup is not a ViewData.
            MsrMeasStandardViewData.AddMeasStandardViewData((ViewData)(object)MeasSetup, false);
        }
        /// <summary>
        ///     Add downconverter view data
        /// </summary>
        protected override void AddFrequencyViewData()
        {
            var info = new ValuesInfo();

            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.KeyMap.Add("CenterFrequencyAuto", "CenterFrequencyAuto");
            info.KeyMap.Add("CenterFreqOffset",    "CenterFreqOffset");
            // The center-frequency step items appear only as visibility entries set to false and
            // have no key mapping.
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);

            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }
    }
}
