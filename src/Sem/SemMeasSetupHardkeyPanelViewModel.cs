using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// SEM softkey and hardkey menu view model class.
    /// </summary>
    public class SemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="viewData">Parameter view data model.</param>
        /// <param name="parent">View parent.</param>
        /// <param name="serviceContext">service context</param>
        public SemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only an instance of exactly this type initializes here; derived types skip this
            // call.
            if (this.GetType() == typeof(SemMeasSetupHardkeyPanelViewModel))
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
        /// Add the needed tabs to the tab list.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Starts from the default tabs and swaps in the SEM panels by key.
            TabList = GetDefaultTabList();
            TabList["Settings"] = typeof(SemSettingsPanelViewModel);
            // Inserted at position 1, directly after the first default tab.
            TabList.Insert(1, "Carrier", typeof(SemCarrierPanelViewModel));
            TabList["Reference"] = typeof(SemReferencePanelViewModel);
        }
    }
}
