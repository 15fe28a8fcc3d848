/*
 * Builds the WCDMA version of the monitor spectrum screen: WCDMA view data with UsingExtGainBtsMs
 * set to true, the shared base build, and a recall of saved user view state. A WCDMA measurement
 * setup panel replaces the default one.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    public class WcdmaMonitorSpectrumViewModel : MonitorSpectrumViewModel
    {
        public WcdmaMonitorSpectrumViewModel(IMeasurementEx meas, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Setup runs only for this exact type, so the base build happens once.
            if (GetType() == typeof(WcdmaMonitorSpectrumViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var viewData = new ValuesInfo();
            viewData.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = new WcdmaMonitorSpectrumViewData(Measurement, viewData, ServiceContext).GetInitialized();
            base.Initialize();
            // Recalling after the base build means every panel already exists when the saved state
            // is applied.
            RecallUserViewState();
        }


        protected override void AddMeasSetupHardkeyPanel()
        {
            base.AddChild(new WcdmaMonitorSpectrumMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }
}
