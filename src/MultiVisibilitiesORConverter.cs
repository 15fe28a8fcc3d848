/*
 * Combines several bound Visibility values with a logical OR: the result is Visible if any input
 * is Visible, and Collapsed otherwise.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Data;
using System.Linq;

namespace Xsa.Presentation
{
    public class MultiVisibilitiesORConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Inputs that are not Visibility values are ignored, so an empty array or one holding
            // only Hidden yields Collapsed.
            bool ret = values.OfType<Visibility>().Contains(Visibility.Visible);
            if (ret)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] tTypes, object parameter, CultureInfo culture)
        {
            // One-way only.
            throw new NotSupportedException();
        }
    }
}
