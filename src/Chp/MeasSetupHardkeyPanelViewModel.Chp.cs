using System.Collections.Specialized;

using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    /// <summary>
    /// Measurement setup panel for channel power: Settings, Meas Method, Limits and Advanced tabs.
    /// </summary>
    internal class ChpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public ChpMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ChpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Insert positions count from the default list, so MeasMethod lands right after the first
        /// tab and Limits after it.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Call base class function to get the default tabs.
            TabList = GetDefaultTabList();

            // Settings panel used for Channel power
            TabList["Settings"] = typeof(ChpSettingsPanelViewModel);

            // Add Meas Method tab
            TabList.Insert(1, "MeasMethod", typeof(ChpMeasMethodPanelViewModel));

            // Add Limits panel.
            TabList.Insert(2, "Limits", typeof(ChpLimitsPanelViewModel));

            // Advanced panel
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<ChpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }

    /// <summary>
    /// Channel power measurment setup hard key panel view model for WCDMA.
    /// </summary>
    internal class WcdmaChpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public WcdmaChpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(WcdmaChpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Add tabs necessary for channel power measurement.
        /// </summary>
        /// <param name="viewData">Meas setup view data.</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Call base class function to get the default tabs.
            TabList = GetDefaultTabList();
            // Remove Meas Standard
            TabList.Remove("Meas Standard");

            // Settings panel used for Channel power
            TabList["Settings"] = typeof(ChpSettingsPanelViewModel);

            // Add Meas Standard tab
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            // Add Meas Method panel.
            TabList.Insert(2, "MeasMethod", typeof(ChpMeasMethodPanelViewModel));

            // Add Limits panel.
            TabList.Insert(3, "Limits", typeof(ChpLimitsPanelViewModel));

            // Advanced panel
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<ChpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }

    /// <summary>
    /// Channel power measurment setup hard key panel view model for LTE / LTE-A.
    /// </summary>
    internal class LteChpMeasSetupHkPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public LteChpMeasSetupHkPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LteChpMeasSetupHkPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Add tabs necessary for channel power measurement.
        /// </summary>
        /// <param name="viewData">Meas setup view data.</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Call base class function to get the default tabs.
            TabList = GetDefaultTabList();

            // Settings panel used for Channel power
            TabList["Settings"] = typeof(ChpSettingsPanelViewModel);

            // Insert tabs for LTE Channel power
            TabList.Insert(2, "Radio", typeof(Presentation.LTEA.LteRadioViewModel));
            TabList.Insert(3, "Component Carriers", typeof(Presentation.LTEA.LteCcViewModel));
            TabList["Meas Standard"] = typeof(Presentation.LTEA.LteMeasStandardViewModel);

            // Advanced panel
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<ChpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }

    /// <summary>
    /// Chp measurment setup hard key panel view model for WLAN.
    /// </summary>
    internal class WLANChpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public WLANChpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(WLANChpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Add tabs necessary for channel power measurement.
        /// </summary>
        /// <param name="viewData">Meas setup view data.</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Call base class function to get the default tabs.
            TabList = GetDefaultTabList();
        }

        /// <summary>
        /// Add tabs necessary for channel power measurement.
        /// </summary>
        /// <returns>Tab list.</returns>
        protected override OrderedDictionary GetDefaultTabList()
        {
            // An insertion-ordered dictionary, so tab order follows the order of these Add calls.
            var tabs = new OrderedDictionary();
            tabs.Add("Settings", typeof(ChpSettingsPanelViewModel));
            tabs.Add("Meas Standard", typeof(WLANMeasStandardPanelViewModel));
            tabs.Add("Meas Method", typeof(ChpMeasMethodPanelViewModel));
            tabs.Add("Limit", typeof(ChpLimitsPanelViewModel));
            tabs.Add("Advanced", typeof(StdSettingsPanelViewModel<ChpAdvancedPanelView>));

            return tabs;
        }
    }
}
