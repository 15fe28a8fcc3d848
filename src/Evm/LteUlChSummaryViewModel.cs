using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for UL user channel summary. The view page corresponding to this view model: LteUlChSummaryView.xaml.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    [View(typeof(LteUlChSummaryView))]
    public class LteUlChSummaryViewModel : LteUlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteUlChSummaryViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteUlChSummaryViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Guarded so that a subclass constructor does not run Initialize a second time.
            if (this.GetType() == typeof(LteUlChSummaryViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // Adds the RB mapping value and the UL grid title first.
            base.Initialize();

            // UlUserIndexUI is also included by the user summary page. Each page registers its own
            // copy, bound to the same view data name.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new[] 
            {
                "ULUserChSumTable",
                "UlUserIndexUI",
            });

            // Resolved lazily, so the localized title follows the current language.
            this.Name.GetFunction = SoftpanelResources.Methods.UserChannelSummary;
        }
    }
}
