using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implements the view model for the NBIoT uplink RB mapping, view for NPRACH parameters.
    /// </summary>
    [View(typeof(NBIoTUlPrachView))]
    public class NBIoTUlPrachViewModel : LteUlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTUlPrachViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTUlPrachViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Only this exact type runs Initialize from the constructor. A subclass has to call it
            // itself so that the NPRACH values are included exactly once.
            if (this.GetType() == typeof(NBIoTUlPrachViewModel))     // Only run code if this object is exactly of this type
            {
                // Includes the NPRACH configuration table together with the repetition, subcarrier
                // count, preamble format and subcarrier offset values, then sets the localized
                // title.
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        protected void Initialize()
        {
            // Always call the base class initialize first
            base.Initialize();

            // Direct include
            ValueUtils.IncludeValuesByName(this, this.ViewData, "NPrachConfigTable", "DemodNBIoT_PRACH_Number_Repetitions", "DemodNBIoT_PRACH_Number_Subcarriers",
                                                               "DemodNBIoT_PRACH_Preamble_Format", "DemodNBIoT_PRACH_Subcarrier_Offset");
            // Localized the title name
            this.Name.GetFunction = () => SoftpanelResources.Methods.NPRACH();

        }
    }
}
