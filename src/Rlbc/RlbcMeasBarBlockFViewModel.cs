/*
 * Builds this mode's block F measurement bar view model by reusing the swept analysis one. It then
 * drops that model's three averaging entries, adds a compatibility mode entry and shows the result
 * with the shared block F view.
 */
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Rlbc {
    internal class RlbcMeasBarBlockFViewModel : SweptSaMeasBarBlockFViewModel {
        public RlbcMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            // Only the exact type runs Initialize here, so this constructor does not initialize a
            // derived type.
            if (this.GetType() == typeof(RlbcMeasBarBlockFViewModel)) {
                this.Initialize();
            }
        }

        protected void Initialize() {
            base.Initialize();

            // Each removal is guarded, so a key that is not present is skipped.
            if (Values.ContainsKey("AverageTypeAnnotation")) {
                Values.Remove("AverageTypeAnnotation");
            }
            if (Values.ContainsKey("Average Type")) {
                Values.Remove("Average Type");
            }
            if (Values.ContainsKey("Average Type Auto")) {
                Values.Remove("Average Type Auto");
            }
            AddCompatMode();
        }
        
        protected override System.Type ViewType {
            get {
                return typeof(MeasBarBlockFView);
            }
        }
    }
}
