/*
 * Sweep hardkey panel for the noise figure measurement. After the base initialization it labels
 * itself with the Sweep name and adds one child settings panel, Sweep Control, built on the same
 * view data and service context.
 */
using Agilent.SA.Application.ResourceCatalog;
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
	class SweepHardkeyPanelViewModel : HardkeyPanelViewModelEx
	{
		#region Constructors

		public SweepHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(vdata, parent, viewLocator, serviceContext)
		{
			// Runs only for this exact type, so derived classes are not initialized here.
			if (this.GetType() == typeof(SweepHardkeyPanelViewModel))
			{
				Initialize();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initialize this object and all child objects.
		/// </summary>
		protected void Initialize()
		{
			base.Initialize();
		
			StdSettingsPanelViewModel<SweepControlPanelView> sweepControlPanelVM = new StdSettingsPanelViewModel<SweepControlPanelView>(ViewData, this, ViewLocator.CreateChild("Sweep Control"), ServiceContext);
			sweepControlPanelVM.Name.GetFunction = SoftpanelResources.Methods.SweepControl;
			AddChild(sweepControlPanelVM);

			this.Name.GetFunction = SoftpanelResources.Methods.Sweep;
		}

		#endregion
	}
}
