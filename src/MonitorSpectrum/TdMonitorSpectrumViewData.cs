using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.MonitorSpectrum
{
    class TdMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        public TdMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) { }

        protected override void Initialize()
        {
            base.Initialize();

            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            Merge(new TdscdmaMeasStandardViewData(this.Measurement, this.ValuesInfo, this.ServiceContext));
            AddMeasBarViewData();
        }
        
        protected override void AddMeasSetupViewData()
        {
            // A new map, separate from the constructor's ValuesInfo, shared by every piece merged
            // below.
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("Average Number", "Average Number");
            info.KeyMap.Add("Average State", "Average State");
            info.KeyMap.Add("Average Mode", "Average Mode");
            info.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");

            MeasSetupViewData vd = new MeasSetupViewData(this.Measurement, info, this.ServiceContext);
            vd.Merge(new MeasSetupSettingsViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new TdscdmaMeasStandardViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new GlobalViewData(this.Measurement, info, this.ServiceContext));

            MeasSetup = vd;
        }
    }
}
