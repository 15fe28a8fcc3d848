using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// Bluetooth Obw Meas Setup Hardkey Panel View Model. Arranges the panels within the Meas Setup Hardkey context.
	/// </summary>
	class BluetoothObwMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
        /// <summary>
        /// Bluetooth setup tabs: Settings, Radio and Limits. The standard, advanced and global tabs
        /// are removed, matching BluetoothObwViewData.
        /// </summary>
        public BluetoothObwMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
		{
            if (GetType() == typeof(BluetoothObwMeasSetupHardkeyPanelViewModel)) Initialize();
			
			Name.GetFunction = () => SoftpanelResources.Methods.MeasSetup();
		}

		/// <summary>
		/// This function will configure the tabs which will appear under Meas Setup Panel
		/// </summary>
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();
			// These tabs are removed before the inserts, so the indices count only the remaining
			// tabs.
			TabList.Remove("Meas Standard");
			TabList.Remove("Advanced");
			TabList.Remove("Global");

			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
			TabList.Insert(1,"Radio", typeof(BluetoothMeasStandardPanelViewModel));
			// Limits comes after Radio at index 2, which relies on Radio being inserted at 1
			// first.
			TabList.Insert(2, "Limits", typeof(ObwLimitsPanelViewModel));
		}

	}
}
