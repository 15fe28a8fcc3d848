using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.UI.UIModel.Standard;

using Keysight.XFramework.Common;
using Keysight.XFramework.ViewModels;

namespace Xsa.Presentation.Waveform
{

    /// <summary>
    /// WLAN variant: the common setup panel plus WLAN standard items.
    /// </summary>
    class WlanWaveformViewData : CommonWaveformViewData
    {
        public WlanWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void AddMeasSetupViewData()
        {
            base.AddMeasSetupViewData();
            // Must run after the base call, because it extends the MeasSetup that the call
            // creates.
            WlanMeasStandardViewData.AddMeasStandardViewData(this.MeasSetup);
        }
    }
}
