/*
 * Sets up the demodulation settings panel. The exact type runs initialization, the title comes
 * from a resource method, and values named in the view data are registered on the panel.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(EvmDemodSetupPanelView))]
    class EvmDemodSetupPanelViewModel : SettingsPanelViewModelEx
    {
        public EvmDemodSetupPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // A subclass instance skips this call.
            if (GetType() == typeof(EvmDemodSetupPanelViewModel))
            {
                this.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.Demod;
            ValueUtils.AddValuesByName(this, viewData);
        }
    }
}
