/*
 * Takes every panel from CommonWaveformViewData; the constructor forwards its arguments and adds
 * nothing.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{

    class TdWaveformViewData : CommonWaveformViewData
    {
        public TdWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }
    }
}
