/*
 * Sets up the Meas Setup panel for the WiMAX OFDMA monitor spectrum measurement. The constructor
 * runs Initialize only when the object is exactly this type, and Initialize names the panel.
 * ConfigureTabs removes Meas Standard from the defaults, swaps Settings to the monitor spectrum
 * panel and gives Advanced a titled standard settings panel.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.MonitorSpectrum
{
	using Agilent.SA.Application.ResourceCatalog;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

    internal class WimaxOfdmaMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public WimaxOfdmaMonitorSpectrumMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(WimaxOfdmaMonitorSpectrumMeasSetupHardkeyPanelViewModel))
                Initialize();
		 }
		#endregion Construction
		
		#region Initialization
		protected void Initialize()
        {
            base.Initialize();

            // Meas Setup
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }
        #endregion Initialization

        #region Base Class Overrides
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);
            // HardkeyPanelTabInfo pairs the panel type with its Advanced title function; Settings
            // above is a bare type without a title.
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
		#endregion
	}
}
