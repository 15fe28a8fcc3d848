/*
 * Fills the shared SEM base in the same order as the common layout. Its frequency part maps
 * CenterFrequency to Center Frequency rather than Center Frequency UI. Its setup part merges only
 * the global and advanced parts into a VmaSem setup object, with no measurement-standard part. All
 * of its helpers are private, so a subclass cannot change this layout.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Sem
{
    class VmaSemViewData : SemSharedViewData
    {
        public VmaSemViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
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

        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.VisibleState.Add("Span", false);
            var freqViewData = new FrequencyViewData(Measurement, info, _serviceContext);
            Frequency = freqViewData;
        }

        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            // Only the offset frequency definition is remapped; this info is shared by the setup
            // object and both merged parts.
            info.KeyMap.Add("OffsetFrequencyDefine", "OffsetFreqDefineArray");

            var measSetupViewData = new VmaSemMeasSetupViewData(Measurement, info, _serviceContext);
            measSetupViewData.Merge(new GlobalViewData(Measurement, info, _serviceContext));
            measSetupViewData.Merge(new MeasSetupAdvancedViewData(Measurement, info, _serviceContext));

            MeasSetup = measSetupViewData;
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), _serviceContext);
        }
    }
}
