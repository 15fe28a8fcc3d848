/*
 * Builds the VMA channel power view model from common channel power view data extended with the
 * VMA measurement-standard entries, and it replaces the measurement-setup panel.
 */
namespace Xsa.Presentation.Chp
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation;

    public class VmaChpViewModel : ChpViewModel
    {
        public VmaChpViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(VmaChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            // Here the UsingExtGainBtsMs flag is false, as in the ZigBee view, unlike the C2k,
            // OnexEv and WCDMA views.
            info.MiscItems.Add("UsingExtGainBtsMs", false);
            ViewData = new CommonChannelPowerViewData(Measurement, info, ServiceContext).GetInitialized();
            // Standard entries must be added before base.Initialize, which builds the
            // measurement-setup panel from MeasSetup.
            VmaMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);
            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(
                    new VmaChpMeasSetupHardkeyPanelViewModel(
                        ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }
    }
}
