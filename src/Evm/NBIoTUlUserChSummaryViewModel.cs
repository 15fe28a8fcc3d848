using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Implements the view model for the LTE NBIoT Uplink RB mapping, view User Channel Summary.
    /// </summary>
    [View(typeof(NBIoTUlUserChSummaryView))]
    public class NBIoTUlUserChSummaryViewModel : LteUlRbMappingPageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTUlUserChSummaryViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTUlUserChSummaryViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Only an instance of exactly this type runs setup here, so a subclass controls when
            // these values are included and they are not included twice.
            if (this.GetType() == typeof(NBIoTUlUserChSummaryViewModel))     // Only run code if this object is exactly of this type
            {
                // Includes the auto-detect enable and uplink mode values, the add and delete user
                // commands, the user table and the user index, then sets the title.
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
            ValueUtils.IncludeValuesByName(this, this.ViewData, "DemodLTERbAutoDetectEnabled", "LteULRbAutoDetectMode",
                                                                "AddUserNBIoTUL", "DeleteUserNBIoTUL",
                                                                "ULNBIoTUserChSumTable", "UlNBIoTUserIndexUI");

            // Localized the title name
            this.Name.GetFunction = () => SoftpanelResources.Methods.UserChannelSummary();
        }
    }
}
