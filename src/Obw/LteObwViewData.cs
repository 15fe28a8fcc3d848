using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Dsp;
using Xsa.Presentation.Utils.Lte;


namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// This class will provide LTE Obw Viewdata
    /// </summary>
    class LteObwViewData : ObwSharedViewData
    {
        /// <summary>
        /// LTE variant. It uses an LTE-specific meas setup, a frequency panel with span
        /// auto/manual, and LTE meas bar keys.
        /// </summary>
        public LteObwViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
        }

        /// <summary>
        /// Overrides base implementation
        /// </summary>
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
        /// Adds the Lte Specific Meas Setup View Data
        /// </summary>
        protected void AddMeasSetupViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            // LTEA setup view data forms the base. The global, advanced, radio, component carrier
            // and LTE standard view data are merged into it.
            ObwMeasSetupViewData obwMeasSetup = new LTEAObwMeasSetupViewData(Measurement, vInfo, ServiceContext);
            obwMeasSetup.Merge(new GlobalViewData(Measurement, vInfo, ServiceContext));
            obwMeasSetup.Merge(new MeasSetupAdvancedViewData(Measurement, vInfo, ServiceContext));
            obwMeasSetup.Merge(new LteRadioViewData(Measurement, vInfo, ServiceContext));
            obwMeasSetup.Merge(new LteCcViewData(Measurement, vInfo, ServiceContext));
            obwMeasSetup.Merge(new LteMeasStandardViewData(Measurement, vInfo, ServiceContext));
            this.MeasSetup = obwMeasSetup;

        }

        /// <summary>
        /// Adds the Frequency View Data with a LTE specific zero span behavior
        /// </summary>
        protected void AddFrequencyViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            // The zero span control is bound to the Obw span auto/manual parameter.
            vInfo.KeyMap.Add("ZeroSpanBoolean", "ObwSpanAutoMan");

            // disable attempt to change center frequency when "Auto" is selected for "Span" to keep consistent with EvmViewData
            vInfo.VisibleState.Add("Center Frequency Step", false);
            // Both the step value and its state are hidden together, so neither one appears alone.
            vInfo.VisibleState.Add("Center Frequency Step State", false);

            this.Frequency = new FrequencyViewData(Measurement, vInfo, ServiceContext);
        }

        /// <summary>
        /// Adds LTE specific parameters for meas bar
        /// </summary>
        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            // The LTE helper supplies the whole key set, replacing the base center frequency
            // mapping rather than adding to it.
            LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(info, Data, false);
        }
    }
}
