using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;


    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Implements the view model for the NBIoT downlink RB mapping, view for other control channel parameters.
    /// </summary>
    [View(typeof(NBIoTOtherCtrlChView))]
    public class NBIoTOtherCtrlChViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NBIoTOtherCtrlChViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Data required to populate this view.</param>
        /// <param name="parent">Parent to this view.</param>
        /// <param name="viewLocator">Locator to help with UI automation.</param>
        /// <param name="serviceContext">The service context.</param>
        public NBIoTOtherCtrlChViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)        // Pass formal params to the base class
        {
            // Restricts setup to this exact type so that a subclass can control when the labels
            // and values are added. Running it twice would add duplicate labels with the same
            // names.
            if (this.GetType() == typeof(NBIoTOtherCtrlChViewModel))     // Only run code if this object is exactly of this type
            {
                // Adds two section labels, includes the half subcarrier shift and the three
                // configuration tables, then sets the localized title.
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

            // Add additional values
            var l1 = new LocalLabel("SubframeChannelType") { LabelFunc = () => SoftpanelResources.Methods.SubframeChannelType() };
            // This label heads the two subframe channel type configuration tables that are
            // included below.
            this.AddValue(l1);
            // This label heads the control channel configuration table. Each label is looked up by
            // its string name, so renaming it means changing the view that binds to it as well.
            var l2 = new LocalLabel("ControlChannelsInclude") { LabelFunc = () => SoftpanelResources.Methods.ControlChannelsInclude() };
            // The labels are added before IncludeValuesByName runs. This page does not show
            // whether their order matters to the view.
            this.AddValue(l2);

            // Direct include
            ValueUtils.IncludeValuesByName(this, this.ViewData, "DemodNBIoTHalfSubCarrierShift", "SubframeChannelTypeConfigTable1", 
                                                                "SubframeChannelTypeConfigTable2", "ControlChannelsConfigTable");
            // Localized the title name
            this.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.OtherParameters();

        }
    }
}
