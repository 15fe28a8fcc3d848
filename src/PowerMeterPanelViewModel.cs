/*
 * Builds the power meter settings panel. After pulling its values by name from the view data, it
 * creates a power meter selection dialog as a child. It then adds a PowerMeterControl action,
 * labelled from resources, that opens that dialog through the navigation service.
 */
using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(PowerMeterPanelView))]
	public class PowerMeterPanelViewModel : SettingsPanelViewModelEx
	{
		/// <summary>Initializes a new instance of the PowerMeterPanelViewModel class.</summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">The service context.</param>
		public PowerMeterPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs only for this exact type; a derived panel has to call it itself.
			if (GetType() == typeof(PowerMeterPanelViewModel))
			{
				this.Initialize();
			}
		}

		/// <summary>Initializes the instance.</summary>
		protected void Initialize()
		{
			base.Initialize();
			ValueUtils.AddValuesByName(this, ViewData);
			// The dialog is created once per panel and captured by the action below, so every
			// invocation opens this same instance.
			var _selectPowerMeter = new SelectPowerMeterDialogViewModel(this.ViewData, this,
				ViewLocator.CreateChild("SelectPowerMeter"), ServiceContext) { } ;
			this.AddChild(_selectPowerMeter, true);
			var _powerMeterControl =
				new ActionValue("PowerMeterControl", null)
				{
					LabelFunc = SoftpanelResources.Methods.PowerMeterConfig,
					Action = () =>
					{
						// Runs only when the action is invoked, not during Initialize.
						this.NavigationService.OpenDialog(_selectPowerMeter);
					}

				};
			this.AddValue(_powerMeterControl);
		}
	}
}
