/*
 * Builds the OnexEv channel power view model from common channel power view data extended with the
 * OnexEv measurement-standard entries, and it supplies its own measurement-setup panel.
 */
namespace Xsa.Presentation.Chp
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation;

    public class OnexEvChpViewModel : ChpViewModel
    {
        public OnexEvChpViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(OnexEvChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            // The UsingExtGainBtsMs flag is true, as in the C2k, WCDMA and LTE views.
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = new CommonChannelPowerViewData(Measurement, info, ServiceContext).GetInitialized();
            // Standard entries must be added before base.Initialize builds the measurement-setup
            // panel from MeasSetup.
            OnexEvMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);
            base.Initialize();
            // Saved view state is recalled only after the full layout exists.
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(
                new OnexEvChpMeasSetupHardkeyPanelViewModel(
                    ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }
    }
}
