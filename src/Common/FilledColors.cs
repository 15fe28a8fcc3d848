/*
 * Holds the shared, static read-only brushes used across the presentation layer. Some are the
 * framework's predefined Brushes entries, which are frozen. The others are built here from RGB
 * values and never frozen, so readonly guards only the field: changing such a brush's Color would
 * change it everywhere it is used.
 */
using System.Windows.Media;

namespace Xsa.Presentation.Common
{
    public static class FilledColors
    {
        public static readonly SolidColorBrush BackgroundBlue = new SolidColorBrush(Color.FromRgb(19, 76, 102));
        public static readonly SolidColorBrush Yellow = Brushes.Yellow;
        public static readonly SolidColorBrush White = Brushes.White;
        public static readonly SolidColorBrush Red = Brushes.Red;
        /// <summary>
        /// Each gray brush has equal red, green and blue channels set to the number in its name,
        /// e.g. Gray46 is (46, 46, 46).
        /// </summary>
        public static readonly SolidColorBrush Gray23 = new SolidColorBrush(Color.FromRgb(23, 23, 23));
        public static readonly SolidColorBrush Gray46 = new SolidColorBrush(Color.FromRgb(46, 46, 46));
        public static readonly SolidColorBrush Gray77 = new SolidColorBrush(Color.FromRgb(77, 77, 77));
        public static readonly SolidColorBrush Gray109 = new SolidColorBrush(Color.FromRgb(109, 109, 109));
        public static readonly SolidColorBrush SelectedBlue = new SolidColorBrush(Color.FromRgb(62, 172, 219));
        public static readonly SolidColorBrush Green = new SolidColorBrush(Color.FromRgb(0, 255, 0));
        public static readonly SolidColorBrush Black = Brushes.Black;
        public static readonly SolidColorBrush DarkGreen = new SolidColorBrush(Color.FromRgb(0, 160, 80));
        /// <summary>
        /// Written in hex: 0xff, 0xc0, 0 is red 255, green 192, blue 0.
        /// </summary>
        public static readonly SolidColorBrush Amber = new SolidColorBrush(Color.FromRgb(0xff, 0xc0, 0));
    }
}
