/*
 * Binding converter that turns any source value into true, ignoring value, target type, parameter
 * and culture; converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Xsa.Presentation.Graph
{
    public class AlwaysTrueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
