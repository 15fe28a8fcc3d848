/*
 * Sets up the MSR monitor spectrum Meas Setup panel from an empty tab list instead of the
 * defaults. The constructor runs Initialize only for the exact type, and Initialize names the
 * panel. ConfigureTabs then fills in Settings, the common MSR tabs from a shared utility, Advanced
 * and Global.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
	internal class MsrMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
		#region Construction
        public MsrMonitorSpectrumMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(MsrMonitorSpectrumMeasSetupHardkeyPanelViewModel))
				Initialize();
        }
        #endregion Construction
        
        #region Initialization
        protected void Initialize()
        {
            base.Initialize();

            // Meas Setup
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }
        #endregion Initialization

        #region Base Class Overrides
        // Configure the tabs in the panel.
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // OrderedDictionary keeps insertion order, and keyed assignment appends a new key. The
            // tabs therefore run Settings, the common tabs, Advanced, then Global, unless the
            // utility already added one of the later keys, which then keeps its earlier place.
            TabList = new OrderedDictionary();

            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);

            MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs(TabList, false);

            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
            TabList["Global"] = typeof(GlobalPanelViewModel);
        }
        #endregion Base Class Overrides
    }
}
