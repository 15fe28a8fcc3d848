using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implementation of the PUCCH Per Slot View Model
    /// </summary>
    [View(typeof(LtePucchSlotView))]
    public class LtePucchSlotViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LtePucchSlotViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LtePucchSlotViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, which keeps a subclass from initializing
            // twice.
            if (this.GetType() == typeof(LtePucchSlotViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Occurs during constructor initialization.
        /// </summary>
        protected void Initialize()
        {
            // Base initialization has to come before the values are included, since the page state
            // is set up there.
            base.Initialize();

            //Initialize View variables.
            this.ViewData.IncludeValuesByName(this,
                new string[]
                {
                    "TouchSetting", "ULPUCCHPerSlotParTable", "ULPUCCHPerSlotPar1Table", "ULPUCCHPerSlotPar2Table",
                    "DemodLTE_UL_Index","DemodLTE_UL_U_PUCCH_Index_Array", "AddAllocationUL1","DeleteAllocationUL1",
                    "SlotUpUL1","SlotDownUL1"
                });

            // The title is set after the values are included; it does not depend on them.
            this.Name.GetFunction = SoftpanelResources.Methods.PUCCHPerSlotParameters;
        }
    }
}
