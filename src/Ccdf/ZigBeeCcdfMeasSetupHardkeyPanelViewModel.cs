using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Ccdf ZigBee MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal class ZigBeeCcdfMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for ZigBeeCcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="vdata">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public ZigBeeCcdfMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext) {
            // Initialize runs only for the exact type, so a subclass does not initialize twice.
            if (this.GetType() == typeof(ZigBeeCcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// override ConfigureTabs: config tabs for ZigBee Ccdf Measurement
        /// </summary>
        /// <param name="viewData">MeasSetupViewData</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // Starts from the default tabs; Global is kept here, unlike in WLAN.
            this.TabList = this.GetDefaultTabList();

            this.TabList.Remove("Advanced");
            this.TabList.Remove("Reference");

            this.TabList["Settings"] = typeof(CcdfSettingsPanelViewModel);
            // The Meas Standard tab keeps its position but shows the ZigBee panel.
            this.TabList["Meas Standard"] = typeof(ZigBeeMeasStandardPanelViewModel);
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
