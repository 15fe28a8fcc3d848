/*
 * Assembles the view data for the ORFS measurement by building each settings section in a fixed
 * order after base initialization. Several sections reuse GSM view data: the frequency section
 * gets GSM radio setup merged in, and the measurement bar merges GSM measurement bar data after a
 * pass/fail visibility item is registered. Bandwidth key mappings are added to the shared values
 * info before the bandwidth section is created.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using System;
using Keysight.XFramework;

namespace Xsa.Presentation.Orfs
{
    internal class OrfsViewData : MeasurementViewDataEx
    {
        public OrfsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddMeasSetupViewData();
            AddBandWidthViewData();
            AddDisplayViewData();
            AddAmplitudeViewData();
            AddSweepViewData();
            AddTriggerViewData();
            AddInputOutputViewData(true); 
            AddMeasBarViewData();
        }

        private void AddFrequencyViewData()
        {
            var frequency = new GsmFrequencyViewData(Measurement, ValuesInfo, ServiceContext);
            // Merge adds the GSM radio setup values into this same frequency section instead of
            // keeping them in a separate one.
            frequency.Merge(new GsmMeasSetupRadioViewData(Measurement, ValuesInfo, ServiceContext, true));
            this.Frequency = frequency;
        }

        private void AddMeasSetupViewData()
        {
            this.MeasSetup = new OrfsMeasSetupViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddBandWidthViewData()
        {
            // These mappings go into the ValuesInfo that BandwidthViewData receives below, so they
            // are in place before it is constructed.
            ValuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            ValuesInfo.KeyMap.Add("RbwMode", "ResBwAuto");
            ValuesInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            ValuesInfo.KeyMap.Add("VbwMode", "VideoBwAuto");
            ValuesInfo.KeyMap.Add("VbwRbwRatio", "VbwRbwRatio");
            ValuesInfo.KeyMap.Add("VbwRbwRatioMode", "VbwRbwRatioAuto");
            this.BandWidth = new BandwidthViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            this.Amplitude = new AmplitudeViewData(Measurement, ValuesInfo, ServiceContext);
        }

        protected override void AddSweepViewData()
        {
            this.Sweep = new SweepViewData(Measurement, ValuesInfo, ServiceContext);
        }

        protected void AddMeasBarViewData()
        {
            MeasBar = new OrfsMeasBarViewData(Measurement, ValuesInfo, ServiceContext);

            // MeasBar is held as IViewDataEx, so the cast to ViewData is needed to reach
            // ValuesInfo and Merge, and the assertion flags a failed cast.
            var MeasBarViewData = MeasBar as ViewData; 
            AssertUtil.DebugAssert("IViewDataEx could not be cast into ViewData",
                MeasBarViewData != null, "", "");
            // The pass/fail visibility item always returns true.
            MeasBarViewData.ValuesInfo.MiscItems.Add("PassFailVisible", new Func<bool>(() => true));

            MeasBarViewData.Merge(new GsmMeasBarViewData(Measurement, ValuesInfo, ServiceContext));
        }
    }
}
