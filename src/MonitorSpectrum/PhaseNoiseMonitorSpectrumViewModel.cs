/*
 * Builds the phase-noise version of the monitor spectrum screen: phase-noise view data with no
 * extra ValuesInfo, the shared base build, and a recall of saved user view state. The center
 * frequency label is changed to read as carrier frequency.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    public class PhaseNoiseMonitorSpectrumViewModel : MonitorSpectrumViewModel
    {
        public PhaseNoiseMonitorSpectrumViewModel(IMeasurementEx meas, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(PhaseNoiseMonitorSpectrumViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // Null is passed where the other variants pass a ValuesInfo carrying
            // UsingExtGainBtsMs.
            ViewData = new PnMonitorSpectrumViewData(Measurement, null, ServiceContext).GetInitialized();

            base.Initialize();

            RecallUserViewState();
        }

        protected void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this,
                ViewLocator.CreateChild("Frequency"), ServiceContext));
        }

        /// <summary>
        /// Keeps every base key mapping and changes only the label shown for ViewCenterFreq.
        /// </summary>
        protected override ValuesInfo CreateValuesInfo()
        {
            var info = base.CreateValuesInfo();
            info.LabelFuncs.Add("ViewCenterFreq", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CarrierFrequency);
            return info;
        }
    }
}
