using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Xsa.Presentation
{
    /// <summary>
    /// Converts the ratio between 0.0 and 1.0 to a length.
    /// </summary>
    internal class MeasBarBlockRatioToLengthConverter : IValueConverter
    {
        /// <summary>
        /// Length, in device-independent units, drawn for a ratio of 1.0; a ratio of 0.5 gives
        /// about 48.57.
        /// </summary>
        private const double BlockLength = 97.13385826771653;

        #region IValueConverter Members

        /// <summary>
        /// Converts ratio to length.
        /// </summary>
        /// <param name="value">Input to be converted.</param>
        /// <param name="targetType">Type of target.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture of converter.</param>
        /// <returns>Returns calculated length.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The ratio is not clamped, so values outside 0.0 to 1.0 give lengths past either end
            // of the block.
            var ratio = System.Convert.ToDouble(value);
            var length = BlockLength * ratio;
            return length;
        }

        /// <summary>
        /// Converts length to ratio.
        /// </summary>
        /// <param name="value">Input to be converted.</param>
        /// <param name="targetType">Type of target.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture of converter.</param>
        /// <returns>Returns calculated ratio.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var length = System.Convert.ToDouble(value);
            // Exact inverse of Convert: a length of 97.13385826771653 returns 1.0.
            var ratio = (length / BlockLength);
            return ratio;
        }

        #endregion
    }
}
