/*
 * Scales a bound numeric value by Factor for WPF bindings, and returns itself as a markup
 * extension so XAML can declare it inline.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Xsa.Presentation.PowerControl
{
	class AcqPointLineConverter : MarkupExtension, IValueConverter
	{
		public double Factor { get; set; }

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// With Factor 0.5, a value of 8 becomes 4.
			return System.Convert.ToDouble(value) * Factor;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Returns the incoming value without undoing the Factor scaling.
			return value;
		}
	}
}
