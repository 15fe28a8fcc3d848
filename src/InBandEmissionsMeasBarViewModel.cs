
/*
 * Measurement bar for in-band emissions that keeps the standard bar behavior and replaces only
 * block F with its own view model.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Model.Common;

using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Measurements;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;


namespace Xsa.Presentation
{
    /// <summary>
    /// Provides the view model for the measurement bar.
    /// </summary>
    internal class InBandEmissionsMeasBarViewModel : MeasBarViewModelStandard
    {
       
        // Constructors 
        public InBandEmissionsMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, leaving derived classes to call it
            // themselves.
            if (this.GetType() == typeof(InBandEmissionsMeasBarViewModel))                
            {
                this.Initialize();
            }
        }

        // Implementation
        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The base bar calls this to build block F. The block gets this bar's view data, this
        /// object as parent, and a child locator named MeasBarBlockF.
        /// </summary>
        protected override IViewModel CreateBlockF()
        {
            return new InBandEmissionsMeasBarBlockFViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBarBlockF"), this.ServiceContext);
        }
    }
}
