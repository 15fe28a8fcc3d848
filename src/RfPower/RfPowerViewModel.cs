/*
 * Measurement view model for RF power. Initialization first runs the base setup, then creates and
 * initializes the view data, and only then builds the hardkey panels, the result views and the
 * meas bar, because each child is constructed from that view data or one of its parts. Every child
 * except the metrics view gets a locator created as a named child of this view model's locator.
 * Save and recall views are supplied through overrides that use the same view data.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.RfPower
{
    public class RfPowerViewModel : MeasurementViewModelBaseEx
    {
        #region "Constructor"

        public RfPowerViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
                : base(measurement, parent, locator, serviceContext)
        {
            // A subclass constructor gets no Initialize call from here, so a derived type must
            // trigger initialization itself.
            if (GetType() == typeof(RfPowerViewModel))
            {
                this.Initialize();
            }
        }

        #endregion

        #region "Public/protected methods"

        protected void Initialize()
        {
            base.Initialize();

            // ViewData must be set before the calls below, because the panels read its Frequency,
            // BandWidth, MeasSetup, Display and Amplitude parts.
            this.ViewData = new RfPowerViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();

            var valuesInfo = new ValuesInfo();
            this.AddHardkeyPanels(valuesInfo);
            this.AddResults();
            this.AddMeasBar();
        }

        /// <summary>
        /// The call order sets the order in which the panels are added as children.
        /// </summary>
        void AddHardkeyPanels(ValuesInfo info)
        {
            this.AddFrequencyPanel();
            this.AddBandwidthPanel();
            this.AddMeasSetupPanel();
            this.AddInputOutputPanel();
            this.AddSweepPanel();
            this.AddDisplayHardkeyPanel();
            this.AddAmplitudePanel();
        }

        void AddFrequencyPanel()
        {
            base.AddChild(new FrequencyHardkeyPanelViewModel(this.ViewData.Frequency, this, this.ViewLocator.CreateChild("Frequency"), ServiceContext));
        }
        
        void AddBandwidthPanel()
        {
            base.AddChild(new BwHardkeyPanelViewModel(this.ViewData.BandWidth, this, this.ViewLocator.CreateChild("Bandwidth"), ServiceContext));
        }
        
        void AddMeasSetupPanel()
        {
            base.AddChild(new RfPowerMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
        
        void AddInputOutputPanel()
        {
            // The input/output panel receives the whole view data rather than one part of it.
            base.AddChild(new InputOutputHardkeyPanelViewModel(this.ViewData, this, this.ViewLocator.CreateChild("InputOutput"), ServiceContext));
        }

        protected void AddSweepPanel()
        {
            base.AddChild(new SweepHardkeyPanelViewModel(this.ViewData.Sweep, this, this.ViewLocator.CreateChild("Sweep"), ServiceContext));
        }
        
        protected void AddDisplayHardkeyPanel()
        {
            // The key map is filled with the default display keys and the meas display panel under
            // MeasDisplayVM before the display hardkey panel is built, so that panel receives
            // both.
            var valuesInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, true, false);

            var propertyChildVm = new MmrMeasDisplayPanelViewModel(this.ViewData.Display, this, this.ViewLocator.CreateChild("MeasDisplay"), ServiceContext);            
            valuesInfo.ViewModels.Add("MeasDisplayVM", propertyChildVm);

            base.AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this, this.ViewLocator.CreateChild("Display"), ServiceContext));
        }
        
        void AddAmplitudePanel()
        {
            base.AddChild(new MmrAmptdHardkeyPanelViewModel(this.ViewData.Amplitude, this, this.ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        protected void AddMeasBar()
        {
            // The meas bar's locator token is flagged as hidden.
            base.AddChild(new RfPowerMeasBarViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Hidden), ServiceContext));
        }

        private ValuesInfo CreateValuesInfo()
        {
            return new ValuesInfo();
        }
        
        /// <summary>
        /// Creates a summary result and a metrics result, adds both as children, and places them in
        /// a dual horizontal result set named Normal, which is registered as a result view.
        /// </summary>
        void AddResults()
        {
            var valuesInfo = this.CreateValuesInfo();
            var viewModel = new RfPowerResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild("ResultSummary"), ServiceContext);
            this.AddChild(viewModel);

            // The metrics view is given this view model's own locator rather than a child locator.
            var result = new RfPowerMetricsViewModel(this.ViewData, this, this.ViewLocator, ServiceContext);
            this.AddChild(result);
            
            var normalResultSetViewModel = new DualHorizontalResultViewModel(ViewData, this, this.ViewLocator.CreateChild("Normal"), ServiceContext);
            normalResultSetViewModel.SetName("Normal");
            normalResultSetViewModel.SetSize(3, 2);
            // The list order, summary then metrics, is the order the results are handed to the
            // result set.
            normalResultSetViewModel.SetResults(new System.Collections.Generic.List<ResultViewModelEx> { viewModel, result });
            AddResultView(normalResultSetViewModel);
        }
        #endregion

        #region "SaveRecall"
        /// <summary>
        /// The base supplies the child name; the save view is built on the shared view data with a
        /// child locator of that name.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new RfPowerSaveViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            // The recall view is built the same way as the save view, with a child locator of the
            // given name.
            return new RfPowerRecallViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), ServiceContext);
        }
        #endregion
    }
}
