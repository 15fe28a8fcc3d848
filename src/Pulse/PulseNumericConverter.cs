/*
 * Wraps a NumericConverter so that NaN is shown as "---" and zero is shown with the inner
 * converter's fixed precision plus the base unit. When parsing, "---" is turned back into NaN. All
 * other values go straight to the inner converter.
 */
using System;
using System.Linq;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Pulse
{
    internal class PulseNumericConverter : ValueConverter
    {
        private readonly NumericConverter _innerConverter;

        public Units Units
        {
            get
            {
                return _innerConverter.Units;
            }
            set
            {
                _innerConverter.Units = value;
            }
        }

        public PulseNumericConverter(Units units, int precision)
        {
            _innerConverter = new NumericConverter(units, precision);
        }

        private const string NanString = "---";

        public object ConvertFromString(string value, Type type,
            ValueConverterCulture culture = ValueConverterCulture.CurrentCulture, object parameter = null)
        {
            // Every occurrence of "---" is replaced with the culture's NaN text before the inner
            // converter parses the string.
            value = value.Replace(NanString, double.NaN.ToString(culture.ToFormatProvider()));
            return _innerConverter.ConvertFromString(value, type, culture, parameter);
        }

        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.CurrentCulture,
            object parameter = null)
        {
            if (value is double)
            {
                // The suffix comes from the unit whose multiplier is exactly 1.0. If there are
                // units but none has that multiplier, First throws InvalidOperationException. With
                // no units, the suffix is empty.
                string unitString = _innerConverter.Units.Any()
                    ? " " + _innerConverter.Units.First(unit => unit.Multiplier == 1.0).UnitString
                    : string.Empty;
                if (double.IsNaN((double)value))
                    return NanString + unitString;
                // Zero bypasses the inner converter. With precision 3 it becomes "0.000" followed
                // by the unit suffix.
                if ((double)value == 0.0)
                    return 0.0.ToString("F" + _innerConverter.Precision) + unitString;
            }

            return _innerConverter.ConvertToString(value, culture, parameter);
        }
    }
}
