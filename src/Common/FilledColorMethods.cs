/*
 * Wraps each brush field of FilledColors in a parameterless static method that returns that same
 * field. No brush is created here, so every call hands back the one shared instance held by
 * FilledColors, and a change to that brush shows through every caller.
 */
namespace Xsa.Presentation.Common
{
    using System.Windows.Media;
    public static class FilledColorMethods
    {
        public static SolidColorBrush BackgroundBlue()
        {
            return FilledColors.BackgroundBlue;
        }

        public static SolidColorBrush  Yellow()
        {
            return FilledColors.Yellow;
        }

        public static SolidColorBrush White()
        {
            return FilledColors.White;
        }

        public static SolidColorBrush Red()
        {
            return FilledColors.Red;
        }

        /// <summary>
        /// The four gray methods follow the same pattern as the rest; the number in each name
        /// matches the equal red, green and blue values of the brush it returns, as set in
        /// FilledColors.
        /// </summary>
        public static SolidColorBrush Gray23()
        {
            return FilledColors.Gray23;
        }

        public static SolidColorBrush Gray46()
        {
            return FilledColors.Gray46;
        }

        public static SolidColorBrush Gray77()
        {
            return FilledColors.Gray77;
        }

        public static SolidColorBrush Gray109()
        {
            return FilledColors.Gray109;
        }

        public static SolidColorBrush SelectedBlue()
        {
            return FilledColors.SelectedBlue;
        }

        public static SolidColorBrush Green()
        {
            return FilledColors.Green;
        }

        public static SolidColorBrush Black()
        {
            return FilledColors.Black;
        }

        public static SolidColorBrush DarkGreen()
        {
            return FilledColors.DarkGreen;
        }

        public static SolidColorBrush Amber()
        {
            return FilledColors.Amber;
        }
    }
}
