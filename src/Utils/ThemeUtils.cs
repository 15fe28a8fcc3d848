/*
 * Looks up the theme's darkest color and brush in a WPF element's resources, and falls back to
 * black when no element is given.
 */
using Agilent.SA.Utils;
using System.Windows;
using System.Windows.Media;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Utils
{
    public class ThemeUtils
    {
        public static Color GetDarkestColor( FrameworkElement view )
        {
            if ( view != null )
            {
                // FindResource throws if the key is missing, and the unboxing cast throws if the
                // resource is not a Color.
                Color gray15 = (Color) view.FindResource("XFramework.Control.Color.Darkest");
                return gray15;
            }
            return Colors.Black;
        }

        public static Brush GetDarkestBrush( FrameworkElement view )
        {
            if ( view != null )
            {
                // The as-cast returns null, not black, when the resource is not a Brush.
                Brush gray15 = view.FindResource( "XFramework.Control.Darkest" ) as Brush;
                return gray15;
            }
            return Brushes.Black;
        }
    }
}
