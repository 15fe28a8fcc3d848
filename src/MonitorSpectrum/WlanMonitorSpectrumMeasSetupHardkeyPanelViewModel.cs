/*
 * Sets up the WLAN monitor spectrum Meas Setup panel. The constructor runs Initialize only for the
 * exact type, and Initialize names the panel. ConfigureTabs removes Global and Reference from the
 * defaults, swaps Settings to the monitor spectrum panel, keeps Meas Standard pointed at the WLAN
 * panel and installs a titled Advanced panel.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class WlanMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public WlanMonitorSpectrumMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(WlanMonitorSpectrumMeasSetupHardkeyPanelViewModel))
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
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            TabList.Remove("Global");
            TabList.Remove("Reference");

            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);
            // Unlike most monitor spectrum panels, Meas Standard is kept and pointed at the WLAN
            // standard panel rather than removed.
            TabList["Meas Standard"] = typeof(WLANMeasStandardPanelViewModel);
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
        #endregion
	}
}
