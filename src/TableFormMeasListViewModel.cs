using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	/// <summary>
	/// TableFormMeasListViewModel
	/// </summary>
	public class TableFormMeasListViewModel : TableFormMeasListViewModelBase
	{
		#region Constructors
		/// <summary>
		/// TableFormMeasListViewModel constructor
		/// </summary>
		/// <param name="viewData">Measurement specific ViewData</param>
		/// <param name="parent">The parent ViewModel</param>
		/// <param name="locator">Locator object to register types</param>
		/// <param name="serviceContext">ServiceContext object for looking for services</param>
		public TableFormMeasListViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(viewData, parent, locator, serviceContext)
		{
			// Initialize runs only for this exact type; a derived class must call it itself once
			// its own setup is done.
			if (this.GetType() == typeof(TableFormMeasListViewModel))
			{
				Initialize();
			}
		}
		#endregion
		#region Protected Method
		/// <summary>
		/// Initialize view model by loading configuration from states
		/// </summary>
		protected void Initialize()
		{
			// Only forwards to the base; it exists so the constructor guard and subclasses have a
			// method of their own to call.
			base.Initialize();
		}
		#endregion
	}
}
