/*
 * Settings tab of the APD Meas Setup panel, shown by ApdMeasSetupSettingsPanelView. It is filled
 * by adding its view data's values by name after base initialization.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Emi.Apd
{
	[View(typeof(ApdMeasSetupSettingsPanelView))]
	public class ApdMeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
	{
		public ApdMeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Only an object of exactly this type initializes here.
			if (this.GetType() == typeof(ApdMeasSetupSettingsPanelViewModel))
			{
				this.Initialize();
			}
		}

		private void Initialize()
		{
			base.Initialize();
			ValueUtils.AddValuesByName(this, base.ViewData, null, null);
		}
	}
}
