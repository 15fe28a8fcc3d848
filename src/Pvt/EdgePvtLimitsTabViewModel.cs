using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pvt
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	[View(typeof(EdgePvtLimitsTabView))]
	class EdgePvtLimitsTabViewModel : SettingsPanelViewModelEx
	{
		/// <summary>Initializes a new instance of the <see cref="EdgePvtLimitsTabViewModel"/> class.</summary>
		/// <param name="viewData">The view's data that this ViewModel was constructed with.</param>
		/// <param name="parent">The parent ViewModel for this ViewModle.</param>
		/// <param name="viewLocator">The viewLocator which should be supplied to any children that get created.</param>
		public EdgePvtLimitsTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(EdgePvtLimitsTabViewModel))
			{
				this.Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
			// With null filters, every value in the view data is added to the limits tab.
			ValueUtils.AddValuesByName(this, ViewData, null, null);
		}
	}
}
