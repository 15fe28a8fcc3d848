/*
 * Defines the PDSCH page of the downlink user mapping dialog. Constructing it runs one
 * initialization chain. That chain builds the shared RB mapping machinery from
 * LteRbMappingPageViewModel: an LteRbMappingManager and the RbAllocData value, which refreshes the
 * grid and is renewed when ModeDemodLTEBW changes. The DL base then adds the RbAllocTitle label.
 * Last, this page passes its list of PDSCH value names to ValueUtils and sets its localized name.
 * The RB grid itself is attached later, when the dialog is activated and the view contains an
 * element named _rbGrid.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for PDSCH. The view page corresponding to this view model: LtePdschView.xaml.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    [View(typeof(LtePdschView))]
    public class LtePdschViewModel : LteDlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LtePdschViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LtePdschViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Every class in this hierarchy makes the same exact-type check, so only the most
            // derived constructor calls Initialize. That call then walks up through each
            // base.Initialize once. Without the check, each level would initialize on its own,
            // creating extra managers and adding duplicate values. A subclass of this page must
            // therefore call Initialize itself.
            if (this.GetType() == typeof(LtePdschViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // This runs the DL base first, which in turn runs LteRbMappingPageViewModel. As a
            // result, RbMappingManager and RbAllocData exist before any PDSCH values are
            // registered.
            base.Initialize();

            // The names are registered in the order listed. They include the per-user Auto_DL U1
            // to U4 entries and the per-user array entries alongside their Cpl counterparts.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new[] 
            { 
                "DemodLTENumTxAntenna",
                "DemodLTE_Auto_DL_U1_Precoding",
                "DemodLTE_DL_U_Precoding_Array",
                "DemodLTE_Auto_DL_U1_NumLayers", 
                "DemodLTE_DL_U_NumLayers_Array",
                "DemodLTE_Auto_DL_U1_NumCodewords",
                "DemodLTE_DL_U_NumCodewords_Array", 
                "DemodLTE_Auto_DL_U1_CDD",
                "DemodLTE_DL_U_CDD_Array", 
                "DemodLTE_Auto_DL_U1_CodebookIdx",
                "DemodLTE_DL_U_CodebookIdx_Array", 
                "LocalLteModFmt", 
                "DemodLTE_DL_Auto_Index", 
                "DemodLTE_DL_Index_Visible", 
                "DemodLTE_Auto_DL_U1_PerAntennaEPRE", 
                "DemodLTE_Auto_DL_U1_CW0_Enabled", 
                "DemodLTE_Auto_DL_U1_Boost", 
                "DemodLTE_Auto_DL_U1_CW1_Enabled", 
                "DemodLTE_Auto_DL_U1_CW1_Boost", 
                "DemodLTE_Auto_DL_U2_PerAntennaEPRE",
                "DemodLTE_Auto_DL_U2_CW0_Enabled", 
                "DemodLTE_Auto_DL_U2_Boost", 
                "DemodLTE_Auto_DL_U2_CW1_Enabled", 
                "DemodLTE_Auto_DL_U2_CW1_Boost", 
                "DemodLTE_Auto_DL_U3_PerAntennaEPRE", 
                "DemodLTE_Auto_DL_U3_CW0_Enabled", 
                "DemodLTE_Auto_DL_U3_Boost", 
                "DemodLTE_Auto_DL_U3_CW1_Enabled", 
                "DemodLTE_Auto_DL_U3_CW1_Boost", 
                "DemodLTE_Auto_DL_U4_PerAntennaEPRE", 
                "DemodLTE_Auto_DL_U4_CW0_Enabled", 
                "DemodLTE_Auto_DL_U4_Boost", 
                "DemodLTE_Auto_DL_U4_CW1_Enabled", 
                "DemodLTE_Auto_DL_U4_CW1_Boost", 
                "DemodLTE_Auto_Decode_DL_U_PerAntennaEPRE_Array", 
                "DemodLTE_Auto_Decode_DL_U_CW0_Enabled_Array", 
                "DemodLTE_Auto_Decode_DL_U_Boost_Array", 
                "DemodLTE_Auto_Decode_DL_U_CW1_Enabled_Array", 
                "DemodLTE_Auto_Decode_DL_U_CW1_Boost_Array", 
                "DemodLTE_DL_U_PerAntennaEPRE_Array",
                "DemodLTE_DL_U_PerAntennaEPRECpl_Array", 
                "DemodLTE_DL_U_CW0_Enabled_Array",
                "DemodLTE_DL_U_ModType_Array",
                "DemodLTE_DL_U_ModTypeCpl_Array",
                "DemodLTE_DL_U_Boost_Array", 
                "DemodLTE_DL_U_BoostCpl_Array", 
                "DemodLTE_DL_U_CW1_Enabled_Array", 
                "DemodLTE_DL_U_CW1_ModType_Array",
                "DemodLTE_DL_U_CW1_ModTypeCpl_Array",
                "DemodLTE_DL_U_CW1_Boost_Array", 
                "DemodLTE_DL_U_CW1_BoostCpl_Array", 
                "DemodLTE_DL_U_FrameIndex_Array",
                "DemodLTE_DL_U_FrameIndexCpl_Array" 
            });

            // Assigning the method group means the title is looked up each time the name is read,
            // not fixed at construction.
            this.Name.GetFunction = SoftpanelResources.Methods.PDSCH;
        }
    }
}
