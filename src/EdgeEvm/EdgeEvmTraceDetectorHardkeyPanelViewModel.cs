/*
 * Builds the trace hardkey panel, titled from the Trace resource, holding a single trace control
 * panel as its child.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.EdgeEvm
{
	public class EdgeEvmTraceDetectorHardkeyPanelViewModel : HardkeyPanelViewModelEx
	{
		#region Constructor
		public EdgeEvmTraceDetectorHardkeyPanelViewModel(IMeasurementEx measurement, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(measurement, parent, viewLocator, serviceContext)
		{
			Initialize();

			// The child gets its own locator under "TraceControl" and shares this panel's
			// measurement and service context.
			AddChild(new EdgeEvmTraceControlPanelViewModel(measurement, this, viewLocator.CreateChild("TraceControl"), serviceContext));
		}

		protected void Initialize()
		{
			base.Initialize();

			Name.GetFunction = () =>
			{
				return SoftpanelResources.Trace;
			};
		}

		#endregion
	}


}
