/*
 * Builds the VMA OBW Meas Setup tab list. Beginning with the defaults, it removes Meas Standard
 * and maps Settings to the OBW settings panel. Limits goes in at index 2, and Advanced is replaced
 * by the standard advanced panel with a localized title.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// Vma Obw Meas Setup Hardkey Panel View Model. Arranges the panels within the Meas Setup Hardkey context.
	/// </summary>
	class VmaObwMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
        public VmaObwMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
		{
            // The exact-type test keeps Initialize from running here when a derived class is being
            // constructed.
            if (GetType() == typeof(VmaObwMeasSetupHardkeyPanelViewModel)) Initialize();
			
			Name.GetFunction = () => SoftpanelResources.Methods.MeasSetup();
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();

			TabList.Remove("Meas Standard");
			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
			// The insert position counts only the tabs left after Meas Standard was removed above.
			TabList.Insert(2, "Limits", typeof(ObwLimitsPanelViewModel));
			TabList["Advanced"] = new HardkeyPanelTabInfo(
				typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), 
				() => SoftpanelResources.Methods.AdvancedTitle());
		}
	}
}
