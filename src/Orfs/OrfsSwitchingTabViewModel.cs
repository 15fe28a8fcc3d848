/*
 * Sets up the ORFS switching tab panel: after base setup it pulls named values from the shared
 * view data, then adds an advanced switching dialog as a child view model plus an action value
 * that opens it through the navigation service.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(OrfsSwitchingTabView))]
    internal class OrfsSwitchingTabViewModel : SettingsPanelViewModelEx
    {
        public OrfsSwitchingTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the concrete class initializes in the constructor; subclasses call Initialize
            // themselves.
            if (GetType() == typeof(OrfsSwitchingTabViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, base.ViewData); 
            AddAdvancedSwitchingSetupDialog();
        }

        private void AddAdvancedSwitchingSetupDialog()
        {
            var advancedSetup = new OrfsAdvancedSwDialogViewModel(base.ViewData, this,
                base.ViewLocator.CreateChild("AdvancedSwitchingDialog"), base.ServiceContext);

            this.AddChild(advancedSetup);

            // Each run of this action opens the same dialog instance created above.
            base.Values.Add(new ActionValue("AdvancedSwitchingSetupDialog")
            {
                LabelFunc = SoftpanelResources.Methods.AdvancedSwitchingSetup,
                Action = () => { base.NavigationService.OpenDialog(advancedSetup); }
            });
        }
    }
}
