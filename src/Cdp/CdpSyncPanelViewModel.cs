/*
 * Sync settings panel that shows the values named in its view data and adds an action that opens
 * an advanced sync setup dialog.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    [View(typeof(WcdmaSyncPanelView))]
    internal class CdpSyncPanelViewModel : SettingsPanelViewModelEx
    {
        public CdpSyncPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(CdpSyncPanelViewModel))
            {
                Initialize();
            }

            // Unlike Initialize, these steps run for subclasses too, after base initialization for
            // this exact type.
            Name.GetFunction = SoftpanelResources.Methods.Sync;

            ValueUtils.AddValuesByName(this, viewData);

            AddAdvancedSyncSetup();
        }

        /// <summary>
        /// The dialog view model is created once and added as a child, so every press of the action
        /// opens that same instance.
        /// </summary>
        private void AddAdvancedSyncSetup()
        {
            var advancedSyncSetupDialog = new CdpAdvancedSyncTabViewModel(ViewData, this,
                ViewLocator.CreateChild("AdvancedSyncSetup"), ServiceContext);

            AddChild(advancedSyncSetupDialog);

            Values.Add(new ActionValue("AdvancedSyncSetupDialog")
            {
                LabelFunc = SoftpanelResources.Methods.AdvancedSyncSetupLF,
                Action = () => NavigationService.OpenDialog(advancedSyncSetupDialog)
            });
        }
    }
}
