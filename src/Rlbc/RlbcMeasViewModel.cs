/*
 * Top-level view model for this mode, built on the swept analysis view model. Its override hooks
 * supply the mode's measurement bar, view data and measurement setup hard key panel. The view data
 * is created through RlbcViewData and initialized before it is returned, and the setup panel is
 * bound to that view data's MeasSetup part.
 */
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SweptSA;

namespace Xsa.Presentation.Rlbc {
    public class RlbcMeasViewModel : SweptSAViewModel {
        public RlbcMeasViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext) {
            if (this.GetType() == typeof(RlbcMeasViewModel)) {
                this.Initialize();
            }
        }

        protected void Initialize() {
            base.Initialize();
        }

        protected override void AddMeasBar(IMeasurementEx measurement) {
            // The meas bar locator is created as dynamic, unlike the one for the setup panel.
            var measBar = new RlbcMeasBarMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("SA MeasBar", LocatorTokenFlags.Dynamic), ServiceContext);
            AddChild(measBar);
        }

        protected override MeasurementViewData CreateSweptSaViewData() {
            return new RlbcViewData(Measurement, ServiceContext).GetInitialized();
        }

        protected override void AddMeasSetupHardkeyPanel() {
            AddChild(new RlbcMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }
    }
}
