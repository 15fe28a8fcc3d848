using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    /// <summary>
    /// Monitor Spectrum view model for WLAN. It supplies its own view data and Meas Setup panel.
    /// </summary>
    public class WlanMonitorSpectrumViewModel : MonitorSpectrumViewModel
    {
        #region Constructors
  

        /// <summary>
        /// Initializes a new instance of the Xsa.Presentation.MonitorSpectrum
        /// .WlanMonitorSpectrumViewModel class.
        /// </summary>
        /// <param name="meas">The IMeasurementEx interface.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The ServiceContext object.</param>
        public WlanMonitorSpectrumViewModel(IMeasurementEx meas, IViewModel parent, 
            Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Initialization runs only when this exact type is constructed. A subclass must call
            // Initialize itself after its own constructor has run, to avoid running it twice or
            // too early.
            if (this.GetType() == typeof(WlanMonitorSpectrumViewModel))
            {
                this.Initialize();
            }
        }
        #endregion Constructors



        #region Methods
  

        /// <summary>
        /// Invoke all functions for initialization in order.
        /// </summary>
        protected void Initialize()
        {            
            // A fresh ValuesInfo with no base entries, unlike GSM, which extends the base
            // CreateValuesInfo result.
            ValuesInfo info = new ValuesInfo();
  
            info.MiscItems.Add("UsingExtGainBtsMs", true);

            // ViewData must be assigned before base.Initialize, because AddMeasSetupHardkeyPanel
            // reads ViewData.MeasSetup.
            ViewData = (new WlanMonitorSpectrumViewData(
                Measurement, info,
                this.ServiceContext)).GetInitialized();

            base.Initialize();
            // Restores the saved view state only after the base has built the panels.
            RecallUserViewState();
        }
        /// <copydoc cref="MonitorSpectrumViewModel.AddMeasSetupHardkeyPanel()" />
        protected override void AddMeasSetupHardkeyPanel()
        {
            // Create an empty hardkey panel and add it to this viewmodel.
            WlanMonitorSpectrumMeasSetupHardkeyPanelViewModel viewModel 
                = new WlanMonitorSpectrumMeasSetupHardkeyPanelViewModel(
                ViewData.MeasSetup, this, this.ViewLocator.CreateChild(
                "MeasSetup"), 
                this.ServiceContext);

            this.AddChild(viewModel);
        }
        #endregion Methods
    }
}
