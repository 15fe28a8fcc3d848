/*
 * Groups three numeric limit values that all read the same element of three separate parameter
 * arrays, so one row holds the common limit and the big- and small-power trigger-based limits
 * together. The constructor builds each wrapper once, and the properties return those same
 * instances.
 */
using Keysight.XFramework.Common;
using Keysight.SA.Data;

namespace Xsa.Presentation.WlanEvm
{
    class AxLimitViewData
    {
        private int _index;
        private NumericParamValue _commonLimit;
        private NumericParamValue _triggerBasedBigPowerLimit;
        private NumericParamValue _triggerBasedSmallPowerLimit;

        public AxLimitViewData(
            IParameterArray commonLimit, 
            IParameterArray triggerBasedBigPowerLimit,
            IParameterArray triggerBasedSmallPowerLimit, 
            int index)
        {
            this._index = index;
            // All three wrappers get the same index, which keeps them aligned to one row across
            // the three arrays.
            this._commonLimit = new NumericParamValue(commonLimit, index);
            this._triggerBasedBigPowerLimit = new NumericParamValue(triggerBasedBigPowerLimit, index);
            this._triggerBasedSmallPowerLimit = new NumericParamValue(triggerBasedSmallPowerLimit, index);
        }

        internal NumericParamValue CommonLimit
        {
            get { return this._commonLimit; }
        }

        internal NumericParamValue TriggerBasedBigPowerLimit
        {
            get { return this._triggerBasedBigPowerLimit; }
        }

        internal NumericParamValue TriggerBasedSmallPowerLimit
        {
            get { return this._triggerBasedSmallPowerLimit; }
        }
    }
}
