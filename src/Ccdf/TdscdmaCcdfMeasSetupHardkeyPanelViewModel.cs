using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Ccdf Tdscdm MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal class TdscdmaCcdfMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for TdscdmaCcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="vdata">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public TdscdmaCcdfMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext) {
            // Initialize runs only for the exact type, so a subclass does not initialize twice.
            if (this.GetType() == typeof(TdscdmaCcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// override ConfigureTabs: config tabs for Tdscdma Ccdf Measurement
        /// </summary>
        /// <param name="viewData">MeasSetupViewData</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // Starts from the default tabs; Meas Standard and Advanced are dropped and Settings
            // shows the CCDF panel.
            this.TabList = this.GetDefaultTabList();

            // Remove tab: Meas Standard
            this.TabList.Remove("Meas Standard");
            this.TabList.Remove("Advanced");
            this.TabList["Settings"] = typeof(CcdfSettingsPanelViewModel);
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
