/*
 * Drives the RF power measurement bar by putting the RF power variants of blocks D and F into the
 * standard bar. Each block gets the shared view data and its own child locator.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.RfPower
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    internal class RfPowerMeasBarViewModel : MeasBarViewModelStandard
    {
        public RfPowerMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
           ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            // Initialize is declared new and only defers to the base, so this guard just keeps a
            // derived bar from initializing here.
            if (GetType() == typeof(RfPowerMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockD()
        {
            return new RfPowerMeasBarBlockDViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasBarBlockD"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new RfPowerMeasBarBlockFViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }

    }
}
