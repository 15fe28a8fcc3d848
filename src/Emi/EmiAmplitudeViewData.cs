/*
 * Gives the EMI amplitude view the EMI-specific Y-scale: the base AmplitudeViewData calls the
 * overridden factory to obtain an EmiAmplitudeYScaleViewData built from the same measurement,
 * values info and service context.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    class EmiAmplitudeViewData : AmplitudeViewData
    {
        public EmiAmplitudeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override IViewDataEx CreateAmplitudeYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
        {
            return new EmiAmplitudeYScaleViewData(meas, info, serviceContext);
        }
    }
}
