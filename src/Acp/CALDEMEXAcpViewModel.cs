namespace Xsa.Presentation.Acp
{
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The view model for CALDEMEX ACP measurement.
    /// </summary>
    public class CALDEMEXAcpViewModel : AcpViewModel
    {
        /// <summary>
        /// Initializes a new instance of the CALDEMEXAcpViewModel class.
        /// </summary>
        /// <param name="meas">The measurement of the view model</param>
        /// <param name="parent">The parent of the view model</param>
        /// <param name="locator">The locator of the view model</param>
        /// <param name="serviceContext">The service context of the view model</param>
        public CALDEMEXAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Derived types should call Initialize themselves at the end of their constructors
            if (this.GetType() == typeof(CALDEMEXAcpViewModel))
            {
                // Only the exact type runs this, so a subclass does not initialize twice or before
                // its own constructor has finished.
                this.Initialize();
            }
        }

        /// <summary>
        /// Initialize the view model.
        /// </summary>
        protected void Initialize()
        {
            // ViewData is created with no values info and must exist before base.Initialize builds
            // the children from it.
            this.ViewData = new CaldemexAcpViewData(this.Measurement, null, this.ServiceContext).GetInitialized();

            base.Initialize();

            // Recalled after base.Initialize so the saved view state lands on views that already
            // exist.
            this.RecallUserViewState();
        }

        /// <summary>
        /// Set reference level unitermination in lieu of ChannelPower meas
        /// </summary>
        /// <param name= "info">info</param>
        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
        }

        /// <summary>
        /// Configures meas setup common values info
        /// </summary>
        /// <returns>value info</returns>        
        protected override ValuesInfo ConfigMeasSetupCommonValuesInfo()
        {
            var info = base.ConfigMeasSetupCommonValuesInfo();
            // Both unit entries are removed after the base adds them, so this variant's meas setup
            // keeps no dBm-only restriction; Remove on a missing key is harmless.
            info.Units.Remove("ReferenceLevel");
            info.Units.Remove("AbsolutePowerUnits");
            return info;
        }
    }
}
