using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for RB Autodetect. The view page corresponding to this view model: LteDlRbDetectView.xaml.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    [View(typeof(LteDlRbDetectView))]
    public class LteDlRbDetectViewModel : LteDlRbMappingPageViewModel
    {
        /// <summary>
        /// Gets a value indicating whether the RB AutoDetect frame is visible.
        /// </summary>
        public Visibility FrameVisibility
        {
            // Always returns Visible, so the auto-detect frame is shown unconditionally.
            get
            {
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LteDlRbDetectViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteDlRbDetectViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the concrete type runs Initialize, so the chain is built once.
            if (this.GetType() == typeof(LteDlRbDetectViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // Adds the shared RB mapping value and the DL title before the auto-detect values.
            base.Initialize();

            // Every name must exist in the view data. The XAML binds to these names.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new[] 
            {
                "DemodLTERbAutoDetectEnabled",
                "DemodLTERbAutoDetectMode",
                "DemodLTEAutoDetectPowerLevelsInPowerMode",
                "DemodLTEUsePerAntennaEPRE",
                "DemodLTETwoFrameAnalysisEnabled",
                "ShowMapping"
            });

            // Evaluated each time the page name is read.
            this.Name.GetFunction = SoftpanelResources.Methods.RBAutoDetect;
        }
    }
}
