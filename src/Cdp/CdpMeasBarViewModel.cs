/*
 * Measurement bar that differs from MeasBarViewModelStandard only in its F block. CreateBlockF
 * builds that block with this bar's view data and service context.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    internal class CdpMeasBarViewModel : MeasBarViewModelStandard
    {
        public CdpMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Same exact-type guard as the F block, so subclasses run their own initialization.
            if (GetType() == typeof(CdpMeasBarViewModel))
            {
                Initialize();
            }
        }


        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockF()
        {
            // The child locator named MeasBarBlockF gives the block its own place under this bar's
            // locator.
            return new CdpMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
    }
}
