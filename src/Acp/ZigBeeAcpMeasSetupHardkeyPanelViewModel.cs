/*
 * Configures the tabs of the ZigBee ACP measurement setup dialog. It adds or removes no tabs. It
 * assigns Settings, Reference and Advanced to the ACP panels and backs "Meas Standard" with the
 * ZigBee standard panel. The constructor runs Initialize only for this exact type and then names
 * the dialog.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    class ZigBeeAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Displays the Measurement Setup dialog
        /// </summary>
        public ZigBeeAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(ZigBeeAcpMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;

        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel); // Settings
            TabList["Meas Standard"] = typeof(ZigBeeMeasStandardPanelViewModel); // Meas Standard
            TabList["Reference"] = typeof(AcpReferencePanelViewModel); // Reference level
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);  // Advanced
        }

    }
}
