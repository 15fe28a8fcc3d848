/*
 * Backs the modal edit-limit settings page: it binds the view data's values by name, sets the page
 * title and attaches a log-plot trace graph with the same key, label and unit map as the edit
 * form. While the page is active it listens to the undo/redo manager and passes each change on to
 * the view data. The handler is added in Activated and removed in Deactivated and again in
 * Dispose. The page is not left subscribed once it is closed or disposed.
 */
using Agilent.SA.Measurements.LogPlot;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    /// <summary>
    /// This view will not be shown to the user, but is used to retrieve the
    /// settings collection view for the modal edit Limit Settings view.
    /// Configure the edit limit Settings. 
    /// </summary>
    [View(typeof(EditLimitSettingsView))]
    internal class LogPlotEditLimitSettingsViewModel : DialogPageViewModelEx
    {
        public LogPlotEditLimitSettingsViewModel(
                IViewDataEx viewData,
                IViewModel parent,
                Locator viewLocator,
                ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
        {
            // Same guard as the edit form: only the exact type runs Initialize here, so a subclass
            // calls it itself.
            if (GetType() == typeof(LogPlotEditLimitSettingsViewModel))
            {
                Initialize();
            }
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            // Subscribes on every activation; the matching removal is in Deactivated, so a page
            // shown many times keeps at most one handler.
            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged += OnUndoRedoListsChanged;
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);

            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
        }

        /// <summary>
        /// ViewData must be a LimitViewData here, or the cast throws inside the undo/redo event.
        /// </summary>
        private void OnUndoRedoListsChanged(object sender, EventArgs e)
        {
            ((LimitViewData)ViewData).OnUndoRedoListsChanged();
        }

		protected void Initialize()
        {
            base.Initialize();

            // this will bind the settings (y axis mode/position OR span) to the
            // appropriate values to the settings view
            ValueUtils.AddValuesByName(this, ViewData);

            // Title is read through a function each time, not stored once.
            Name.GetFunction = () => SoftpanelResources.EditLimitSettings;

            // Same map as the edit form, so both graphs read the reference level, scale, offsets
            // and annotation state under the same keys.
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            valuesInfo.KeyMap.Add("CarrierPower", NameStrings.CarrierPower);
            valuesInfo.KeyMap.Add("XStart", NameStrings.StartOffset);
            valuesInfo.KeyMap.Add("XStop", NameStrings.StopOffset);
            valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

            valuesInfo.LabelFuncs.Add("XStart", SoftpanelResources.Methods.StartOffset);
            valuesInfo.LabelFuncs.Add("XStop", SoftpanelResources.Methods.StopOffset);

            var frequencyUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            valuesInfo.Units.Add("XStart", frequencyUnits);
            valuesInfo.Units.Add("XStop", frequencyUnits);

            valuesInfo.MiscItems.Add("TraceAnnotDefault", true);

            // Unlike the edit form, this graph has no limit circle or forced limit display, and it
            // is not set as a Result.
            SweptResult = new LogPlotTraceViewModel(ViewData, valuesInfo, this, ViewLocator.CreateChild("Graph"), ServiceContext)
            {
                IsMenuDropDownVisible = false,
                ResultNumber = 1
            };

            AddChild(SweptResult);
        }

        /// <summary>
        /// Removes the handler again in case the page is disposed while still active, without being
        /// deactivated.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                undoRedoManager.UndoRedoListsChanged -= OnUndoRedoListsChanged;
            }

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Set only by Initialize, so it is null if Initialize never ran.
        /// </summary>
        public LogPlotTraceViewModel SweptResult
        {
            get;
            private set;
        }
    }
}
