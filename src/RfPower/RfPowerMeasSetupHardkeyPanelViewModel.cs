/*
 * Sets up the RF Power measurement's setup hardkey panel: it names the panel and lays out three
 * tabs (settings, power meter, power sensor), each pairing a panel view-model type with its label
 * function.
 */
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.RfPower
{
    public class RfPowerMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public RfPowerMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived type must call it itself
            // once its own state is ready.
            if (this.GetType() == typeof(RfPowerMeasSetupHardkeyPanelViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        { 
            // OrderedDictionary keeps insertion order, so tabs appear in the order added; a
            // repeated key makes Add throw.
            var tabs = new OrderedDictionary();
            tabs.Add("Settings", new HardkeyPanelTabInfo(typeof(MeasSetupSettingsPanelViewModel), SoftpanelResources.Methods.Settings));
            tabs.Add("PowerMeterTab", 
                new HardkeyPanelTabInfo(typeof(PowerMeterPanelViewModel), SoftpanelResources.Methods.PowerMeter));
            tabs.Add("PowerSensorTab", 
                new HardkeyPanelTabInfo(typeof(PowerSensorPanelViewModel), SoftpanelResources.Methods.PowerSensor));
            TabList = tabs;
        }
    }
}
