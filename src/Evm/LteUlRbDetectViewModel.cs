using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view Model for Resource Blocks Auto-Detect panel. The view page corresponding to this view model: LteUlRbDetectView.xaml.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    [View(typeof(LteUlRbDetectView))]
    public class LteUlRbDetectViewModel : LteUlRbMappingPageViewModel
    {       
        /// <summary>
        /// Initializes a new instance of the <see cref="LteUlRbDetectViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteUlRbDetectViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type runs Initialize, to avoid building the chain twice.
            if (this.GetType() == typeof(LteUlRbDetectViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // The base still creates an RB mapping manager for this auto-detect page.
            base.Initialize();

            // These are the UL auto-detect names. The DL page uses different mode and power-level
            // parameters.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new[] 
            {
                "DemodLTERbAutoDetectEnabled",
                "LteULRbAutoDetectMode",
                "DemodLTEAutoDetectULPowerLevels"
            });

            // Shares its title resource with the DL auto-detect page.
            this.Name.GetFunction = SoftpanelResources.Methods.RBAutoDetect;
        }
    }
}
