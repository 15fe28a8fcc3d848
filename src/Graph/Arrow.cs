/*
 * Draws a small open arrowhead at the edge of a rectangle to show that a point lies on or beyond
 * that edge. GetDirection picks the edge from a reference position, and the caller stores it in
 * Direction along with XPos and YPos. DrawLimitSymbol then clamps that position inside the
 * rectangle before drawing three lines from the tip.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Graph.DrawEngine.Wpf;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using Point = System.Drawing.Point;

namespace Xsa.Presentation.Graph
{

    public class Arrow
    {
        /// <summary>
        /// Each entry maps a tip position to four points: the tip, the shaft end 14 pixels away,
        /// and two barb ends 4 pixels back and 4 pixels to either side. For Left the shaft runs to
        /// the right, so the arrow points left.
        /// </summary>
        private readonly Dictionary<ArrowDirection, Func<Point, List<Point>>> _arrowPointsFuncs = new Dictionary<ArrowDirection, Func<Point, List<Point>>>
        {
            {ArrowDirection.Left, pos=> new List<Point>{ new Point(pos.X, pos.Y), new Point(pos.X +14, pos.Y), new Point(pos.X +4,pos.Y-4), new Point(pos.X +4,pos.Y+4) } },
            {ArrowDirection.Right, pos=> new List<Point>{new Point(pos.X, pos.Y), new Point(pos.X -14, pos.Y), new Point(pos.X -4,pos.Y-4), new Point(pos.X -4,pos.Y+4) } },
            {ArrowDirection.Top, pos=> new List<Point>{new Point(pos.X, pos.Y), new Point(pos.X, pos.Y + 14 ), new Point(pos.X-4,pos.Y+4), new Point(pos.X+4,pos.Y+4) } },
            {ArrowDirection.Bottom, pos=> new List<Point>{new Point(pos.X, pos.Y), new Point(pos.X, pos.Y - 14 ), new Point(pos.X-4,pos.Y-4), new Point(pos.X+4,pos.Y-4) } },
            {ArrowDirection.None, null }
        };

        public Arrow()
        {
            Direction = ArrowDirection.None;
            PenColor = Color.White;
        }

        public enum ArrowDirection
        {
            Left,
            Right,
            Top,
            Bottom,
            None
        }

        public ArrowDirection Direction { get; set; }

        public int XPos { get; set; }

        public int YPos { get; set; }
        
        public Color PenColor { get; set; }

        private void Draw(Graphics g, Point pos, Pen pen)
        {
            // Index 0 is the tip, so all three lines start from it.
            var ps = _arrowPointsFuncs[Direction].Invoke(pos);
            g.DrawLine(pen, ps[0], ps[1]);
            g.DrawLine(pen, ps[0], ps[2]);
            g.DrawLine(pen, ps[0], ps[3]);
        }

        public static ArrowDirection GetDirection(Rect rect, int xRef, int yRef)
        {
            // Edges are tested in the order left, right, top, bottom with a 2-pixel margin, so a
            // corner point reports Left or Right. With Left 0 and xRef 1 the result is Left.
            if (xRef <= rect.Left + 2)
            {
                return ArrowDirection.Left;
            }
            if (xRef >= rect.Right - 2)
            {
                return ArrowDirection.Right;
            }
            if (yRef <= rect.Top + 2)
            {
                return ArrowDirection.Top;
            }
            if (yRef >= rect.Bottom - 2)
            {
                return ArrowDirection.Bottom;
            }
            return ArrowDirection.None;
        }

        public void DrawLimitSymbol(Rect rect, Graphics g)
        {
            if (Direction == ArrowDirection.None)
            {
                return;
            }

            // Clamping into the rectangle shrunk by 2 pixels keeps the tip inside. With Left 0,
            // Right 100 and XPos -50, x becomes 2.
            var x = (int) BasicMarker.Clip(rect.Left + 2, XPos, (rect.Right - 2));
            var y = (int)BasicMarker.Clip(rect.Top + 2, YPos, (rect.Bottom - 2));
            var clippedPositoin = new Point(x, y);
            Draw(g, clippedPositoin, PenBrushFontFactory.GetPen(PenColor, 1.0f, DashStyle.Solid));
        }
    }
}
