/*
 * Draws markers on a raster trace from an array of highlight infos bound through SetDataContext.
 * Each info is drawn at its transformed x and y with a lime square outline when selected, then a
 * filled marker of its shape. The marker color comes from the info's hue, clamped to 0–160 and
 * converted with the same lightness and saturation as the pulse density plot. Shapes are built as
 * point arrays around the center; the circle is drawn as an ellipse.
 */
using System.Windows;
using System.Windows.Data;
using System;
using Agilent.SA.Dsp;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xsa.Presentation.Graph;
using Point = System.Drawing.Point;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// None draws no marker; Circle is filled as an ellipse and every other shape as a polygon.
    /// </summary>
    enum RasterTraceHighlightShape
    {
        None,
        Diamond,
        Square,
        Cross,
        UpwardTriangle,
        DownwardTriangle,
        LeftwardTriangle,
        RightwardTriangle,
        UpwardConvex,
        DownwardConvex,
        LeftwardConvex,
        RightwardConvex,
        Circle
    }

    /// <summary>
    /// X and Y are in data units and converted by the draw adapter; a null Hue means 140.
    /// </summary>
    class RasterTraceHighlightInfo
    {
        public float X { get; set; }
        public float Y { get; set; }
        public RasterTraceHighlightShape Shape { get; set; }
        public bool IsSelected { get; set; }
        public int? Hue { get; set; }
    }

    class RasterTraceHighlightRenderCallback : DependencyObject, IRenderCallback
    {
        //Note: The DependencyProperty _MUST_ be set via a Binding or it will not be rendered...
        public static readonly DependencyProperty InfosProperty = DependencyProperty.Register("Infos",
            typeof(RasterTraceHighlightInfo[]), typeof(RasterTraceHighlightRenderCallback), new PropertyMetadata(null));

        public RasterTraceHighlightInfo[] Infos
        {
            get { return (RasterTraceHighlightInfo[])GetValue(InfosProperty); }
            set { SetValue(InfosProperty, value); }
        }

        /// <summary>
        /// Binding path used by SetDataContext; it must be set before that call.
        /// </summary>
        public String ResultName { get; set; }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (this.Infos == null)
            {
                return;
            }

            foreach (var info in this.Infos)
            {
                // Entries with no shape that are not selected are skipped without transforming
                // their coordinates.
                if (info.Shape != RasterTraceHighlightShape.None || info.IsSelected)
                {
                    var xPosition = drawEngineAdapter.XTransform(info.X);
                    var yPosition = drawEngineAdapter.YTransform(info.Y);
                    if (info.IsSelected)
                    {
                        // The outline is drawn first, so a marker at the same spot is painted over
                        // it.
                        DrawSelectionBackground(g, xPosition, yPosition);
                    }

                    if (info.Shape != RasterTraceHighlightShape.None)
                    {
                        DrawHighlight(g, xPosition, yPosition, info.Shape, info.Hue ?? 140); //140 is the hue value for blue
                    }
                }
            }
        }

        private static void DrawSelectionBackground(Graphics g, int xPosition, int yPosition)
        {
            var linePen = PenBrushFontFactory.GetPen(Color.Lime, 2, DashStyle.Solid);
            // Half-size 6 gives a 12-pixel outline around the 10-pixel filled square, leaving one
            // pixel all round.
            g.DrawPolygon(linePen, GetSquarePoints(xPosition, yPosition, 6));
        }

        private static void DrawHighlight(Graphics g, int xPosition, int yPosition, RasterTraceHighlightShape shape, int hue)
        {
            if (shape == RasterTraceHighlightShape.None)
            {
                return;
            }
            var brush = PenBrushFontFactory.GetSolidBrush(GetColor(hue));

            if (shape == RasterTraceHighlightShape.Circle)
            {
                // A 10-by-10 box centered on the point, the same extent as the filled square.
                g.FillEllipse(brush, xPosition - 5, yPosition - 5, 10, 10);
            }
            else
            {
                // Circle and None never reach GetPoints here, so its null return is not used by
                // this call.
                g.FillPolygon(brush, GetPoints(xPosition, yPosition, shape));
            }
        }

        /// <summary>
        /// Hue is clamped to 0–160 before conversion: −5 becomes 0, 200 becomes 160 and 90 stays
        /// 90.
        /// </summary>
        private static Color GetColor(int hue)
        {
            short trueHue;
            if (hue < 0)
            {
                trueHue = 0; //Red Hue
            }
            else if (hue > 160)
            {
                trueHue = 160; //Blue Hue
            }
            else
            {
                trueHue = (short)hue;
            }
            return PulseDensityRenderCallback.ConvertHlsToColor(trueHue, 140, 240);
        }

        /// <summary>
        /// Sizes are half-widths in pixels. Triangles, diamond and cross span 12 pixels and the
        /// square spans 10; the last argument of the cross and convex shapes is the half-width of
        /// their narrow part.
        /// </summary>
        private static Point[] GetPoints(int xPosition, int yPosition, RasterTraceHighlightShape shape)
        {
            switch (shape)
            {
                case RasterTraceHighlightShape.Diamond:
                    return GetDiamondPoints(xPosition, yPosition, 6);
                case RasterTraceHighlightShape.Square:
                    return GetSquarePoints(xPosition, yPosition, 5);
                case RasterTraceHighlightShape.Cross:
                    return GetCrossPoints(xPosition, yPosition, 6, 2);
                case RasterTraceHighlightShape.UpwardTriangle:
                    return GetUpwardTrianglePoints(xPosition, yPosition, 6);
                case RasterTraceHighlightShape.DownwardTriangle:
                    return GetDownwardTrianglePoints(xPosition, yPosition, 6);
                case RasterTraceHighlightShape.LeftwardTriangle:
                    return GetLeftwardTrianglePoints(xPosition, yPosition, 6);
                case RasterTraceHighlightShape.RightwardTriangle:
                    return GetRightwardTrianglePoints(xPosition, yPosition, 6);
                case RasterTraceHighlightShape.UpwardConvex:
                    return GetUpwardConvexPoints(xPosition, yPosition, 6, 3);
                case RasterTraceHighlightShape.DownwardConvex:
                    return GetDownwardConvexPoints(xPosition, yPosition, 6, 3);
                case RasterTraceHighlightShape.LeftwardConvex:
                    return GetLeftwardConvexPoints(xPosition, yPosition, 6, 3);
                case RasterTraceHighlightShape.RightwardConvex:
                    return GetRightwardConvexPoints(xPosition, yPosition, 6, 3);
            }
            return null;
        }

        /// <summary>
        /// Four vertices at distance shapeSize along each axis from the center.
        /// </summary>
        private static Point[] GetDiamondPoints(int xPosition, int yPosition, int shapeSize)
        {
            return new[]
                {
                    new Point(xPosition, yPosition + shapeSize), //Top
                    new Point(xPosition + shapeSize, yPosition), //Right
                    new Point(xPosition, yPosition - shapeSize), //Bottom
                    new Point(xPosition - shapeSize, yPosition) //Left
                };
        }

        /// <summary>
        /// Corners at ±shapeSize on both axes, so a size of 5 gives a 10-by-10 square.
        /// </summary>
        private static Point[] GetSquarePoints(int xPosition, int yPosition, int shapeSize)
        {
            return new[]
                {
                    new Point(xPosition - shapeSize, yPosition - shapeSize), //Bottom Left
                    new Point(xPosition + shapeSize, yPosition - shapeSize), //Bottom Right
                    new Point(xPosition + shapeSize, yPosition + shapeSize), //Top Right
                    new Point(xPosition - shapeSize, yPosition + shapeSize) //Top Left
                };
        }

        /// <summary>
        /// Twelve vertices tracing a plus sign whose arms are 2 × shortCrossSize thick and reach
        /// shapeSize; with 6 and 2 the arms are 4 pixels thick and 12 long end to end.
        /// </summary>
        private static Point[] GetCrossPoints(int xPosition, int yPosition, int shapeSize, int shortCrossSize)
        {
            return new[]
                {
                    new Point(xPosition - shortCrossSize, yPosition - shapeSize), //First Upper Point
                    new Point(xPosition + shortCrossSize, yPosition - shapeSize), //Second Upper Point
                    new Point(xPosition + shortCrossSize, yPosition - shortCrossSize), //Third Upper Point

                    new Point(xPosition + shapeSize, yPosition - shortCrossSize), //First Right Point
                    new Point(xPosition + shapeSize, yPosition + shortCrossSize), //Second Right Point
                    new Point(xPosition + shortCrossSize, yPosition + shortCrossSize), //Third Right Point

                    new Point(xPosition + shortCrossSize, yPosition + shapeSize), //First Bottom Point
                    new Point(xPosition - shortCrossSize, yPosition + shapeSize), //Second Bottom Point
                    new Point(xPosition - shortCrossSize, yPosition + shortCrossSize), //Third Bottom Point

                    new Point(xPosition - shapeSize, yPosition + shortCrossSize), //First Left Point
                    new Point(xPosition - shapeSize, yPosition - shortCrossSize), //Second Left Point
                    new Point(xPosition - shortCrossSize, yPosition - shortCrossSize) //Third Left Point
                };
        }

        /// <summary>
        /// In GDI+ y grows downward, so the apex at y − shapeSize is above the center and the base
        /// is shapeSize below it.
        /// </summary>
        private static Point[] GetUpwardTrianglePoints(int xPosition, int yPosition, int shapeSize)
        {
            return new[]
                {
                    new Point(xPosition, yPosition - shapeSize), //Top
                    new Point(xPosition - shapeSize, yPosition + shapeSize), //Bottom Left
                    new Point(xPosition + shapeSize, yPosition + shapeSize) //Botom Right
                };
        }

        /// <summary>
        /// Apex at y + shapeSize, below the center, and base above it.
        /// </summary>
        private static Point[] GetDownwardTrianglePoints(int xPosition, int yPosition, int shapeSize)
        {
            return new[]
                {
                    new Point(xPosition, yPosition + shapeSize), //Bottom
                    new Point(xPosition - shapeSize, yPosition - shapeSize), //Top Left
                    new Point(xPosition + shapeSize, yPosition - shapeSize) //Top Right
                };
        }

        /// <summary>
        /// Apex at x − shapeSize, with the vertical base at x + shapeSize.
        /// </summary>
        private static Point[] GetLeftwardTrianglePoints(int xPosition, int yPosition, int shapeSize)
        {
            return new[]
                {
                    new Point(xPosition - shapeSize, yPosition), //Left
                    new Point(xPosition + shapeSize, yPosition - shapeSize), //Bottum Right
                    new Point(xPosition + shapeSize, yPosition + shapeSize) //Top Right
                };
        }

        /// <summary>
        /// Apex at x + shapeSize, with the vertical base at x − shapeSize.
        /// </summary>
        private static Point[] GetRightwardTrianglePoints(int xPosition, int yPosition, int shapeSize)
        {
            return new[]
                {
                    new Point(xPosition + shapeSize, yPosition), //Right
                    new Point(xPosition - shapeSize, yPosition + shapeSize), //Top Left
                    new Point(xPosition - shapeSize, yPosition - shapeSize), //Bottom Left
                };
        }

        /// <summary>
        /// Eight vertices: a narrow tab from x − shortConvexSize to x + shortConvexSize rising from
        /// the center line to y − shapeSize, on a full-width block from y down to y + shapeSize.
        /// With 6 and 3 the tab is 6 wide and the block 12.
        /// </summary>
        private static Point[] GetUpwardConvexPoints(int xPosition, int yPosition, int shapeSize, int shortConvexSize)
        {
            return new[]
                {
                    new Point(xPosition - shortConvexSize, yPosition - shapeSize), //First Upper Point
                    new Point(xPosition + shortConvexSize, yPosition - shapeSize), //Second Upper Point
                    
                    new Point(xPosition + shortConvexSize, yPosition), //Right Short Side
                    new Point(xPosition + shapeSize, yPosition), //Right Long Side
                    new Point(xPosition + shapeSize, yPosition + shapeSize), //Bottom Right
                    new Point(xPosition - shapeSize, yPosition + shapeSize), //Bottom Left
                    new Point(xPosition - shapeSize, yPosition), //Left Long Side
                    
                    new Point(xPosition - shortConvexSize, yPosition), // Left Short Side
                };
        }

        /// <summary>
        /// Mirror of the upward shape: the tab hangs down to y + shapeSize and the block sits
        /// between y − shapeSize and the center line.
        /// </summary>
        private static Point[] GetDownwardConvexPoints(int xPosition, int yPosition, int shapeSize, int shortConvexSize)
        {
            return new[]
                {
                    new Point(xPosition + shortConvexSize, yPosition + shapeSize), //First Lower Point
                    new Point(xPosition - shortConvexSize, yPosition + shapeSize), //Second Lower Point
                    
                    new Point(xPosition - shortConvexSize, yPosition), //Right Short Side
                    new Point(xPosition - shapeSize, yPosition), //Right Long Side
                    new Point(xPosition - shapeSize, yPosition - shapeSize), //Bottom Right
                    new Point(xPosition + shapeSize, yPosition - shapeSize), //Bottom Left
                    new Point(xPosition + shapeSize, yPosition), //Left Long Side
                    
                    new Point(xPosition + shortConvexSize, yPosition), // Left Short Side
                };
        }

        /// <summary>
        /// The tab spans y ± shortConvexSize and reaches left to x − shapeSize; the full-height
        /// block runs from x to x + shapeSize.
        /// </summary>
        private static Point[] GetLeftwardConvexPoints(int xPosition, int yPosition, int shapeSize, int shortConvexSize)
        {
            return new[]
                {
                    new Point(xPosition - shapeSize, yPosition + shortConvexSize), //First Left Point
                    new Point(xPosition - shapeSize, yPosition - shortConvexSize), //Second Left Point
                    
                    new Point(xPosition, yPosition - shortConvexSize), //Top Short Side
                    new Point(xPosition, yPosition - shapeSize), //Top Long Side
                    new Point(xPosition + shapeSize, yPosition - shapeSize), //Top Right
                    new Point(xPosition + shapeSize, yPosition + shapeSize), //Bottom Right
                    new Point(xPosition, yPosition + shapeSize), //Bottom Long Side
                    
                    new Point(xPosition, yPosition + shortConvexSize), // Bottom Short Side
                };
        }

        /// <summary>
        /// The tab spans y ± shortConvexSize and reaches right to x + shapeSize; the full-height
        /// block runs from x − shapeSize to x.
        /// </summary>
        private static Point[] GetRightwardConvexPoints(int xPosition, int yPosition, int shapeSize, int shortConvexSize)
        {
            return new[]
                {
                    new Point(xPosition + shapeSize, yPosition - shortConvexSize), //First Right Point
                    new Point(xPosition + shapeSize, yPosition + shortConvexSize), //Second Right Point
                    
                    new Point(xPosition, yPosition + shortConvexSize), //Bottom Short Side
                    new Point(xPosition, yPosition + shapeSize), //Bottom Long Side
                    new Point(xPosition - shapeSize, yPosition + shapeSize), //Bottom Left
                    new Point(xPosition - shapeSize, yPosition - shapeSize), //Top Left
                    new Point(xPosition, yPosition - shapeSize), //Top Long Side
                    
                    new Point(xPosition, yPosition - shortConvexSize), // Top Short Side
                };
        }

        /// <summary>
        /// Infos follows the ResultName member of value, and Draw renders whatever the binding last
        /// delivered.
        /// </summary>
        public void SetDataContext(Object value)
        {
            BindingOperations.SetBinding(this, RasterTraceHighlightRenderCallback.InfosProperty, new Binding(this.ResultName)
            {
                Source = value
            });
        }
    }
}
