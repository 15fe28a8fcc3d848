/*
 * Configures the measurement setup hardkey panel for WLAN EVM. Initialize sets the title, and
 * ConfigureTabs maps each tab key to the view model type for that tab. An OrderedDictionary keeps
 * insertion order, so the tab order follows the order of the Add calls.
 */
using System.Collections.Specialized;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    public class EvmMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public EvmMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EvmMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Replaces TabList with nine entries, Settings first and Advanced last. Keys must be
        /// unique, because OrderedDictionary.Add throws ArgumentException on a duplicate key.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            var configuredTabs = new OrderedDictionary();
            configuredTabs.Add("Settings", typeof(EvmSettingsPanelViewModel));
            configuredTabs.Add("Meas Standard", typeof(WLANMeasStandardPanelViewModel));
            configuredTabs.Add("Time", typeof(EvmTimePanelViewModel));
            configuredTabs.Add("Sync", typeof(EvmSyncPanelViewModel));
            configuredTabs.Add("DemodSetupTab", typeof(EvmDemodSetupPanelViewModel));
            configuredTabs.Add("IqCompensationTab", typeof(EvmCompensationPanelViewModel));
            configuredTabs.Add("RuAllocationTab", typeof(EvmRuAllocationPanelViewModel));
            configuredTabs.Add("Limits", typeof(EvmLimitsPanelViewModel));
            configuredTabs.Add("Advanced", typeof(EvmAdvancedPanelViewModel));

            // Each entry value is a Type rather than an instance.
            TabList = configuredTabs;
        }
    }
}
