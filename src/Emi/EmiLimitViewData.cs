using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Emi
{
    /// <summary>
    /// Limits tab data of the EMI receiver measurements; their limit lines run over frequency.
    /// </summary>
    internal class EmiLimitViewData : LimitViewData
    {
        public EmiLimitViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override EnumFreqTime GetCurrentXAxisUnit()
        {
            return EnumFreqTime.Freq;
        }
    }
}
