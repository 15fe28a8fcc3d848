using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    /// <summary>
    /// Measurement bar of the frequency scan: the scan blocks D and E, the EMI detector block as
    /// block F and the attenuation and preamp block G.
    /// </summary>
    internal class FscMeasBarViewModel : MeasBarViewModelStandard
    {
        public FscMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            if (GetType() == typeof(FscMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected override IViewModel CreateBlockD()
        {
            return new FscMeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockD"), ServiceContext);
        }

        protected override IViewModel CreateBlockE()
        {
            return new FscMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new EmiDetectorMeasBarBlockViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }

        protected override IViewModel CreateBlockG()
        {
            return new FscMeasBarBlockGViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockG"), ServiceContext);
        }
    }
}
