using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Ccdf Wcdma MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal class WcdmaCcdfMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        /// <summary>
        /// constructor for WcdmaCcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="vdata">此对象描述当前应用程序设计用于操作和展示的数据。更多详细信息，请参阅<see cref="Keysight.XFramework.Presentation.IViewDataEx"/>。</param>
        /// <param name="parent">view父模型的引用（如面板或窗口模型）。</param>
        /// <param name="viewLocator">视图模型的定位器，可使用patharguments/parameters。详细信息，请参阅<see cref="Keysight.XFramework.Presentation.Locator"/>。</param>
        /// <param name="serviceContext">视图中重要的服务上下文，包括IOCResolver（用于依赖性注入，体系结构检测和组合），数据获取和记录服务，以及用于分析来自 Presentation 和 Physics 的遥测和诊断信息的遥测服务，。</param>
        public WcdmaCcdfMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext) {
            // Initialize runs only for the exact type, so a subclass does not initialize twice.
            if (this.GetType() == typeof(WcdmaCcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }

        /// <summary>
        /// ConfigureTabs: config tabs
        /// </summary>
        /// <param name="viewData">MeasSetupViewData</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // Starts from the default tabs; the Meas Standard tab is replaced by a Radio tab.
            this.TabList = this.GetDefaultTabList();
            // Remove tab: Meas Standard
            this.TabList.Remove("Meas Standard");
            this.TabList.Remove("Advanced");
            // Assigning by key keeps the Settings tab in its default position.
            this.TabList["Settings"] = typeof(CcdfSettingsPanelViewModel);
            // Radio is inserted at index 1, right after the first tab, with the WCDMA standard
            // panel and the Radio label.
            this.TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));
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
