using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implements the view model for the NBIoT uplink RB mapping, view for PUSCH per slot parameters.
    /// </summary>
    [View(typeof(NBIoTPuschSlotView))]
    public class NBIoTPuschSlotViewModel : LteUlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTPuschSlotViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTPuschSlotViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Exact type guard: a derived class skips this call and must run its own setup, so the
            // same values are not included twice.
            if (this.GetType() == typeof(NBIoTPuschSlotViewModel))     // Only run code if this object is exactly of this type
            {
                // Includes the uplink index, the PUSCH index array, the add and delete allocation
                // commands and the slot start array. The title is then built from these values.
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
            ValueUtils.IncludeValuesByName(this, this.ViewData, 
                                                                "DemodNBIoT_UL_Index", "DemodNBIoT_UL_U_PUSCH_Index_Array", 
                                                                "AddNBIoTAllocationUL", "DeleteNBIoTAllocationUL", "DemodNBIoT_UL_U_Slot_PUSCH_SlotStart_Array");
            
            // Localized the title name
            this.Name.GetFunction = () => "N" + SoftpanelResources.Methods.PUSCHPerSlotParameters();
        }
    }
}
