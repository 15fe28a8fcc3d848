using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for individual allocation parameters. The view page corresponding to this view model: LteDlAllocView.xaml
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    [View(typeof(LteDlAllocView))]
    public class LteDlAllocViewModel : LteDlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteDlAllocViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteDlAllocViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Same most-derived guard as the other pages: Initialize runs once, from the concrete
            // type only.
            if (this.GetType() == typeof(LteDlAllocViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // The base adds the RB mapping value and the DL grid title before this page's labels.
            base.Initialize();

            // Registered as values so the view can bind the section headings by name, like the
            // parameters below.
            LocalLabel label = new LocalLabel("AllocationParametersTitle");
            label.LabelFunc = SoftpanelResources.Methods.AllocationParametersTitle;
            this.AddValue(label);

            label = new LocalLabel("ModulationParametersTitle");
            label.LabelFunc = SoftpanelResources.Methods.ModulationParametersTitle;
            this.AddValue(label);

            // The command entries (AddAllocationDL, DeleteAllocationDL) are included through the
            // same name list as the parameters. Every name must exist in the view data.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new[] 
            { 
                "DemodLTE_DL_Index", 
                "DemodLTE_DL_U_Index_Array", 
                "AddAllocationDL",
                "DeleteAllocationDL",
                "DemodLTE_DL_U_Alloc_RbStart_Array", 
                "DemodLTE_DL_U_Alloc_RbEnd_Array", 
                "DemodLTE_DL_U_Alloc_SlotStart_Array", 
                "DemodLTE_DL_U_Alloc_SlotEnd_Array", 
                "DemodLTE_DL_U_Alloc_PerAntennaEPRE_Array",
                "DemodLTE_DL_U_Alloc_ModType_Array",
                "DemodLTE_DL_U_Alloc_Boost_Array",
                "DemodLTE_DL_U_Alloc_CW1_ModType_Array",
                "DemodLTE_DL_U_Alloc_CW1_Boost_Array",
                "DemodLTE_DL_U_Alloc_FrameIndex_Array",
            });
             
            // Resolved on each read, so the page title stays localized.
            this.Name.GetFunction = SoftpanelResources.Methods.PerAllocationParameters;
        }
    }
}
