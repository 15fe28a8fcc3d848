using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using MeasCore;
using Xsa.Presentation.LTEA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// SEM softkey and hardkey menu view model class.
    /// </summary>
    internal class LTEASemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="viewData">Parameter view data model.</param>
        /// <param name="parent">View parent.</param>
        /// <param name="serviceContext">service context</param>
        public LTEASemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only an instance of exactly this type initializes here; derived types skip this
            // call.
            if (this.GetType() == typeof(LTEASemMeasSetupHardkeyPanelViewModel))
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
            TabList["Settings"] = typeof(SemSettingsPanelViewModel);
            // Carrier must be inserted before Radio and Component Carriers, because their
            // positions 3 and 4 count it.
            TabList.Insert(1, "Carrier", typeof(SemCarrierPanelViewModel));
            TabList["Reference"] = typeof(SemReferencePanelViewModel);
            // Moving this insert before the Carrier insert would shift Radio and Component
            // Carriers by one.
            TabList.Insert(3, "Radio", typeof(LteRadioViewModel));
            TabList.Insert(4, "Component Carriers", typeof(LteCcViewModel));
            // The Meas Standard entry is replaced by key with the LTE panel.
            TabList["Meas Standard"] = typeof(LteMeasStandardViewModel);
        }
    }
}
