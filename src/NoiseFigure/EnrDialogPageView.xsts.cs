using Agilent.SA.Vsa;
namespace Xsa.Presentation.NoiseFigure
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.NoiseFigure;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// ENR dialog page view model.
    /// </summary>
    [View(typeof(EnrDialogPageView))]
    internal class EnrDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// TCold header name.
        /// </summary>
        public string TColdHeader
        {
            get { return SoftpanelResources.TCold; }
        }

        /// <summary>
        /// ENR header name.
        /// </summary>
        public string EnrHeader
        {
            get { return SoftpanelResources.ENR; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnrDialogPageViewModel" /> class.
        /// </summary>
        /// <param name="viewData">viewData.</param>
        /// <param name="parent">parent.</param>
        /// <param name="viewLocator">viewLocator.</param>
        /// <param name="serviceContext">serviceContext.</param>
        public EnrDialogPageViewModel(
            IViewDataEx viewData, 
            IViewModel parent, 
            Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Guard so that subclasses, which call Initialize themselves, do not run setup twice.
            if (this.GetType() == typeof(EnrDialogPageViewModel))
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

            this.Name.GetFunction = SoftpanelResources.Methods.ENR;

            // Parameter values go in first, then the two label values and the actions, which sets
            // the order they are added to the page.
            ValueUtils.AddValuesByName(this, this.ViewData);

            var localValueTableEnr = new LocalStringValueEx("TableEnrLabel") { LabelFunc = SoftpanelResources.Methods.TableEnrLabel };
            this.AddValue(localValueTableEnr);

            var localValueSpotEnr = new LocalStringValueEx("SpotEnrLabel") { LabelFunc = SoftpanelResources.Methods.SpotEnrLabel };
            this.AddValue(localValueSpotEnr);

            // The view data must be an NfigNoiseSourceViewData; its ENR view data is shared by the
            // meas and cal edit actions.
            NfigEnrViewData measEnrViewData = ((NfigNoiseSourceViewData)this.ViewData).EnrViewData;

            // One editor instance serves both tables; ShowEditEnrDialogPage retargets it before
            // each switch rather than building a second dialog.
            var editEnrTableDialogViewModel = new EditEnrTableDialogViewModel(
                measEnrViewData, this, this.ViewLocator.CreateChild("EditEnrTableDialog"), this.ServiceContext);
            var action = new ActionValue("EditMeasEnrTable") { LabelFunc = SoftpanelResources.Methods.EditMeasTable, Action = () => this.ShowEditEnrDialogPage(false, editEnrTableDialogViewModel) };
            base.AddValue(action);
            base.AddChild(editEnrTableDialogViewModel);
            
            // Read once here; the modifier below re-evaluates read-only whenever this parameter
            // changes, so the cal action is locked while the common table is in use.
            IBooleanParameter useCommonEnrTable = this.Data.SafeGet<IBooleanParameter>(NameStrings.UseCommonENRTable);
            action = new ActionValue("EditCalEnrTable")
            {
                LabelFunc = SoftpanelResources.Methods.EditCalTable,
                Action = () => this.ShowEditEnrDialogPage(true, editEnrTableDialogViewModel),
                Modifier = new ValueModifier<ActionValue>(av => av.IsReadOnly = useCommonEnrTable.Value, useCommonEnrTable)
            };
            base.AddValue(action);
        }

        /// <summary>
        /// Switch the dialog based on what was clicked.
        /// </summary>
        /// <param name="isEditCalEnrTable">if user clicked on cal table, switch cal values on.</param>
        /// <param name="dialogPageViewModel">see name.</param>
        private void ShowEditEnrDialogPage(bool isEditCalEnrTable, DialogPageViewModelEx dialogPageViewModel)
        {
            // The table selection must be made before the page switch, since the editor shows
            // whichever table the view data currently points to.
            NfigEnrViewData enrViewData = ((NfigNoiseSourceViewData)this.ViewData).EnrViewData;

            if (isEditCalEnrTable)
            {
                // Tell the object we need the Cal table
                enrViewData.SetCalEnrTable();
                dialogPageViewModel.Name.GetFunction = SoftpanelResources.Methods.EditCalTable;
            }
            else
            {
                // Tell the object we need the Meas table
                enrViewData.SetMeasEnrTable();
                dialogPageViewModel.Name.GetFunction = SoftpanelResources.Methods.EditMeasTable;
            }

            // Set visibility of knobs not directly on this dialog
            ((ParamValue)enrViewData[NameStrings.MeasENRSerialNumer]).IsVisible = !isEditCalEnrTable;
            ((ParamValue)enrViewData[NameStrings.MeasENRModelID]).IsVisible = !isEditCalEnrTable;
            ((ParamValue)enrViewData[NameStrings.CalENRSerialNumer]).IsVisible = isEditCalEnrTable;
            ((ParamValue)enrViewData[NameStrings.CalENRModelID]).IsVisible = isEditCalEnrTable;

            // Switches only after table, title and serial and model visibility are all set, so the
            // page never opens showing the other table's fields.
            this.SwitchPage(dialogPageViewModel);
        }
    }
}
