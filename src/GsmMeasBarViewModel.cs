/*
 * GSM measurement bar that uses the standard layout but supplies a GSM-specific block F; the
 * exact-type guard in the constructor keeps Initialize from running twice in derived types.
 */
using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class GsmMeasBarViewModel : MeasBarViewModelStandard
    {
        #region constructors
        public GsmMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(GsmMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockF()
        {
            // Block F shares this bar's view data and gets a child locator named MeasBarBlockF.
            return new GsmMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"),ServiceContext);
        }
        #endregion
    }
}
