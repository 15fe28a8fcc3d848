/*
 * Configures the setup hardkey panel for the CCDF measurement. ConfigureTabs starts from the
 * default tab list, points the Settings tab at CcdfSettingsPanelViewModel and drops the Advanced
 * tab. Initialize labels the panel with the MeasSetup resource.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Ccdf MeasSetup HardkeyPanel ViewModel
    /// </summary>
    public class CcdfMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for CcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="viewData">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public CcdfMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            // Initialize runs here only when this exact class is constructed, so a subclass fails
            // the check and calls Initialize from its own constructor.
            if (this.GetType() == typeof(CcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// override method configureTabs
        /// </summary>
        /// <param name="viewData"></param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // The list is rebuilt from the defaults on each call, so earlier edits to TabList are
            // not carried over.
            this.TabList = this.GetDefaultTabList();

            // Assigning through the indexer replaces the Settings entry if the default list has
            // one, and adds it otherwise.
            this.TabList["Settings"] = typeof(CcdfSettingsPanelViewModel);
            this.TabList.Remove("Advanced");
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
