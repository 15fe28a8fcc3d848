/*
 * Configures the meas-setup hardkey panel for the Cevm measurement. It sets the panel name to the
 * MeasSetup resource and replaces the tab list with five tabs. ConfigureTabs fills an
 * OrderedDictionary, so the tabs keep the order Settings, Radio, Component Carriers, Meas
 * Standard, Global. Each tab is mapped to the view model type behind it.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.LteAdvCevm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.LTEA;

    internal class CevmMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Initializes an instance of the HardkeyPanelViewModel class
        /// </summary>
        /// <param name="viewData">View Data</param>
        /// <param name="parent">Parent</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">Service context for dependency injection services.</param>
        public CevmMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived class can call it once its
            // own construction is done.
            if (GetType() == typeof(CevmMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Common initialization
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // Set after base.Initialize, so this label replaces any the base assigned.
            Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            var tabList = new System.Collections.Specialized.OrderedDictionary();
            tabList.Add("Settings", typeof(CevmSettingPanelViewModel));
            tabList.Add("Radio", typeof(LteRadioViewModel));
            tabList.Add("Component Carriers", typeof(LteCcViewModel));
            tabList.Add("Meas Standard", typeof(LteMeasStandardViewModel));
            tabList.Add("Global", typeof(GlobalPanelViewModel));
            TabList = tabList;
        }
    }
}
