/*
 * Supplies the ACP measurement bar by overriding the factories for blocks E and F. Each block gets
 * the same view data, this bar as parent, and its own child locator.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    class AcpMeasBarViewModel : MeasBarViewModelStandard
    {
        public AcpMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type.
            if (GetType() == typeof(AcpMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected override IViewModel CreateBlockE()
        {
            // The child locator name gives block E its own place under this bar's locator.
            return new AcpMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild(@"MeasBarBlockE"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new AcpMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild(@"MeasBarBlockF"), ServiceContext);
        }

        protected void Initialize()
        {
            base.Initialize();
        }
    }
}
