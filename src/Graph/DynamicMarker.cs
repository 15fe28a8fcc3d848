/*
 * Draws a spectrum-graph marker and keeps its display objects in step with marker data.
 * UpdateMarkers grows the graph's display list and hands each changed MarkerInfo to UpdateMarker,
 * which copies mode, label, colours and pixel positions onto a DynamicMarker. SetNdbMarker then
 * adds the two side-point symbols when they are shown. At paint time Draw calls SetLocations
 * first, because the hot spot and wing centre it sets are read by the arrow, the band wings and
 * the centre dot. DrawWidth stores the band edge pixels in _startPt and _endPt, and NearbyBandEdge
 * later hit-tests against those stored values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Types;
using DrawPoint = System.Windows.Point;
using Agilent.SA.Utils;

namespace Xsa.Presentation.Graph
{
    public class DynamicMarker : BasicMarker
    {
        // Fields...
        private readonly VertDisplayLine _vertLine;

        /// <summary>
        /// Band edge pixels saved by DrawWidth; NearbyBandEdge reads them, so they hold the
        /// positions from the last draw.
        /// </summary>
        private Point _endPt;
        private Point _startPt;
        /// <summary>
        /// Offset from Location to the centre of the wings and dot, set by SetLocations for the
        /// current mode.
        /// </summary>
        private Point _wingCtPt;
        private Bitmap _NdbRightSymbol;
        private Bitmap _NdbLeftSymbol;
        private TextDisplay _ndbLabel1;
        private TextDisplay _ndbLabel2;
        /// <summary>
        /// Symbol bitmap sizes multiplied by ScaleFactor and rounded; the NdbRightSymbol and
        /// NdbLeftSymbol setters recompute them.
        /// </summary>
        private Size _scaledNdbRightDrawSymbolSize;
        private Size _scaledNdbLeftDrawSymbolSize;

        // Constructor...
        public DynamicMarker(double scaleFactor) : base(scaleFactor)
        {
            this._startPt = new Point(0, 0);
            this._endPt = new Point(0, 0);
            this._wingCtPt = new Point(0, 0);

            this.DotColor = Color.White;
            this.BackColor = Color.Black;

            this.WidthVisible = false;
            this.AnnotationOn = true;
            this.WingFullHeight = false;
            this.WingHeight = 5;

            this._vertLine = new VertDisplayLine {IsDataTransformed = true};
            this.LabelDisplay = new SimpleTextDisplay("1", 0, 0, 0, 0);
            // The labels stay hidden until DrawNdbLabel places them; UseExternalFormat lets
            // SetNdbMarker assign FormatedString text directly.
            this._ndbLabel1 = new TextDisplay("", "") {Visible = false};
            this._ndbLabel2 = new TextDisplay("", "") {Visible = false};
            this.NdbLabel1.UseExternalFormat = true;
            this.NdbLabel2.UseExternalFormat = true;

            this._scaledNdbRightDrawSymbolSize = new Size();
            this._scaledNdbLeftDrawSymbolSize = new Size();
        }

        // Properties...
        public MarkerMode Mode { get; set; }

        public double BandWidthLeft { get; set; }

        public double BandWidthRight { get; set; }

        public bool WingFullHeight { get; set; }

        public float WingHeight { get; set; }

        public bool WithHat { get; set; }

        public bool WidthVisible { get; set; }

        public int RefNumber { get; set; }

        public bool AnnotationOn { get; set; }

        public Color DotColor { get; set; }

        public Color BackColor { get; set; }

        /// <summary>
        /// Reads the static SelectedColor or UnselectedColor, so changing either recolours every
        /// marker.
        /// </summary>
        public Color LineColor => IsSelected ? SelectedColor : UnselectedColor;

        public bool NdbVisible { get; set; }

        public bool NdbValid { get; set; }

        public DrawPoint NdbRightDrawingPoint { get; set; }

        public Bitmap NdbRightSymbol
        {
            get { return this._NdbRightSymbol; }
            // The value must be non-null, because its Size is read at once. For example, a 12x20
            // bitmap at scale 1.5 gives 18x30.
            set
            {
                this._NdbRightSymbol = value;
                _scaledNdbRightDrawSymbolSize.Height = (int)Math.Round(this._NdbRightSymbol.Size.Height * this.ScaleFactor);
                _scaledNdbRightDrawSymbolSize.Width = (int)Math.Round(this._NdbRightSymbol.Size.Width * this.ScaleFactor);
            } 
        }

        public DrawPoint NdbLeftDrawingPoint { get; set; }

        public Bitmap NdbLeftSymbol
        {
            get { return this._NdbLeftSymbol; }
            set
            {
                this._NdbLeftSymbol = value;
                _scaledNdbLeftDrawSymbolSize.Height = (int)Math.Round(this._NdbLeftSymbol.Size.Height * this.ScaleFactor);
                _scaledNdbLeftDrawSymbolSize.Width = (int)Math.Round(this._NdbLeftSymbol.Size.Width * this.ScaleFactor);
            }
        }

        public TextDisplay NdbLabel1
        {
            get { return this._ndbLabel1; }
        }
        public TextDisplay NdbLabel2
        {
            get { return this._ndbLabel2; }
        }
        // Methods...
        private void SetLocations()
        {
            if (this.Symbol == null)
            {
                return;
            }

            DrawPoint hotSpot = new DrawPoint();

            // With a 15-pixel-wide symbol this gives (15-1)/2-2 = 5.
            this.LabelShiftPoint.X = (this.DrawSymbolSize.Width - 1)/2 - 2;

            // Point-like modes centre the symbol on the point, and the wings sit at the point
            // itself.
            if (this.Mode == MarkerMode.Fixed || this.Mode == MarkerMode.Polar || this.Mode == MarkerMode.PolarDelta ||
                this.Mode == MarkerMode.Point || this.Mode == MarkerMode.PointDelta)
            {
                hotSpot.X = this.DrawSymbolSize.Width / 2.0;
                hotSpot.Y = this.DrawSymbolSize.Height / 2.0;
                this.LabelShiftPoint.Y = -4;
                this._wingCtPt.X = 0;
                this._wingCtPt.Y = 0;
            }
            else
            {
                // Other modes anchor the symbol at its bottom centre, so it stands above the
                // point. For a 15-pixel-tall symbol the label moves up 26 pixels, and the wing
                // centre is -(15+1)/2 = -8 pixels, about halfway up the symbol.
                hotSpot.X = this.DrawSymbolSize.Width / 2.0;
                hotSpot.Y = this.DrawSymbolSize.Height;
                this.LabelShiftPoint.Y = -(this.DrawSymbolSize.Height + 11);
                this._wingCtPt.X = 0;
                this._wingCtPt.Y = -(this.DrawSymbolSize.Height + 1) / 2;
            }   
            this.HotSpot = hotSpot;
        }
        /// <summary>
        /// Fills five columns, 1, 1, 3, 1 and 1 pixels wide with heights 3, 5, 7, 5 and 3, making a
        /// 7x7 rounded dot. Subtracting 3 in X centres it on the wing centre.
        /// </summary>
        private void DrawCenterDot(Graphics g, Point location)
        {
            List<Point> points = new List<Point>
            {
                new Point(0, 2),
                new Point(1, 1),
                new Point(2, 0),
                new Point(5, 1),
                new Point(6, 2),
            };
            Size sizeStart = new Size(location.X + _wingCtPt.X - 3, location.Y + _wingCtPt.Y - 2);

            for (int i = 0; i < points.Count; i++)
            {
                points[i] = points[i] + sizeStart;
            }

            var brush = PenBrushFontFactory.GetSolidBrush(this.DotColor);

            g.FillRectangle(brush, points[0].X, points[0].Y, 1, 3);
            g.FillRectangle(brush, points[1].X, points[1].Y, 1, 5);
            g.FillRectangle(brush, points[2].X, points[2].Y, 3, 7);
            g.FillRectangle(brush, points[3].X, points[3].Y, 1, 5);
            g.FillRectangle(brush, points[4].X, points[4].Y, 1, 3);
        }
        public static Color SelectedColor { get; set; }

        public static Color UnselectedColor { get; set; }

        /// <summary>
        /// Draws a horizontal bar between the band edges at the wing centre height, plus either
        /// short end ticks or full-height edge lines.
        /// </summary>
        protected void DrawWidth(Graphics g, DrawEngineCtl engine)
        {
            if (!this.WidthVisible)
            {
                return;
            }

            Pen linePen = PenBrushFontFactory.GetPen(this.LineColor, 1, DashStyle.Solid);

            this._vertLine.LineColor = this.LineColor;
            int y = this.Location.Y + this._wingCtPt.Y;

            var grid = engine.CGrid.GridRectangle;
            // BandWidthLeft and BandWidthRight are already pixel X values from CalculateXPoint.
            // They are truncated to int, passed through SanitizeXValue, and stored for
            // NearbyBandEdge.
            this._startPt.X = SanitizeXValue((int) this.BandWidthLeft);
            this._endPt.X = SanitizeXValue((int) this.BandWidthRight);
            this._startPt.Y = y;
            this._endPt.Y = y;
            if (EnableDrawImage)
            {
                g.DrawLine(linePen, this._startPt, this._endPt);
            }


            if (!this.WingFullHeight)
            {
                this._vertLine.Visible = false;
                // With WingHeight 5, each tick spans from y-5 to y+5, 11 pixels centred on the
                // bar.
                g.DrawLine(linePen, this._startPt.X, y - this.WingHeight, this._startPt.X, y + this.WingHeight);
                g.DrawLine(linePen, this._endPt.X, y - this.WingHeight, this._endPt.X, y + this.WingHeight);
            }
            else
            {
                // The full-height line is hidden when the marker is positioned externally.
                this._vertLine.Visible = EnableDrawImage;
                this._vertLine.Value = this._startPt.X;
                this._vertLine.Draw(grid, g);
                this._vertLine.Value = this._endPt.X;
                this._vertLine.Draw(grid, g);
            }

            if (EnableDrawImage)
            {
                this.DrawCenterDot(g, this.Location);
            }

        }

        /// <summary>
        /// Draws only for a visible, selected marker that has side points turned on.
        /// </summary>
        protected void DrawNdbPoints(Graphics g, DrawEngineCtl drawEngine)
        {
            if (!this.Visible || !this.IsSelected || !this.NdbVisible)
            {
                return;
            }

            var drawArea = drawEngine.CGrid.GridRectangle;

            // The right symbol's hot spot is its left middle, so the symbol extends to the right
            // of its point. The left symbol uses its right middle, so it extends to the left.
            DrawPoint rightNdbHotSpot = new DrawPoint(0, this._scaledNdbRightDrawSymbolSize.Height / 2.0);
            Point rightLocation = GetLocation(this.NdbRightDrawingPoint, rightNdbHotSpot);
            this.DrawNdbSymbol(g, rightLocation, this._scaledNdbRightDrawSymbolSize, this.NdbRightSymbol, drawArea);

            DrawPoint leftNdbHotSpot = new DrawPoint(this._scaledNdbLeftDrawSymbolSize.Width, this._scaledNdbLeftDrawSymbolSize.Height / 2.0);
            Point leftLocation = GetLocation(this.NdbLeftDrawingPoint, leftNdbHotSpot);
            this.DrawNdbSymbol(g, leftLocation, this._scaledNdbLeftDrawSymbolSize, this.NdbLeftSymbol, drawArea);

            // The label layout reuses the two computed symbol locations.
            this.DrawNdbLabel(g, rightLocation, leftLocation, drawArea);
        }
        private void DrawNdbSymbol(Graphics g, Point drawMeAt, Size ndbDrawSymbolSize, Bitmap ndbSymbol, System.Windows.Rect drawArea)
        {
            // Skips a symbol only when its top-left lies more than one symbol size outside the
            // area, measured from the area's origin. For a 20-pixel-wide symbol in a
            // 500-pixel-wide area, X must lie in [-20, 520].
            Rectangle location = new Rectangle(drawMeAt, ndbDrawSymbolSize);

            if (drawMeAt.X >= -location.Width &&
                drawMeAt.X <= location.Width + drawArea.Width &&
                drawMeAt.Y >= -location.Height &&
                drawMeAt.Y <= location.Height + drawArea.Height)
            {
                g.DrawImage(ndbSymbol, location);
            }
        }
        /// <summary>
        /// Stacks two labels beside the right symbol, kept inside the grid vertically, and moves
        /// them to the left symbol when they would run past the right edge.
        /// </summary>
        private void DrawNdbLabel(Graphics g, Point drawMeAtRight, Point drawMeAtLeft, System.Windows.Rect drawArea)
        {
            Font arialBold14 = PenBrushFontFactory.GetFont("Arial", 14, FontStyle.Bold);

            this._ndbLabel1.TextColor = Color.Lime;
            this._ndbLabel2.TextColor = Color.Lime;
            
            int minY = (int)drawArea.Top;
            int maxY = (int)drawArea.Bottom;
            int labelHeight = arialBold14.Height;
            int mySymbolsHeight = this._scaledNdbRightDrawSymbolSize.Height;
            int margin = 4;
            // With labelHeight 22 and symbol height 10: 22+10-4 = 28 pixels between the two label
            // tops.
            int spaceNeeded = labelHeight + mySymbolsHeight - margin;

            // Example: right.Y = 10, top 0, bottom 300. 10-22+2 = -10 is raised to 0, and the cap
            // 300-28-22 = 250 leaves it, so label 2 goes at 28.
            this._ndbLabel1.Y = drawMeAtRight.Y - labelHeight + 2;
            this._ndbLabel1.Y = Math.Max(this._ndbLabel1.Y, minY);
            this._ndbLabel1.Y = Math.Min(this._ndbLabel1.Y, maxY - spaceNeeded - labelHeight);
            this._ndbLabel2.Y = this._ndbLabel1.Y + spaceNeeded;

            this._ndbLabel1.Visible = true;
            this._ndbLabel2.Visible = true;

            int labelWidth1 = (int)g.MeasureString(this._ndbLabel1.FormatedString, arialBold14).Width;
            int labelWidth2 = (int)g.MeasureString(this._ndbLabel2.FormatedString, arialBold14).Width;
            int maxX = (int)drawArea.Right;
            int symbolHalfWidth = this._scaledNdbRightDrawSymbolSize.Width / 2;
            // The second label sits margin pixels further right, so its width gets that margin in
            // the overflow test.
            if (drawMeAtRight.X + symbolHalfWidth + Math.Max(labelWidth1, labelWidth2 + margin) > maxX)
            {
                // Ends the first label at the left symbol's half-width point, clamped at 0. The
                // right symbol's half width is used here too.
                this._ndbLabel1.X = Math.Max(drawMeAtLeft.X + symbolHalfWidth - labelWidth1, 0);
            }
            else
            {
                this._ndbLabel1.X = drawMeAtRight.X + symbolHalfWidth;
            }
            this._ndbLabel2.X = this._ndbLabel1.X + margin;
            this._ndbLabel1.DrawString(g, arialBold14, true);
            this._ndbLabel2.DrawString(g, arialBold14, true);
        }
        
        /// <summary>
        /// The call order matters: SetLocations must run before the arrow and the wings, which read
        /// HotSpot and _wingCtPt.
        /// </summary>
        public override void Draw(Graphics g, DrawEngineCtl drawEngine)
        {
            this.SetLocations();

            if (EnableDrawImage)
            {
                Arrow arrow = new Arrow
                {
                    PenColor = this.LineColor,
                    XPos = this.Location.X,
                    YPos = this.Location.Y
                };

                var grid = drawEngine.CGrid.GridRectangle;
                // The arrow's direction comes from the wing centre compared with the grid
                // rectangle.
                arrow.Direction = Arrow.GetDirection(grid, this.Location.X + this._wingCtPt.X, this.Location.Y + this._wingCtPt.Y);
                arrow.DrawLimitSymbol(grid, g);
            }

            base.Draw(g, drawEngine);
            this.DrawWidth(g, drawEngine);

            // The hat is never drawn in Fixed mode.
            if (this.Mode != MarkerMode.Fixed && this.WithHat && EnableDrawImage)
            {
                this.DrawHat(g, this.Location);
            }

            if (EnableDrawImage)
            {
                this.DrawNdbPoints(g, drawEngine);
            }

        }

        /// <summary>
        /// Populates the graph's collection of marker display objects with the current marker settings
        /// </summary>
        /// <param name="markers">source MarkerCollection</param>
        /// <param name="graph">a BasicGraph object that provides scale, tracename and 
        /// trace color information that will be applied as markers properties</param>
        public static void UpdateMarkers(MarkerCollection markers, BasicGraph graph)
        {
            // Set markers color
            var color = markers.Background;
            // Copies the ARGB channels into the static System.Drawing colour that all markers
            // share.
            BackgroundColor = Color.FromArgb(color.A, color.R, color.G, color.B);

            // Scale marker symbol for graph drawing scale
            double scaleFactor = WpfGraphUtils.GetScaledSizeRatio(graph.DrawEngine);

            // Create display if needed
            if (graph.MarkerGraphs.Count < markers.Count)
            {
                int count = markers.Count - graph.MarkerGraphs.Count;
                for (int i = 0; i < count; i++)
                {
                    graph.MarkerGraphs.Add(new DynamicMarker(scaleFactor));
                }
            }

            // Update each marker
            for (int i = 0; i < markers.Count; i++)
            {
                MarkerInfo info = markers[i];
                DynamicMarker disp = graph.MarkerGraphs[i];

                // This is set on every call, even for markers that have not changed.
                disp.EnableDrawImage = !info.DisplayPositionExternal; // Graph does not draw the marker if external position is set

                if (info.ChangedSincePaint)
                {
                    UpdateMarker(disp, info, graph, markers.XScaleType);
                }
            }
        }
        
        /// <summary>
        /// An Off marker is only hidden, and its other properties keep their previous values.
        /// </summary>
        private static void UpdateMarker(DynamicMarker disp, MarkerInfo info, BasicGraph graph, ScaleType xScaleType)
        {
            if (info.Mode == MarkerMode.Off)
            {
                disp.Visible = false;
                return;
            }

            disp.Visible = true;
            disp.Label = info.Number.ToString(CultureInfo.InvariantCulture);
            disp.IsSelected = info.IsSelected;
            disp.Number = info.Number;
            disp.RefNumber = info.ReferenceNumber;
            disp.WithHat = info.DrawHat;
            disp.DrawHLine = info.DrawCrossLine;
            disp.DrawVLine = info.DrawCrossLine;
            disp.Mode = info.Mode;
            disp.Symbol = GetMarkerBitmap(info.Mode, info.IsSelected);


            if (MarkerInfo.IsDelta(info.Mode))
            {
                // For example, marker 2 referenced to marker 1 gets the label "2Δ1".
                disp.Label += "\u0394" + info.ReferenceNumber;
            }

            disp.WidthVisible = info.Wing != MarkerWingType.None;
            if (disp.WidthVisible)
            {
                disp.BandWidthLeft = graph.CalculateXPoint(info.BandLeft, xScaleType);
                disp.BandWidthRight = graph.CalculateXPoint(info.BandRight, xScaleType);
                // Power and Density wings draw full-height edge lines; other wing types draw short
                // ticks.
                disp.WingFullHeight = (info.Wing == MarkerWingType.Power || info.Wing == MarkerWingType.Density);
            }

            // Polar modes, and Fixed on a polar graph, transform both axes through the draw
            // engine. External positions are used as given. Otherwise X goes through
            // CalculateXPoint for the scale type.
            if (info.Mode == MarkerMode.Polar || info.Mode == MarkerMode.PolarDelta || (info.Mode == MarkerMode.Fixed && info.IsPolarGraph))
            {
                disp.DrawingPoint = new DrawPoint(DrawEngineAdapter.XTransform(info.XPosition, graph.DrawEngine),
                                                      DrawEngineAdapter.YTransform(info.YPosition, graph.DrawEngine));
            }
            else if (info.DisplayPositionExternal)
            {
                disp.DrawingPoint = new DrawPoint(info.DisplayXPosition, info.DisplayYPosition);
            }
            else
            {
                disp.DrawingPoint = new DrawPoint(graph.CalculateXPoint(info.XPosition, xScaleType),
                                                      DrawEngineAdapter.YTransform(info.YPosition, graph.DrawEngine));
            }

            var xTraceColors = graph.DrawEngine.CDraw.Color;

            // Set label color same as trace color, but in full color(i.e. alpha = 255)
            int traceIndex = info.TraceNumber % xTraceColors.Length;
            if (traceIndex < 0)
            {
                traceIndex = 0;
            }
            var wpfTraceColor = xTraceColors[traceIndex];
            disp.LabelColor = Color.FromArgb(255, wpfTraceColor.R, wpfTraceColor.G, wpfTraceColor.B);

            disp.NdbVisible = info.NdBPointsVisible;
            if (disp.NdbVisible)
                SetNdbMarker(disp, info, graph, xScaleType);
        }
        
        /// <summary>
        /// Reads disp.DrawingPoint, so UpdateMarker must set the main position before calling this.
        /// </summary>
        private static void SetNdbMarker(DynamicMarker disp, MarkerInfo info, BasicGraph graph, ScaleType xScaleType)
        {
            disp.NdbVisible = info.NdBPointsVisible;
            disp.NdbValid = info.NdBPointsValid;
            // Assigning the symbols recomputes their scaled sizes on every update.
            disp.NdbRightSymbol = MarkerResource.NdbMarkerRight;
            disp.NdbLeftSymbol = MarkerResource.NdbMarkerLeft;
            if (info.NdBPointsValid)
            {
                disp.NdbRightDrawingPoint = new DrawPoint(graph.CalculateXPoint(info.NdbPointsRightX, xScaleType),
                                                      DrawEngineAdapter.YTransform(info.NdbPointsRightY, graph.DrawEngine));
                disp.NdbLeftDrawingPoint = new DrawPoint(graph.CalculateXPoint(info.NdbPointsLeftX, xScaleType),
                                                      DrawEngineAdapter.YTransform(info.NdbPointsLeftY, graph.DrawEngine));
            }
            else
            {
                // Without valid side points, both symbols fall back to the marker's own point.
                disp.NdbRightDrawingPoint = disp.DrawingPoint;
                disp.NdbLeftDrawingPoint = disp.DrawingPoint;
            }
            disp.NdbLabel1.FormatedString = info.NdbPointslabel1;
            disp.NdbLabel2.FormatedString = info.NdbPointslabel2;
        }
        /// <summary>
        /// Tests against the edges stored by the last DrawWidth and returns false while the wings
        /// are hidden.
        /// </summary>
        public bool NearbyBandEdge(Point position)
        {
            if (!this.WidthVisible)
            {
                return false;
            }

            int touchableMarkerDim = this.GetMinimumTouchableDimensionInPixels();
            // For example, a 40-pixel touchable size allows 20 pixels on either side of each edge.
            int errorMarginInPixel = touchableMarkerDim / 2;

            if ((Math.Abs(position.X - this._startPt.X) <= errorMarginInPixel) ||	//	nearByBandLeftEdge pixelError
                (Math.Abs(position.X - this._endPt.X) <= errorMarginInPixel))		//	nearByBandRightEdge pixelError
            {
                return true;
            }

            return false;
        }  

    }
}
