/*
 * Builds the Meas Setup hardkey panel for the CEVM measurement: the constructor initializes the
 * base panel and names it from the MeasSetup resource, and ConfigureTabs assembles the shared MSR
 * tabs plus a Global tab.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MsrCevm
{
    /// <summary>
    /// CEVM meas setup hardkey panel view model
    /// </summary>
    sealed class MsrCevmMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MsrCevmMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext):
            base(viewData, parent, locator, serviceContext)
        {
            this.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// configure tabs
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            this.TabList = new OrderedDictionary();
            // OrderedDictionary keeps insertion order, so Global lands after the common tabs; if
            // the common set already holds that key, the entry keeps its place and only gets the
            // new panel type.
            MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs(this.TabList, false);
            this.TabList[KeyNames.Global] = typeof(GlobalPanelViewModel);
        }
    }
}
