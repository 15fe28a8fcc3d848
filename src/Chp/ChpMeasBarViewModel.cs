/*
 * Supplies the channel power measurement bar. ChpMeasBarViewModel overrides the block-E factory so
 * that the standard bar gets a ChpMeasBarBlockEViewModel, which adds a gate item once the base
 * block-E setup has run.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.Chp
{
    [View(typeof(MeasBarBlockEView))]
    internal class ChpMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
    {
        public ChpMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact type is constructed, so a derived class is left
            // to run its own setup.
            if (GetType() == typeof(ChpMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            AddGate();
        }
    }

    internal class ChpMeasBarViewModel : MeasBarViewModelStandard
    {
        public ChpMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ChpMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockE()
        {
            // Gives the new block this bar as its parent and its own child locator named
            // "MeasBarBlockE".
            return new ChpMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }
    }
}
