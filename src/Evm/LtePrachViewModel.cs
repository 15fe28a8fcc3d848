using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Implementation of the PRACH View Model
    /// </summary>
    [View(typeof(LtePrachView))]
    public class LtePrachViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LtePrachViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LtePrachViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so derived pages run it once, at their own
            // time.
            if (this.GetType() == typeof(LtePrachViewModel))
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
                    "TouchSetting", "DemodLTE_UL_Index", "DemodLTE_UL_U_PRACH_FirstRB_Array",
                    "DemodLTE_UL_U_PRACH_ConfigIdx_Array", "DemodLTE_UL_U_PRACH_RootSeqIdx_Array", "DemodLTE_UL_U_PRACH_CSSet_Array",
                    "DemodLTE_UL_U_PRACH_CSConfig_Array", "DemodLTE_UL_U_PRACH_PreambleID_Array", "DemodLTE_UL_U_PRACH_Boost_Array",
                    "DemodLTE_UL_U_PRACH_SyncResource_Array"
                });

            this.Name.GetFunction = SoftpanelResources.Methods.PRACH;
        }
    }
}
