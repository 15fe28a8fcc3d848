using System;
using System.Linq;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    ///     Symbol Rate converted from in string to in int
    /// </summary>
    public class SymbolRateConverter: ValueConverter
    {
        private const string MegaSymbolPerSecond = "Msps";
        private const string KiloSymbolPerSecond = "ksps";
        private const double CorrectionValueForKilo = 1e3;
        private const double CorrectionValueForMega = 1e6;

        #region Public Methods

        /// <summary>
        /// Converts a value to a string.
        /// </summary>
        /// <param name="value">Value to convert to a string.</param>
        /// <param name="culture">Indicates whether the conversion uses the current culture or US English.</param>
        /// <param name="parameter">Custom parameter.</param>
        /// <returns>A string representing the value parameter.</returns>
        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null)
        {
            double correctionValue = CorrectionValueForKilo;
            string unitString = KiloSymbolPerSecond;

            // Value digits:XYYY.YYYYY
            // Display digits:X.YYYYYMsps or X.YYYYkSps
            double accuracy = 6 - Math.Floor(Math.Log((double)value, 10));

            // Cannot specify digits
            // Because of the number of display digits depends on the value
            if (accuracy <= 0)
            {
                correctionValue = CorrectionValueForMega;
                unitString = MegaSymbolPerSecond;
                accuracy += 3;
            }

            // Builds a format such as "{0:F2}" from the computed number of decimals.
            return string.Format("{0:F" + accuracy + "}", (double)value / correctionValue) + " " + unitString;
        }

        /// <summary>
        /// Converts a string to a value.
        /// </summary>
        /// <param name="value">String to convert to a value.</param>
        /// <param name="type">Type to which the string is to be converted.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Value.</returns>
        /// <remarks>Not to code to take parameter.</remarks>
        public object ConvertFromString(
            string value, Type type, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null)
        {
            // Now, PhysValue converter uses
            // Convert from the display by using Engineering Prefix , "sps" is not required
            if (value.Contains(MegaSymbolPerSecond))
            {
                return GetConvertedValue(value, MegaSymbolPerSecond, CorrectionValueForMega);
            }
            else if (value.Contains(KiloSymbolPerSecond))
            {
                return GetConvertedValue(value, KiloSymbolPerSecond, CorrectionValueForKilo);
            }
            else if (value.Contains("sps"))
            {
                return GetConvertedValue(value, "sps", 1);
            }

            // Text without a unit is taken as symbols per second. Like the branches above, the
            // result is capped at int.MaxValue.
            return Math.Min(Convert.ToDouble(value.Trim()), int.MaxValue);
        }
        #endregion

        /// <summary>
        /// Removes the unit text, scales by the unit factor and caps at int.MaxValue. For example,
        /// "1.5 ksps" becomes 1500.
        /// </summary>
        private static object GetConvertedValue(string value, string replacedString, double correctionValue)
        {
            value = value.Replace(replacedString, string.Empty);
            return Math.Min(Convert.ToDouble(value.Trim()) * correctionValue, int.MaxValue);
        }
    }
}
