/*
 * Sets up the ORFS measurement setup hardkey panel. Initialize sets the panel title, and
 * ConfigureTabs builds an ordered map from each tab key to that tab's view model type and label.
 * Insertion order in the OrderedDictionary fixes the tab order, with settings first and modulation
 * scheme last. When the advanced GSM license is missing, the carrier setup tab is removed by its
 * key after the list is assigned. As in the switching setup page, the constructor calls Initialize
 * only for this exact type.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
	/// <summary>
	/// Hardkey Panel for Orfs Measurement
	/// </summary>
	class OrfsMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public OrfsMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof (OrfsMeasSetupHardkeyPanelViewModel))
			{
				this.Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			var tabInfo = new OrderedDictionary
			{
				{"Settings", new HardkeyPanelTabInfo(typeof(OrfsSettingsTabViewModel), SoftpanelResources.Methods.Settings)},
				{"Radio", new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel), SoftpanelResources.Methods.Radio)},
				{"CarrierSetupTab", new HardkeyPanelTabInfo(typeof(GsmCarrierSetupTabViewModel), SoftpanelResources.Methods.CarrierSetup2)},
				{"OrfsModulation", new HardkeyPanelTabInfo(typeof(OrfsModulationTabViewModel), SoftpanelResources.Methods.OrfsModulation)},
				{"OrfsSwitching", new HardkeyPanelTabInfo(typeof(OrfsSwitchingTabViewModel), SoftpanelResources.Methods.OrfsSwitching)},				{"MeasTime", new HardkeyPanelTabInfo(typeof(Presentation.Common.HkPanel.Setup.GsmMeasTimeTabViewModel), SoftpanelResources.Methods.MeasTime)},
				{"BurstSyncTab", new HardkeyPanelTabInfo(typeof(Presentation.Common.HkPanel.Setup.GsmBurstSyncTabViewModel), SoftpanelResources.Methods.BurstSyncWithSlash)},
				{"ModScheme", new HardkeyPanelTabInfo(typeof(GsmModSchemeTabViewModel), SoftpanelResources.Methods.ModulationScheme)}
			};
			this.TabList = tabInfo;
			// The key passed to Remove must match the "CarrierSetupTab" entry above exactly, or
			// that tab stays in the list.
			if (!GsmCommonUtilities.IsLicensed(GSMType.Advanced))
			{
				this.TabList.Remove("CarrierSetupTab");
			}
		}
	}
}
