using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
namespace Xsa.Presentation.NoiseFigure
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Uncertainty calculator dialog view model.
    /// </summary>
    internal class UncertaintyCalcDialogViewModel : DialogViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UncertaintyCalcDialogViewModel" /> class.
        /// </summary>
        /// <param name="viewData">viewData.</param>
        /// <param name="parent">parent.</param>
        /// <param name="viewLocator">viewLocator.</param>
        /// <param name="serviceContext">serviceContext.</param>
        public UncertaintyCalcDialogViewModel(
            IViewDataEx viewData, 
            IViewModel parent, 
            Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(UncertaintyCalcDialogViewModel))
            {
                this.Initialize(viewData);
            }
        }

        /// <summary>
        /// Gets Kind.
        /// </summary>
        public override DialogKind Kind
        {
            get
            {
                // On a 4U display the dialog expands in place; otherwise it opens modal.
                if (DisplayUtil.Is4U())
                {
                    return DialogKind.Expanding;
                }
                else
                {
                    return DialogKind.Modal;
                }
            }
        }

        /// <summary>
        /// Initialize method.
        /// </summary>
        /// <param name="viewData">viewData.</param>
        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            //// Name has to be initialized outside since it derives from dialogpage.
            var ucDPVM = new UncertaintyCalcDialogPageViewModel(viewData, this, this.ViewLocator.CreateChild("UncertaintyCalcPage"), this.ServiceContext); 
            // Added with both flags false, unlike the result children in the ENR editor, which
            // pass true for the first flag.
            this.AddChild(ucDPVM, false, false);
        }
    }
}
