/*
 * Builds the audio measurement's view data. Initialize runs the base setup, then creates the
 * frequency, amplitude, measurement-setup, sweep, input/output, display and measurement-bar
 * groups, using audio-specific types for amplitude, setup and the bar. The constructor only
 * forwards to the base, and AudioViewModel obtains the instance through GetInitialized.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Audio
{
    public class AudioViewData : MeasurementViewDataEx
    {
        public AudioViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddInputOutputViewData(true);
            AddDisplayViewData();
            AddMeasBarViewData();
        }

        private void AddFrequencyViewData()
        {
            Frequency = new FrequencyViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            Amplitude = new AudioAmplitudeViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            MeasSetup = new AudioMeasSetupViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            // Both keys are added to the exclusions before AudioMeasBarViewData is constructed
            // with the same ValuesInfo, so they are already present when it is built.
            ValuesInfo.ExcludeKeys.Add("PreampAnnotation");
            ValuesInfo.ExcludeKeys.Add("AttenAnnotation");

            AudioMeasBarViewData md = new AudioMeasBarViewData(Measurement, ValuesInfo, ServiceContext);
            MeasBar = md;
        }
    }
}
