/*
 * Builds the ZigBee channel power view model from common channel power view data extended with the
 * ZigBee measurement-standard entries, and it replaces the measurement-setup panel.
 */
namespace Xsa.Presentation.Chp
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation;

    public class ZigBeeChpViewModel : ChpViewModel
    {
        public ZigBeeChpViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(ZigBeeChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            // Here the UsingExtGainBtsMs flag is false, as in the VMA view.
            info.MiscItems.Add("UsingExtGainBtsMs", false);
            ViewData = new CommonChannelPowerViewData(Measurement, info, ServiceContext).GetInitialized();
            // Standard entries must be added before base.Initialize builds the measurement-setup
            // panel from MeasSetup.
            ZigBeeMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);
            base.Initialize();
            // Saved view state is restored only after the whole layout has been built.
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(
                    new ZigBeeChpMeasSetupHardkeyPanelViewModel(
                        ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }
    }
}
