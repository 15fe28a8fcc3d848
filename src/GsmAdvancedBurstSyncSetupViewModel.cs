/*
 * Dialog page view model for the GSM advanced burst/sync setup. It only binds its values by name
 * from the view data and sets its title.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [ViewAttribute(typeof(GsmAdvancedBurstSyncSetupView))]
    public class GsmAdvancedBurstSyncSetupViewModel : DialogPageViewModelEx
    {
        public GsmAdvancedBurstSyncSetupViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type; a derived type has to call it itself.
            if (GetType() == typeof(GsmAdvancedBurstSyncSetupViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);
            Name.GetFunction = () => SoftpanelResources.AdvancedBurstSlashSyncSetup;
        }
    }
}
