/*
 * Sets up the Meas Setup panel for the Bluetooth monitor spectrum measurement. The constructor
 * runs the Initialize chain once for the exact type, and that chain names the panel. ConfigureTabs
 * trims the default tab list, swaps in the monitor spectrum Settings panel and adds a Bluetooth
 * Radio tab.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class BluetoothMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        /// <summary>
        /// Initialize is not virtual, so this exact-type check means a subclass's constructor runs
        /// its own Initialize, which reaches this one through base.Initialize only once.
        /// </summary>
        public BluetoothMonitorSpectrumMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(BluetoothMonitorSpectrumMeasSetupHardkeyPanelViewModel))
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
            TabList.Remove("Meas Standard");

            // Advanced stays only when the view data holds both keys. If just one of them is
            // present, or neither, the tab is dropped.
            if (!viewData.Data.Contains("Freq Conversion Type") || !viewData.Data.Contains("Phase Noise Opt"))
                TabList.Remove("Advanced");

            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);
            // Index 1 makes Radio the second tab, after whatever the default list has first.
            TabList.Insert(1, "Radio", typeof(BluetoothMeasStandardPanelViewModel));
        }
        #endregion
	}
}
