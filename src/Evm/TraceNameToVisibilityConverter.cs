/*
 * Maps a trace name to a WPF scroll-bar visibility. Names ending in Summary1, Table1, Info1 or
 * Weights1 get Auto, and null or any other name gets Disabled.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Xsa.Presentation.Evm
{
    [ValueConversion(typeof(string), typeof(ScrollBarVisibility))]
    public class TraceNameToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return ScrollBarVisibility.Disabled;
            }
            string traceName = value as string;
            // The match is a case-sensitive suffix test, so "Trace Table1" gets Auto while
            // "Table10" or "table1" stays Disabled.
            if (traceName.EndsWith("Summary1") || traceName.EndsWith("Table1") || traceName.EndsWith("Info1") || traceName.EndsWith("Weights1"))
            {
                return ScrollBarVisibility.Auto;
            }

            return ScrollBarVisibility.Disabled;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new NotImplementedException();
        }
    }
}
