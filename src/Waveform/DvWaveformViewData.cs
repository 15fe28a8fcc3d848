/*
 * Inherits every panel from CommonWaveformViewData; nothing is overridden and the constructor only
 * calls the base.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Waveform
{

    class DvWaveformViewData : CommonWaveformViewData
    {
        public DvWaveformViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }
    }
}
