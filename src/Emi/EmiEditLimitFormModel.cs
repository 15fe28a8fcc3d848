/*
 * Form model for editing an EMI limit. Initialize first creates an EMI result view and stores it
 * in Result. It then adds a settings page and a Settings action that switches the form to that
 * page.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    class EmiEditLimitFormModel : EditLimitFormModelBase
    {

        public EmiEditLimitFormModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EmiEditLimitFormModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // This form passes true to CreateResultView, while the settings page passes false for
            // its own result view.
            Result.Value = EmiDisplayUtil.CreateResultView(ViewData, this, ViewLocator, ServiceContext, true);
            AddChild(Result.Value);
            AddSettings();
        }

        private void AddSettings()
        {

            var editLimitSettingsViewModel = new EmiEditLimitSettingsViewModel(ViewData, this, ViewLocator.CreateChild("EditLimitSettingsViewModel"), ServiceContext);
            AddChild(editLimitSettingsViewModel);

            // The action captures the settings page created above, so every click switches to that
            // same instance instead of building a new one.
            ActionValue openSettingsPage = new ActionValue("SettingsAction")
            {
                LabelFunc = SoftpanelResources.Methods.Settings,
                Action = () => SwitchPage(editLimitSettingsViewModel)
            };
            AddValue(openSettingsPage);
        }

    }
}
