using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Represents the view model logic for the edit corr group dialog.
    /// </summary>
    internal class EditCorrGroupDialogViewModel : DialogViewModel
    {
        /// <summary>
        /// Construct an instance of EditCorrGroupDialogViewModel.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent View Model</param>
        /// <param name="viewLocator">View Locator.</param>
        /// <param name="serviceContext">Service context.</param> 
        public EditCorrGroupDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type; a derived dialog has to call
            // Initialize(viewData) itself.
            if (this.GetType() == typeof(EditCorrGroupDialogViewModel))
            {
                this.Initialize(viewData);
            }
        }

        /// <summary>
        /// Gets the dialog kind.
        /// </summary>
        public override DialogKind Kind
        {
            get
            {
                // Modal: the dialog holds input until it is closed.
                return DialogKind.Modal;
            }
        }

        /// <summary>
        /// Initializes the instance of the view model.
        /// </summary>
        /// <param name="viewData">View data.</param>
        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            // The title is read through a function, so it is fetched each time it is shown.
            this.Name.GetFunction = () => SoftpanelResources.CorrectionsTitle;

            // The page shares the dialog's view data and gets its own child locator named
            // "EditCorrectionGroupDialog".
            EditCorrGroupDialogPageViewModel pageVM = new EditCorrGroupDialogPageViewModel(viewData, this, this.ViewLocator.CreateChild("EditCorrectionGroupDialog", LocatorTokenFlags.None), this.ServiceContext);

            this.AddChild(pageVM);
        }
    }
}
