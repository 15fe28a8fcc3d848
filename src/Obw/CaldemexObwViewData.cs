using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Dsp;

using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// This class will provide CALDEMEX Obw Viewdata
    /// </summary>
    class CaldemexObwViewData : ObwSharedViewData
    { 
        /// <summary>
        /// CALDEMEX variant. Its panel order matches the common variant, but the reference level
        /// accepts every unit.
        /// </summary>
        public CaldemexObwViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.AddFrequencyViewData();
            this.AddAmplitudeViewData();
            this.AddBwViewData();
            this.AddMeasSetupViewData();

            this.AddTriggerViewData();
            this.AddInputOutputViewData(true);
            this.AddSweepViewData();

            this.AddMeasBarViewData();
        }

        /// <summary>
        /// Adding no unit restriction here means that AddAmplitudeViewData leaves the reference
        /// level open to all unit symbols.
        /// </summary>
        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
            // leave unset (allow all symbols to be shown)
        }

        /// <summary>
        /// This is non-virtual and maps only the UI center frequency key.
        /// </summary>
        protected void AddFrequencyViewData()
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
            // Visibility of noise corrections depends on whether the data defines
            // "NoiseCorrectionsAdaptive", as in the common variant.
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));

            // Standard, global and advanced view data are merged into the Obw setup through a
            // shared ValuesInfo.
            ObwMeasSetupViewData obwMeasSetup = new ObwMeasSetupViewData(Measurement, vInfo, ServiceContext);
            obwMeasSetup.Merge(new MeasStandardViewData(Measurement, vInfo, ServiceContext));
            obwMeasSetup.Merge(new GlobalViewData(Measurement, vInfo, ServiceContext));
            obwMeasSetup.Merge(new MeasSetupAdvancedViewData(Measurement, vInfo, ServiceContext));
            this.MeasSetup = obwMeasSetup;
        }
    }
}
