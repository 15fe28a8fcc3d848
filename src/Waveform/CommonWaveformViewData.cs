/*
 * Builds the default waveform panels for most standards: after the shared base constructor
 * finishes, this constructor adds frequency, measurement bar and setup data through virtual
 * methods that subclasses replace or extend. Because those calls run here, a subclass override
 * executes before the subclass's own constructor body.
 */
using System.Collections;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{
    class CommonWaveformViewData : WaveformSharedViewData
    {
        public CommonWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            this.AddFrequencyViewData();
            this.AddMeasBarViewData();
            this.AddMeasSetupViewData();
        }

        protected virtual void AddFrequencyViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            this.Frequency = new FrequencyViewData(this.Measurement, vInfo, this.ServiceContext);
        }

        protected virtual void AddMeasSetupViewData()
        {
            this.MeasSetup = new WaveformMeasSetupViewData(this.Measurement, new ValuesInfo(), this.ServiceContext);
        }

        protected override void AddTriggerViewData()
        {
            Hashtable platformDatabase = this.Data.SafeGet<Hashtable>("PlatformDatabase");
            bool holdOffExists = this.Data.Contains("Trigger Holdoff Type", false);
            // The platform database must hold a boolean under this key; a missing key yields null
            // and the unboxing cast throws.
            bool isExternal3TrigAvailable = (bool)platformDatabase["External3 Trigger Available"];
            this.AddCommonTriggerViewData(false, true, holdOffExists, true, isExternal3TrigAvailable);
        }
    }
}
