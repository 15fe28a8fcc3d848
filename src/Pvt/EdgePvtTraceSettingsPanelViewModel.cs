/*
 * Trace settings panel for EDGE PvT that keeps the inherited PvT trace settings behavior and view,
 * except that it ignores changes of the selected result.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pvt
{
	using Xsa.Presentation.Common.ViewData;
	using Keysight.XFramework.Presentation;
	using Agilent.SA.InstInterfaces;
	using Keysight.XFramework.Common;
	using Agilent.SA.Application.ResourceCatalog;

	/// <summary>
	/// View model part of the hard key panel dedicated to the trace control.
	/// </summary>
	[View(typeof(PvtTraceSettingsPanelView))]
	public class EdgePvtTraceSettingsPanelViewModel : PvtTraceSettingsPanelViewModel
	{
		public EdgePvtTraceSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(EdgePvtTraceSettingsPanelViewModel))
			{
				this.Initialize();
			}
		}

		/// <summary>
		/// The empty body replaces the inherited handling, so a selected result change has no
		/// effect here.
		/// </summary>
		protected override void OnSelectedResultChanged(SelectionChangeInfo e)
		{
		}
	}
}
