/*
 * Chooses a foreground brush from a boolean binding value together with the Bar and IsLimit
 * settings. A true value always gives red. Otherwise Bar 1, 2 or 3 picks a colour, and IsLimit
 * chooses between custom RGB brushes and the named ones.
 */
using Agilent.SA.Utils;
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Xsa.Presentation.Emi
{
    public class ForegroundConverter : MarkupExtension, IValueConverter
    {
        public int Bar { get; set; }

        public bool IsLimit { get; set; }

        /// <summary>
        /// Returning itself lets XAML use the converter directly as a markup extension and set Bar
        /// and IsLimit inline.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed as bool, so the binding must supply a boolean.
            if ((bool)value)
            {
                return Brushes.Red;
            }
            else
            {
                if (IsLimit)
                {
                    switch (Bar)
                    {
                        case 1:
                            return new SolidColorBrush(Color.FromRgb(172, 172, 82));
                        case 2:
                            return new SolidColorBrush(Color.FromRgb(82, 172, 172));
                        case 3:
                            return new SolidColorBrush(Color.FromRgb(172, 82, 172));
                        default:
                            // A Bar outside 1–3 triggers a debug assertion and falls back to the
                            // Bar 1 colour.
                            AssertUtil.DebugAssert("Unexpected DetectorMode");
                            return new SolidColorBrush(Color.FromRgb(172, 172, 82));
                    }
                }
                else
                {
                    switch (Bar)
                    {
                        case 1:
                            return Brushes.Yellow;
                        case 2:
                            return Brushes.Turquoise;
                        case 3:
                            return Brushes.Magenta;
                        default:
                            AssertUtil.DebugAssert("Unexpected DetectorMode");
                            return Brushes.Yellow;
                    }
                }
            }
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
