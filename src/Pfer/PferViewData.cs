/*
 * Assembles the view data for this GSM measurement by building each panel section and storing it
 * in the matching base class property. Initialize runs the base setup first, then fills frequency,
 * display, sweep, trigger, input/output, measurement setup, amplitude and measurement bar, in that
 * order. The measurement bar reuses the setup view's static burst sync helper, so the same choice
 * appears in both places.
 */
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.ViewData;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation.Pfer
{
	/// <summary>
	/// PFER ViewData.
	/// </summary>
	class PferViewData : MeasurementViewDataEx
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public PferViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
		}

		/// <summary>
		/// Initialize the view data for the PFER measurement.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			this.AddFrequencyViewData();
			this.AddDisplayViewData();
			this.AddSweepViewData();
			this.AddTriggerViewData();
			this.AddInputOutputViewData(true);
			this.AddMeasSetupViewData();
			this.AddAmplitudeViewData();
			this.AddMeasBarViewData();
		}

		#region AddViewData

		private void AddFrequencyViewData()
		{
			// The frequency section also carries the GSM radio group, so radio selections sit
			// alongside the frequency settings.
			var freqContainer = new GsmFrequencyViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
			freqContainer.Merge(new GsmMeasSetupRadioViewData(this.Measurement, this.ValuesInfo, this.ServiceContext, true));
			this.Frequency = freqContainer;
		}

		private void AddDisplayViewData()
		{
			var display = new DisplayViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
			this.Display = display;
		}

		protected override void AddSweepViewData()
		{
			this.Sweep = new SweepViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
		}

		private void AddMeasSetupViewData()
		{
			this.MeasSetup = new PferMeasSetupViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
        }

		protected void AddAmplitudeViewData()
		{ 
			this.Amplitude = new AmplitudeViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
		}

		protected void AddMeasBarViewData()
		{
			this.MeasBar = new MeasBarViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
			// Merging needs the concrete ViewData type. The assert flags a null cast result in
			// debug builds; if the cast fails, the Merge call below would hit a null reference.
			var vd = this.MeasBar as ViewData;
			Agilent.SA.Utils.AssertUtil.DebugAssert("IViewDataEx could not be cast into ViewData", vd != null);
			vd.Merge(new GsmMeasBarViewData(this.Measurement, vd.ValuesInfo, this.ServiceContext));
            // Adds the burst sync enum value to the bar, built by the same helper the measurement
            // setup uses.
            PferMeasSetupViewData.AddBurstTypeViewData(vd);
		}
		
        #endregion
	}
}
