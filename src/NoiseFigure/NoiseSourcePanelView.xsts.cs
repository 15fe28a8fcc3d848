using Agilent.SA.Vsa;
namespace Xsa.Presentation.NoiseFigure
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.NoiseFigure;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// NoiseSource data viewmodel.
    /// </summary>
    [View(typeof(NoiseSourcePanelView))]
    internal class NoiseSourcePanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoiseSourcePanelViewModel" /> class.
        /// </summary>
        /// <param name="viewData">viewData.</param>
        /// <param name="parent">parent.</param>
        /// <param name="viewLocator">viewLocator.</param>
        /// <param name="serviceContext">serviceContext.</param>
        public NoiseSourcePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Guard so that derived panels can run their own Initialize without duplicating this
            // one.
            if (this.GetType() == typeof(NoiseSourcePanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initialize method.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // Every value in the noise source view data is shown on the panel by name.
            ValueUtils.AddValuesByName(this, this.ViewData);

            this.Name.GetFunction = SoftpanelResources.Methods.NoiseSource;
        }
    }
}
