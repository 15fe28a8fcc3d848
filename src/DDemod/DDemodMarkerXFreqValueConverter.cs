/*
 * Turns a double frequency into display text in hertz and parses text back into a frequency value,
 * using one FrequencyParameter kept on the converter as the formatter. A NaN or a value that is
 * not a double gives "--- Hz". Formatting sets the value, format string and precision on that
 * shared parameter and reads back its formatted text. Parsing writes the text into the same
 * parameter, so it uses whatever format settings the last formatting call left.
 */
using System;
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodMarkerXFreqValueConverter : ValueConverter
    {
        // Misc

        private IFrequencyParameter _internalMarkerXFreq = new FrequencyParameter(); // Hack: enables freq conversion from double to string

        public DDemodMarkerXFreqValueConverter() : base() { }

        #region IValueConverter

        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null)
        {
            // build strings with x freq format (based on MakerFreqValueConverter; changed format string to Hz)
            if (value is double)
            {
                // add units
                if (Double.IsNaN((double)value))
                {
                    return "--- Hz";
                }
                else
                {
                    // The format string and precision are set again on every call, so any change
                    // made to the shared parameter between calls is overwritten before the value
                    // is formatted.
                    _internalMarkerXFreq.Value = (double)value;
                    _internalMarkerXFreq.FormatString = "{0:A15}Hz";
                    _internalMarkerXFreq.Precision = new Keysight.Ccl.Api.UI.Precision(15, 0);
                    return _internalMarkerXFreq.FormattedValue;
                }
            }
            else
            {
                return "--- Hz";
            }
        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null)
        {
            // Before any ConvertToString call, this parses with the parameter's initial format
            // settings. After one, it parses with the Hz format string and the 15-digit precision
            // set there.
            _internalMarkerXFreq.FormattedValue = value;
            return _internalMarkerXFreq.Value;
        }

        #endregion
    }
}
