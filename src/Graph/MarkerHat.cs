/*
 * Draws a small caret, two 1-pixel lines meeting 3 pixels above the given point, with a pen from
 * the shared pen cache.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xsa.Presentation.Graph
{
    internal class MarkerHat
    {
        public MarkerHat()
        {
            this.PenColor = Color.White;
            this.Location = new Point(x:0, y:0);
        }

        public Color PenColor { get; set; }

        public Point Location { get; set; }

        public void Draw(Graphics g)
        {
            Draw(g, this.Location, this.PenColor);
        }

        /// <summary>
        /// For position (10,10) this draws (8,9)-(10,7) and then (10,7)-(12,9).
        /// </summary>
        public static void Draw(Graphics g, Point position, Color penColor)
        {
            Pen linePen = PenBrushFontFactory.GetPen(penColor, 1, DashStyle.Solid);

            // Left part
            g.DrawLine(linePen,
                        position.X-2, 
                        position.Y-1, 
                        position.X, 
                        position.Y-3);
            // Right part
            g.DrawLine(linePen,
                        position.X, 
                        position.Y-3, 
                        position.X+2, 
                        position.Y-1);
        }
    }
}
