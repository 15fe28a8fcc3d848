using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Provides the view model for the Settings panel.
    /// </summary>
    [View(typeof(InBandEmissionsSettingsPanelView))]
    public class InBandEmissionsSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InBandEmissionsSettingsPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="parent">The parent V-M of this one.</param>
        /// <param name="viewLocator"></param>
        /// <param name="serviceContext"></param>
        public InBandEmissionsSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type. A subclass is expected to call it from its
            // own constructor.
            if (this.GetType() == typeof(InBandEmissionsSettingsPanelViewModel))
            {
                this.Initialize();
            }
            this.Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;
            ValueUtils.AddValuesByName(this, this.ViewData);
        }        
    }
}
