using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// LTEA Ccdf MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal abstract class LTEACcdfMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for LTEACcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="viewData">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public LTEACcdfMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            // Initialize runs only when the runtime type equals this class exactly.
            if (this.GetType() == typeof(LTEACcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// Initialize: base initialize
        /// </summary>
        protected void Initialize() {
            base.Initialize();
            // The name reads the MeasSetup resource property through a lambda each time it is
            // asked for.
            this.Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

    }
}
