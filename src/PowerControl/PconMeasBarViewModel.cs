/*
 * The power control measurement bar keeps the standard bar's behaviour and swaps in the power
 * control block F.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation;
using GenMeas = Agilent.SA.Measurements.PowerStep;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
    class PconMeasBarViewModel : MeasBarViewModelStandard
    {
        public PconMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : 
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(PconMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Block F shares this bar's view data and gets a child locator named MeasBarBlockF.
        /// </summary>
        protected override IViewModel CreateBlockF()
        {
            return new PconMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
    }
}
