using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.Setup
{
    /// <summary>
    /// Setup tab showing GSM measurement time values taken by name from the view data.
    /// </summary>
    [View(typeof(GsmMeasTimeTabView))]
    internal class GsmMeasTimeTabViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GsmMeasTimeTabViewModel"/> class.
        /// </summary>
        /// <param name="viewData">Model for the viewModel.</param>
        /// <param name="parent">Parent viewModel.</param>
        /// <param name="viewLocator">The ViewLocator.</param>
        /// <param name="serviceContext">The ServiceContext.</param>
        public GsmMeasTimeTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type so a subclass can construct fully before
            // initialising itself.
            if (this.GetType() == typeof(GsmMeasTimeTabViewModel))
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
