using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    /// <copydoc cref="MonitorSpectrumViewModel" />
    public class GsmMonitorSpectrumViewModel : MonitorSpectrumViewModel
    {
        #region Constructors



        /// <summary>
        /// Initializes a new instance of the Xsa.Presentation.MonitorSpectrum
        /// .GsmMonitorSpectrumViewModel class.
        /// </summary>
        /// <param name="meas">The IMeasurementEx interface.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The ServiceContext object.</param>
        public GsmMonitorSpectrumViewModel(IMeasurementEx meas, IViewModel parent,
            Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Initialization runs only when this exact type is constructed. A subclass fails this
            // check, so it must call Initialize itself once its own constructor has run; otherwise
            // initialization would run twice, or before the subclass is ready.
            if (this.GetType() == typeof(GsmMonitorSpectrumViewModel))
            {
                // Runs after the base constructor, so every member set up by the base is available
                // to Initialize.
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
            // Panel overrides such as AddMeasSetupHardkeyPanel read ViewData. Here ViewData is
            // assigned only inside CreateValuesInfo, so that must have run before anything calls
            // those overrides.
            base.Initialize();
            // Restores the saved view state last, after all child panels exist, so the recalled
            // state has something to apply to.
            RecallUserViewState();
        }
        /// <copydoc cref="MonitorSpectrumViewModel.CreateValuesInfo()" />
        protected override ValuesInfo CreateValuesInfo()
        {
            // Starts from the base entries and adds the GSM ones on top, so the base keys stay
            // present.
            ValuesInfo info = base.CreateValuesInfo();
            // Set to true here. VMA sets it to false, so the value differs between standards and
            // must not be copied blindly.
            info.MiscItems.Add("UsingExtGainBtsMs", true);

            // These averaging and preset keys map to themselves. The entries still have to be
            // present, so the shared code can find each key under the same name.
            info.KeyMap.Add("Average Number", "Average Number");
            info.KeyMap.Add("Average State", "Average State");
            info.KeyMap.Add("Average Mode", "Average Mode");
            info.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            info.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");

            // Built from the same info object before ViewData is assigned. It is also stored under
            // "Graph" so the view data can reach it.
            MonitorSpectrumTraceResultViewModel viewModel = CreateTraceResultViewModel(info);
            // The graph in this view has no menu drop-down.
            viewModel.IsMenuDropDownVisible = false;
            info.ViewModels.Add("Graph", viewModel);

            // ViewData is assigned here, inside CreateValuesInfo, rather than in Initialize as in
            // the other standards. GetInitialized is chained onto the new view data, and its
            // result is what gets stored.
            ViewData = (new GsmMonitorSpectrumViewData(
                this.Measurement, info, this.ServiceContext)).GetInitialized();

            // The caller receives the same info object that the view data was built with.
            return info;
        }
        /// <copydoc cref="MonitorSpectrumViewModel.AddAnnotationPanel()" />
        protected override void AddAnnotationPanel()
        {
            // Create an empty Annotation panel and add it to this view model.
            GsmMeasBarViewModel viewModel = new GsmMeasBarViewModel(ViewData, this,
                this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Transient), ServiceContext);
            // Registered as a child, so its lifetime follows this view model.
            this.AddChild(viewModel);
        }
        /// <copydoc cref="MonitorSpectrumViewModel.AddFrequencyHardkeyPanel()" />
        protected override void AddFrequencyHardkeyPanel()
        {
            // Create an empty Frequency hardkey panel and add it to this view model.
            GsmFrequencyHardkeyPanelViewModel viewModel = new GsmFrequencyHardkeyPanelViewModel(
                ViewData.Frequency, this, this.ViewLocator.CreateChild(
                "Frequency"), this.ServiceContext);

            // Receives ViewData.Frequency, so ViewData must already be set.
            this.AddChild(viewModel);
        }

        /// <summary>
        /// Receives ViewData.MeasSetup, so ViewData must already be set when this runs.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            // Create an empty hardkey panel and add it to this viewmodel.
            GsmMonitorSpectrumMeasSetupHardkeyPanelViewModel viewModel
                = new GsmMonitorSpectrumMeasSetupHardkeyPanelViewModel(
                ViewData.MeasSetup, this, this.ViewLocator.CreateChild(
                "MeasSetup"),
                this.ServiceContext);

            this.AddChild(viewModel);
        }



        #endregion Methods
    }
}
