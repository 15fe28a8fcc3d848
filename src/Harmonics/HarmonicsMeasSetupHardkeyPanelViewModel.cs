namespace Xsa.Presentation.Harmonics
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Vsa;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Meas Setup hardkey panel of the harmonics measurement: the Settings and Global tabs of the
    /// meas setup view data, and the Range Table tab, which is built on the whole harmonics view
    /// data because its values and table live there.
    /// </summary>
    internal class HarmonicsMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        private readonly HarmonicsViewData _harmonicsViewData;

        public HarmonicsMeasSetupHardkeyPanelViewModel(HarmonicsViewData viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base((IViewDataEx)viewData.MeasSetup, parent, viewLocator, serviceContext)
        {
            _harmonicsViewData = viewData;
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(HarmonicsMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
            AddTabViewModel(typeof(RangeTableSettingsPanelViewModel), "RangeTable", _harmonicsViewData, SoftpanelResources.Methods.RangeTable);
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();
            TabList["Settings"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasSetupSettingsPanelView>), SoftpanelResources.Methods.SettingsTitle);
            // The meas setup view data holds only the Settings and Global children.
            TabList.Remove("Reference");
            TabList.Remove("Meas Standard");
            TabList.Remove("Advanced");
        }
    }
}
