/*
 * Builds the dialog page view model shown by CdpAdvancedSyncTabView. It adds the values named in
 * the view data and takes its page name from the AdvancedSyncSetup resource.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    [View(typeof(CdpAdvancedSyncTabView))]
	class CdpAdvancedSyncTabViewModel : DialogPageViewModelEx
	{
		#region CONSTRUCTORS

		public CdpAdvancedSyncTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs from this constructor only when this exact type is built, so a
			// derived type does not have it run here.
			if (GetType() == typeof(CdpAdvancedSyncTabViewModel))
				Initialize();

			ValueUtils.AddValuesByName(this, viewData);
			Name.GetFunction = SoftpanelResources.Methods.AdvancedSyncSetup;
		}
		#endregion
	}
}
