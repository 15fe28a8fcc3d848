namespace Xsa.Presentation.Chp
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation;

    /// <summary>
    /// Uses the CALDEMEX view data and leaves the reference level without a unit restriction.
    /// </summary>
    public class CALDEMEXChpViewModel : ChpViewModel
    {
        public CALDEMEXChpViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(CALDEMEXChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // ViewData is replaced before the base setup so that every panel binds to the CALDEMEX
            // data.
            ViewData = new CaldemexChannelPowerViewData(Measurement, null, ServiceContext).GetInitialized();
            base.Initialize();
            RecallUserViewState();
        }

        /// <summary>
        /// Left empty so that no dBm-only restriction is added to the reference level.
        /// </summary>
        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
        }
    }
}
