using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Implements the view model for the NBIoT downlink RB mapping, view for the user channel summary.
    /// </summary>
    [View(typeof(NBIoTDlUserChSummaryView))]
    public class NBIoTDlUserChSummaryViewModel : LteDlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTDlUserChSummaryViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTDlUserChSummaryViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Only an object of exactly this type runs Initialize here. A subclass must call it
            // itself, or its auto-detect, cell ID and user table values will not be included.
            if (this.GetType() == typeof(NBIoTDlUserChSummaryViewModel))     // Only run code if this object is exactly of this type
            {
                // Includes the auto-detect, cell ID and user table values together with the add
                // and delete user commands, then sets the title. The title is shared with the
                // uplink summary page.
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        protected void Initialize()
        {
            // Always call the base class initialize first
            base.Initialize();

            // Direct include
            ValueUtils.IncludeValuesByName(this, this.ViewData, "DemodLTERbAutoDetectEnabled", "DemodLTERbAutoDetectMode", "DemodLTECellId", "CellIdModeLocal", 
                                                                "AddUserNBIoTDL", "DeleteUserNBIoTDL",
                                                                "DLNBIoTUserChSumTable", "DlNBIoTUserIndexUI");

            // Localized the title name
            this.Name.GetFunction = () => SoftpanelResources.Methods.UserChannelSummary();
        }
    }
}
