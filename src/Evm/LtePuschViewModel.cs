using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for PUSCH. The view page corresponding to this view model: LtePuschView.xaml.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    [View(typeof(LtePuschView))]
    public class LtePuschViewModel : LteUlRbMappingPageViewModel
    {
        /// <summary>
        /// Gets the localized title for the command to copy parameters to a synced slot.
        /// </summary>
        public string AutoSyncTitle
        {
            // Returns the localized resource text on every read, so the title follows the current
            // UI language.
            get
            {
                return SoftpanelResources.UlUserPuschAutoSyncArray;
            }
        }

        /// <summary>
        /// Gets the localized title for the command to auto-calculate the PUSCH parameters for the assigned slots.
        /// </summary>
        public string AutoCalcPerSlotParTitle
        {
            get
            {
                return SoftpanelResources.AutoCalcPerSlotParams;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LtePuschViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LtePuschViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the most-derived class calls Initialize. Each level's Initialize calls
            // base.Initialize first, so the whole chain runs exactly once. Without this guard, a
            // subclass would register its values twice.
            if (this.GetType() == typeof(LtePuschViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Intializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // Runs first so the RB mapping manager and the shared values exist before the PUSCH
            // values are added.
            base.Initialize();

            // These names must match parameter names in the plug-in's view data. The XAML binds to
            // them by the same names.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new[] 
            {
                "DemodLTE_UL_Index", 
                "DemodLTE_UL_U_PUSCH_AutoSync_Array", 
                "DemodLTE_UL_U_PUSCH_SyncSlot_Array", 
                "PuschFreqHopType", 
                "PuschFreqHopMode", 
                "DemodLTE_UL_U_PUSCH_FreqHopOffset_Array", 
                "DemodLTE_UL_U_PUSCH_FreqHopNsb_Array", 
                "DemodLTE_UL_U_PUSCH_UseChParams_Array",  
                "DemodLTE_UL_U_PUSCH_nDMRS1_Array", 
                "DemodLTE_UL_U_PUSCH_Delta_ss_Array",
                "DemodLTE_UL_U_PUSCH_UseCSFromDCI_Array", 
                "DemodLTE_UL_U_PUSCH_CSFieldFromDCI_Array", 
                "DemodLTE_UL_U_PUSCH_PuschLayerIdx_Array",
                "DemodLTE_UL_U_PUSCH_nDMRS2_Array",
                "DemodLTE_UL_U_PUSCH_OCC_Array"
            });

            // Assigned as a method group, so the page name is looked up each time it is read
            // rather than fixed at construction.
            this.Name.GetFunction = SoftpanelResources.Methods.PUSCH;
        }
    }
}
