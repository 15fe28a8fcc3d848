/*
 * Settings page of the EMI limit editor. It adds the values named by its view data, sets the page
 * title, and embeds its own EMI result view as SweptResult. While the page is active, it listens
 * to the undo/redo manager and forwards each list change to ViewData. ViewData must be a
 * LimitViewData, or the cast in the handler throws InvalidCastException. Activated subscribes,
 * Deactivated unsubscribes, and Dispose unsubscribes again so that a page disposed while still
 * active drops its handler.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Emi
{
    [View(typeof(EditLimitSettingsView))]
    class EmiEditLimitSettingsViewModel : DialogPageViewModelEx
    {
        public IViewModel SweptResult { get; private set; }

        public EmiEditLimitSettingsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EmiEditLimitSettingsViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Each activation adds one handler, so Activated and Deactivated must stay paired;
        /// otherwise a single list change would be forwarded more than once.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged += OnUndoRedoListsChanged;
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
        }

        private void OnUndoRedoListsChanged(object sender, EventArgs e)
        {
            ((LimitViewData) ViewData).OnUndoRedoListsChanged();
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData, null, null);

            Name.GetFunction = SoftpanelResources.Methods.EditLimitSettings;
            // Passes false here, unlike the edit form's result view, which passes true.
            SweptResult = EmiDisplayUtil.CreateResultView(ViewData, this, ViewLocator, ServiceContext, false);
            AddChild(SweptResult);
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
    }
}
