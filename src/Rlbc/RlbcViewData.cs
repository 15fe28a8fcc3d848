/*
 * Supplies this mode's view data on top of the swept analysis view data. The only change is that
 * the measurement setup part is created as RlbcMeasSetupViewData, with the same measurement and
 * service context.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rlbc {
    internal class RlbcViewData : SweptSaViewData {
        public RlbcViewData(IMeasurementEx meas, ServiceContext serviceContext)
            : base(meas, serviceContext) {
        }

        protected override void Initialize() {
            base.Initialize();
        }

        protected override IViewDataEx CreateMeasSetupViewData(ValuesInfo info) {
            return new RlbcMeasSetupViewData(Measurement, info, ServiceContext);
        }
    }
}
