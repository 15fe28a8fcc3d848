/*
 * Converts temperature text to a Kelvin number and numbers back to Kelvin text. ConvertFromString
 * parses the number with the temperature unit set and reads the typed unit suffix separately. It
 * shifts Celsius or Fahrenheit input onto the Kelvin scale; anything else is kept as Kelvin.
 * ConvertToString formats a double or int with fixed decimals when Precision is zero or more,
 * otherwise in general format, and appends K.
 */
using System;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.NoiseFigure
{
    internal class TemperatureConverter : ValueConverter
    {
        private readonly string UnitKelvin = "K";
        private readonly string UnitCelsius = "°C";
        private readonly string UnitFahrenheit = "°F"; 

        public TemperatureConverter()
        {
            // A negative precision selects the general "G" format in ConvertToString.
            Precision = -1;
        }

        public TemperatureConverter(int precision)
        {
            Precision = precision;
        }

        public Units Units
        {
            get { return UnitTerminations.TemperatureUnits; }
        }

        public int Precision
        {
            get;
            set;
        }

        public object ConvertFromString(string value, Type targetType, ValueConverterCulture culture, object parameter)
        {
            if (value == null)
            {
                return null;
            }

            // Falls back to NoUnits if the temperature unit set is null.
            Units convertUnits = Units ?? Units.NoUnits;

            if (value == null)
            {
                throw new ArgumentException();
            }

            // Only double and int targets are handled; any other type falls through to the
            // ArgumentException at the end.
            if (targetType == typeof (double) || targetType == typeof (int))
            {
                // Convert the string to double (temperature value)
                double d = NumericParser.Parse(value, convertUnits, culture);

                // Convert to Kelvin scale if the user inputs a different temperature unit
                // Supported unit termination: Kelvin, Celsius, and Fahrenheit
                string Unit = string.Empty;
                NumericParser.ParseUnits(value, culture, out Unit);
                // The unit comparison ignores case, and a K suffix or no suffix leaves d
                // unchanged. For example, "25 °C" gives 298.15, and "212 °F" gives (180 × 5 / 9) +
                // 273.15 = 373.15.
                if (string.Equals(Unit, UnitCelsius, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Convert from Celsius to Kelvin
                         d += 273.15;
                }
                else if (string.Equals(Unit, UnitFahrenheit, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Convert from Fahrenheit to Kelvin
                    d = ((d - 32) * 5/9) + 273.15;
                }

                if (targetType == typeof(int))
                {
                    // The cast truncates toward zero, so 298.15 becomes 298.
                    return (int)d;
                }

                return d;
            }

            throw new ArgumentException();
        }

        public string ConvertToString(object value, ValueConverterCulture culture, object parameter)
        {
            if (value == null)
            {
                return null;
            }
            string format;
            // For example, Precision 2 gives format F2, so 298.15 renders as "298.15 K" in a
            // culture that uses a dot separator.
            if (Precision >= 0)
            {
                format = "F" + Precision.ToString();
            }
            else
            {
                format = "G";
            }

            if (value is double)
            {
                return ((double)value).ToString(format, culture.ToFormatProvider()) + " "+ UnitKelvin;
            }

            if (value is int)
            {
                // An int is widened to double so it takes the same format; for example, 300 with
                // F1 gives "300.0 K".
                return ((double)((int)value)).ToString(format, culture.ToFormatProvider()) + " " + UnitKelvin;
            }

            // Values of any other type are rejected.
            throw new ArgumentException();
        }
    }
}
