/*
 * Sets up the GSM monitor spectrum Meas Setup panel, with Initialize run only for the exact type
 * to name it. ConfigureTabs drops Global and Meas Standard from the defaults and uses the monitor
 * spectrum Settings panel. It puts a titled GSM Radio tab second, adds a Carrier Setup tab third
 * when the BTS license is present, and then replaces Advanced.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.MonitorSpectrum
{
	using Agilent.SA.Application.ResourceCatalog;
	using Agilent.SA.Measurements;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

    internal class GsmMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public GsmMonitorSpectrumMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(GsmMonitorSpectrumMeasSetupHardkeyPanelViewModel))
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

            TabList.Remove("Global");
            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel), SoftpanelResources.Methods.Radio));
            // Without the BTS license no carrier tab is inserted, so Radio is followed directly by
            // the remaining default tabs.
            if (GsmCommonUtilities.IsLicensed(Agilent.SA.LogicalLicenseInterfaces.GSMType.Bts))
            {
                TabList.Insert(2, "CarrierSetupTab", new HardkeyPanelTabInfo(typeof(GsmCarrierSetupTabWithoutBtsClassViewModel), SoftpanelResources.Methods.CarrierSetup2));
            }
            // Advanced is replaced by key, so its entry does not depend on whether the carrier tab
            // was inserted ahead of it.
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
		#endregion
	}
}
