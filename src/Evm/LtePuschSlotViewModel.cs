using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implementation of the Pusch Per Slot View Model
    /// </summary>
    [View(typeof(LtePuschSlotView))]
    public class LtePuschSlotViewModel : LteUlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LtePuschSlotViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LtePuschSlotViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type; a subclass has to call it itself.
            if (this.GetType() == typeof(LtePuschSlotViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Occurs during constructor initialization.
        /// </summary>
        protected void Initialize()
        {
            // The RB mapping base must initialize first, because this page adds its values on top
            // of it.
            base.Initialize();

            //Initialize View variables.
            this.ViewData.IncludeValuesByName(this,
                new string[] 
                {
                    "DemodLTE_UL_Index","DemodLTE_UL_U_PUSCH_Index_Array","AddAllocationUL", "DeleteAllocationUL",
                    "SlotUpUL","SlotDownUL", "ULPUSCHPerSlotParTable","ULPUSCHPerSlotPar1Table", "ULPUSCHPerSlotPar2Table"
                });

            this.Name.GetFunction = SoftpanelResources.Methods.PUSCHPerSlotParameters;
        }
    }
}
