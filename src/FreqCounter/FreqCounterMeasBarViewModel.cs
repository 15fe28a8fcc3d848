/*
 * Frequency-counter measurement bar that keeps the standard layout except for block D, which it
 * replaces with its own view model under a child locator named MeasBarBlockD.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.FreqCounter
{
    internal class FreqCounterMeasBarViewModel : MeasBarViewModelStandard
    {
        public FreqCounterMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
            :base(viewData, parent, viewLocator, servicecontext)
        {
            // Initialize runs here only for this exact type, so a subclass can finish its own
            // construction before calling it.
            if (GetType() == typeof(FreqCounterMeasBarViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockD()
        {
            return new FreqCounterMeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockD"), ServiceContext);
        }
    }
}
