/*
 * Sets up the limits panel and its Edit Limit action. The constructor initializes the panel,
 * titles it, registers named values and reads the radio-standard parameter. AddEditLimitViewModel
 * then creates two limit dialogs and an action that opens one of them.
 */
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(EvmLimitsPanelView))]
    class EvmLimitsPanelViewModel : SettingsPanelViewModelEx
    {
        Keysight.SA.Data.IEnumParameter _radioStd;

        public EvmLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EvmLimitsPanelViewModel))
            {
                this.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.Limits;
            ValueUtils.AddValuesByName(this, viewData);

            // The action below reads this field when it is invoked, not when it is built. The
            // dialog it opens therefore follows the standard current at the time of the click.
            _radioStd = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("WLANRadioStd");

            AddEditLimitViewModel();
        }

        private void AddEditLimitViewModel()
        {
            // Both dialogs are created and added as children up front; the action only chooses
            // which one to open.
            var editLimit = new EvmEditLimitsDialogViewModel(ViewData, this, ViewLocator.CreateChild("EditLimitDialog"), ServiceContext);
            AddChild(editLimit);
            var axEditLimit = new AxEvmEditLimitsDialogViewModel(ViewData, this, ViewLocator.CreateChild("EditAxEvmLimitDialog"), ServiceContext);
            AddChild(axEditLimit);

            var editLimitViewModel = new ActionValue("EditLimit")
            {
                LabelFunc = SoftpanelResources.Methods.EditLimit,
                Action = () =>
                {
                    // An 11ax standard opens the ax dialog; any other standard opens the general
                    // one.
                    if (Utilities.Is11ax(_radioStd))
                        NavigationService.OpenDialog(axEditLimit);
                    else
                        NavigationService.OpenDialog(editLimit);
                }
            };

            AddValue(editLimitViewModel);
        }
    }
}
