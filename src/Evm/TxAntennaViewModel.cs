using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using LocatorToken = Keysight.XFramework.Common.LocatorTokenFlags;

    /// <summary>
    /// Implements the view model for the Tx Antenna Panel.
    /// </summary>
    public class TxAntennaViewModel : LteSimplexDialogBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TxAntennaViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public TxAntennaViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is called only when the runtime type is exactly this class, so a subclass
            // can run its own setup after this constructor returns. Because Initialize here is
            // non-virtual and protected, a derived class that also calls it would otherwise add
            // the child panels twice.
            if (this.GetType() == typeof(TxAntennaViewModel))
            {
                // Runs the base setup, then sets the localized header, then adds the two child
                // panels.
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the one shot view.
        /// </summary>
        protected void Initialize()
        {
            // Always call the base class initialize first
            base.Initialize();

            // Use the Locale and apply to the header name.
            this.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TxAntenna();

            // Add The LTE and NB-IoT panel into one
            this.AddChild(new Xsa.Presentation.Evm.LteTxAntennaViewModel(this.ViewData, this, this.ViewLocator.CreateChild("Tx Antenna", LocatorToken.None), this.ServiceContext), true);
            // The LTE panel is added before the NB-IoT panel, so the NB-IoT panel follows it. Both
            // children are added with true, the same flag the user mapping page describes as
            // dispose on delete, so this parent owns them.
            this.AddChild(new Xsa.Presentation.Evm.NBIoTTxAntennaViewModel(this.ViewData, this, this.ViewLocator.CreateChild("NB-IoT Tx Antenna", LocatorToken.None), this.ServiceContext), true);
        }
    }
}
