using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Ccdf Wlan MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal class WlanCcdfMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for WlanCcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="vdata">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public WlanCcdfMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext) {
            // Initialize runs only for the exact type, so a subclass does not initialize twice.
            if (this.GetType() == typeof(WlanCcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// override ConfigureTabs: config tabs for Wlan Ccdf Measurement
        /// </summary>
        /// <param name="viewData">MeasSetupViewData</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // Starts from the default tabs; WLAN also drops the Reference and Global tabs.
            this.TabList = this.GetDefaultTabList();

            this.TabList.Remove("Advanced");
            this.TabList.Remove("Reference");
            this.TabList.Remove("Global");

            // Assigning by key replaces the panel types and keeps the tab positions.
            this.TabList["Settings"] = typeof(CcdfSettingsPanelViewModel);
            this.TabList["Meas Standard"] = typeof(WLANMeasStandardPanelViewModel);
        }

        /// <summary>
        ///  方法 Initialize。
        /// </summary>
        protected void Initialize() {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }
    }
}
