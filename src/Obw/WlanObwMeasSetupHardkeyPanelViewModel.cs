/*
 * Arranges the WLAN OBW Meas Setup tabs. From the default list, it removes Reference and Global
 * and points Settings at the OBW settings panel. Limits is placed second, Meas Standard uses the
 * WLAN standard panel, and Advanced uses the standard advanced panel with a localized title.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// Wlan Obw Meas Setup Hardkey Panel View Model. Arranges the panels within the Meas Setup Hardkey context.
	/// </summary>
	class WlanObwMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
        public WlanObwMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
		{
            // Initialize runs only when the runtime type is exactly this class.
            if (GetType() == typeof(WlanObwMeasSetupHardkeyPanelViewModel)) Initialize();
			
			Name.GetFunction = () => SoftpanelResources.Methods.MeasSetup();
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();

			// Reference and Global are removed first, so index 1 for Limits counts only the tabs
			// that remain.
			TabList.Remove("Reference");
			TabList.Remove("Global");

			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
			TabList.Insert(1, "Limits", typeof(ObwLimitsPanelViewModel));
			TabList["Meas Standard"] = typeof(WLANMeasStandardPanelViewModel);
			TabList["Advanced"] = new HardkeyPanelTabInfo(
				typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), 
				() => SoftpanelResources.Methods.AdvancedTitle());
		}
	}
}
