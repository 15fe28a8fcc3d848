/*
 * Dialog page view model that shows the correction trace of a correction group through a child
 * trace view model. Its values are bound by name from the view data. The page listens for
 * undo/redo list changes only while it is active. Dispose also drops that listener, in case the
 * page is disposed while still active.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [ViewAttribute(typeof(EditCorrGroupCompDialogView))]
    internal class EditCorrGroupCompDialogViewModel : DialogPageViewModelEx
    {
        public EditCorrGroupCompDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
          : base(viewData, parent, viewlocator, serviceContext)
        {
            // Initialize runs here only for this exact type; a derived type gets no call from this
            // constructor and has to run Initialize itself.
            if (GetType() == typeof(EditCorrGroupCompDialogViewModel))
            {
                Initialize();
            }
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            IUndoRedoManager undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged += OnUndoRedoListsChanged;
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            IUndoRedoManager undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Unregister events
                IUndoRedoManager undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                // Removing a handler that is not attached does nothing on a C# event, so this is
                // harmless after Deactivated already removed it.
                undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
            }
            base.Dispose(isDisposing);
        }

        public LocalValue<LocalDataTable> SelectedRangeCompTable
        {
            get
            {
                // The entry is expected to come from AddValuesByName in Initialize; the cast
                // throws if the entry under this key holds another type.
                return (LocalValue<LocalDataTable>)Values["AmpCorGroupCompTable"];
            }
        }

        private void OnUndoRedoListsChanged(object sender, EventArgs e)
        {
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);
            Name.GetFunction = () => SoftpanelResources.CorrectionTrace;
            ValuesInfo info = new ValuesInfo();

            // The child trace view model gets a new, empty ValuesInfo and the locator child
            // "TraceResult"; AddChild hooks it into this page.
            TraceResult = new EditCorrGroupTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("TraceResult"), ServiceContext);
            AddChild(TraceResult);
        }

        public TraceResultViewModelBase TraceResult { get; private set; }
    }
}
