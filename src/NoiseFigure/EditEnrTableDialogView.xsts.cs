using Agilent.SA.Vsa;
namespace Xsa.Presentation.NoiseFigure
{
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// EditEnrTableDialogViewModel.
    /// </summary>
    [View(typeof(EditEnrTableDialogView))]
    internal class EditEnrTableDialogViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Taken from the view data's misc items during Initialize; it creates the result view
        /// models and their view data, so it must be set before either step runs.
        /// </summary>
        private TableEditorResultManager _tableEditorResultManager;

        /// <summary>
        /// results that are used to represent the upper y-factor results of a measurement.
        /// </summary>
        public ViewModelValue UpperResult
        {
            // Cast from the Values bag by key; an entry missing from the view data or of another
            // type fails here on first access, not at construction.
            get { return (ViewModelValue)this.Values["UpperResult"]; }
        }

        /// <summary>
        /// results that are used to represent the lower y-factor results of a measurement.
        /// </summary>
        public ViewModelValue LowerResult
        {
            get { return (ViewModelValue)this.Values["LowerResult"]; }
        }

        /// <summary>
        /// results that are used to represent the single y-factor results of a measurement.
        /// </summary>
        public ViewModelValue OneResult
        {
            get { return (ViewModelValue)this.Values["OneResult"]; }
        }
        
        /// <summary>
        /// Settings display.
        /// </summary>
        public ViewModelValue SettingsDisplay
        {
            get { return (ViewModelValue)this.Values["Settings"]; }
        }

        /// <summary>
        /// LocalBoolValue used to indicate if single enr result is displayed..
        /// </summary>
        public LocalBoolValue ShowOneResult
        {
            get { return (LocalBoolValue)this.Values["ShowOneResult"]; }
        }

        /// <summary>
        /// LocalBoolValue used to indicate if two enr results are displayed.
        /// </summary>
        public LocalBoolValue ShowTwoResults
        {
            get { return (LocalBoolValue)this.Values["ShowTwoResults"]; }
        }

        /// <summary>
        /// Gets Special view is used when there are two sets of data results and hw need grid-like display.
        /// </summary>
        public LocalValue<LocalDataTable> EnrTable
        {
            // Exposed under the key "SelectedEnrTable", not "EnrTable"; the owning page switches
            // which table this holds before the dialog is shown.
            get { return (LocalValue<LocalDataTable>)this.Values["SelectedEnrTable"]; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditEnrTableDialogViewModel" /> class.
        /// </summary>
        /// <param name="viewData"> viewData. </param>
        /// <param name="parent"> parent. </param>
        /// <param name="viewLocator"> viewLocator. </param>
        /// <param name="serviceContext"> serviceContext. </param>
        public EditEnrTableDialogViewModel(
            IViewDataEx viewData, 
            IViewModel parent, 
            Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived class can run its own setup
            // after its constructor without repeating this one.
            if (this.GetType() == typeof(EditEnrTableDialogViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initialize method.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // The manager must be placed in the view data's misc items under this exact key before
            // construction, or the cast and lookup fail.
            this._tableEditorResultManager = (TableEditorResultManager)this.ViewData.ValuesInfo.MiscItems["enrTableEditorResultManager"];

            // Create all results
            this._tableEditorResultManager.CreateResults(this, this.ViewLocator, this.ServiceContext);

            // Create child view models for all single results
            foreach (KeyValuePair<string, IViewModel> result in this._tableEditorResultManager.AllResults)
            {
                // Every result the manager holds is assumed to be a ResultViewModelEx; any other
                // view model type throws here.
                var revm = (ResultViewModelEx)result.Value;
                this.AddChild(revm, true, false); 
            }                      

            // Create view data for all results
            this._tableEditorResultManager.CreateViewData(this);

            // add the parameters
            ValueUtils.AddValuesByName(this, this.ViewData);

            // This name is the default; the ENR page replaces it with the cal or meas label each
            // time the dialog is opened.
            this.Name.GetFunction = SoftpanelResources.Methods.EditMeasTable;
        }
    }
}
