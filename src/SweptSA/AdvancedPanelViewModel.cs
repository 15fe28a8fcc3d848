/*
 * Builds the Advanced settings panel of the swept measurement setup. On construction it registers
 * the values of the supplied view data on the panel by name, and it sets the panel title from the
 * soft-panel resources.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(AdvancedPanelView))]
    class AdvancedPanelViewModel : SettingsPanelViewModelEx
    {
        public AdvancedPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check skips Initialize when a subclass is being constructed, so a
            // derived class has to call Initialize itself.
            if (typeof(AdvancedPanelViewModel) == GetType())
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData, null, null);
            Name.GetFunction = () => { return SoftpanelResources.AdvancedTitle; };
        }
    }
}
