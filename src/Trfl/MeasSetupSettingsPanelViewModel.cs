/*
 * View model for the measurement setup Settings tab, shown through MeasSetupSettingsPanelView.
 * After base setup, Initialize hands itself and its ViewData to ValueUtils.AddValuesByName.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows;
using Agilent.SA.Vsa;
using Xsa.Presentation.FreqCounter;

namespace Xsa.Presentation.Trfl
{
	[View(typeof(MeasSetupSettingsPanelView))]
	public class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
	{
		#region Constructors

		public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// The exact-type check skips Initialize when a subclass is being built, leaving that
			// subclass to run its own setup.
			if (GetType() == typeof(MeasSetupSettingsPanelViewModel))
			{
				this.Initialize();
			}
		}

		#endregion

		#region Protected Methods

		protected void Initialize()
		{
			base.Initialize();
			ValueUtils.AddValuesByName(this, ViewData, null, null);
		}

		#endregion
	}
}
