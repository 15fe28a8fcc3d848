/*
 * Scales a bound number by Factor, so a Factor of 0.5 turns 80 into 40. Factor defaults to 0,
 * which makes every result 0 unless XAML sets it.
 */
using System;
using System.Globalization;
using CC = System.Convert;

using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using System.Windows.Data;
using System.Windows.Markup;

namespace Xsa.Presentation.Emi
{
    public class PercentageConverter : MarkupExtension, IValueConverter
    {
        public double Factor { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (CC.ToDouble(value) * Factor);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the incoming value unchanged.
            return value;
        }
    }
}
