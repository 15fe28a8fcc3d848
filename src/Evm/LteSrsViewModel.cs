using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implementation of the SRS View Model
    /// </summary>
    [View(typeof(LteSrsView))]
    public class LteSrsViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteSrsViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LteSrsViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, which keeps a subclass from initializing
            // twice.
            if (this.GetType() == typeof(LteSrsViewModel))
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
                    "TouchSetting","DemodLTE_UL_Index","DemodLTE_UL_U_SRS_AutoSync_Array","DemodLTE_UL_U_SRS_SyncSlot_Array",
                    "DemodLTE_UL_U_SRS_CyclicShift_Array","DemodLTE_UL_U_SRS_Boost_Array","DemodLTE_UL_U_SRS_BW_Array",
                    "DemodLTE_UL_U_SRS_BWConfig_Array","DemodLTE_UL_U_SRS_SubframeConfig_Array","DemodLTE_UL_U_SRS_ConfigIdx_Array",
                    "DemodLTE_UL_U_SRS_HoppingBW_Array","DemodLTE_UL_U_SRS_SubcarOffset_Array","DemodLTE_UL_U_SRS_FreqDomainPos_Array",
                    "DemodLTE_UL_U_SRS_MaxUpPTS_Array","DemodLTE_UL_U_SRS_NraS1_Array","DemodLTE_UL_U_SRS_NraS6_Array"

                });

            this.Name.GetFunction = SoftpanelResources.Methods.SRS;
        }
    }
}
