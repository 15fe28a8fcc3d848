/*
 * Builds the Sync tab. The constructor names the tab, adds the values that the view data lists by
 * name, and adds a child dialog with an action value that opens it. Initialize runs first, and
 * only for this exact type.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// The Sync tab of the Meas Setup panel, with the button that opens the advanced sync setup.
    /// </summary>
    [View(typeof(RhoSyncPanelView))]
    internal class RhoSyncPanelViewModel : SettingsPanelViewModelEx
    {
        public RhoSyncPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RhoSyncPanelViewModel))
            {
                Initialize();
            }

            // Unlike Initialize, these steps run for derived types too, and they come before any
            // Initialize that a derived constructor calls later.
            Name.GetFunction = SoftpanelResources.Methods.Sync;

            ValueUtils.AddValuesByName(this, viewData);

            AddAdvancedSyncSetup();
        }

        private void AddAdvancedSyncSetup()
        {
            var advancedSyncSetupDialog = new RhoAdvancedSyncTabViewModel(ViewData, this,
                ViewLocator.CreateChild("AdvancedSyncSetup"), ServiceContext);

            AddChild(advancedSyncSetupDialog);

            // The action captures the one dialog instance created above, so every press opens that
            // same child.
            Values.Add(new ActionValue("AdvancedSyncSetupDialog")
            {
                LabelFunc = SoftpanelResources.Methods.AdvancedSyncSetupLF,
                Action = () => NavigationService.OpenDialog(advancedSyncSetupDialog)
            });
        }
    }
}
