/*
 * Settings panel for RU allocation. It adds every value from the view data, then adds an action
 * that opens an edit dialog. The dialog is created once as a child that shares this panel's view
 * data. The action is shown only when the radio standard parameter satisfies Utilities.Is11ax, and
 * collapsed otherwise.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.WlanEvm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.WlanEvm;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    [ViewAttribute(typeof(EvmRuAllocationPanelView))]
    internal class EvmRuAllocationPanelViewModel : SettingsPanelViewModelEx
    {
        public EvmRuAllocationPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EvmRuAllocationPanelViewModel))
            {
                base.Initialize();
            }
            base.Name.GetFunction = new Func<string>(SoftpanelResources.Methods.RuAllocation);
            ValueUtils.AddValuesByName(this, viewData, null, null);
            // This runs after the values are added and Name is set, so the child dialog is created
            // once the panel is populated.
            this.AddEditRuAllocationViewModel();
        }

        private void AddEditRuAllocationViewModel()
        {
            // The dialog gets the same view data as this panel, so its RU table, index and actions
            // act on the same values.
            EvmEditRuAllocationDialogViewModel editRuAllocationDialog = new EvmEditRuAllocationDialogViewModel(base.ViewData, this, base.ViewLocator.CreateChild("EditRuAllocationDialog", LocatorTokenFlags.None), base.ServiceContext);
            base.AddChild(editRuAllocationDialog, true, false);
            IEnumParameter radioStd = base.Data.SafeGet<IEnumParameter>("WLANRadioStd");
            ActionValue editRuAllocationAction = new ActionValue("EditRuAllocation", null);
            editRuAllocationAction.LabelFunc = new Func<string>(SoftpanelResources.Methods.EditRuAllocation);
            // Every press opens the same dialog instance that was created above.
            editRuAllocationAction.Action = delegate {
                base.NavigationService.OpenDialog(editRuAllocationDialog);
                return;
            };
            // The modifier is registered with radioStd as its dependency and sets the action's
            // visibility from Utilities.Is11ax. Collapsed, rather than hidden, removes the action
            // from the layout when the check fails.
            editRuAllocationAction.Modifier = new ValueModifier<ActionValue>(delegate (ActionValue paramValue) {
                if (Utilities.Is11ax(radioStd))
                {
                    paramValue.Visibility = VisibilityType.Visible;
                }
                else
                {
                    paramValue.Visibility = VisibilityType.Collapsed;
                }
                return;
            }, new object[] { radioStd });
            base.AddValue(editRuAllocationAction);
        }
    }
}
