/*
 * Builds the LTE monitor spectrum view data, adding display, frequency, bandwidth, input/output
 * and meas bar groups after the shared setup. The frequency group adds auto, offset and
 * span-adjust keys and hides the step settings. The meas bar key maps come entirely from
 * LteMeasSetupUtils. The measurement setup merges six groups that share one empty ValuesInfo.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.Utils.Lte;


namespace Xsa.Presentation.MonitorSpectrum
{
    internal class LteMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        #region Ctor
        public LteMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }
        #endregion Ctor

        protected override void Initialize()
        {
            base.Initialize();

            AddDisplayViewData();
            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            AddMeasBarViewData();
        }
        protected void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.KeyMap.Add("CenterFrequencyAuto", "CenterFrequencyAuto");
            info.KeyMap.Add("CenterFreqOffset", "CenterFreqOffset");
            info.KeyMap.Add("AdjustSpan", "MonAdjustSpan");
            // Both frequency step items are marked not visible for this measurement.
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);
            this.Frequency = new FrequencyViewData(Measurement, info, this.ServiceContext);
        }
        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            // The base mappings are not added here, so the meas bar keys are only those that
            // LteMeasSetupUtils adds from this.Data.
            LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(info, this.Data, false);
        }
        protected override void AddMeasSetupViewData()
        {
            // This ValuesInfo stays empty, so none of the six merged groups gets a key mapping or
            // a visibility override.
            ValuesInfo info = new ValuesInfo();
            MeasSetupViewData measSetup = new MeasSetupViewData(Measurement, info, this.ServiceContext);
            measSetup.Merge(new MeasSetupSettingsViewData(this.Measurement, info, this.ServiceContext));
            measSetup.Merge(new LteRadioViewData(this.Measurement, info, this.ServiceContext));
            measSetup.Merge(new LteCcViewData(this.Measurement, info, this.ServiceContext));
            measSetup.Merge(new LteMeasStandardViewData(this.Measurement, info, this.ServiceContext));
            measSetup.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, this.ServiceContext));
            measSetup.Merge(new GlobalViewData(this.Measurement, info, this.ServiceContext));
            this.MeasSetup = measSetup;
        }
    }
}
