/*
 * Serves the settings page of the limit table editor, which the limit form opens as a child page.
 * It exposes the view data's values by name and takes its title from the settings resource. While
 * active, it forwards undo/redo list changes to the TraceLimitViewData held as ViewData; the
 * subscription is removed on deactivation and again on dispose.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(EditTraceLimitSettingsView))]
    internal class EditTraceLimitSettingsViewModel : DialogPageViewModelEx
    {
        #region Constructor
        public EditTraceLimitSettingsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Setup runs here only when this is the concrete type.
            if (GetType() == typeof(EditTraceLimitSettingsViewModel))
                Initialize();
        }

        #endregion Constructor

        #region Operation

        protected override void Activated(object view)
        {
            base.Activated(view);

            IUndoRedoManager manager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            // Added on each activation and removed on each deactivation, so the handler is not
            // stacked across repeated visits.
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
            // ViewData is expected to be a TraceLimitViewData; the handler relies on that cast.
            var traceLimitViewData = ViewData as TraceLimitViewData;
            traceLimitViewData.OnUndoRedoListsChanged();
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);
            Name.GetFunction =() => { return SoftpanelResources.EditLimitSettings; };
        }

        #endregion Operation

        #region Dispose

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                IUndoRedoManager manager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                // Removed again here, for a page that is disposed while still active.
                manager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
            }

            base.Dispose(isDisposing);
        }

        #endregion Dispose
    }
}
