using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// A specialized measurement setup view that contains ACPR-specific settings panels.
    /// </summary>
    public class AcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Displays the Measurement Setup dialog
        /// </summary>
        public AcpMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(AcpMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes the view by setting name
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            //set custom name
            Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

        /// <summary>
        /// Tabs not reassigned here keep their entries from the default list, and only Settings,
        /// Reference and Advanced are given ACP-specific panels.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();
            TabList["Settings"] = typeof(AcpSettingsPanelViewModel); // Settings
            TabList["Reference"] = typeof(AcpReferencePanelViewModel); // Reference level
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);  // Advanced
        }
    }
}
