/*
 * Builds the standard OBW view data on top of ObwSharedViewData. Initialize fills the frequency,
 * amplitude, bandwidth, meas setup, trigger, input/output, sweep and meas bar groups in that
 * order. The frequency and meas-setup steps are virtual: the Bluetooth and WLAN variants override
 * the meas-setup step and the MSR variant overrides the frequency step.
 */
using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;

using Agilent.SA.Types;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Obw
{
    class CommonObwViewData : ObwSharedViewData
    {
        public CommonObwViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
        }

        /// <summary>
        /// Overrides base implementation
        /// </summary>
        protected override void Initialize()
        {
            // The base Initialize runs first, and in ObwSharedViewData it adds the display view
            // data before any group here.
            base.Initialize();

            this.AddFrequencyViewData();
            this.AddAmplitudeViewData();
            this.AddBwViewData();
            // A virtual call, so the override in a derived class runs in this slot instead of the
            // version below.
            this.AddMeasSetupViewData();

            this.AddTriggerViewData();
            this.AddInputOutputViewData(true);
            this.AddSweepViewData();

            this.AddMeasBarViewData();
        }

        protected virtual void AddFrequencyViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");

            FrequencyViewData fView = new FrequencyViewData(Measurement, vInfo, ServiceContext);
            this.Frequency = fView;
        }

        /// <summary>
        /// This function will add Meas Setup ViewData
        /// </summary>
        protected virtual void AddMeasSetupViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            // The noise-corrections control is shown only when the measurement data holds
            // NoiseCorrectionsAdaptive; the flag is fixed when the view data is built.
            vInfo.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));

            ObwMeasSetupViewData obwMeasSetup = new ObwMeasSetupViewData(Measurement, vInfo, ServiceContext);
            // The standard, global and advanced groups are merged into the one OBW meas-setup
            // object, all built from the same vInfo, and the result becomes MeasSetup.
            obwMeasSetup.Merge(new MeasStandardViewData(Measurement, vInfo, ServiceContext));
            obwMeasSetup.Merge(new GlobalViewData(Measurement, vInfo, ServiceContext));
            obwMeasSetup.Merge(new MeasSetupAdvancedViewData(Measurement, vInfo, ServiceContext));
            this.MeasSetup = obwMeasSetup;
        }
    }
}
