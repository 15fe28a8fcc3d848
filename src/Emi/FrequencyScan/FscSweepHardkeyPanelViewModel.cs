using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using SOFTPANEL_RESOURCE = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;

namespace Xsa.Presentation.Emi.FrequencyScan
{
	/// <summary>
	/// Hardkey panel that hosts the sweep control panel
	/// </summary>
	public class FscSweepHardkeyPanelViewModel : HardkeyPanelViewModelEx
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FscSweepHardkeyPanelViewModel"/> class.
		/// </summary>
		/// <param name="meas">the scpi measurement object</param>
		/// <param name="parent">the parent view model</param>
		/// <param name="viewLocator">the view locator</param>
		/// <param name="serviceContext">the context</param>
		public FscSweepHardkeyPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(meas, parent, viewLocator, serviceContext)
		{
			// Initialize runs only for this exact type, so a subclass can do its own setup and
			// call it at the right time without it running twice.
			if (this.GetType() == typeof(FscSweepHardkeyPanelViewModel))
			{
				this.Initialize();
			}
			// The sweep control panel is created after Initialize and gets its own child locator,
			// so it is placed under this panel.
			SweepPanelViewModelEx vm = new FscSweepPanelViewModel(meas, this, viewLocator.CreateChild("Sweep Control", LocatorTokenFlags.None), serviceContext);
			AddChild(vm, true, false);
		}

		/// <summary>
		/// Standard class pattern initialization
		/// </summary>
		protected void Initialize()
		{
			base.Initialize();
			// The name is read through a function, so the label is looked up each time it is
			// shown.
			this.Name.GetFunction = () => SOFTPANEL_RESOURCE.Sweep;
		}
	}
}
