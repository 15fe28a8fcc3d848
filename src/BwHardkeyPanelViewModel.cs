using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Bandwidth hardkey panel: one Settings tab showing the values of the bandwidth view data.
    /// </summary>
    public class BwHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public BwHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(BwHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        new protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.BW;
            AddBwViewModel();
        }

        /// <summary>
        /// Adds the Settings tab; a subclass overrides this to show another set of values.
        /// </summary>
        protected virtual void AddBwViewModel()
        {
            var settingsVM = new StdSettingsPanelViewModel<BwPanelView>(ViewData, this, ViewLocator.CreateChild("Settings", 0), ServiceContext);
            settingsVM.Name.GetFunction = SoftpanelResources.Methods.Settings;
            AddChild(settingsVM, true);
        }
    }
}
