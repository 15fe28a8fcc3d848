/*
 * Builds the WCDMA channel power view model from common channel power view data extended with the
 * WCDMA measurement-standard entries, and it replaces the measurement-setup panel.
 */
namespace Xsa.Presentation.Chp
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation;

    public class WcdmaChpViewModel : ChpViewModel
    {
        public WcdmaChpViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WcdmaChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            // The UsingExtGainBtsMs flag is set to true for this standard.
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = new CommonChannelPowerViewData(Measurement, info, ServiceContext).GetInitialized();
            // Standard entries must be added to MeasSetup before base.Initialize creates the
            // measurement-setup panel from it.
            WcdmaMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);
            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(new WcdmaChpMeasSetupHardkeyPanelViewModel(
                ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }
    }
}
