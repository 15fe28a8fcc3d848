using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using MeasCore;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// SEM softkey and hardkey menu view model class.
    /// </summary>
    internal class WcdmaSemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="viewData">Parameter view data model.</param>
        /// <param name="parent">View parent.</param>
        /// <param name="serviceContext">service context</param>
        public WcdmaSemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only an instance of exactly this type initializes here; derived types skip this
            // call.
            if (this.GetType() == typeof(WcdmaSemMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Local initialization method.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // Overwriting this.Name defined in the base class intentionally
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Additional method to perform configuration for the tabs in the SEM hard keys.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();
            // Removed before the inserts, so positions 1 and 2 count from the reduced list.
            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(SemSettingsPanelViewModel);
            // The tab info carries its own Radio label. Carrier goes at position 2, right after
            // Radio.
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));
            TabList.Insert(2, "Carrier", typeof(SemCarrierPanelViewModel));
            TabList["Reference"] = typeof(SemReferencePanelViewModel);
        }
    }
}
