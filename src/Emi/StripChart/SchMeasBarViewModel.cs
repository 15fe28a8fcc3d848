using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// Measurement bar of the strip chart: the standard blocks with the shared EMI block E.
    /// </summary>
    internal class SchMeasBarViewModel : MeasBarViewModelStandard
    {
        public SchMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            if (GetType() == typeof(SchMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected override IViewModel CreateBlockE()
        {
            return new EmiMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }
    }
}
