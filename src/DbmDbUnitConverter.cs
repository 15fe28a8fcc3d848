/*
 * Converts limit values between numbers and text. A limit-value-type parameter is read on every
 * call to choose the unit: absolute values carry dBm and relative values carry dBc.
 */
using Agilent.SA.Measurements.TxSpur;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;

namespace Xsa.Presentation
{
    public class DbmDbUnitConverter : ValueConverter
    {
        private IParameter _param;

        public DbmDbUnitConverter(IParameter param)
        {
            _param = param;
        }
        #region IValueConverter Members

        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            // The value must be a boxed double for both known types. For example, 3.5 under
            // Relative gives "3.50 dBc", and any other type falls back to the value's own
            // ToString.
            switch ((LimitValueType)_param.Value)
            {
                case LimitValueType.Absolute:
                    return String.Format("{0:f2} {1}", (double)value, "dBm");
                case LimitValueType.Relative:
                    return String.Format("{0:f2} {1}", (double)value, "dBc");
                default:
                    return value.ToString();
            }
        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            switch ((LimitValueType)_param.Value)
            {
                case LimitValueType.Absolute:
                    // The unit text and surrounding whitespace are stripped before parsing, so
                    // "-10 dBm" and "-10" both give -10.0. Under any other type the text is not
                    // parsed and null is returned.
                    return Convert.ToDouble(value.Replace("dBm", string.Empty).Trim());
                case LimitValueType.Relative:
                    return Convert.ToDouble(value.Replace("dBc", string.Empty).Trim());
                default:
                    return null;
            }
        }
        #endregion //IValueConverter Members
    }
}
