/*
 * Sets up a settings panel view model. It initializes itself, takes its title from a resource
 * method, then registers the values named in the view data.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(EvmAdvancedPanelView))]
    public class EvmAdvancedPanelViewModel : SettingsPanelViewModelEx
    {
        public EvmAdvancedPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact class is constructed; a subclass instance skips
            // it here.
            if (GetType() == typeof(EvmAdvancedPanelViewModel))
            {
                this.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.Advanced;
            ValueUtils.AddValuesByName(this, viewData);
        }
    }
}
