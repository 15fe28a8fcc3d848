/*
 * Sets up the measurement setup hardkey panel for this monitor spectrum variant. Construction
 * initializes the base panel and sets the MeasSetup title. ConfigureTabs rewrites the default tab
 * list so it lacks Meas Standard and shows monitor spectrum Settings and Advanced tabs.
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
    internal class DcatvMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public DcatvMonitorSpectrumMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is called only when the runtime type is exactly this class, which leaves
            // subclasses free to call their own Initialize after construction.
            if (GetType() == typeof(DcatvMonitorSpectrumMeasSetupHardkeyPanelViewModel))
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

            // The Meas Standard tab is removed before the keyed assignments. Settings takes a
            // view-model type directly; Advanced wraps its type together with its title function.
            TabList.Remove("Meas Standard");

            // Settings
            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);

            // Advanced
            TabList["Advanced"] = new HardkeyPanelTabInfo(
                                                    typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>),
                                                    SoftpanelResources.Methods.AdvancedTitle);
        }
    }
}
