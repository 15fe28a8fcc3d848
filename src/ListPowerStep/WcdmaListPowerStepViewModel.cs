using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.ListPowerStep
{
    /// <summary>
    /// W-CDMA list power step measurement: the shared list power step screen with the W-CDMA view
    /// data and meas setup panel.
    /// </summary>
    public class WcdmaListPowerStepViewModel : ListPowerStepViewModel
    {
        public WcdmaListPowerStepViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WcdmaListPowerStepViewModel))
            {
                Initialize();
            }
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(new WcdmaListPowerStepMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        protected override MeasurementViewData CreateViewData(ValuesInfo info)
        {
            return new WcdmaListPowerStepViewData(Measurement, info, ServiceContext).GetInitialized();
        }
    }
}
