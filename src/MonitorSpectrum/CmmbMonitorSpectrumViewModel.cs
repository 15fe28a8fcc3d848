using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    /// <summary>
    /// Monitor Spectrum view model for CMMB. It supplies its own view data and Meas Setup panel.
    /// </summary>
    public class CmmbMonitorSpectrumViewModel : MonitorSpectrumViewModel
    {
        #region Constructors
  

        /// <summary>
        /// Initializes a new instance of the Xsa.Presentation.MonitorSpectrum
        /// .CmmbMonitorSpectrumViewModel class.
        /// </summary>
        /// <param name="meas">The IMeasurementEx interface.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The ServiceContext object.</param>
        public CmmbMonitorSpectrumViewModel(IMeasurementEx meas, IViewModel parent, 
            Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Initialization runs only for this exact type. A subclass must call Initialize itself
            // after its own constructor has run, so it does not run twice.
            if (this.GetType() == typeof(CmmbMonitorSpectrumViewModel))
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
            ValuesInfo info = new ValuesInfo();
  
            info.MiscItems.Add("UsingExtGainBtsMs", true);

            // ViewData must be assigned before base.Initialize, because AddMeasSetupHardkeyPanel
            // reads ViewData.MeasSetup.
            ViewData = (new CmmbMonitorSpectrumViewData(
                Measurement, info,
                this.ServiceContext)).GetInitialized();

            base.Initialize();
            // Restores the saved view state last, once all panels exist.
            RecallUserViewState();
        }
        /// <copydoc cref="MonitorSpectrumViewModel.AddMeasSetupHardkeyPanel()" />
        protected override void AddMeasSetupHardkeyPanel()
        {
            // Create an empty hardkey panel and add it to this viewmodel.
            CmmbMonitorSpectrumMeasSetupHardkeyPanelViewModel viewModel 
                = new CmmbMonitorSpectrumMeasSetupHardkeyPanelViewModel(
                ViewData.MeasSetup, this, this.ViewLocator.CreateChild(
                "MeasSetup"), 
                this.ServiceContext);

            this.AddChild(viewModel);
        }
        #endregion Methods
    }
}
