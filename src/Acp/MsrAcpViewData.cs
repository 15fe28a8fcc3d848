/*
 * Builds the view data for the MSR ACP measurement. After the base initialization, it adds the
 * settings sections in order; unlike the sibling views, it also adds a measurement setup section
 * just before the measurement bar. Its frequency section hides the center frequency step controls.
 * The measurement bar shows noise corrections only when the adaptive key exists.
 */
using Keysight.XFramework.Common;
using Xsa.Presentation.Acp;
using IMeasurementEx = Agilent.SA.InstInterfaces.IMeasurementEx;

namespace Xsa.Presentation.Acp
{
    internal class MsrAcpViewData : AcpSharedViewData
    {
        public MsrAcpViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddTriggerViewData();
            AddInputOutputViewData(enableSoftFrontpanel: true);
            AddSweepViewData();
            AddDisplayViewData();
            // Added before the measurement bar.
            AddMeasSetupViewData();
            AddMeasBarViewData();
        }

        private void AddMeasSetupViewData()
        {
            // The setup view shares this view data's ValuesInfo rather than receiving a new one.
            MeasSetup = new AcpMeasSetupViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            var fminfo = new ValuesInfo();
            fminfo.KeyMap.Add(string.Empty, string.Empty);
            // Hides the center frequency step and its state toggle in the frequency view.
            fminfo.VisibleState.Add("Center Frequency Step", false);
            fminfo.VisibleState.Add("Center Frequency Step State", false);
            Frequency = new FrequencyViewData(Measurement, fminfo, ServiceContext);
        }

        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            base.AddMeasBarSpecificValuesInfo(info);
            // NoiseCorrectionsGui is visible only if Data contains NoiseCorrectionsAdaptive.
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
        }
    }
}
