using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    using Xsa.Presentation.Utils;

    /// <summary>
    /// Builds the I/Q input range panel; each value is added only when its helper returns non-null.
    /// </summary>
    class RangeViewData : ViewData
    {
        public RangeViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            AddParameters(info);
        }

        private void AddParameters(ValuesInfo info)
        {
            // Null means the measurement does not expose this range, so it is skipped; the same
            // applies to the I, Q and Q-same-as-I values below.
            var iqRange = AmplitudeViewValueUtil.AddIQRange(Data, info);
            if (null != iqRange)
            {
                AddValue(iqRange);
            }

            var iRange = AmplitudeViewValueUtil.AddIRange(Data, info);
            if (null != iRange)
            {
                AddValue(iRange);
            }

            var qRange = AmplitudeViewValueUtil.AddQRange(Data, info);
            if (null != qRange)
            {
                AddValue(qRange);
            }

            var qSame = AmplitudeViewValueUtil.AddQSameAsI(Data, info);
            if (null != qSame)
            {
                AddValue(qSame);
            }
        }
    }
}
