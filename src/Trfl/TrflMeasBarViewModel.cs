/*
 * Builds the TRFL measurement bar by taking the standard bar and replacing its D, E and F blocks
 * with the TRFL block view models. Each block receives the same view data, this bar as parent, a
 * child locator named for the block, and the shared service context.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Trfl
{
    internal class TrflMeasBarViewModel : MeasBarViewModelStandard
    {
        public TrflMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext) : base(viewData, parent, viewLocator, servicecontext)
        {
            // Initialize is called here only when the runtime type is exactly this class.
            if (GetType() == typeof(TrflMeasBarViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }
        
        protected override IViewModel CreateBlockD()
        {
            // The child locator name "MeasBarBlockD" identifies the block; the E and F factories
            // follow the same pattern.
            return new TrflMeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockD", LocatorTokenFlags.None), ServiceContext);
        }

        protected override IViewModel CreateBlockE()
        {
            return new TrflMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE", LocatorTokenFlags.None), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new TrflMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF", LocatorTokenFlags.None), ServiceContext);
        }
    }
}
