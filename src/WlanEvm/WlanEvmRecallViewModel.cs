using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// This is the view model for the Recall screen.
    /// </summary>
    internal sealed class WlanEvmRecallViewModel : RecallViewModel
    {
        /// <summary>
        /// The two false flags go to the base recall screen as given, as on the save screen.
        /// </summary>
        public WlanEvmRecallViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.ViewModelBase parent, string locatorName) :
            base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext, false, false)
        {
            Initialize();
        }

        #region overrides

        /// <summary>
        /// Turning masks on makes the base screen call CreateMaskViewModel, which fills the RU
        /// allocation recall pane.
        /// </summary>
        protected override bool HasMasks { get { return true; } }

        /// <summary>
        /// Always true, so recall includes the measurement-data child that the save screen writes.
        /// </summary>
        protected override bool HasMeasData { get { return true; } }

        #endregion

        #region helpers

        protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            // The mask slot holds the RU allocation setup, the counterpart of the save screen's.
            return new WlanEvmRecallRuAllocationViewModel((IViewDataEx)Model, this, childName);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // Measurement data recall reuses the capture buffer pane, as the save screen does.
            return new CaptureBufRecallMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        #endregion
    }
}
