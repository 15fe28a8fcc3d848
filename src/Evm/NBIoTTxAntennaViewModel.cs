using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implements the view model for the NBIoT Tx antenna settings.
    /// </summary>
    [View(typeof(NBIoTTxAntennaView))]
    public class NBIoTTxAntennaViewModel : LteSimplexDialogPageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTTxAntennaViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTTxAntennaViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Setup runs only when this exact class is constructed, so a subclass can extend it
            // without the antenna labels and values being added twice.
            if (this.GetType() == typeof(NBIoTTxAntennaViewModel))     // Only run code if this object is exactly of this type
            {
                // Sets the title, adds the section label and the touch setting text, then includes
                // the antenna values by name.
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the one shot view.
        /// </summary>
        protected void Initialize()
        {
            // Always call the base class initialize first
            base.Initialize();

            // Use the Locale and apply to the header name.
            this.Name.GetFunction = () => SoftpanelResources.Methods.NBIoTTxAntennaTitle();

            // Like the title, this label uses LabelFunc, so its text is looked up each time it is
            // shown.
            var label1 = new LocalLabel("AntennaSettings") { LabelFunc = () => SoftpanelResources.Methods.AntennaSettings() };
            this.AddValue(label1);

            // Unlike the label above, this Value is read from the resources once, when the page is
            // built, so it does not follow a later change of locale.
            var syncInfo = new LocalStringValue("TouchSetting") { Value = SoftpanelResources.Methods.TouchSetting() };
            // It is added as a string value under the name "TouchSetting". A view that binds to
            // that name depends on the name staying the same.
            this.AddValue(syncInfo);

            // Include model values
            ValueUtils.IncludeValuesByName(this, this.ViewData, 
                                                               "DemodNBIoTNumNrsPorts", "DemodNBIoTAntennaPort", "NBIoTAntennaAutoLocal",
                                                               "DemodNBIoTSyncSigAntennaPort",
                                                               "DemodNBIoTAntDetThresh", "InactiveAntPathInclude");
        }
    }
}
