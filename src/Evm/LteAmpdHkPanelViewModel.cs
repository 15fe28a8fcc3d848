/*
 * Builds the amplitude hardkey panel for the LTE EVM measurement and keeps the measurement and
 * view data it was given. Its Y-scale child is either a new LteAmpdYScaleViewModel or an existing
 * panel taken from the values info and moved under this panel.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.LteAdvEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    class LteAmpdHkPanelViewModel : AmplitudeHardkeyPanelViewModel
    {
        #region Property
        private IViewDataEx CurrentViewData { get; set; }
        private IMeasurementEx CurrentMeas { get; set; }
        #endregion

        public LteAmpdHkPanelViewModel(IMeasurementEx theMeas, IViewDataEx vd, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(vd, parent, viewLocator, serviceContext)
        {
            this.CurrentMeas = theMeas;
            this.CurrentViewData = vd;

            // Initialize runs only when the object is exactly this class, after both properties
            // are set. For a derived type, this constructor skips it, so setup does not run before
            // the derived constructor body.
            if (this.GetType() == typeof(LteAmpdHkPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected override void CreateAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, ServiceContext serviceContext)
        {
            // The cast throws InvalidCastException if the view data is not LteAmplitudeViewData.
            var lteViewData = (LteAmplitudeViewData)viewData;
            var valsInfo = lteViewData.ValuesInfo;

            var yScaleVm = this.GetYScalePanelIfAvailable(valsInfo);
            if (yScaleVm == null)
            {
                this.AddChild(new LteAmpdYScaleViewModel(lteViewData.YScale, this,
                                  this.ViewLocator.CreateChild("YScale"), this.ServiceContext));
            }
            else // Y scale is already in remote commands info
            {
                // Re-parenting first points the reused panel's parent and locator at this panel
                // before it is added as a child.
                yScaleVm.ReParent(this, this.ViewLocator.CreateChild("YScale"));
                this.AddChild(yScaleVm);
            }
        }
    }
}
