using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.Setup
{
    /// <summary>
    /// Setup tab showing GSM settings values taken by name from the view data.
    /// </summary>
    [View(typeof(GsmSettingsTabView))]
    internal class GsmSettingsTabViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GsmSettingsTabViewModel"/> class.
        /// </summary>
        /// <param name="viewData">Model for the viewModel.</param>
        /// <param name="parent">Parent viewModel.</param>
        /// <param name="viewLocator">The ViewLocator.</param>
        /// <param name="serviceContext">The ServiceContext.</param>
        public GsmSettingsTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type so a subclass can construct fully before
            // initialising itself.
            if (this.GetType() == typeof(GsmSettingsTabViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// This function binds the data from the viewmodel to the viewmodel's children. Under normal
        /// circumstances this function should not be overridden, and Bind and BindValues should be
        /// used.
        /// </summary>
        protected void Initialize()
        {
            // Base setup must precede AddValuesByName, which fills Values from ViewData.
            base.Initialize();
            this.AddValuesByName(this.ViewData);
        }
    }
}
