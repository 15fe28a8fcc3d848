/*
 * Builds the WLAN monitor spectrum view data from the shared setup plus frequency, bandwidth,
 * input/output and meas bar groups. It inserts WLAN standard items into the measurement setup
 * before the meas bar is added.
 */
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class WlanMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        #region Ctor
        public WlanMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
        }
        #endregion Ctor

        protected override void Initialize()
        {
            base.Initialize();

            AddFrequencyViewData();
            AddBwViewData();
            AddInputOutputViewData(true);
            // MeasSetup is passed cast to ViewData, so this call works on whatever setup the
            // earlier steps have left in it.
            WlanMeasStandardViewData.AddMeasStandardViewData(this.MeasSetup as ViewData);
            AddMeasBarViewData();
        }
    }
}
