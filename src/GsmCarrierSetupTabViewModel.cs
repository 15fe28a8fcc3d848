/*
 * Builds the carrier setup settings tab. When the view data defines a ConfigureCarriers action,
 * the tab creates the carrier configuration dialog once as a child and binds that action to open
 * it through the navigation service.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(GsmCarrierSetupTabView))]
	internal class GsmCarrierSetupTabViewModel : SettingsPanelViewModelEx
	{
		public GsmCarrierSetupTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(GsmCarrierSetupTabViewModel))
			{
				Initialize();
			}
		}
		protected void Initialize()
		{
			base.Initialize();

			ValueUtils.AddValuesByName(this, ViewData);

			if (Values.ContainsKey("ConfigureCarriers"))
			{
				// The dialog is given this tab's ViewData, so it reads the same Data parameters.
				var dialog = new GsmCarrierConfigDialogViewModel(ViewData, this,
					ViewLocator.CreateChild("CarrierConfigDialog"), ServiceContext);
				AddChild(dialog);
				var openDialogVal = (ActionValue)Values["ConfigureCarriers"];
				openDialogVal.Action = () =>
					{
						NavigationService.OpenDialog(dialog);
					};
			}
		}
	}
}
