/*
 * Measurement standard settings panel that runs base initialization and then registers the values
 * from its view data by name.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(ZigBeeMeasStandardPanelView))]
	public class ZigBeeMeasStandardPanelViewModel : SettingsPanelViewModelEx
	{
		public ZigBeeMeasStandardPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(ZigBeeMeasStandardPanelViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
			// This follows base.Initialize, the same order the other panels here use.
			ValueUtils.AddValuesByName(this, ViewData);
		}
	}
}
