/*
 * Gives SEM measurements a default view-data layout. Initialize fills the shared base with every
 * part in a fixed order. Two virtual hooks let subclasses change just the frequency part or just
 * the setup object while keeping the rest. WlanSemViewData replaces the setup object and, like
 * MsrSemViewData, the frequency part.
 */
using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Sem
{
    internal class CommonSemViewData : SemSharedViewData
    {
        public CommonSemViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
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

        protected virtual void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // Adds a key-map entry from CenterFrequency to Center Frequency UI and sets Span's
            // visible state to false.
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.VisibleState.Add("Span", false);
            var freqViewData = new FrequencyViewData(Measurement, info, _serviceContext);
            Frequency = freqViewData;
        }

        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            // NoiseCorrectionsGui is visible only when Data holds NoiseCorrectionsAdaptive.
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
            info.KeyMap.Add("OffsetFrequencyDefine", "OffsetFreqDefineArray");

            // The object is created through the virtual hook; an override changes only this root
            // object, and the three merges below still apply to it.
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
            Display = new DisplayViewData(Measurement, new ValuesInfo(), _serviceContext);
        }
    }
}
