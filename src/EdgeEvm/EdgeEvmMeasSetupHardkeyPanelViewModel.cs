/*
 * Sets up the EDGE EVM Meas Setup hardkey panel. It names the panel and builds an ordered table of
 * seven tabs, each mapping a key to a tab view-model type and a label. Six tabs reuse GSM tab view
 * models, and Limits uses an EDGE EVM one. The carrier setup tab is removed when the EDGE EVM
 * license check fails.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

using Agilent.SA.Measurements;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Application.ResourceCatalog;

using Xsa.Presentation.Common.HkPanel.Setup;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.EdgeEvm
{
    /// <summary>
    /// View Model for the Meas Setup hardkey panel
    /// </summary>
    internal class EdgeEvmMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public EdgeEvmMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // This is the same exact-type check as in other panels, so a subclass can decide when
            // Initialize runs.
            if (typeof(EdgeEvmMeasSetupHardkeyPanelViewModel) == GetType())
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initialize and Start to watch
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // OrderedDictionary keeps insertion order, so the tabs stay in the order they are
            // added below, from Settings first to Limits last.
            OrderedDictionary tabList = new OrderedDictionary();

            tabList.Add("Settings", new HardkeyPanelTabInfo(typeof(GsmSettingsTabViewModel), SoftpanelResources.Methods.Settings));
            tabList.Add("Radio", new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel), SoftpanelResources.Methods.Radio));
            tabList.Add("CarrierSetupTab", new HardkeyPanelTabInfo(typeof(GsmCarrierSetupTabViewModel), SoftpanelResources.Methods.CarrierSetup2));
            tabList.Add("MeasTime", new HardkeyPanelTabInfo(typeof(GsmMeasTimeTabViewModel), SoftpanelResources.Methods.MeasTime));
            tabList.Add("BurstSyncTab", new HardkeyPanelTabInfo(typeof(GsmBurstSyncTabViewModel), SoftpanelResources.Methods.BurstSyncWithSlash));
            tabList.Add("ModScheme", new HardkeyPanelTabInfo(typeof(GsmModSchemeTabViewModel), SoftpanelResources.Methods.ModulationScheme));
            tabList.Add("Limits", new HardkeyPanelTabInfo(typeof(EdgeEvmLimitsTabViewModel), SoftpanelResources.Methods.Limits));

            // TabList is assigned before the license check, so the removal below acts on the
            // published list.
            TabList = tabList;

            if (!GsmCommonUtilities.IsLicensed(GSMType.EDGEEVM))
            {
                // The removal matches by key, so this string must equal the key added for the
                // carrier setup tab above. The other six tabs keep their relative order.
                TabList.Remove("CarrierSetupTab");
            }
        }
    }
}
