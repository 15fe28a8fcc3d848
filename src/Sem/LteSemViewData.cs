/*
 * Assembles view data for the LTE form of SEM on top of the shared base. Unlike the other layouts
 * here, input/output is added before display, and the measurement bar gets LTE-specific key maps.
 * The setup part merges radio, measurement-standard and Cc parts into an LTE setup object. Its
 * frequency and setup helpers are private, so a subclass cannot replace them.
 */
using Agilent.SA.InstInterfaces;
using System;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils.Lte;

namespace Xsa.Presentation.Sem
{
    class LteSemViewData : SemSharedViewData
    {
        public LteSemViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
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
            AddInputOutputViewData(true);
            AddDisplayViewData();
        }

        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // Average Mode is mapped to an empty string, and Span and both Center Frequency Step
            // entries are hidden.
            info.KeyMap.Add("Average Mode", string.Empty);
            info.VisibleState.Add("Span", false);
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);
            Frequency = new FrequencyViewData(Measurement, info, _serviceContext);
        }

        protected override void AddMeasBarViewData()
        {
            // Starts from the base class's common measurement-bar info, then lets the LTE utility
            // add its entries to that same object before the view data is built.
            var info = AddMeasBarCommonValueInfos();
            LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(info, Data, false);
            MeasBar = new MeasBarViewData(Measurement, info, _serviceContext);
        }

        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            // The outer and inner offset frequency definitions are both remapped to their array
            // keys, and this one info object is shared by every merged part.
            info.KeyMap.Add("OffsetFrequencyDefine", "OffsetFreqDefineArray");
            info.KeyMap.Add("InnerOffsetFrequencyDefine", "InnerOffsetFreqDefineArray");

            var measSetupViewData = new LTEASemMeasSetupViewData(Measurement, info, _serviceContext);
            measSetupViewData.Merge(new LteRadioViewData(Measurement, info, _serviceContext));
            measSetupViewData.Merge(new LteMeasStandardViewData(Measurement, info, _serviceContext));
            measSetupViewData.Merge(new LteCcViewData(Measurement, info, _serviceContext));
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
