/*
 * Sets up the Meas Setup panel for the VMA monitor spectrum measurement. The constructor runs
 * Initialize only for the exact type, and Initialize names the panel. ConfigureTabs removes
 * Global, Reference and Meas Standard from the defaults, uses the monitor spectrum Settings panel
 * and installs a titled Advanced panel.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class VmaMonitorSpecMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public VmaMonitorSpecMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(VmaMonitorSpecMeasSetupHardkeyPanelViewModel))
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
            // Reference is dropped here as well, which the Dv, ISDB-T and WiMAX OFDMA panels keep.
            TabList.Remove("Reference");
            TabList.Remove("Meas Standard");

            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
        #endregion
	}
}
