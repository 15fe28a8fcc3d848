using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for DL user summary. The view page corresponding to this view model: LteDlSummaryView.xaml.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    [View(typeof(LteDlSummaryView))]
    public class LteDlSummaryViewModel : LteDlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteDlSummaryViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteDlSummaryViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for the concrete type, so values are not registered twice.
            if (this.GetType() == typeof(LteDlSummaryViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // Adds the RB mapping value and the DL grid title first.
            base.Initialize();

            // Both the table and the add and delete user commands are bound by these view data
            // names.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new[] 
            {
                "DLUserChSumTable",
                "AddUser",
                "DeleteUser",
                "DlUserIndexUI",
            });

            // Uses the same title resource as the UL channel summary page.
            this.Name.GetFunction = SoftpanelResources.Methods.UserChannelSummary;
        }
    }
}
