/*
 * Shared base for the audio measurement view models. Initialize builds an AudioViewData, then adds
 * the six hardkey panels, the measurement bar and the result views as children. A subclass
 * supplies only its result summary through CreateResultViewModel, which Initialize calls after
 * ViewData is set. That result and the settings metrics are then placed side by side in a layout
 * named Normal.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Audio
{
    public abstract class AudioViewModel : MeasurementViewModelBaseEx
    {
        #region Properties
        /// <summary>
        /// AddDisplayHardkeyPanel fills this with the display key map and the MeasDisplayVM entry.
        /// Initialize replaces it with a new instance each time it runs, and it is separate from
        /// the ValuesInfo given to AudioViewData.
        /// </summary>
        public ValuesInfo ValuesInfo { get; set; }
        #endregion

        #region Constructor
        public AudioViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (GetType()==typeof(AudioViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // ViewData must exist before the panel and result steps below, since each reads a
            // view-data group (Frequency, Amplitude, MeasSetup, Sweep, Display) or ViewData
            // itself.
            ViewData = new AudioViewData(base.Measurement, new ValuesInfo(), base.ServiceContext).GetInitialized();
            // Set before AddHardkeyPanels because AddDisplayHardkeyPanel writes into it.
            ValuesInfo = new ValuesInfo();

            AddHardkeyPanels();
            AddMeasBar();
            AddResults();
        }
        #endregion Constructor

        #region Initialization Private
        /// <summary>
        /// Panels are added in this order. Each gets its matching view-data group and a child
        /// locator, and each is added with the same AddChild flags.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddFrequencyPanel();
            AddAmplitudePanel();
            AddMeasSetupPanel();
            AddInputOutputPanel();
            AddSweepPanel();
            AddDisplayHardkeyPanel();
        }

        private void AddFrequencyPanel()
        {
            var panel = new FrequencyHardkeyPanelViewModel(base.ViewData.Frequency, this,
                                                             base.ViewLocator.CreateChild("Frequency"),
                                                             base.ServiceContext);
            AddChild(panel, true, false);
        }

        private void AddAmplitudePanel()
        {
            var panel = new AudioAmptdHardkeyPanelViewModel(base.ViewData.Amplitude, this,
                                                             base.ViewLocator.CreateChild("Amplitude"),
                                                             base.ServiceContext);
            AddChild(panel, true, false);
        }

        private void AddMeasSetupPanel()
        {
            var panel = new AudioMeasSetupHardkeyPanelViewModel(base.ViewData.MeasSetup, this,
                                                            base.ViewLocator.CreateChild("MeasSetup"),
                                                            base.ServiceContext);
            AddChild(panel, true, false);
        }

        private void AddInputOutputPanel()
        {
            var panel = new InputOutputHardkeyPanelViewModel(base.ViewData, this,
                                                             base.ViewLocator.CreateChild("InputOutput"),
                                                             base.ServiceContext);
            AddChild(panel, true, false);
        }

        protected void AddSweepPanel()
        {
            var panel = new SweepHardkeyPanelViewModel(base.ViewData.Sweep, this,
                                                       base.ViewLocator.CreateChild("Sweep"),
                                                       base.ServiceContext);
            AddChild(panel, true, false);
        }

        private void AddDisplayHardkeyPanel()
        {
            // The default key map and the MeasDisplayVM entry go into ValuesInfo before
            // DisplayHardkeyPanelViewModel is constructed with it, so both are present when the
            // panel is built.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(ValuesInfo, false, true);

            var mmrMeasDispVM = new MmrMeasDisplayPanelViewModel(base.ViewData.Display, this,
                                                            base.ViewLocator.CreateChild("MeasDisplay"),
                                                            base.ServiceContext);
            ValuesInfo.ViewModels.Add("MeasDisplayVM", mmrMeasDispVM);
          
            var panel = new DisplayHardkeyPanelViewModel(base.ViewData.Display, ValuesInfo, this,
                                                         base.ViewLocator.CreateChild("Display"),
                                                         base.ServiceContext);
            AddChild(panel, true, false);
        }

        protected void AddMeasBar()
        {
            // The bar's locator carries the InfoArea flag, unlike the panel and result locators.
            AddChild(new AudioMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.InfoArea), ServiceContext), true, false);
        }

        private void AddResults()
        {
            // This is a virtual call into the concrete subclass, which builds its result summary
            // from ViewData under a ResultSummary locator.
            AudioResultViewModel freqResult = CreateResultViewModel();
            AddChild(freqResult, true, false);
            AudioDebugViewModel debugVM = new AudioDebugViewModel(ViewData, this, ViewLocator.CreateChild("Debug"), ServiceContext);
            AddChild(debugVM, true, false);

            AudioMetricsViewModel audioMetrics = new AudioMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext);
            AddChild(audioMetrics, true, false);
            // The Normal layout holds the subclass result and then the settings metrics, at size 3
            // by 2. The debug view model is added as a child but is not placed in this layout.
            var normal = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            normal.SetName("Normal");
            normal.SetSize(3, 2);
            normal.SetResults(new List<ResultViewModelEx>() { freqResult, audioMetrics });

            AddResultView(normal);
        }
        #endregion Initialization Private

        /// <summary>
        /// Called once from AddResults during Initialize. The returned view goes first in the
        /// Normal layout.
        /// </summary>
        protected abstract AudioResultViewModel CreateResultViewModel();
    }
}
