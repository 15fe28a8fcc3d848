using System.Globalization;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    /// Base class used when converting values to and from
    /// a value and string with a specified unit.
    /// </summary>
    public class SingleUnitConverter : ValueConverter
    {
        private string _unit;
        private string _significantFigure;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SingleUnitConverter class.
        /// </summary>
        /// <param name="unit">The unit to use.</param>
        /// <param name="significantFigure">The sig figs to use.</param>
        public SingleUnitConverter(string unit, string significantFigure = null)
        {
            _unit = unit;
            _significantFigure = significantFigure;
        }
        
        #endregion Constructors

        #region ValueConverter Implementation

        /// <summary>
        /// Convert input double value to a string with unit added.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <param name="culture">The converter culture.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <returns>String converted from input.</returns>
        public virtual string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.ScpiCulture, [OpenListParameter] object parameter = null)
        {
            string stringVal;
            if (_significantFigure != null)
            {
                // The stored format string is used as given, for example "{0:f2}" turns 12.345
                // into "12.35"; the value must be a boxed double.
                stringVal = string.Format(CultureInfo.InvariantCulture, _significantFigure, (double)value);
            }
            else
            {
                stringVal = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            // A space always separates number and unit, for example "12.35 %".
            return stringVal + " " + _unit;
        }

        /// <summary>
        /// Convert input string with unit to a double value.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <param name="culture">The converter culture.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <returns>Object of type <paramref name="type"/> converted from <paramref name="value"/>.</returns>
        public virtual object ConvertFromString(string value, System.Type type, ValueConverterCulture culture = ValueConverterCulture.ScpiCulture, [OpenListParameter] object parameter = null)
        {
            // Handle the string being received has a unit in it, if it does then remove it before parsing the double
            if (value.Contains(_unit))
            {
                value = value.Replace(_unit, string.Empty);
            }

            // Parsing uses the invariant culture, so a comma decimal separator is not accepted;
            // Trim drops the space left behind by the unit.
            return double.Parse(value.Trim(), CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
