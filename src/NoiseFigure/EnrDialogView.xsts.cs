using Agilent.SA.Vsa;
namespace Xsa.Presentation.NoiseFigure
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// ENR dialog view model.
    /// </summary>
    internal class EnrDialogViewModel : DialogViewModelEx
    {
        /// <summary>
        /// Gets Kind.
        /// </summary>
        public override DialogKind Kind
        {
            // Always expanding, unlike the uncertainty dialog, whose kind depends on the display
            // size.
            get { return DialogKind.Expanding; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnrDialogViewModel" /> class.
        /// </summary>
        /// <param name="viewData">viewData.</param>
        /// <param name="parent">parent.</param>
        /// <param name="viewLocator">viewLocator.</param>
        /// <param name="serviceContext">serviceContext.</param>
        public EnrDialogViewModel(
            IViewDataEx viewData, 
            IViewModel parent, 
            Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs setup only for this exact type; derived classes are expected to call Initialize
            // with their own view data.
            if (this.GetType() == typeof(EnrDialogViewModel))
            {
                this.Initialize(viewData);
            }
        }

        /// <summary>
        /// Initialize method.
        /// </summary>
        /// <param name="viewData"> viewData.</param>
        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            this.Name.GetFunction = SoftpanelResources.Methods.ENR;

            // The page gets the same view data, which it casts to NfigNoiseSourceViewData, so
            // callers must pass that type.
            this.AddChild(
                new EnrDialogPageViewModel(viewData, this, this.ViewLocator.CreateChild("EnrDialogPage"), this.ServiceContext));
        }
    }
}
