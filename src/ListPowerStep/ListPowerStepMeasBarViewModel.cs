/*
 * List-power-step measurement bar that keeps the standard layout but supplies its own block G view
 * model, created under a child locator named MeasBarBlockG.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ListPowerStep
{
    internal class ListPowerStepMeasBarViewModel : MeasBarViewModelStandard
    {
        public ListPowerStepMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is called here only when the object is exactly this type; subclasses call
            // it themselves.
            if (GetType() == typeof(ListPowerStepMeasBarViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockG()
        {
            return new ListPowerStepMeasBarBlockGViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockG"),
                ServiceContext);
        }
    }
}
