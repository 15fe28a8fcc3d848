/*
 * View model for the limit-settings dialog page, which embeds a swept-result view sharing this
 * page's ViewData. Initialize binds values by name, sets the title, and builds a ValuesInfo whose
 * key map links names such as ViewCenterFreq, Rbw or Detector to the keys handed to the embedded
 * SweptResultViewModel. As in the edit-limit form, undo/redo list changes reach the LimitViewData
 * only while the page is active, and Dispose also detaches the handler.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Presentation;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(EditLimitSettingsView))]
    class EditLimitSettingsViewModel : DialogPageViewModelEx
    {
        public EditLimitSettingsViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check lets a derived class run Initialize itself, rather than having
            // it run here before the derived constructor body has executed.
            if (GetType() == typeof(EditLimitSettingsViewModel))
            {
                Initialize();
            }
        }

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

        private void OnUndoRedoListsChanged(object sender, System.EventArgs e)
        {
            ((LimitViewData)ViewData).OnUndoRedoListsChanged();
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);
            Name.GetFunction = () => SoftpanelResources.EditLimitSettings;

            // Each of the 17 KeyMap entries pairs a name on the left with a key on the right, for
            // example ReferenceLevel with YRefValue. The whole map is passed to
            // SweptResultViewModel as its ValuesInfo.
            var sweptResultValuesInfo = new ValuesInfo();
            sweptResultValuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            sweptResultValuesInfo.KeyMap.Add("ViewSpan", "Span");
            sweptResultValuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            sweptResultValuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            sweptResultValuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            sweptResultValuesInfo.KeyMap.Add("RbwMode", "RbwMode");
            sweptResultValuesInfo.KeyMap.Add("SweepTime", "Sweep Time");
            sweptResultValuesInfo.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            sweptResultValuesInfo.KeyMap.Add("SweepPoints", "Sweep Points");
            sweptResultValuesInfo.KeyMap.Add("SweepTypeHw", "Sweep Type");
            sweptResultValuesInfo.KeyMap.Add("Detector", "Detector");
            sweptResultValuesInfo.KeyMap.Add("TraceUpdateArray", "Trace Update");
            sweptResultValuesInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            sweptResultValuesInfo.KeyMap.Add("VbwMode", "VbwMode");
            sweptResultValuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            sweptResultValuesInfo.KeyMap.Add("InputZ", "Impedance");
            sweptResultValuesInfo.KeyMap.Add("YScaleType", "Y Scale Type");

            // The swept result gets its own locator child, "SweptTraceResult", and a null final
            // argument. Its menu dropdown is hidden in the initializer, before it is added as a
            // child.
            SweptResult = new global::Xsa.Presentation.SweptSA.SweptResultViewModel(
                ViewData,
                sweptResultValuesInfo,
                this,
                ViewLocator.CreateChild("SweptTraceResult", LocatorTokenFlags.None),
                ServiceContext,
                null)
                {
                    IsMenuDropDownVisible = false
                };

            AddChild(SweptResult, true, false);
        }

        /// <summary>
        /// Assigned only in Initialize, so it stays null if Initialize never runs for this
        /// instance.
        /// </summary>
        public global::Xsa.Presentation.SweptSA.SweptResultViewModel SweptResult { get; private set; }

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
