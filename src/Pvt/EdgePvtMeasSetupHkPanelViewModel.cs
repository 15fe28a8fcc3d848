/*
 * Defines the tabs of the EDGE PvT meas setup hardkey panel, which are six GSM tab view models
 * plus the EDGE PvT limits tab. The carrier setup tab is dropped when the GSM carrier license is
 * absent.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pvt
{
	using Agilent.SA.Application.ResourceCatalog;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
	using System.Collections.Specialized;
	using Agilent.SA.Measurements;
	using HkPanelController=Keysight.XFramework.Presentation.HardkeyPanelController;
	using Xsa.Presentation.Common.HkPanel.Setup;

	class EdgePvtMeasSetupHkPanelViewModel : PvtMeasSetupHardkeyPanelViewModel
	{
		public EdgePvtMeasSetupHkPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs only for this exact type; this class defines none of its own, so the
			// inherited one is called.
			if (GetType() == typeof(EdgePvtMeasSetupHkPanelViewModel))
			{
				this.Initialize();
			}
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			// An OrderedDictionary keeps insertion order, so the Add order below is kept; the keys
			// identify tabs, as the later Remove by CarrierSetupTab relies on.
			var tabList = new OrderedDictionary();
			tabList.Add("Settings", new HardkeyPanelTabInfo(typeof(GsmSettingsTabViewModel), SoftpanelResources.Methods.Settings));
			tabList.Add("Radio", new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel), SoftpanelResources.Methods.Radio));
			tabList.Add("CarrierSetupTab", new HardkeyPanelTabInfo(typeof(GsmCarrierSetupTabViewModel), SoftpanelResources.Methods.CarrierSetup2));
			tabList.Add("MeasTime", new HardkeyPanelTabInfo(typeof(GsmMeasTimeTabViewModel), SoftpanelResources.Methods.MeasTime));
			tabList.Add("BurstSyncTab", new HardkeyPanelTabInfo(typeof(GsmBurstSyncTabViewModel), SoftpanelResources.Methods.BurstSyncWithSlash));
			tabList.Add("ModScheme", new HardkeyPanelTabInfo(typeof(GsmModSchemeTabViewModel), SoftpanelResources.Methods.ModulationScheme));
			tabList.Add("Limits", new HardkeyPanelTabInfo(typeof(EdgePvtLimitsTabViewModel), SoftpanelResources.Methods.Limits));
			TabList = tabList;

			// Without the carrier license the list ends up with six of the seven tabs.
			if (!GsmCommonUtilities.IsLicensed(Agilent.SA.LogicalLicenseInterfaces.GSMType.Carrier))
			{
				TabList.Remove("CarrierSetupTab");
			}
		}
	}
}
