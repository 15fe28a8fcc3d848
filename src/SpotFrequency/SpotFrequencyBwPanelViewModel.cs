using Agilent.SA.Vsa;
namespace Xsa.Presentation.SpotFrequency {
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Keysight.SA.Data;
    using Agilent.SA.InstInterfaces;
    

    /// <summary>
    /// Provides the view model for bandwidth settings tab in the left pane.
    /// </summary>
    [View(typeof(SpotFrequencyBwPanelView))]
    internal class SpotFrequencyBwPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewData">The ViewData required by this ViewModel.</param>
        /// <param name="parent">The parent of this ViewModel</param>
        /// <param name="viewLocator">The locator from which this ViewModel derived.</param>
        /// <param name="serviceContext">Provides access to services supplied by the framework.</param>
        public SpotFrequencyBwPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this is the exact runtime type, but the title and values
            // are set for every type.
            if (this.GetType() == typeof(SpotFrequencyBwPanelViewModel))
            {
                Initialize();
            }
            Name.GetFunction = SoftpanelResources.Methods.Settings;
            // Values are taken by name from the bandwidth view data and stay empty when that view
            // data added none.
            ValueUtils.AddValuesByName(this, viewData);            
        }
    }
}
