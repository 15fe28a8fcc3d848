/*
 * Builds a settings panel from the view data's values and, when they include "EvmLimits", wires
 * that action to open a limits dialog that is built once and kept as a child.
 */
using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.EdgeEvm
{
	[View(typeof(EdgeEvmLimitsTabView))]
	internal class EdgeEvmLimitsTabViewModel : SettingsPanelViewModelEx
	{
		#region Constructor
		public EdgeEvmLimitsTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Setup runs here only when the object is exactly this type, not a derived one.
			if (GetType() == typeof(EdgeEvmLimitsTabViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			ValueUtils.AddValuesByName(this, ViewData);

			if (Values.ContainsKey("EvmLimits"))
			{
				EdgeEvmLimitsDialogViewModel dialog = new EdgeEvmLimitsDialogViewModel(ViewData,
					this, ViewLocator.CreateChild("EvmLimits"), ServiceContext);
				AddChild(dialog);

				ActionValue ls = (ActionValue)Values["EvmLimits"];
				// Each invocation reopens the same dialog instance created above rather than a new
				// one.
				ls.Action = () =>
				{
					NavigationService.OpenDialog(dialog);
				};
			}


		}

		#endregion
	}



}
