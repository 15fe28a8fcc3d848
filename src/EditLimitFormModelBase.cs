/*
 * Base view model for the limit-table editing page, which forwards table events and undo/redo list
 * changes to the shared LimitViewData. Initialize binds values by name and points the view data at
 * the selected limit. Opening then re-syncs the selected limit before the dialog is shown. The
 * undo/redo handler is attached only between Activated and Deactivated, and Dispose also detaches
 * it. ViewData must be a LimitViewData for every cast here to succeed.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(EditLimitFormView))]
    abstract class EditLimitFormModelBase : DialogPageViewModelEx
    {
        public ViewModelValue Result { get; protected set; }

        protected EditLimitFormModelBase(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EditLimitFormModelBase))
            {
                Initialize();
            }
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // Subscribing on activation and unsubscribing on deactivation keeps undo/redo list
            // changes flowing to the view data only while the page is shown.
            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged += OnUndoRedoListsChanged;
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
        }

        private void OnUndoRedoListsChanged(object sender, System.EventArgs e)
        {
            ((LimitViewData)ViewData).OnUndoRedoListsChanged();
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);
            Name.GetFunction = () => SoftpanelResources.EditLimit;

            // SetLimitTable is called only when Data holds a SelectedLimit entry; otherwise the
            // view data keeps whatever table it already had.
            if (Data.Contains("SelectedLimit"))
            {
                ((LimitViewData)ViewData).SetLimitTable(Data.SafeGet<IIntParameter>("SelectedLimit"));
            }

            Result = new ViewModelValue("Result");
        }

        public LocalValue<LocalDataTable> SelectedLimitTable
        {
            get { return (LocalValue<LocalDataTable>)Values["SelectedLimitTable"]; }
        }

        public override void Opening()
        {
            // The table name must end in a digit, because its last character is read as the table
            // index. For example, a name ending in "3" gives 3, and a non-digit ending makes
            // Convert.ToInt32 throw.
            var tableLabel = SelectedLimitTable.Value.Name;

            int tableIndex = System.Convert.ToInt32(tableLabel.Substring(tableLabel.Length - 1));

            IIntParameter intParameter = Data.SafeGet<IIntParameter>("SelectedLimit");

            // Refresh
            if (tableIndex != intParameter.Value)
            {
                var selectedLimitValue = (EnumParamValue)Values["SelectedLimit"];
                if (selectedLimitValue != null)
                {
                    ((IParamOwner)selectedLimitValue).NotifyParamChange();
                }
            }

            ((LimitViewData)ViewData).InitializeOnDialogOpen();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
            }

            base.Dispose(isDisposing);
        }

        [Binding]
        public void TableControl_ValueEntered(object sender, System.EventArgs e)
        {
            ((LimitViewData)ViewData).SortStoreSetFocusAndNotify();
        }

        [Binding]
        public void LimitGoToRowXNumeric_GotKeyboardFocus(object sender, System.EventArgs e)
        {
            ((LimitViewData)ViewData).CancelNewTableRow();
        }
    }
}
