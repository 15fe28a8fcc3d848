using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
	/// <summary>
	/// Defines the common settings panel for the TraceDetector trace.
	/// </summary>
	public class PvtTraceDetectorHardkeyPanelViewModel : HardkeyPanelViewModelEx
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the PvtTraceDetectorHardkeyPanelViewModel class
		/// with the model, parent view model, view locator and service context.
		/// </summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">Service context provided to the view model.</param>
		public PvtTraceDetectorHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Only call Initialize if derived class is done with its initialization
			if (GetType() == typeof(PvtTraceDetectorHardkeyPanelViewModel))
			{
				// Initialize runs only when this is the most derived type, so a subclass can
				// finish its own setup first and call Initialize itself.
				Initialize();
			}

		}
		#endregion

		/// <summary>
		/// Adds the trace settings panel as a child and names the panel Trace.
		/// </summary>
		protected void Initialize()
		{
			// base should be called first
			base.Initialize();

			// The child shares this panel's view data, so both panels edit the same trace
			// parameters. Its locator is a child token under this panel.
			AddChild(new PvtTraceSettingsPanelViewModel(ViewData, this, ViewLocator.CreateChild("TraceControl"), ServiceContext), true, false);

			Name.GetFunction = () => SoftpanelResources.Trace;
		}
	}
}
