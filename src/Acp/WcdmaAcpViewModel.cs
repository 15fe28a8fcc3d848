namespace Xsa.Presentation.Acp
{
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The view model of acp measurement for wcdma.
    /// </summary>
    public class WcdmaAcpViewModel : AcpViewModel
    {
        /// <summary>
        /// Initializes a new instance of the WcdmaAcpViewModel class.
        /// </summary>
        /// <param name="meas">The measurement of the view model</param>
        /// <param name="parent">The parent of the view model</param>
        /// <param name="locator">The locator of the view model</param>
        /// <param name="serviceContext">The service context of the view model</param>
        public WcdmaAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Derived types should call Initialize themselves at the end of their constructors
            if (this.GetType() == typeof(WcdmaAcpViewModel))
            {
                // Only the exact type runs this, so a subclass does not initialize twice or before
                // its own constructor has finished; a subclass must call Initialize at the end of
                // its own constructor.
                this.Initialize();
            }
        }

        /// <summary>
        /// Initialize the view model.
        /// </summary>
        protected void Initialize()
        {
            ValuesInfo info = new ValuesInfo();
            // The extra item in the view data info is the only difference from the base setup this
            // variant passes to its view data.
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            // ViewData must be set before base.Initialize, which reads it to build every child
            // view and hardkey panel.
            this.ViewData = new WcdmaAcpViewData(this.Measurement, info, this.ServiceContext).GetInitialized();

            base.Initialize();

            // User view state is recalled last, after all result views exist, so there is
            // something to apply it to.
            this.RecallUserViewState();
        }

        /// <summary>
        /// Add meas setup hardkey panel
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            // Unlike the base panel, this keeps the common key map unchanged, so the reference
            // carrier frequency stays mapped to the non-UI array and no unsupported standards list
            // is added.
            var info = this.ConfigMeasSetupCommonValuesInfo();

            this.ViewData.MeasSetup = new AcpMeasSetupViewData(this.Measurement, info, this.ServiceContext);

            var panel = new WcdmaAcpMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext);

            this.AddChild(panel);
        }
    }
}
