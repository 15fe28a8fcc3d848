using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Implements the view model for the LTE downlink, LTE FDD / LTE TDD RB mapping, view 1 inBand Parameters.
    /// </summary>
    [View(typeof(NBIoTDlInBandView))]
    public class NBIoTDlInBandViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTDlInBandViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTDlInBandViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Initialize runs only for this exact type, so a derived page does not add the EUTRA
            // label twice or include its values a second time.
            if (this.GetType() == typeof(NBIoTDlInBandViewModel))     // Only run code if this object is exactly of this type
            {
                // Adds the EUTRA parameters label first, then includes the in-band values by name,
                // then sets the localized title.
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

            // The label text is read through LabelFunc at display time rather than stored once, so
            // it follows a change of locale.
            var l1 = new LocalLabel("EutraParameters") { LabelFunc = () => SoftpanelResources.Methods.EutraParameters() };
            // The label is added before the included values; this page does not show whether the
            // view lays out values in the order they are added.
            this.AddValue(l1);

            // Direct include
            ValueUtils.IncludeValuesByName(this, this.ViewData, "ModeOfOperationsArray", "DemodNBIoT_Eutra_ControlRegionSize", 
                                                                "DemodNBIoT_RBOffsetInCC", "DemodNBIoT_ReferenceCC", 
                                                                "DemodNBIoT_CarrierFreqOffset_AutoCalc");
            // Localized the title name
            this.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.InBandParameters();

        }
    }
}
