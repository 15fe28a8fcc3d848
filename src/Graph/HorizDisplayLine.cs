/*
 * Draws a horizontal line across a rectangle at the pixel row in Value and, when annotation is on,
 * a label just above it.
 */
using System.Drawing;
using System.Windows;
using Point = System.Drawing.Point;

namespace Xsa.Presentation.Graph
{
    public class HorizDisplayLine : DisplayLine
    {
        void DrawLabel(Rect rect, Graphics g)
        {
            // Only a label already created through the Label property can be drawn.
            if (_label != null && _label.Visible)
            {
                // The label sits one pixel plus one font height above the line, clamped into the
                // rectangle, so a line near the top keeps its label visible.
                _label.Y = ((int)Value - 1 - GetLabelFont().Height);
                _label.Y = (int)BasicMarker.Clip(rect.Top, _label.Y, rect.Bottom);
                _label.X = -2;
                _label.Width = (int)(rect.Right);
                _label.Visible = Visible;
                _label.DrawStringBack(g, GetLabelFont(), PenBrushFontFactory.GetSolidBrush(LineColor), true);
            }
        }


        /// <summary>
        /// The two-argument form always draws the label as well.
        /// </summary>
        public override void Draw(Rect rectangle, Graphics g)
        {
            Draw(rectangle, g, true);
        }

        /// <summary>
        /// Draw the line
        /// </summary>
        /// <param name="rect">graph region</param>
        /// <param name="g">graphic object</param>
        /// <param name="annotOn">true if annotation is on.</param>
        public override void Draw(Rect rect, Graphics g, bool annotOn)
        {

            if (Visible)
            {
                g.DrawLine(GetLinePen(), new Point((int)rect.Left, (int)Value), new Point((int)rect.Right, (int)Value));
                if (annotOn)
                {
                    DrawLabel(rect, g);
                }
            }
        }
    }
}
