using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.MonitorSpectrum
{
    class DtmbMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        public DtmbMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) { }

        protected override void Initialize()
        {
            base.Initialize();

            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            Merge(new DtmbMeasStandardViewData(this.Measurement, this.ValuesInfo, this.ServiceContext));
            AddMeasBarViewData();
        }
        
        protected override void AddMeasSetupViewData()
        {
            // A new map rather than the constructor's ValuesInfo; each averaging and preset key
            // maps to an identical value.
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("Average Number", "Average Number");
            info.KeyMap.Add("Average State", "Average State");
            info.KeyMap.Add("Average Mode", "Average Mode");
            info.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");

            MeasSetupViewData vd = new MeasSetupViewData(this.Measurement, info, this.ServiceContext);
            vd.Merge(new MeasSetupSettingsViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new DtmbMeasStandardViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new GlobalViewData(this.Measurement, info, this.ServiceContext));

            MeasSetup = vd;
        }
    }
}
