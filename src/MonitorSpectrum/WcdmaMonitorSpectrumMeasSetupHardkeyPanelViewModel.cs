/*
 * Builds the measurement setup hardkey panel for the WCDMA monitor spectrum variant. Like its
 * sibling panels it starts from the default tabs, removes Meas Standard and sets Settings and
 * Advanced. It also inserts a Radio tab backed by the WCDMA standard panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.LteAdvCommon;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class WcdmaMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public WcdmaMonitorSpectrumMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type, so subclasses run their
            // own initialization.
            if (GetType() == typeof(WcdmaMonitorSpectrumMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = () => SoftpanelResources.Methods.MeasSetup();
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // Meas Standard is removed before Radio is inserted, so the index used below counts
            // only the remaining tabs plus the Settings assignment.
            TabList.Remove("Meas Standard");

            // Settings
            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);

            //Radio
            var typeAndTitle = new HardkeyPanelTabInfo(
                                    typeof(WcdmaMeasStandardPanelViewModel),
                                    SoftpanelResources.Methods.Radio);
            // Radio is placed at index 1, second in the tab order, and is inserted before Advanced
            // is assigned by key.
            TabList.Insert(1, "Radio", typeAndTitle);
            // Advanced
            TabList["Advanced"] = new HardkeyPanelTabInfo(
                                                    typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>),
                                                    SoftpanelResources.Methods.AdvancedTitle);
        }
    }
}
