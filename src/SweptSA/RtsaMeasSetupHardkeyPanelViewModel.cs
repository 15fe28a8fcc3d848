/*
 * Builds the Meas Setup hardkey menu for the real-time SA measurement from Settings, optional
 * Limits, Advanced and Global child panels. Unlike the swept menu, Initialize runs regardless of
 * the runtime type. The Settings and Limits panels are also exposed through properties.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    public class RtsaMeasSetupHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        private SettingsPanelViewModelEx _limitVM;
        private SettingsPanelViewModelEx _settingsVM;

        /// <summary>
        /// LimitVW is null when the view data is not RtsaMeasSetupViewData or has no LimitViewData
        /// child.
        /// </summary>
        public SettingsPanelViewModelEx LimitVW { get { return _limitVM; } }
        public SettingsPanelViewModelEx SettingsVM { get { return _settingsVM; } }

        public RtsaMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
            // Any other view data type leaves a titled menu with no children, and both exposed
            // panels stay null.
            RtsaMeasSetupViewData measData = viewData as RtsaMeasSetupViewData;
            if (measData == null)
            {
                return;
            }

            AddChild(_settingsVM = new MeasSetupPanelViewModel(measData, this, ViewLocator.CreateChild("Settings"), ServiceContext));
            LimitViewData limitViewData = measData.GetChild("Limits") as LimitViewData;
            if (limitViewData != null)
            {
                AddChild(_limitVM = new LimitsPanelViewModel(limitViewData, this, ViewLocator.CreateChild("Limits"), ServiceContext));
            }
            AddChild(new AdvancedPanelViewModel(measData.GetChild("Advanced"), this, ViewLocator.CreateChild("Advanced"), ServiceContext));
            AddChild(new GlobalPanelViewModel(measData.GetChild("Global"), this, ViewLocator.CreateChild("Global"), ServiceContext));
        }

        protected void Initialize()
        {
            base.Initialize();
        }
    }
}
