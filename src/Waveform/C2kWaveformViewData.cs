/*
 * Reuses CommonWaveformViewData unchanged: the constructor only forwards its arguments, so every
 * panel comes from the base class.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{

    class C2kWaveformViewData : CommonWaveformViewData
    {
        public C2kWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }
    }
}
