/*
 * Plain subclass of CommonWaveformViewData whose constructor only forwards its arguments, so the
 * default panels apply.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{

    class DcatvWaveformViewData : CommonWaveformViewData
    {
        public DcatvWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }
    }
}
