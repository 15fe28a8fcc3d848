/*
 * Softpanel view model for the attenuation panel, shown through AmptdAttenPanelView. It titles
 * itself from the Attenuation resource and adds every value of its view data by name.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Audio
{
	[View(typeof(AmptdAttenPanelView))]
	public class AmptdAttenPanelViewModel: SettingsPanelViewModelEx
	{
		 public AmptdAttenPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// The exact-type check means Initialize runs here only for this class, so a derived
			// type must call Initialize itself.
			if (GetType() == typeof(AmptdAttenPanelViewModel))
			{
				Initialize();
			}
		}
			protected void Initialize()
			{
				base.Initialize();
				Name.GetFunction = SoftpanelResources.Methods.Attenuation;
				ValueUtils.AddValuesByName(this, ViewData);
			}
	
	}
}
