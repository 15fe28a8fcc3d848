/*
 * Sets up the ORFS settings tab panel the same way: named values are taken from the shared view
 * data, then an advanced setup dialog is added as a child and exposed through an action value.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(OrfsSettingsTabView))]
    internal class OrfsSettingsTabViewModel : SettingsPanelViewModelEx
    {
        public OrfsSettingsTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Skipped for derived types, which must call Initialize themselves once they are fully
            // constructed.
            if (GetType() == typeof(OrfsSettingsTabViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // Base setup comes first, then values matching names in the view data, then the dialog
            // action.
            base.Initialize();
            ValueUtils.AddValuesByName(this, base.ViewData);
            AddAdvancedSetupDialog();
        }

        private void AddAdvancedSetupDialog()
        {
            var advancedSetupDialog = new OrfsAdvancedSetupViewModel(base.ViewData, this,
                base.ViewLocator.CreateChild("Advanced Dialog"), base.ServiceContext);
            // The action below reopens this single instance each time it runs.
            this.AddChild(advancedSetupDialog);

            base.Values.Add(new ActionValue("AdvancedSetupDialog")
            {
                LabelFunc = SoftpanelResources.Methods.AdvancedSetup,
                Action = () => { base.NavigationService.OpenDialog(advancedSetupDialog); }
            });
        }

    }
}
