using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.UI.UIModel.Standard;
using Keysight.XFramework.Common;
using Keysight.XFramework.ViewModels;
using Xsa.Presentation.GsmEdge;

namespace Xsa.Presentation.Waveform
{

    /// <summary>
    /// Uses the common waveform panels with nothing specific to this standard.
    /// </summary>
    class TdWaveformViewData : CommonWaveformViewData
    {
        public TdWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }
    }
}
