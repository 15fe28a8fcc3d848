/*
 * Supplies the MSR channel power setup hardkey panel. It replaces the inherited tab list with
 * channel-power Settings, MeasMethod and Limits tabs, then the shared MSR tabs, then the Advanced
 * and Global tabs. OrderedDictionary keeps insertion order, so this sequence is the tab order.
 */
using System.Collections.Specialized;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
	internal class MsrChpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public MsrChpMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// A derived class's constructor has not yet run at this point, so Initialize runs here
			// only when this exact type is being built.
			if (GetType() == typeof(MsrChpMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}
			// modify the MeasSetup soft key label that is contingent on the selected measurement
			Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup;
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = new OrderedDictionary();
			TabList["Settings"] = typeof(ChpSettingsPanelViewModel);
			TabList["MeasMethod"] = typeof(ChpMeasMethodPanelViewModel);
			TabList["Limits"] = typeof(ChpLimitsPanelViewModel);
			MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs(TabList, false);
			// Advanced is registered with an explicit HardkeyPanelTabInfo carrying its own title,
			// while the other tabs are given only their view model type.
			TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<ChpAdvancedPanelView>), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AdvancedTitle);
			TabList["Global"] = typeof(GlobalPanelViewModel);
		}
	}
}
