using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Xsa.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(FilterPanelView))]
	public class FilterPanelViewModel : SettingsPanelViewModelEx
	{
		/// <summary>Initializes a new instance of the FilterPanelViewModel class.</summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">The service context.</param>
		public FilterPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Only the exact type initializes here; a derived panel must call Initialize itself.
			if (GetType() == typeof(FilterPanelViewModel))
			{
				this.Initialize();
			}
		}

		/// <summary>Initializes the instance.</summary>
		protected void Initialize()
		{
			base.Initialize();
			// All values come from the view data by name, so the panel adds none of its own.
			ValueUtils.AddValuesByName(this, ViewData);
		}
	}
}
