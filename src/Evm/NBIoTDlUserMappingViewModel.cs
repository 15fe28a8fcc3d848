using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Implements the view model for the NBIoT Downlink User channel page.
    /// </summary>
    public class NBIoTDlUserMappingViewModel : LteUserMappingViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTDlUserMappingViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTDlUserMappingViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Initialize runs only when this exact class is constructed. A subclass would
            // otherwise get all four child pages added a second time if it also called Initialize.
            if (this.GetType() == typeof(NBIoTDlUserMappingViewModel))     // Only run code if this object is exactly of this type
            {
                // Builds the base page, then adds the four downlink child pages in form order,
                // then sets the title.
                this.Initialize();
            }
        }

        #region Protected Methods

        /// <summary>
        /// Initializes the view and adds its child pages.
        /// </summary>
        protected void Initialize()
        {
            // The base setup must come first. The four child pages are added after it, in the
            // order in which they appear on the form.
            base.Initialize();

            // Now add our children. The order here is responsible for the order on the form. The second parameter is whether to dispose on delete.
            this.AddChild(new NBIoTDlUserChSummaryViewModel(this.ViewData, this, this.ViewLocator.CreateChild("NBIoTUserChannelSummary", LocatorTokenFlags.None), this.ServiceContext), true);
            // page 1
            // DL Per Allocation Parameters
            this.AddChild(new NBIoTDlAllocViewModel(this.ViewData, this, this.ViewLocator.CreateChild("NBIoTPerAllocationParameters", LocatorTokenFlags.None), this.ServiceContext), true);
            // page 2
            // NBIoT Other Parameter
            this.AddChild(new NBIoTOtherCtrlChViewModel(this.ViewData, this, this.ViewLocator.CreateChild("NBIoTOtherParameters", LocatorTokenFlags.None), this.ServiceContext), true);
            // page 3
            // NBIoT InBand Parameters
            this.AddChild(new NBIoTDlInBandViewModel(this.ViewData, this, this.ViewLocator.CreateChild("NBIoTInBandParameters", LocatorTokenFlags.None), this.ServiceContext), true);

            // Set Title
            this.Name.GetFunction = () => SoftpanelResources.EditNBIoTChannelsTitle;


        }

        #endregion Protected Methods
    }
}
