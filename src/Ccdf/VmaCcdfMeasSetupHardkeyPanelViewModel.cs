using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Ccdf Vma MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal class VmaCcdfMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for VmaCcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="vdata">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public VmaCcdfMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext) {
            // Initialize runs only for the exact type, so a subclass does not initialize twice.
            if (this.GetType() == typeof(VmaCcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// override ConfigureTabs: config tabs for Vma Ccdf Measurement
        /// </summary>
        /// <param name="viewData">MeasSetupViewData</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // Starts from the default tabs and drops Advanced and Reference.
            this.TabList = this.GetDefaultTabList();

            this.TabList.Remove("Advanced");
            this.TabList.Remove("Reference");

            this.TabList["Settings"] = typeof(CcdfSettingsPanelViewModel);
            // The Meas Standard tab keeps its position but shows the VMA panel.
            this.TabList["Meas Standard"] = typeof(VmaMeasStdPanelViewModel);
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
