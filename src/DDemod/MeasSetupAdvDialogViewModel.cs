/*
 * Builds the view model for the advanced measurement setup dialog. The constructor always runs
 * Initialize, which does base setup, sets the dialog name and adds the named values from the view
 * data.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod {
  [View(typeof(MeasSetupAdvDialogView))]
  class MeasSetupAdvDialogViewModel : DialogPageViewModelEx {
    public MeasSetupAdvDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
    {
      Initialize();
    }

    protected void Initialize()
    {
      base.Initialize();

      // The method group is assigned directly, so the name is fetched from the resources each time
      // it is read.
      Name.GetFunction = SoftpanelResources.Methods.AdvancedSetup;

      // Add the public variables based on the ViewData
      ValueUtils.AddValuesByName(this, base.ViewData);
    }

  }
}
