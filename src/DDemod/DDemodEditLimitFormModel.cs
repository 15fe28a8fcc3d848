/*
 * Drives a limit-table editing page whose work is done by a TraceLimitViewData held as ViewData.
 * The model exposes that data's values, picks the limit table named by SelectedLimit, and forwards
 * table events and undo/redo list changes to it. A second page for settings is built as a child
 * and reached through SettingsAction. The undo/redo subscription is held while the page is active
 * and removed on deactivation and on dispose. On each opening, the shown table is checked against
 * the SelectedLimit parameter before the X and Y units are applied.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(EditTraceLimitFormView))]
    internal class DDemodEditLimitFormModel : DialogPageViewModelEx
    {
        #region Constructor

        public DDemodEditLimitFormModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this is the concrete type, so a derived type is left
            // to run its own setup.
            if (GetType() == typeof(DDemodEditLimitFormModel))
                Initialize();
        }

        #endregion Constructor

        #region Properties

        public ActionValue SettingsAction
        {
            get { return (ActionValue)Values["SettingsAction"]; }
        }

        #endregion Properties

        #region Operation


        protected override void Activated(object view)
        {
            base.Activated(view);

            // Subscribed on activation and removed in Deactivated, so undo/redo list changes reach
            // the view data only while this page is shown.
            IUndoRedoManager manager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            manager.UndoRedoListsChanged += OnUndoRedoListsChanged;
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);

            IUndoRedoManager manager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            manager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
        }

        private void OnUndoRedoListsChanged(object sender, EventArgs e)
        {
            // ViewData is expected to be a TraceLimitViewData; each handler in this class relies
            // on that cast.
            var traceLimitViewData = ViewData as TraceLimitViewData;
            traceLimitViewData.OnUndoRedoListsChanged();
        }

        protected void Initialize()
        {
            base.Initialize();
            // The view data's values are exposed on this model by name before the limit table and
            // the settings page are set up.
            ValueUtils.AddValuesByName(this, ViewData);
            Name.GetFunction = SoftpanelResources.Methods.EditTraceLimit;
            // The limit table is chosen from SelectedLimit only when the data dictionary holds
            // that parameter; otherwise the view data keeps its current table.
            if (base.Data.Contains("SelectedLimit"))
            {
                var traceLimitViewData = ViewData as TraceLimitViewData;
                traceLimitViewData.SetLimitTable(Data.SafeGet<IIntParameter>("SelectedLimit"));
            }
            AddSettings();
        }

        private void AddSettings()
        {
            EditTraceLimitSettingsViewModel editLimitSettingsViewModel = new EditTraceLimitSettingsViewModel(ViewData,
                this, ViewLocator.CreateChild("EditLimitSettingsViewModel"), ServiceContext);
            AddChild(editLimitSettingsViewModel, true, false);

            ActionValue action = new ActionValue("SettingsAction");
            action.LabelFunc = SoftpanelResources.Methods.Settings;
            // The lambda captures the child created above, so the action always switches to that
            // same settings page.
            action.Action = () => { this.SwitchPage(editLimitSettingsViewModel); };
            AddValue(action);
        }

        public LocalValue<LocalDataTable> SelectedLimitTable
        {
            get
            {
                return Values["SelectedLimitTable"] as LocalValue<LocalDataTable>;
            }
        }

        #endregion Operation

        #region Opening

        public override void Opening()
        {
            string selectedLimitTableName = SelectedLimitTable.Value.Name;
            // The table index is the last character of the table name, read as one digit: a name
            // ending in 2 gives 2.
            int selectedLimitTableIndex = Convert.ToInt32(selectedLimitTableName.Substring(selectedLimitTableName.Length - 1));
            IIntParameter intParam = Data.SafeGet<IIntParameter>("SelectedLimit");
            int selectedLimitIndex = intParam.Value;
            // When the shown table and the parameter disagree, for example table 2 against
            // SelectedLimit 3, the parameter's change notification is raised again so that its
            // listeners update.
            if (selectedLimitTableIndex != selectedLimitIndex)
            {
                var enumParamValue = (EnumParamValue)Values["SelectedLimit"];
                if (enumParamValue != null)
                    enumParamValue.NotifyParamChange();
            }

            var traceLimitViewData = ViewData as TraceLimitViewData;

            // Each axis unit is set from the selected limit before its change handler runs, and
            // the dialog-open setup comes last, after both axes have units.
            traceLimitViewData.SetLimitXUnits(intParam);
            traceLimitViewData.OnLimitXUnitsChanged(intParam);
            traceLimitViewData.SetLimitYUnits(intParam);
            traceLimitViewData.OnLimitYUnitsChanged(intParam);
            traceLimitViewData.InitializeOnDialogOpen();
        }

        #endregion Opening

        #region Dispose

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Also removed here, for a page that is disposed without a Deactivated call.
                IUndoRedoManager manager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                manager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
            }

            base.Dispose(isDisposing);
        }

        #endregion Dispose

        #region binding

        [Binding]
        public void TableControl_ValueEntered(object sender, EventArgs e)
        {
            // A value entered in the table is handed to the view data, which finishes the edit
            // through SortStoreSetFocusAndNotify.
            var traceLimitViewData = ViewData as TraceLimitViewData;
            traceLimitViewData.SortStoreSetFocusAndNotify();
        }

        [Binding]
        public void LimitGoToRowXNumeric_GotKeyboardFocus(object sender, EventArgs e)
        {
            // Focusing the go-to-row field first cancels any new row still being entered in the
            // table.
            var traceLimitViewData = ViewData as TraceLimitViewData;
            traceLimitViewData.CancelNewTableRow();
        }
        #endregion binding
    }
}
