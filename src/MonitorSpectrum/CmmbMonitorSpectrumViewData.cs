using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.MonitorSpectrum
{
    class CmmbMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        public CmmbMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) { }

        protected override void Initialize()
        {
            base.Initialize();

            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            Merge(new CmmbMeasStandardViewData(this.Measurement, this.ValuesInfo, this.ServiceContext));
            AddMeasBarViewData();
        }
        
        protected override void AddMeasSetupViewData()
        {
            // Besides averaging and preset, this map also carries the Do Auto Couple action; the
            // key is identical to its value.
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("Average Number", "Average Number");
            info.KeyMap.Add("Average State", "Average State");
            info.KeyMap.Add("Average Mode", "Average Mode");
            info.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            info.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");

            MeasSetupViewData vd = new MeasSetupViewData(this.Measurement, info, this.ServiceContext);
            vd.Merge(new MeasSetupSettingsViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, this.ServiceContext));
            // The Meas Setup group gets its own standard view data built from the local map,
            // separate from the one merged in Initialize.
            vd.Merge(new CmmbMeasStandardViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new GlobalViewData(this.Measurement, info, this.ServiceContext));

            MeasSetup = vd;
        }
    }
}
