using System;
using System.Text;
using Keysight.SA.Data;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Graph
{
    public class MarkerAdapterIQ : MarkerAdapter
    {
        #region constants

        private const string I_STRING = "I:";
        private const string Q_STRING = "Q:";

        private const string I_NULL_STRING = "I: ---";
        private const string Q_NULL_STRING = "Q: ---";

        private const string IQ_FORMAT = "{0,10} {1,10}";
        private const char ONE_SPACE = ' ';
        #endregion constants

        #region fields
        protected IDoubleParameterArray _markerIValue; 
        protected IDoubleParameterArray _markerQValue;

        protected IAmplitudeParameter _amplUnitConverter;

        protected StringBuilder _iqSb;
        #endregion fields

        public KeyNamesIQ KeysIQ { get; protected set; }

        public MarkerAdapterIQ(IViewDataEx viewData) : base(viewData, true)
        {
            _amplUnitConverter = new AmplitudeParameter();
            _amplUnitConverter.Key = "AmplUnitConverter";
            _amplUnitConverter.InternalUnit = AntennaAmplitudeUnit.Volt;
            _amplUnitConverter.FormatString = "{0:A5}V";

            _iqSb = new StringBuilder(64);

            InitKeysIQ();
        }

        /// <summary>
        /// The base version only asserts that KeysIQ is set. Because it is called from this
        /// constructor, an override in a derived class runs before that derived class's constructor
        /// body.
        /// </summary>
        protected virtual void InitKeysIQ()
        {
            AssertUtil.DebugAssert("KeysIQ cannot be null", KeysIQ != null);
        }
        #region methods

        /// <summary>
        /// Returns an empty string for an inactive marker. Otherwise, for example, I = 0.5 and Q =
        /// -0.2 give "I: " and "Q:" followed by their formatted values. The extra space before a
        /// non-negative number lines it up with a negative one's minus sign. A NaN value prints as
        /// three dashes.
        /// </summary>
        public override string GetYString(int index)
        {
            if (!GetState(index))
            { 
                return String.Empty;
            }

            // Cleared because the builder field is reused from call to call.
            _iqSb.Clear();

            double iValue = Dictionary.SafeGet<IDoubleParameterArray>(KeysIQ.I)[index].Value;
            if (!Double.IsNaN(iValue))
            {
                _iqSb.Append(I_STRING);
                _amplUnitConverter.Value = iValue;
                if (iValue >= 0)
                {
                    _iqSb.Append(ONE_SPACE);
                }
                _iqSb.Append(_amplUnitConverter.FormattedValue);
            }
            else
            {
                _iqSb.Append(I_NULL_STRING);
            }

            _iqSb.Append(ONE_SPACE);

            double qValue = Dictionary.SafeGet<IDoubleParameterArray>(KeysIQ.Q)[index].Value;
            if (!Double.IsNaN(qValue))
            {
                _iqSb.Append(Q_STRING);
                _amplUnitConverter.Value = qValue;
                if (qValue >= 0)
                {
                    _iqSb.Append(ONE_SPACE);
                }
                _iqSb.Append(_amplUnitConverter.FormattedValue);
            }
            else
            {
                _iqSb.Append(Q_NULL_STRING);
            }
            return _iqSb.ToString();
        }
        #endregion methods


        public class KeyNamesIQ
        {
            public string I { get; set; }
            public string Q { get; set; }
        }
    }
}
