/*
 * Builds the GSM monitor spectrum view data, adding frequency, bandwidth, input/output and meas
 * bar groups after the shared setup, with no trigger group. The frequency group has the GSM radio
 * settings merged into it. The measurement setup merges five groups over the instance's
 * ValuesInfo. The meas bar is extended with GSM-specific items after the base meas bar is built.
 */
using System;

using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class GsmMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        #region Ctor
        public GsmMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {

        }
        #endregion Ctor

        protected override void Initialize()
        {
            base.Initialize();

            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            AddMeasBarViewData();
        }

        protected override void AddFrequencyViewData()
        {
            // center frequency
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.KeyMap.Add("Span", "Span");
            GsmFrequencyViewData frequency = new GsmFrequencyViewData(Measurement, info, this.ServiceContext);
            // The radio group gets its own empty ValuesInfo, so the center frequency and span
            // mappings above do not apply to it.
            ValuesInfo radioInfo = new ValuesInfo();
            frequency.Merge(new GsmMeasSetupRadioViewData(Measurement, radioInfo, this.ServiceContext, true));

            this.Frequency = frequency;
        }

        protected override void AddMeasSetupViewData()
        {
            // Unlike the frequency group, every setup group here uses the instance's ValuesInfo
            // rather than a new one.
            MeasSetupViewData measSetup = new MeasSetupViewData(Measurement, ValuesInfo, this.ServiceContext);
            measSetup.Merge(new MeasSetupSettingsViewData(Measurement, ValuesInfo, this.ServiceContext));
            measSetup.Merge(new MeasSetupAdvancedViewData(Measurement, ValuesInfo, this.ServiceContext));
            measSetup.Merge(new GsmMeasSetupRadioViewData(Measurement, ValuesInfo, this.ServiceContext, true));
            measSetup.Merge(new GsmMeasSetupCarrierSetupViewData(Measurement, ValuesInfo, this.ServiceContext));

            this.MeasSetup = measSetup;
        }

        protected override void AddMeasBarViewData()
        {
            // The GSM items are merged into whatever the base call leaves in MeasBar, so this call
            // must come first.
            base.AddMeasBarViewData();
            ViewData measbar = this.MeasBar as ViewData;
            // Merge below needs MeasBar to be a ViewData, and this assert checks that cast.
            AssertUtil.DebugAssert("IViewDataEx could not be cast into ViewData", (measbar != null));
            measbar.Merge(new GsmMeasBarViewData(Measurement, ValuesInfo, this.ServiceContext));
        }

    }
}
