/*
 * Defines the WLAN EVM save screen. It turns on mask support and supplies two child view models:
 * the RU allocation save pane for masks and a capture buffer pane for measurement data. Both
 * children get this view model as their parent.
 */
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Agilent.SA.Dsp;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// This is the view model for the Save screen.
    /// </summary>
    internal sealed class WlanEvmSaveViewModel : SaveViewModel
    {
        public WlanEvmSaveViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.ViewModelBase parent, string locatorName) :
            base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext, false, false)
        {
            Initialize();
        }

        #region overrides

        protected override bool HasMasks { get { return true; } }

        #endregion

        #region helpers

        protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            // Passes only the raw child name, because the RU pane builds its own child locator
            // from the parent.
            return new WlanEvmSaveRuAllocationViewModel((IViewDataEx)Model, this, childName);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // Unlike the mask pane, this pane is handed a child locator that is already created,
            // along with the service context.
            return new CaptureBufSaveMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        #endregion
    }
}
