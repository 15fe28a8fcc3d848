/*
 * Builds the PAvT measurement bar on the standard bar, overriding only the block G factory, which
 * hands block G the bar's view data, service context and a child locator.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PAvT
{
    /// <summary>
    /// Measurement bar of PAvT; only block G differs from the standard bar.
    /// </summary>
    internal class PAvTMeasBarViewModel : MeasBarViewModelStandard
    {
        public PAvTMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check makes Initialize run here only for this class itself, so a
            // subclass can finish its own construction before calling it.
            if (GetType() == typeof(PAvTMeasBarViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockG()
        {
            return new PAvTMeasBarBlockGViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockG"),
                ServiceContext);
        }
    }
}
