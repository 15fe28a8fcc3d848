/*
 * Lays out a three-bar meter graphic in code. On every measure pass the canvas children are placed
 * from the available width: three equal bars, a narrower limit bar inside each, outline lines,
 * limit and max-power lines, arrows and labels. MeasureOverride gives DrawFigures a finite size
 * and then lets the base view measure as usual, so the figures follow each resize.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation
{
    public partial class ExpandMetersView : View
    {
        public ExpandMetersView()
        {
            // InitializeComponent must run before any measure pass, because DrawFigures writes to
            // the named elements that it creates.
            InitializeComponent();
        }

        /// <summary>
        /// Every position comes from two fractions of the width. Each bar is 7.5% wide and each gap
        /// is 22.5%, so three gaps and three bars fill 90% and leave 10% free at the right. With a
        /// width of 400, bars are 30 wide and start at 90, 210 and 330, and the last one ends at
        /// 360. Only the width of controlSize is read.
        /// </summary>
        private void DrawFigures(Size controlSize)
        {
            double width = controlSize.Width * 0.075;
            double spacing = controlSize.Width * 0.225;

            Bar1.Width = (double)width;
            Canvas.SetBottom(Bar1, 0);
            Canvas.SetLeft(Bar1, spacing);

            Bar2.Width = (double)width;
            Canvas.SetBottom(Bar2, 0);
            Canvas.SetLeft(Bar2, width + 2 * spacing);

            Bar3.Width = (double)width;
            Canvas.SetBottom(Bar3, 0);
            Canvas.SetLeft(Bar3, 2 * width + 3 * spacing);

            // Each inner limit bar is 2.5 narrower than its bar and shifted right by 1. The width
            // is clamped to zero so that a control narrower than about 33.3 never assigns a
            // negative Width, which WPF rejects.
            Bar1Limit.Width = (double)(width - 2.5) < 0 ? 0 : (double)(width - 2.5);
            Canvas.SetBottom(Bar1Limit, 0);
            Canvas.SetLeft(Bar1Limit, 1 + spacing);

            Bar2Limit.Width = (double)(width - 2.5) < 0 ? 0 : (double)(width - 2.5);
            Canvas.SetBottom(Bar2Limit, 0);
            Canvas.SetLeft(Bar2Limit, 1 + width + 2 * spacing);

            Bar3Limit.Width = (double)(width - 2.5) < 0 ? 0 : (double)(width - 2.5);
            Canvas.SetBottom(Bar3Limit, 0);
            Canvas.SetLeft(Bar3Limit, 1 + 2 * width + 3 * spacing);

            TopLine.X1 = 0;
            TopLine.X2 = controlSize.Width;
            BottomLine.X1 = 0;
            BottomLine.X2 = controlSize.Width;

            // Outline lines sit half a unit outside each bar edge, so they frame the bar just
            // outside it. For the first bar at width 400, they are at 89.5 and 120.5.
            Bar1LeftVerticalLine.X1 = spacing - 0.5;
            Bar1LeftVerticalLine.X2 = spacing - 0.5;

            Bar2LeftVerticalLine.X1 = width + 2 * spacing - 0.5;
            Bar2LeftVerticalLine.X2 = width + 2 * spacing - 0.5;

            Bar3LeftVerticalLine.X1 = 2 * width + 3 * spacing - 0.5;
            Bar3LeftVerticalLine.X2 = 2 * width + 3 * spacing - 0.5;

            Bar1RightVerticalLine.X1 = spacing + width + 0.5;
            Bar1RightVerticalLine.X2 = spacing + width + 0.5;

            Bar2RightVerticalLine.X1 = 2 * (width + spacing) + 0.5;
            Bar2RightVerticalLine.X2 = 2 * (width + spacing) + 0.5;

            Bar3RightVerticalLine.X1 = 3 * (width + spacing) + 0.5;
            Bar3RightVerticalLine.X2 = 3 * (width + spacing) + 0.5;

            // Limit and max-power lines span exactly from a bar's left edge to its right edge, for
            // example 210 to 240 for the second bar at width 400.
            Bar1LimitLine.X1 = spacing;
            Bar1LimitLine.X2 = spacing + width;

            Bar2LimitLine.X1 = width + 2 * spacing;
            Bar2LimitLine.X2 = 2 * (spacing + width);


            Bar3LimitLine.X1 = 2 * width + 3 * spacing;
            Bar3LimitLine.X2 = 3 * (width + spacing);


            Bar1MaxPowerLine.X1 = spacing;
            Bar1MaxPowerLine.X2 = spacing + width;

            Bar2MaxPowerLine.X1 = width + 2 * spacing;
            Bar2MaxPowerLine.X2 = 2 * (spacing + width);

            Bar3MaxPowerLine.X1 = 2 * width + 3 * spacing;
            Bar3MaxPowerLine.X2 = 3 * (width + spacing);


            // Each arrow runs from its bar's left edge back to the canvas's left edge at x = 0.
            ArrowLine1.X1 = spacing;
            ArrowLine1.X2 = 0;
            ArrowLine2.X1 = width + 2 * spacing;
            ArrowLine2.X2 = 0;
            ArrowLine3.X1 = 2 * width + 3 * spacing;
            ArrowLine3.X2 = 0;


            // Each label starts 21 units left of its bar's left edge.
            Canvas.SetLeft(Bar1LimitLabel, spacing - 21);
            Canvas.SetLeft(Bar2LimitLabel, width + 2 * spacing - 21);
            Canvas.SetLeft(Bar3LimitLabel, 2 * width + 3 * spacing - 21);
        }

        /// <summary>
        /// An unbounded constraint is replaced by the current rendered size, so DrawFigures never
        /// works with infinity. Before the first render that size can still be zero.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            DrawFigures(new Size(double.IsInfinity(constraint.Width) ? ActualWidth : constraint.Width, double.IsInfinity(constraint.Height) ? ActualHeight : constraint.Height));
            return base.MeasureOverride(constraint);
        }
    }
}
