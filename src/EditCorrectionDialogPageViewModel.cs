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
    /// Represents the page for the Edit Corrections dialog
    /// </summary>
    [View(typeof(EditCorrectionDialogPageView))]
    internal class EditCorrectionDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the EditCorrectionDialogPageViewModel class
        /// </summary>
        /// <param name="viewdata">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The serivce context.</param>
        public EditCorrectionDialogPageViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type. A derived class must call Initialize
            // itself, after its own setup.
            if (this.GetType() == typeof(EditCorrectionDialogPageViewModel))
            {
                this.Initialize(viewdata);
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
        /// Gets the selected correction table view model
        /// </summary>
        public LocalValue<LocalDataTable> SelectedCorrectionTable 
        {
            // This assumes AddValuesByName registered "SelectedAmpCorTable" as a
            // LocalValue<LocalDataTable>. Any other type makes the cast throw.
            get { return (LocalValue<LocalDataTable>)this.Values["SelectedAmpCorTable"]; }
        }

        /// <summary>
        /// Initializes this class
        /// </summary>
        ///<param name="viewdata">The view data.</param>
        protected void Initialize(IViewDataEx viewdata)
        {
            // The order matters here: AddParameters adds to Values, so the values from the view
            // data must already be in place.
            base.Initialize();

            //  Add the IViewValueEx and IViewValue values by name Based on ViewData data
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);

            //// Add a set of parameters to be displayed and controlled by this page
            this.AddParameters();
            this.Name.GetFunction = () => SoftpanelResources.EditCorrectionTitle;
        }

        /// <summary>
        /// Indicates whether this view model has been activated.
        /// For derived class, this method should be overridden to provide the extended logic.
        /// </summary>
        /// <param name="view">The view in which this view model has been activated.</param>
        protected override void Activated(object view)
        {
            base.Activated(view);

            IUndoRedoManager undoRedoMgr = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            // History changes are forwarded only while this page is active. The settings page
            // subscribes on its own while it is active.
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
            // Removing a handler that is not attached does nothing, so detaching here and in
            // Dispose is harmless.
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
                // This covers a page disposed without being deactivated, so the service does not
                // keep it alive.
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
        /// Adds parameters to this view model.
        /// </summary>
        private void AddParameters()
        {
            // The name map stays empty outside GPSA.
            var infoEditCor = new ValuesInfo();

            // For GPSA, use Sweep Trace, otherwise use overlay trace
            if (this.ViewData.Measurement is GPSAMeasurement)
            {
                this.AddKeyMapsForGPSA(infoEditCor);
                // The GPSA sweep trace is shown with the correction trace on top and no menu
                // drop-down.
                this.TraceResult = new SweptSA.SweptResultViewModel(this.ViewData, infoEditCor, this, this.ViewLocator.CreateChild("TraceResult"), this.ServiceContext)
                {
                    ShowAmpcorTrace = true,
                    IsMenuDropDownVisible = false
                };
            }
            else
            {
                this.TraceResult = new EditCorrectionTraceViewModel(this.ViewData, infoEditCor, this, this.ViewLocator.CreateChild("TraceResult"), this.ServiceContext);
            }

            this.AddChild(this.TraceResult);

            // The settings page shares this page's view data, so edits on either page act on the
            // same tables. Because its type is exact, it initializes itself in its constructor.
            EditCorrectionSettingDialogPageViewModel localEditCorrectionSettingDialogViewModel = new EditCorrectionSettingDialogPageViewModel(this.ViewData, this, this.ViewLocator.CreateChild("EditCorrectionsDialogPage"), this.ServiceContext);
            // The lambda captures this one settings page, so the action always switches to the
            // same instance.
            this.Values.Add(new ActionValue("EditCorrectionsDialogAction") { LabelFunc = SoftpanelResources.Methods.Settings, Action = () => this.SwitchPage(localEditCorrectionSettingDialogViewModel) });
            this.AddChild(localEditCorrectionSettingDialogViewModel);

            // The selected table is set only when the data has "AmpcorSelected". Otherwise the
            // view data keeps whatever table it already holds.
            if (this.Data.Contains("AmpcorSelected"))
            {
                var ampcor = this.Data.SafeGet<IIntParameter>("AmpcorSelected");
                ((CorrectionsViewData)this.ViewData).SetAmpCorTable(ampcor);
            }
        }

        private void AddKeyMapsForGPSA(ValuesInfo info)
        {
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

        /// <summary>
        /// Opening method - called whenever the view is engaged.
        /// </summary>
        public override void Opening()
        {
            ((CorrectionsViewData)this.ViewData).InitializeOnDialogOpen();
        }

        /// <summary>
        /// This method handles the custom DataTableControl data changed from user
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The EventArgs instance containing the event data.</param>
        [Binding]
        public void TableControl_ValueEntered(object sender, EventArgs e)
        {
            ((CorrectionsViewData)this.ViewData).SortStoreSetFocusAndNotify();
        }

        /// <summary>
        /// Cancels duplicate row if user Go to Row X number changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs instance containing the event data.</param>
        [Binding]
        public void AmpCorGoToRowXNumeric_GotKeyboardFocus(object sender, EventArgs e)
        {
            ((CorrectionsViewData)this.ViewData).CancelNewTableRow();
        }
    }
}
