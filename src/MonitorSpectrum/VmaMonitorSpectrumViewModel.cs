using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    /// <summary>
    /// Monitor Spectrum view model for VMA. It supplies its own view data and Meas Setup panel.
    /// </summary>
    public class VmaMonitorSpectrumViewModel : MonitorSpectrumViewModel
    {
        #region Constructors
  
        /// <summary>
        /// Initializes a new instance of the Xsa.Presentation.MonitorSpectrum
        /// .VmaMonitorSpectrumViewModel class.
        /// </summary>
        /// <param name="meas">The IMeasurementEx interface.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The ServiceContext object.</param>
        public VmaMonitorSpectrumViewModel(IMeasurementEx meas, IViewModel parent, 
            Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Initialization runs only for this exact type. A subclass must call Initialize itself
            // after its own constructor has run, so it does not run twice.
            if (this.GetType() == typeof(VmaMonitorSpectrumViewModel))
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
  
            // This is the only standard shown that sets this flag to false. All the others set it
            // to true.
            info.MiscItems.Add("UsingExtGainBtsMs", false);

            // ViewData must be assigned before base.Initialize, because AddMeasSetupHardkeyPanel
            // reads ViewData.MeasSetup.
            ViewData = new VmaMonitorSpectrumViewData(
                this.Measurement, info, this.ServiceContext).GetInitialized();

            base.Initialize();
            // Restores the saved view state last, once all panels exist.
            RecallUserViewState();
        }
        /// <copydoc cref="MonitorSpectrumViewModel.AddMeasSetupHardkeyPanel()" />
        protected override void AddMeasSetupHardkeyPanel()
        {
            // Create an empty hardkey panel and add it to this viewmodel.
            VmaMonitorSpecMeasSetupHardkeyPanelViewModel viewModel 
                = new VmaMonitorSpecMeasSetupHardkeyPanelViewModel(
                ViewData.MeasSetup, this, this.ViewLocator.CreateChild(
                "MeasSetup"), 
                this.ServiceContext);

            this.AddChild(viewModel);
        }
        #endregion Methods
    }
}
