using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	internal class SelectPowerMeterDialogViewModel : SelectSourceDialogViewModel
	{
		/// <summary>Initializes a new instance of the SelectPowerMeterDialogViewModel class.</summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">The service context.</param>
		public SelectPowerMeterDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs only for the exact type, but the headers and name below are set for
			// every type, after initialization.
			if (GetType() == typeof(SelectPowerMeterDialogViewModel))
			{
				this.Initialize();
			}
			this.AddSourceToListHeader = SoftpanelResources.AddPowerMeterToList;
			this.AvailableSourceListHeader = SoftpanelResources.AvailablePowerMeterList;
			this.SelectedSourceHeader = SoftpanelResources.SelectedPowerMeter;
			// A lambda is used so that the name is read from the resources each time it is asked
			// for.
			this.Name.GetFunction = () => SoftpanelResources.PowerMeterConfigSingleLine;
		}
	}
}
