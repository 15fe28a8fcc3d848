using Keysight.XFramework;
namespace Xsa.Presentation.EdgeEvm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Instrument.Shared;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    /// <summary>
    /// GSM measurement viewdata
    /// </summary>
    internal class EdgeEvmViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeEvmViewData"/> class.
        /// </summary>
        /// <param name="meas">IMeasurementEx parameter.</param>
        /// <param name="info">ValuesInfo parameter.</param>
        /// <param name="serviceContext">ServiceContext parameter.</param>
        public EdgeEvmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// This method is to build all Measurement ViewData
        /// </summary>
        protected override void Initialize()
        {
            // The base setup runs first; the following steps then fill in their own sections.
            base.Initialize();
            this.AddFrequencyViewData();
            this.AddDisplayViewData();
            this.AddSweepViewData();
            this.AddTriggerViewData();
            // Input/output is added with its flag set to true, unlike the other sections, which
            // take no options.
            this.AddInputOutputViewData(true);
            this.AddMeasSetupViewData();
            this.AddAmplitudeViewData();
            this.AddMeasBarViewData();
        }

        /// <summary>
        /// Create and build common frequency ViewData
        /// </summary>
        private void AddFrequencyViewData()
        {
            GsmFrequencyViewData frequency = new GsmFrequencyViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
            // Radio settings are merged into the frequency view so both appear in one group.
            frequency.Merge(new GsmMeasSetupRadioViewData(this.Measurement, this.ValuesInfo, this.ServiceContext, true));
            this.Frequency = frequency;
        }

        /// <summary>
        /// Create and build common display ViewData
        /// </summary>
        private void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
        }

        /// <summary>
        /// Create and build EDGEEVM measSetup ViewData
        /// </summary>
        private void AddMeasSetupViewData()
        {
            this.MeasSetup = new EdgeEvmMeasSetupViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
        }

        /// <summary>
        /// Create and build measBar ViewData
        /// </summary>
        protected void AddMeasBarViewData()
        {
            this.MeasBar = new MeasBarViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
            ViewData measBar = this.MeasBar as ViewData;
            // Pass/fail visibility is read again on every call, so it follows the live LimistTest
            // boolean parameter.
            measBar.ValuesInfo.MiscItems.Add("PassFailVisible", new Func<bool>(() => { return this.Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("LimistTest").Value; }));
            // The GSM status-bar items take the same ValuesInfo, which already holds the pass/fail
            // entry added above.
            measBar.Merge(new GsmMeasBarViewData(this.Measurement, measBar.ValuesInfo, this.ServiceContext));
            // Burst type is added last, after the merge, so it joins the merged status bar.
            EdgeEvmMeasSetupViewData.AddBurstTypeViewValue(measBar);
        }

        /// <summary>
        ///  Add SweepViewData
        /// </summary>
        protected override void AddSweepViewData()
        {
            this.Sweep = new SweepViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
            // SafeGetValue is followed by a cast, and the converter is set on the result, so both
            // keys must exist in the sweep view.
            ParamValue xScaleRef = this.Sweep.SafeGetValue<NumericParamValue>("XScaleRef") as ParamValue;
            // Both X-scale values show in symbol units with three decimals, for example 1.500.
            xScaleRef.Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull, "{0:F3}");
            ParamValue xScalePerDiv = this.Sweep.SafeGetValue<NumericParamValue>("XScalePerDiv") as ParamValue;
            xScalePerDiv.Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull, "{0:F3}");
        }

        /// <summary>
        /// Add tmplAmplitudeViewData
        /// </summary>
        protected void AddAmplitudeViewData()
        {
            this.Amplitude = new AmplitudeViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
        }
    }
}
