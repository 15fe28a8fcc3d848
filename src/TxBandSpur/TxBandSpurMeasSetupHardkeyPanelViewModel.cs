using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.HkPanel.Setup;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.TxBandSpur
{
    /// <summary>
    /// Meas setup panel of the transmit-band spur measurement: the settings tab shows the
    /// measurement's own values (averaging, measurement type, custom band edges and limit) next to
    /// the shared GSM settings, followed by the GSM radio and carrier setup tabs.
    /// </summary>
    internal class TxBandSpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public TxBandSpurMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so subclasses can initialize after their
            // own constructor logic.
            if (GetType() == typeof(TxBandSpurMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // OrderedDictionary keeps insertion order, which is the order the tabs appear in. The
            // tabs follow the setup groups merged into TxBandSpurMeasSetupViewData.
            var tabList = new OrderedDictionary();
            tabList.Add("Settings", new HardkeyPanelTabInfo(typeof(GsmSettingsTabViewModel), SoftpanelResources.Methods.Settings));
            tabList.Add("Radio", new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel), SoftpanelResources.Methods.Radio));
            tabList.Add("CarrierSetupTab", new HardkeyPanelTabInfo(typeof(GsmCarrierSetupTabViewModel), SoftpanelResources.Methods.CarrierSetup2));
            TabList = tabList;
        }
    }
}
