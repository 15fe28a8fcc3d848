using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Controls;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SweptSA;

    /// <summary>
    /// Represents the page for the Edit Corrections Setting dialog page
    /// </summary>
    [View(typeof(EditCorrectionSettingDialogView))]
    internal class EditCorrectionSettingDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the EditCorrectionSettingDialogPageViewModel class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewlocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public EditCorrectionSettingDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
            : base(viewData, parent, viewlocator, serviceContext)
        {
            // Initialize runs here only when this exact type is built, so a derived class can
            // finish its own construction before calling Initialize itself, and it never runs
            // twice.
            if (this.GetType() == typeof(EditCorrectionSettingDialogPageViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Gets the trace result view model.
        /// </summary>
        public TraceResultViewModelBase TraceResult
        { 
            get; 
            private set; 
        }

        /// <summary>
        /// Indicates whether this view model has been activated.
        /// For derived class, this method should be overridden to provide the extended logic.
        /// </summary>
        /// <param name="view">The view in which this view model has been activated.</param>
        protected override void Activated(object view)
        {
            base.Activated(view);

            // The handler is attached only while the page is active, so history changes refresh
            // the corrections data only while the page is shown.
            IUndoRedoManager undoRedoMgr = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            undoRedoMgr.UndoRedoListsChanged += this.OnUndoRedoListsChanged;
        }

        /// <summary>
        /// Indicates whether this view model has been deactivated.
        /// For derived class, this method should be overridden to provide the extended logic.
        /// </summary>
        /// <param name="view">The view in which this view model has been deactivated.</param>
        protected override void Deactivated(object view)
        {
            base.Deactivated(view);

            IUndoRedoManager undoRedoMgr = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            // Removing a handler that is not attached does nothing, so the removal here and again
            // in Dispose does no harm in either order.
            undoRedoMgr.UndoRedoListsChanged -= this.OnUndoRedoListsChanged;
        }

        /// <summary>
        /// Release the resources associated with this view model.
        /// </summary>
        /// <param name="isDisposing">
        /// True if this instance is being disposed; otherwise, false indicating that this instance is being finalized by GC.
        /// </param>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                IUndoRedoManager undoRedoMgr = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                // Detaching here as well stops the service's event from keeping a disposed page
                // alive when Deactivated was never called.
                undoRedoMgr.UndoRedoListsChanged -= this.OnUndoRedoListsChanged;
            }

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// This assumes the view data is a CorrectionsViewData, or the cast throws.
        /// </summary>
        private void OnUndoRedoListsChanged(object sender, EventArgs e)
        {
            ((CorrectionsViewData)this.ViewData).OnUndoRedoListsChanged();
        }

        /// <summary>
        /// Initializes this class
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // This fills Values from the view data before the name and trace are set up.
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);

            this.Name.GetFunction = () => SoftpanelResources.EditCorSettings;

            // This stays empty outside GPSA, so the overlay trace gets no name mapping.
            var infoEditCorStg = new ValuesInfo();

            // For GPSA, use Sweep Trace, otherwise use overlay trace
            if (this.ViewData.Measurement is GPSAMeasurement)
            {
                this.AddKeyMapsForGPSA(infoEditCorStg);
                // The GPSA sweep trace is reused with the correction trace drawn on top and its
                // menu drop-down hidden.
                this.TraceResult = new SweptSA.SweptResultViewModel(this.ViewData, infoEditCorStg, this, this.ViewLocator.CreateChild("TraceResult"), this.ServiceContext)
                {
                    ShowAmpcorTrace = true,
                    IsMenuDropDownVisible = false
                };
            }
            else
            {
                this.TraceResult = new EditCorrectionTraceViewModel(this.ViewData, infoEditCorStg, this, this.ViewLocator.CreateChild("TraceResult"), this.ServiceContext);
            }

            // Adding the trace as a child ties it to this page.
            this.AddChild(this.TraceResult);
        }

        private void AddKeyMapsForGPSA(ValuesInfo info)
        {
            // Each pair links a name the trace view model asks for to the GPSA parameter that
            // supplies it. The same list is kept in EditCorrectionDialogPageViewModel, and the two
            // must change together for both pages to show the same trace.
            info.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            info.KeyMap.Add("ViewSpan", "Span");
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "RbwMode");
            info.KeyMap.Add("SweepTime", "Sweep Time");
            info.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            info.KeyMap.Add("SweepPoints", "Sweep Points");
            info.KeyMap.Add("SweepTypeHw", "Sweep Type");
            info.KeyMap.Add("Detector", "Detector");
            info.KeyMap.Add("TraceUpdateArray", "Trace Update");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            info.KeyMap.Add("VbwMode", "VbwMode");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            info.KeyMap.Add("YScaleType", "Y Scale Type");
        }
    }
}
