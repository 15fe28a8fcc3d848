/*
 * Measurement bar view model for APD that keeps the standard bar but overrides two of its blocks.
 * Block E comes from the shared EMI block view model and block F from the APD-specific one, and
 * each gets its own child locator.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Emi;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    internal class ApdMeasBarViewModel : MeasBarViewModelStandard
    {
        public ApdMeasBarViewModel(IViewDataEx viewData, IViewModel parent
            , Locator viewLocator, ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            // Only a direct instance of this type runs Initialize here, which leaves subclasses to
            // call it themselves.
            if (this.GetType() == typeof(ApdMeasBarViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }
        protected override IViewModel CreateBlockE()
        {
            return new EmiMeasBarBlockEViewModel(ViewData, this,
                    ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new ApdMeasBarBlockFViewModel(ViewData, this,
                    ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
    }
}
