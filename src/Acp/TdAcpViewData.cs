/*
 * Builds the view data for an ACP measurement variant: after the shared ACP initialization, it
 * adds frequency, amplitude, bandwidth, trigger, input/output, sweep, display and meas bar view
 * data in sequence.
 */
using Keysight.XFramework.Common;
using Xsa.Presentation.Acp;
using IMeasurementEx = Agilent.SA.InstInterfaces.IMeasurementEx;

namespace Xsa.Presentation.Acp
{
    internal class TdAcpViewData : AcpSharedViewData
    {
        public TdAcpViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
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
            AddMeasBarViewData();
        }

        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // A fresh ValuesInfo maps only the CenterFrequency key, to "Center Frequency UI", for
            // the frequency view data.
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            var vd = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = vd;
        }

        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            base.AddMeasBarSpecificValuesInfo(info);
            // After the base visibility rules, the noise corrections control is shown only when
            // Data contains NoiseCorrectionsAdaptive.
            info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));
        }
    }
}
