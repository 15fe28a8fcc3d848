using System.Windows;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Measurements;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Provides the view model for the Limits panel.
    /// </summary>
    [View(typeof(InBandEmissionsLimitsPanelView))]
    public class InBandEmissionsLimitsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InBandEmissionsLimitsPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="parent">The parent V-M of this one.</param>
        /// <param name="viewLocator"></param>
        /// <param name="serviceContext"></param>
        public InBandEmissionsLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can run its own
            // initialization once its constructor has finished.
            if (this.GetType() == typeof(InBandEmissionsLimitsPanelViewModel))
            {
                this.Initialize();
            }
            // Name and values are set after Initialize, whichever type is built.
            this.Name.GetFunction = SoftpanelResources.Methods.Limits;
            ValueUtils.AddValuesByName(this, this.ViewData);
        }

        /// <summary>
        /// The near-limit group is shown only when the view data supplies a "NearLimitsLabel"
        /// value.
        /// </summary>
        public Visibility NearLimitGroupVisibility
        {
            get
            {
                if (this.Values["NearLimitsLabel"] != null)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
    }
}
