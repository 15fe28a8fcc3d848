/*
 * Configures the tabs of the VMA ACP measurement setup dialog. Unlike the variants that drop "Meas
 * Standard" and insert Radio, it adds no tabs. It only assigns the Settings, Meas Standard,
 * Reference and Advanced entries, with the standard entry backed by the VMA panel. The constructor
 * runs Initialize only for this exact type, then names the dialog.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    class VmaAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Displays the Measurement Setup dialog
        /// </summary>
        public VmaAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(VmaAcpMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;

        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel); // Settings
            TabList["Meas Standard"] = typeof(VmaMeasStdPanelViewModel); // Meas Standard
            TabList["Reference"] = typeof(AcpReferencePanelViewModel); // Reference level
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);  // Advanced
        }

    }
}
