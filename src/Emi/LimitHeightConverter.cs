/*
 * Computes a height from three doubles as value[0] × value[2]/100 − value[1]/2; for 200, 10 and 25
 * that is 50 − 5 = 45. The result is 0.0 if any of the three values is not a double.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Xsa.Presentation.Emi
{
    public class LimitHeightConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value[0] is double && value[1] is double && value[2] is double)
            {
                return System.Convert.ToDouble(value[0])*(System.Convert.ToDouble(value[2])/100) - (System.Convert.ToDouble(value[1])/2);
            }
            else
            {
                return 0.0;
            }   
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
