/*
 * Builds the EDGE PvT trace hardkey panel, adding one child, the EDGE PvT trace settings panel
 * under the TraceControl locator, and taking the panel name from the Trace resource.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pvt
{
	using Xsa.Presentation.Common.ViewData;
	using Keysight.XFramework.Presentation;
	using Agilent.SA.InstInterfaces;
	using Keysight.XFramework.Common;
	using Agilent.SA.Application.ResourceCatalog;

	public class EdgePvtTraceHardkeyPanelViewModel : HardkeyPanelViewModelEx
	{
		public EdgePvtTraceHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
		{
			// Guarded so Initialize runs only when this exact type is constructed.
			if (GetType() == typeof(EdgePvtTraceHardkeyPanelViewModel))
			{
				this.Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
			this.AddChild(new EdgePvtTraceSettingsPanelViewModel(ViewData, this, ViewLocator.CreateChild("TraceControl"), ServiceContext));
			Name.GetFunction = () => SoftpanelResources.Trace;
		}
	}   
}
