using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Ccdf Meas Bar ViewModel
    /// </summary>
    internal class CcdfMeasBarViewModel : MeasBarViewModelStandard {
        #region Constructors
        /// <summary>
        /// constructor for CcdfMeasBarViewModel
        /// </summary>
        /// <param name="viewData">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public CcdfMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            // Initialize runs here only for the exact type, so a subclass can run its own
            // initialization after its constructor body.
            if (this.GetType() == typeof(CcdfMeasBarViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// Initialize: base initialize
        /// </summary>
        protected void Initialize() {
            base.Initialize();
        }

        /// <summary>
        /// override CreateBlockF: create CcdfMeasBarBlockFViewModel
        /// </summary>
        /// <returns>IViewModel</returns>
        protected override IViewModel CreateBlockF() {
            // The block F view model gets a child locator named "MeasBarBlockF".
            return new CcdfMeasBarBlockFViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBarBlockF"), this.ServiceContext);
        }
    }
}
