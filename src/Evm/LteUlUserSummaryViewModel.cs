using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System.Diagnostics.CodeAnalysis;

    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// The view model for UL user summary. The view page corresponding to this view model: LteUlUserSummaryView.xaml.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "xaml file names")]
    [View(typeof(LteUlUserSummaryView))]
    public class LteUlUserSummaryViewModel : LteUlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteUlUserSummaryViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data service of the defining plug-in.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The view locator service.</param>
        /// <param name="serviceContext">The service context.</param>
        public LteUlUserSummaryViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type runs Initialize, so the base chain is built once.
            if (this.GetType() == typeof(LteUlUserSummaryViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // Sets up the shared RB mapping value and the UL title before the user table.
            base.Initialize();

            // The add and delete user commands are included by name together with the summary
            // table they change.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new[] 
            {
                "AddUserUL",
                "DeleteUserUL",
                "ULUserSumTable",
                "UlUserIndexUI",
            });

            // Looked up on each read of the page name.
            this.Name.GetFunction = SoftpanelResources.Methods.UserSummary;
        }
    }
}
