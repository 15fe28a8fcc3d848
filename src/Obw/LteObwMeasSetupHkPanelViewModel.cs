/*
 * Arranges the LTE OBW Meas Setup tabs from the default list. Settings points at the OBW settings
 * panel, and Limits, Radio and Component Carriers go in at positions one to three. Meas Standard
 * is then swapped for the LTE panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	class LteObwMeasSetupHkPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
        public LteObwMeasSetupHkPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
		{
            if (GetType() == typeof(LteObwMeasSetupHkPanelViewModel)) Initialize();
            Name.GetFunction = () => SoftpanelResources.MeasSetup;
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			this.TabList = GetDefaultTabList();

			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
            // Each insert shifts the later tabs, so these three end up consecutive, right after
            // the first tab.
            TabList.Insert(1, "Limits", typeof(ObwLimitsPanelViewModel));
			TabList.Insert(2, "Radio", typeof(Xsa.Presentation.LTEA.LteRadioViewModel));
			TabList.Insert(3, "Component Carriers", typeof(Xsa.Presentation.LTEA.LteCcViewModel));
			TabList["Meas Standard"] = typeof(Xsa.Presentation.LTEA.LteMeasStandardViewModel);
		}
	}
}
