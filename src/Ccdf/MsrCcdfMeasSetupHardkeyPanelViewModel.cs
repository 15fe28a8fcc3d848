/*
 * Builds the MSR CCDF setup panel's tabs without the default list. Settings comes first, then the
 * tabs added by MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs, then Global. Initialize names the
 * panel with the MeasSetup resource.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// MSR Ccdf MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal class MsrCcdfMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for MsrCcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="vdata">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public MsrCcdfMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext) {
            // Initialize runs only when this exact type is built, which leaves a subclass to call
            // it from its own constructor.
            if (this.GetType() == typeof(MsrCcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// override ConfigureTabs: add tab MsrCcdfMeasSetupPanelViewModel for MSR
        /// </summary>
        /// <param name="viewData">MeasSetupViewData</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // Starting from an empty OrderedDictionary means only the tabs set below appear, and
            // they keep the order in which they are inserted.
            this.TabList = new System.Collections.Specialized.OrderedDictionary();
            this.TabList["Settings"] = typeof(CcdfSettingsPanelViewModel);
            MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs(this.TabList, false);
            // If AddCommonTabs already added a Global key, this replaces that entry where it
            // stands. Otherwise Global goes at the end.
            this.TabList["Global"] = typeof(GlobalPanelViewModel);
        }

        /// <summary>
        /// base.Initialize
        /// </summary>
        protected void Initialize() {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }
    }
}
