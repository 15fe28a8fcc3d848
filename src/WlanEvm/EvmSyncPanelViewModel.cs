/*
 * Sets up the sync settings panel. The exact type runs initialization, then the title is set from
 * a resource method and values named in the view data are registered.
 */
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(EvmSyncPanelView))]
    class EvmSyncPanelViewModel : SettingsPanelViewModelEx
    {
        public EvmSyncPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // A subclass instance skips this call.
            if (GetType() == typeof(EvmSyncPanelViewModel))
            {
                this.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.Sync;
            ValueUtils.AddValuesByName(this, viewData);
        }
    }
}
