using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// The view model class for measurement bar block E of spurious emission measurement.
    /// </summary>
    [View(typeof(MeasBarBlockEView))]
    class SpurMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpurMeasBarBlockEViewModel"/> class.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="viewLocator">View locator.</param>
        /// <param name="serviceContext">Service context.</param>
        public SpurMeasBarBlockEViewModel(
            IViewDataEx viewData, 
            IViewModel parent, 
            Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initializes only when exactly this type is constructed.
            if (this.GetType() == typeof(SpurMeasBarBlockEViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();
            // The gate item is added after base initialization so it follows the base items in
            // block E.
            this.AddGate();
        }
    }
}
