using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(PowerSensorPanelView))]
	public class PowerSensorPanelViewModel : SettingsPanelViewModelEx
	{
		/// <summary>Initializes a new instance of the PowerSensorPanelViewModel class.</summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">The service context.</param>
		public PowerSensorPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(PowerSensorPanelViewModel))
			{
				this.Initialize();
			}
		}

		/// <summary>Initializes the instance.</summary>
		protected void Initialize()
		{
			base.Initialize();
			ValueUtils.AddValuesByName(this, ViewData);
			// A single cal-factor dialog is built up front and owned as a child; the action below
			// reopens it.
			var _editCalFactors = new EditCalFactorsDialogViewModel(this.ViewData, this,
				ViewLocator.CreateChild("EditCalFactors"), ServiceContext);
			this.AddChild(_editCalFactors, true);
			var _calFactorsEditor =
				new ActionValue("CalFactorsEditor", null)
				{
					LabelFunc = SoftpanelResources.Methods.EditCalFactors,
					Action = () =>
					{
						// Opens the captured dialog, so edits stay on the same view model between
						// openings.
						this.NavigationService.OpenDialog(_editCalFactors);
					}

				};
			this.AddValue(_calFactorsEditor);
		}
	}
}
