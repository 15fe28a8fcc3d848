/*
 * Builds the frequency-mask setup panel. It takes the mask type and mask name values from the view
 * data and adds an action that opens a child mask-editor dialog. It also replaces the mask new,
 * delete, delete-all and build actions with copies that first ask for confirmation. Each copy
 * calls the framework's original action only when the user confirms with Ok. For new and build,
 * the editor dialog is then opened after the original action runs.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(FmtSetupPanelView))]
    class FmtSetupPanelViewModel: SettingsPanelViewModelEx
    {
        /// <summary>
        /// Editor dialog view model, created once in Initialize and opened by the FmtSetupForm
        /// action.
        /// </summary>
        FmtSetupViewModel _dialogViewModel;

        public FmtSetupPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceConetxt) : base(viewData, parent, viewLocator, serviceConetxt)
        {
            if (GetType() == typeof (FmtSetupPanelViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            _dialogViewModel = new FmtSetupViewModel(viewData, this, ViewLocator.CreateChild("FmtSetupDialog"), ServiceContext);
            AddChild(_dialogViewModel);

            ValueUtils.IncludeValuesByName(this, viewData, "FmtMaskType", "FmtMaskNames");
            // Registered before the shims below, because ConfirmThenRunThenEdit looks this value
            // up by name when a confirmed action runs.
            Values.Add(new ActionValue("FmtSetupForm", null) {LabelFunc = SoftpanelResources.Methods.EditMask,
                    Action = () => NavigationService.OpenDialog(_dialogViewModel)});
            AddConfirmationShim("MaskNew", SoftpanelResources.DeleteMaskConfirmation, true);
            AddConfirmationShim("MaskDelete", SoftpanelResources.DeleteMaskConfirmation);
            AddConfirmationShim("MaskDeleteAll", SoftpanelResources.DeleteAllMasksConfirmation);
            AddConfirmationShim("Build", SoftpanelResources.DeleteMaskConfirmation, true);
            Name.GetFunction = SoftpanelResources.Methods.FMTMask;
        }

        private void AddConfirmationShim(string actionName, string confirmationMessage, bool runEditorAfter = false)
        {
            // The framework's action value is cloned rather than changed; the clone calls the
            // original Action only through the confirmation dialog.
            var originalActionVal = (ActionValue) base.ViewData[actionName];
            var newVal = originalActionVal.Clone();
            if (runEditorAfter)
            {
                newVal.Action = () => ConfirmThenRunThenEdit(confirmationMessage, originalActionVal.Action);
            }
            else
            {
                newVal.Action = () => ConfirmThenRun(confirmationMessage, originalActionVal.Action);
            }
            AddValue(newVal);
        }

        private void ConfirmThenRun(string message, Action finalAction)
        {
            var msg = new XMessageBox{ Buttons = Keysight.XFramework.Presentation.DialogButtons.OkCancel,
                    Style = Keysight.XFramework.Presentation.MessageBoxStyle.YesNo,
                    IsModal = true, CloseOnEscape = true, Message = message, TakeFocus = true};
            msg.CloseAction = () =>
                {
                    // Any result other than Ok, such as Cancel, skips the action.
                    if (msg.Result == Keysight.XFramework.Presentation.DialogButtons.Ok)
                        finalAction();
                };
            DialogService.ShowDialog(msg);
        }

        private void ConfirmThenRunThenEdit(string message, Action vmAction)
        {
            ConfirmThenRun(message, () =>
                                    {
                                        // The editor opens only after the original action has
                                        // finished; for example, a confirmed Build runs first and
                                        // then the mask editor dialog is shown.
                                        vmAction();
                                        ((ActionValue)Values["FmtSetupForm"]).Action();
                                    }
                           );
        }

        public ActionValue FmtSetupForm
        {
            get { return (ActionValue)Values["FmtSetupForm"]; }
        }
    }
}
