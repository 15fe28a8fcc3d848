using Agilent.SA.Vsa;
namespace Xsa.Presentation.SpotFrequency {
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.SpotFrequency;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.InstInterfaces;

    
    /// <summary>
    /// The hard-key ViewModel that has a specific name and LeftPanels when
    /// a specific view panel is displayed (Spotted Frequency).  
    /// </summary>
    internal class SpotFrequencyBwHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewData">The ViewData that gives this ViewModel access to the
        /// underlying model (IVRT).</param>
        /// <param name="parent">The parent of this ViewModel.</param>
        /// <param name="viewLocator">The locator from which this ViewModel derived.</param>
        /// <param name="serviceContext">Provides access to services supplied by the framework.</param>
        public SpotFrequencyBwHardkeyPanelViewModel(IViewDataEx viewData,
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this is the exact runtime type, but the Settings child is
            // added for every type.
            if (this.GetType() == typeof(SpotFrequencyBwHardkeyPanelViewModel))
            {
                Initialize();
            }
            // The Settings panel is added as a bare, editable child with its own child locator.
            AddChild(new SpotFrequencyBwPanelViewModel(viewData, this, viewLocator.CreateChild("Settings"), ServiceContext), addBare: true, isReadOnly: false);
        }

        /// <summary>
        /// The base panel is set up first, then the panel gets the BW title.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.BW;
        }
    }
}
