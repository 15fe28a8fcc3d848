using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.MonitorSpectrum
{
    class MsrMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        public MsrMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) { }

        protected override void Initialize()
        {
            base.Initialize();

            // Display view data is added before frequency, which in this class resolves to the
            // override below.
            AddDisplayViewData();
            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            Merge(new MsrMeasStandardViewData(this.Measurement, this.ValuesInfo, this.ServiceContext));
            AddMeasBarViewData();
        }

        protected override void AddMeasSetupViewData()
        {
            // This is the same ValuesInfo the object was built with, not a new one, so the
            // averaging and preset keys land in that shared map.
            ValuesInfo info = this.ValuesInfo;
            info.KeyMap.Add("Average Number", "Average Number");
            info.KeyMap.Add("Average State", "Average State");
            info.KeyMap.Add("Average Mode", "Average Mode");
            info.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");

            MeasSetupViewData vd = new MeasSetupViewData(this.Measurement, info, this.ServiceContext);
            vd.Merge(new MeasSetupSettingsViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, this.ServiceContext));
            vd.Merge(new GlobalViewData(this.Measurement, info, this.ServiceContext));

            // The standard view data is attached through this static helper after the merges,
            // rather than by a Merge call.
            MsrMeasStandardViewData.AddMeasStandardViewData(vd, false);

            MeasSetup = vd;
        }

        protected override void AddFrequencyViewData()
        {
            // Only center frequency, its auto and offset settings and span adjustment are mapped;
            // CenterFrequency maps to "Center Frequency".
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.KeyMap.Add("CenterFrequencyAuto", "CenterFrequencyAuto");
            info.KeyMap.Add("CenterFreqOffset", "CenterFreqOffset");
            info.KeyMap.Add("AdjustSpan", "AdjustSpan");
            // Both center-frequency step controls are flagged as not visible for this measurement.
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);
            Frequency = new FrequencyViewData(this.Measurement, info, this.ServiceContext);
        }
    }
}
