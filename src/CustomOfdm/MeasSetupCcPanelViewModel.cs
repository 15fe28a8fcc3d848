/*
 * Builds the component-carrier panel of the measurement setup selector. It takes the CC slice of
 * MeasSetupViewData and builds a carrier configuration dialog from it. It exposes an action value
 * that opens that dialog through the navigation service. The dialog is created once and is also
 * registered as a child of the panel.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(MeasSetupCcPanelView))]
    public class MeasSetupCcPanelViewModel : SelectorSettingsPanelBase
    {
        public MeasSetupCcPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass's constructor skips it.
            if (GetType() == typeof(MeasSetupCcPanelViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            // The cast requires MeasSetupViewData. The dialog receives only the carrier
            // sub-view-data, not the whole setup data.
            var ccViewData = ((MeasSetupViewData)ViewData).CcViewData;
            var configCcDlgVm = new ConfigCcDialogViewModel(ccViewData, this, ViewLocator.CreateChild("CC Config Table"), ServiceContext);
            var configCcVal = new ActionValue("OpenCcConfig")
            {
                LabelFunc = SoftpanelResources.Methods.ConfigComponentCarriers,
                Action = () => NavigationService.OpenDialog(configCcDlgVm)
            };
            AddValue(configCcVal);
            AddChild(configCcDlgVm);

            Name.GetFunction = SoftpanelResources.Methods.ComponentCarriers;
        }
    }
}
