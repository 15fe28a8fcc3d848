/*
 * Lays out the Meas Setup tabs for the C2k OBW variant. Starting from the default list, it removes
 * Meas Standard and points Settings at the OBW settings panel. It then inserts a Limits tab and
 * replaces Advanced with the standard advanced panel under its localized title.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// C2k Obw Meas Setup Hardkey Panel View Model. Arranges the panels within the Meas Setup Hardkey context.
	/// </summary>
	class C2kObwMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
        public C2kObwMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
		{
            // Initialize runs here only when the object is exactly this type, so a subclass is
            // left to call it itself.
            if (GetType() == typeof(C2kObwMeasSetupHardkeyPanelViewModel)) Initialize();
			
			Name.GetFunction = () => SoftpanelResources.Methods.MeasSetup();
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();

			TabList.Remove("Meas Standard");

			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
			// Index 2 is counted after the Meas Standard removal, so Limits follows the first two
			// tabs that remain.
			TabList.Insert(2, "Limits", typeof(ObwLimitsPanelViewModel));

			TabList["Advanced"] = new HardkeyPanelTabInfo(
				typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), 
				() => SoftpanelResources.Methods.AdvancedTitle());
		}
	}
}
