using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;


    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implements the view model for the LTE downlink RB mapping, view 1 for per allocation parameters.
    /// </summary>
    [View(typeof(NBIoTDlAllocView))]
    public class NBIoTDlAllocViewModel : LteDlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTDlAllocViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTDlAllocViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // The exact type check skips setup when a subclass is being built, so the subclass
            // decides when the base values are included. Without it, a derived page calling
            // Initialize itself would include the same named values twice.
            if (this.GetType() == typeof(NBIoTDlAllocViewModel))     // Only run code if this object is exactly of this type
            {
                // Includes the allocation index, the per-user index array, the add and delete
                // allocation commands and the subframe array from the shared view data, then sets
                // the localized title.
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
            ValueUtils.IncludeValuesByName(this, this.ViewData, "DemodNBIoT_DL_Index", "DemodNBIoT_DL_U_Index_Array", 
                                                                "AddNBIoTAllocationDL", "DeleteNBIoTAllocationDL", 
                                                                "DemodNBIoT_DL_U_Alloc_Subframe_Array");
           
            // Localized the title name
            this.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PerAllocationParameters();
        }
    }
}
