/*
 * Sets up the ORFS modulation tab panel: initialization copies named values from the shared view
 * data, then registers a child dialog view model and an action value that opens it.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(OrfsModulationTabView))]
    internal class OrfsModulationTabViewModel : SettingsPanelViewModelEx
    {
        public OrfsModulationTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialization runs only when the object is exactly this class, so a derived class
            // must call Initialize itself after its own construction.
            if (GetType() == typeof(OrfsModulationTabViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, base.ViewData);
            AddAdvancedModulationSetupDialog();
        }

        private void AddAdvancedModulationSetupDialog()
        {
            var advancedSetup = new OrfsAdvancedModDialogViewModel(base.ViewData, this,
                base.ViewLocator.CreateChild("AdvancedModulationDialog"), base.ServiceContext);

            this.AddChild(advancedSetup);

            // The lambda captures the single dialog instance built above, so every invocation
            // reopens the same view model.
            base.Values.Add(new ActionValue("AdvancedModulationSetup")
            {
                LabelFunc = SoftpanelResources.Methods.AdvancedModulationSetup,
                Action = () => { base.NavigationService.OpenDialog(advancedSetup); }
            });
        }
    }
}
