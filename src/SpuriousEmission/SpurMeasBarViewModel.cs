using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// The view model of spurious emission measurement bar.
    /// </summary>
    class SpurMeasBarViewModel : MeasBarViewModelStandard
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpurMeasBarViewModel"/> class.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="viewLocator">View locator.</param>
        /// <param name="serviceContext">Service context.</param>
        public SpurMeasBarViewModel(
            IViewDataEx viewData, 
            IViewModel parent, 
            Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the most derived type runs Initialize, so setup is not run twice through
            // constructor chaining.
            if (this.GetType() == typeof(SpurMeasBarViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Inits the meas barblocke.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Creates the measurement bar block E view model.
        /// </summary>
        /// <returns>
        /// The block E view model.
        /// </returns>
        protected override IViewModel CreateBlockE()
        {
            // Replaces the standard block E with the spurious emission version, which adds a gate
            // item.
            return new SpurMeasBarBlockEViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBarBlockE"), this.ServiceContext);
        }
    }
}
