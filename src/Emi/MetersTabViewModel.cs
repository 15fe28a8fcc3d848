/*
 * Builds the meters settings panel. It adds the view data's values, then creates a meters-config
 * child and a detectors child, each opened as a dialog by its own action. The detectors child is
 * configured by the exact runtime type of the measurement, with label functions chosen for
 * frequency scan, monitor spectrum or any other measurement.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    [View(typeof(MetersTabView))]
    class MetersTabViewModel : SettingsPanelViewModelEx
    {
        private IMeasurementEx _meas;

        public MetersTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MetersTabViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData, null, null);

            _meas = Measurement;

            Name.GetFunction = () => SoftpanelResources.Methods.Meters;

            // The child is created once here, and the action's lambda reopens that same instance
            // each time.
            var metersConfig = new MetersConfigViewModel(ViewData, this, ViewLocator.CreateChild("MetersConfig"), ServiceContext);

            AddAction("MetersConfig",
                     () => SoftpanelResources.Methods.MetersConfig,
                     () => NavigationService.OpenDialog(metersConfig));

            AddChild(metersConfig);

            DetectorsViewModel detectorsVm;
            // This is an exact type comparison, so a subclass of FreqScanMeasurement or
            // MonitorSpectrumMeasurement falls through to the last branch.
            if (_meas.GetType() == typeof(FreqScanMeasurement))
            {
                detectorsVm = new DetectorsViewModel(ViewData, this, 
                                                     ViewLocator.CreateChild("Detectors"), ServiceContext, true);
            }
            else if (_meas.GetType() == typeof(MonitorSpectrumMeasurement))
            {
                // RefreshLabels is called after the initializer sets the label functions; the
                // frequency scan branch sets none and does not call it.
                detectorsVm = new DetectorsViewModel(ViewData, this,
                                           ViewLocator.CreateChild("Detectors"), ServiceContext, true)
                {
                    TraceLabelFunc = () => SoftpanelResources.Methods.Spectrum,
                    MeasureLabelFunc = () => SoftpanelResources.Methods.MeasureAtCf
                };

                detectorsVm.RefreshLabels();
            }
            else
            {
                // Other measurements pass false as the last argument and label the measure entry
                // with the SignalList resource.
                detectorsVm = new DetectorsViewModel(ViewData, this,
                                           ViewLocator.CreateChild("Detectors"), ServiceContext, false)
                {
                    MeasureLabelFunc = () => SoftpanelResources.Methods.SignalList
                };

                detectorsVm.RefreshLabels();
            }
            AddAction("Detectors".ToString(),
                        () => SoftpanelResources.Methods.Detectors,
                        () => NavigationService.OpenDialog(detectorsVm));

            AddChild(detectorsVm);
        }
    }
}
