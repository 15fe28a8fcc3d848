/*
 * Builds the Bluetooth version of the monitor spectrum screen. It supplies Bluetooth view data
 * with UsingExtGainBtsMs set to false and reuses the base build. Along the way it swaps in
 * Bluetooth panels for measurement setup, the measurement bar and frequency, with the frequency
 * panel titled as frequency/channel.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    public class BluetoothMonitorSpectrumViewModel : MonitorSpectrumViewModel
    {
        public BluetoothMonitorSpectrumViewModel(IMeasurementEx meas, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Setup runs only when this is the exact type being constructed. A further subclass
            // can then prepare its own view data and call Initialize once itself.
            if (GetType() == typeof(BluetoothMonitorSpectrumViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// ViewData must be assigned before base.Initialize, because the base builds every result
        /// view and hardkey panel from it. Unlike the LTE and WCDMA variants, no saved user view
        /// state is recalled afterwards.
        /// </summary>
        protected void Initialize()
        {
            var viewData = new ValuesInfo();
            viewData.MiscItems.Add("UsingExtGainBtsMs", false);
            ViewData = new BluetoothMonitorSpectrumViewData(Measurement, viewData, ServiceContext).GetInitialized();
            base.Initialize();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            base.AddChild(new BluetoothMonitorSpectrumMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        protected override void AddAnnotationPanel()
        {
            AddChild(new BluetoothMonMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MON MeasBar"
                , Keysight.XFramework.Common.LocatorTokenFlags.InstanceToken), ServiceContext));
        }
        
        protected override void AddFrequencyHardkeyPanel()
        {
            var freqSettingsPanelViewModel = new BluetoothFrequencyHardkeyPanelViewModel(ViewData.Frequency, this,
                ViewLocator.CreateChild("Frequency"), ServiceContext);

            // The title is given as a function that reads the resource catalog, not as a fixed
            // string.
            freqSettingsPanelViewModel.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.FreqChannelTitle;
            AddChild(freqSettingsPanelViewModel);
        }
    }
}
