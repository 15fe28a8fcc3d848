/*
 * Supplies the measurement bar view model for this mode. It keeps the swept analysis behavior and
 * only swaps in the mode's own block F view model, created under a child locator named "MeasBar
 * Block F".
 */
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rlbc {
    internal class RlbcMeasBarMeasBarViewModel : SweptSaMeasBarViewModel {
        public RlbcMeasBarMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext) {
            // The exact-type check keeps this constructor from initializing derived types.
            if (this.GetType() == typeof(RlbcMeasBarMeasBarViewModel)) {
                this.Initialize();
            }
        }

        protected void Initialize() {
            base.Initialize();
        }

        protected override IViewModel CreateBlockFViewMode() {
            return new RlbcMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block F", LocatorTokenFlags.None), ServiceContext);
        }
    }
}
