/*
 * Arranges the WCDMA OBW Meas Setup tabs. From the default list, it removes Meas Standard and maps
 * Settings to the OBW settings panel. It adds a Radio tab backed by the WCDMA standard panel and a
 * Limits tab, and swaps Advanced for the standard advanced panel.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// WCDMA OBW Meas Setup Hardkey Panel View Model. Arranges the panels within the Meas Setup Hardkey context.
	/// </summary>
	class WcdmaObwMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public WcdmaObwMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
		{
            // Initialize is called only for this exact type; a subclass must call it itself.
            if (GetType() == typeof(WcdmaObwMeasSetupHardkeyPanelViewModel)) Initialize();
			
			Name.GetFunction = () => SoftpanelResources.Methods.MeasSetup();
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();
			TabList.Remove("Meas Standard");
			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
            // Radio is inserted at index 1 with a localized title, and Limits goes in at index 2
            // afterwards, so Limits lands right after Radio.
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(
				    typeof(WcdmaMeasStandardPanelViewModel), 
				    () => SoftpanelResources.Methods.Radio()));
            TabList.Insert(2, "Limits", typeof(ObwLimitsPanelViewModel));
			TabList["Advanced"] = new HardkeyPanelTabInfo(
				    typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), 
				    () => SoftpanelResources.Methods.AdvancedTitle());
		}
	}
}
