/*
 * Measurement setup hardkey panel for the generic monitor spectrum measurement. Unlike the
 * per-standard variants, it does not edit the default tab list; it builds a new list with exactly
 * two tabs, Settings then Advanced.
 */
using System.Collections.Specialized;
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
    public class MonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public MonitorSpectrumMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for a direct instance, so derived panels are not initialized
            // twice.
            if (GetType() == typeof(MonitorSpectrumMeasSetupHardkeyPanelViewModel))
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
            // The insertion order of this OrderedDictionary is the tab order. Settings maps to a
            // panel type, and Advanced maps to a type plus a title function.
            var tabList = new OrderedDictionary
            {
                { "Settings", typeof(MonitorSpectrumSettingsPanelViewModel) },
                {
                    "Advanced",
                    new HardkeyPanelTabInfo(
                        typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>),
                        SoftpanelResources.Methods.AdvancedTitle)
                },
            };

            TabList = tabList;
        }
    }
}
