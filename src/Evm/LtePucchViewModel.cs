using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implementation of the PUCCH View Model
    /// </summary>
    [View(typeof(LtePucchView))]
    public class LtePucchViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LtePucchViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LtePucchViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, which keeps a subclass from initializing
            // twice.
            if (this.GetType() == typeof(LtePucchViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Occurs during constructor initialization.
        /// </summary>
        protected void Initialize()
        {
            // Base setup comes first so the included values have a page to attach to.
            base.Initialize();

            //Initialize View variables.
            this.ViewData.IncludeValuesByName(this,
                new string[]
                {
                    "TouchSetting", "DemodLTE_UL_Index", "DemodLTE_UL_U_PUCCH_AutoSync_Array", "DemodLTE_UL_U_PUCCH_SyncSlot_Array",
                    "DemodLTE_Auto_UL_U1_PUCCH_AutoDetectParams", "DemodLTE_UL_U_PUCCH_UseChParams_Array", "DemodLTE_UL_U_PUCCH_N_RB2_Array",
                    "DemodLTE_UL_U_PUCCH_N_CS1_Array", "DemodLTE_UL_U_PUCCH_N2_Array", "DemodLTE_UL_U_PUCCH_Delta_shift_Array"
                });

            this.Name.GetFunction = SoftpanelResources.Methods.PUCCH;
        }
    }
}
