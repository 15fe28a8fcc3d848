/*
 * Builds this measurement's view data by filling the shared SEM base with sweep, bandwidth,
 * trigger, setup, frequency, amplitude, measurement bar, display and input/output parts.
 * Initialize runs the base setup first, and then each Add step assigns one part. The setup and
 * frequency steps each build their own ValuesInfo, which tells that part which keys to remap and
 * which to hide.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Sem
{
    internal class CALDEMEXSemViewData : SemSharedViewData
    {
        public CALDEMEXSemViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddSweepViewData();
            AddBwViewData();
            AddTriggerViewData();
            AddMeasSetupViewData();
            AddFrequencyViewData();
            AddAmplitudeviewData();
            AddMeasBarViewData();
            AddDisplayViewData();
            AddInputOutputViewData(true);
        }

        /// <summary>
        /// An empty override: the base class's handling of the passed info is replaced with
        /// nothing, so no change is applied to the info here.
        /// </summary>
        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
            return;
        }

        protected virtual void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.VisibleState.Add("Span", false);
            var freqViewData = new FrequencyViewData(Measurement, info, _serviceContext);
            Frequency = freqViewData;
        }

        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            // The noise-correction control is visible only when the measurement data contains
            // NoiseCorrectionsAdaptive.
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
            info.KeyMap.Add("OffsetFrequencyDefine", "OffsetFreqDefineArray");

            // The setup object comes from the virtual hook, so a subclass can substitute its own
            // type; the same info object is then handed to every merged part.
            var measSetupViewData = GetMeasSetupViewData(info);
            measSetupViewData.Merge(new GlobalViewData(Measurement, info, _serviceContext));
            measSetupViewData.Merge(new MeasStandardViewData(Measurement, info, _serviceContext));
            measSetupViewData.Merge(new MeasSetupAdvancedViewData(Measurement, info, _serviceContext));

            MeasSetup = measSetupViewData;
        }

        protected virtual SemMeasSetupViewData GetMeasSetupViewData(ValuesInfo info)
        {
            return new SemMeasSetupViewData(Measurement, info, _serviceContext);
        }

        private void AddDisplayViewData()
        {
            // Display gets a fresh, empty ValuesInfo, so nothing is remapped or hidden for it.
            Display = new DisplayViewData(Measurement, new ValuesInfo(), _serviceContext);
        }
    }
}
