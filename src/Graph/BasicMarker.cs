/*
 * Draws a marker: a bitmap symbol placed so its hot spot lands on DrawingPoint, a text label, and
 * optional vertical and horizontal lines through it. Each Draw also records the symbol rectangle
 * with a time stamp in a 30-slot ring buffer. NearbySymbol hit-tests against the rows those recent
 * rectangles covered, so a marker moving up and down stays easy to touch. The symbol bitmaps for
 * each marker mode are loaded once into a static array shared by all instances.
 */
using System;
using Agilent.SA.Graph.DrawEngine.Wpf;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.SA.Utils;
using Point = System.Windows.Point;
using Rectangle = System.Drawing.Rectangle;
using Agilent.SA.Types;

namespace Xsa.Presentation.Graph
{
    public class BasicMarker
    {
        /// <summary>
        /// The order must match the array in InitializeBitmaps, because GetBitmap indexes that
        /// array by the enum's integer value.
        /// </summary>
        private enum MarkerBitmap
        {
            FixedSelectedMarker,
            FixedUnselectedMarker,
            SelectedMarker,
            UnselectedMarker,
            PolarSelectedMarker,
            PolarUnselectedMarker,
            PointSelectedMarker,
            PointUnselectedMarker
        }

        private Bitmap _mySymbol;
        protected SimpleTextDisplay LabelDisplay;
        protected Size DrawSymbolSize;
        protected static Color BackgroundColor = Color.Black;
        /// <summary>
        /// Offset in pixels added to Location to give the label's top-left corner before it is
        /// clamped.
        /// </summary>
        protected System.Drawing.Point LabelShiftPoint;
        protected double ScaleFactor { get; private set; }
        static Bitmap[] _bitmaps;
        /// <summary>
        /// Filled by every visible Draw and read by NearbySymbol.
        /// </summary>
        readonly MarkerHistory _history;

        public BasicMarker(double scaleFactor)
        {
            Init();
            LabelDisplay = new SimpleTextDisplay("1", 0, 0, 0, 0);
            LabelShiftPoint = new System.Drawing.Point(0, 0);
            ScaleFactor = scaleFactor;
            _history = new MarkerHistory();
        }

        private void Init()
        {
            Visible = true; //display by default.
            VertLine = new VertDisplayLine();
            HorizLine = new HorizDisplayLine();
            VertLine.LineColor = Color.Blue;
            HorizLine.LineColor = Color.Blue;
            EnableDrawImage = true;
        }

        public VertDisplayLine VertLine { get; private set; }

        public DisplayLine HorizLine { get; private set; }

        public bool Visible { get; set; }

        public System.Drawing.Point Location
        {
            // Only X is clamped to ±10000, and both coordinates are truncated toward zero by the
            // casts.
            get { return new System.Drawing.Point(SanitizeXValue((int) DrawingPoint.X), (int) DrawingPoint.Y); }
        }

        public Point DrawingPoint { get; set; }

        /// <summary>
        /// helper to identify which marker it is hit tested
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Determine whether the marker symbol close enough to the given point
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool NearbySymbol(System.Drawing.Point point)
        {
            if ((!Visible) || Symbol == null)
            {
                return false;
            }

            // The merged rectangle is empty until Draw has run at least once, so a marker that was
            // never drawn is never hit.
            var fullRect = _history.GetMergedRectangle();
            if (fullRect.IsEmpty)
            {
                return false;
            }

            // The area is padded by half the minimum size above and below, and horizontally only
            // when the symbol is narrower than that size. With a minimum of 34, a 20-pixel-wide
            // rectangle from 100 to 120 gives paddingX 7, so X is accepted from 93 to 134.
            var minTouchableSize = GetMinimumTouchableDimensionInPixels();
            var halfSize = minTouchableSize / 2;

            var paddingX = 0;
            if (fullRect.Width < minTouchableSize)
            {
                paddingX = (minTouchableSize - fullRect.Width) / 2;
            }

            var left = fullRect.Left - paddingX;
            var right = fullRect.Right + paddingX*2;

            var top = fullRect.Top - halfSize;
            var bottom = fullRect.Bottom + halfSize;

            return (left <= point.X) && (point.X <= right) && (top <= point.Y) && (point.Y <= bottom);
        }

        protected int GetMinimumTouchableDimensionInPixels()
        {
            // The cast truncates, so with ScaleFactor 1.5 the result is 51.
            return (int)(34.01574803149607 * ScaleFactor);
        }


        /// <summary>
        /// Draw the selected graph to given Graphics
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawEngine"></param>
        public virtual void Draw(Graphics g, DrawEngineCtl drawEngine)
        {
            if (Visible)
            {
                // Any exception during drawing is reported through a debug assertion and
                // swallowed, and in that case the rectangle is not recorded.
                try
                {
                    if (EnableDrawImage) 
                        DrawLabel(g, drawEngine);

                    // The line values are pixel positions taken from Location, so the lines cross
                    // at the marker point rather than at the symbol's top-left corner.
                    VertLine.IsDataTransformed = true;
                    VertLine.Value = Location.X;
                    HorizLine.Value = Location.Y;
                    var rectangle = drawEngine.CGrid.ClientRectangle;
                    if (EnableDrawImage)
                    {
                        VertLine.Draw(rectangle, g);
                        HorizLine.Draw(rectangle, g);
                    }
                    // GetLocation subtracts HotSpot, giving the top-left corner at which the
                    // scaled symbol is drawn.
                    var drawPoint = GetLocation();
                    var symbolRectangle = new Rectangle(drawPoint, DrawSymbolSize);
                    // The bitmap is drawn only when image drawing is enabled, a symbol is set, and
                    // its corner passes these bounds against the client rectangle. The bounds let
                    // the symbol start up to one symbol size left of or above the origin.
                    if (EnableDrawImage && _mySymbol != null &&
                        ((drawPoint.X >= -(symbolRectangle.Width)) &&
                         (drawPoint.X <= symbolRectangle.X + rectangle.Width) &&
                         (drawPoint.Y >= -(symbolRectangle.Height)) &&
                         (drawPoint.Y <= symbolRectangle.Height + rectangle.Height)))
                    {
                        g.DrawImage(_mySymbol, symbolRectangle);
                    }
                    // The rectangle is recorded even when the bitmap was not drawn, so hit-testing
                    // follows the marker's position whenever it is visible.
                    _history.Add(symbolRectangle);
                }
                catch (Exception ex)
                {
                    AssertUtil.DebugAssert("BasicMarker.Draw()", false, ex.Message, ex.StackTrace);
                }
            }

        }

        public string Label { get; set; }

        public bool IsSelected { get; set; }

        public Color LabelColor { get; set; }

        public bool EnableDrawImage { get; set; }



        void DrawLabel(Graphics g, DrawEngineCtl drawEngine)
        {
            // The label is limited to the grid area, while the lines use the client area.
            var rectangle = drawEngine.CGrid.GridRectangle;
            var drawingPoint = Location;
            int left = (drawingPoint.X + LabelShiftPoint.X);
            int top = (drawingPoint.Y + LabelShiftPoint.Y);
            // Negative positions are moved to 0 before the text is measured, and LimitToRegion
            // then keeps the label inside the grid.
            if (left < 0) left = 0;
            if (top < 0) top = 0;
            LabelDisplay.Name = Label;
            LabelDisplay.X = left;
            LabelDisplay.Y = top;
            const int fontSize = 14;
            var scaledFontSizeInPoints = WpfGraphUtils.GetScaledFontSizeInPoints(fontSize, drawEngine);
            var font = PenBrushFontFactory.GetFont("Microsoft Sans Serif", scaledFontSizeInPoints);
            var textSize = g.MeasureString(LabelDisplay.Name, font);
            // Adding 1 before truncating keeps a fractional measured width from being cut short.
            LabelDisplay.Width = (int)(textSize.Width + 1);
            LabelDisplay.Height = (int)textSize.Height;
            LabelDisplay.LimitToRegion(rectangle);
            // A selected marker gets a box filled with BackgroundColor behind its label.
            if (IsSelected)
            {
                g.FillRectangle(PenBrushFontFactory.GetSolidBrush(BackgroundColor), LabelDisplay.DrawArea);
            }
            var brush = PenBrushFontFactory.GetSolidBrush(LabelColor);
            LabelDisplay.DrawString(g, font, brush, true);
        }

        public System.Drawing.Point GetLocation()
        {
            return GetLocation(DrawingPoint, HotSpot);
        }

        /// <summary>
        /// Math.Round rounds halves to even by default. With drawingPoint (120.6, 50.2) and hotSpot
        /// (5, 10) the result is (116, 40).
        /// </summary>
        public static System.Drawing.Point GetLocation(Point drawingPoint, Point hotSpot)
        {
            double trueX = SanitizeXValue(drawingPoint.X - hotSpot.X);
            return new System.Drawing.Point((int)Math.Round((Double)trueX), (int)Math.Round((Double)(drawingPoint.Y - hotSpot.Y)));
        }

        /// <summary>
        /// Clamp view to 10,000 pixels.
        /// </summary>
        public static double SanitizeXValue(double val)
        {
            // With 12000 the result is 10000, and with -12000 it is -10000.
            val = Math.Max(-10000, val);
            val = Math.Min(10000, val);
            return val;
        }

        /// <summary>
        /// Clamp view to 10,000 pixels.
        /// </summary>
        public static int SanitizeXValue(int val)
        {
            val = Math.Max(-(10000), val);
            val = Math.Min(10000, val);
            return val;
        }

        public Bitmap Symbol
        {
            get { return _mySymbol; }
            set
            {
                _mySymbol = value;
                // The drawn size is the bitmap size times ScaleFactor, rounded, so a 16 by 16
                // bitmap at 1.5 is drawn at 24 by 24.
                DrawSymbolSize.Height = (int)Math.Round(_mySymbol.Size.Height * ScaleFactor);
                DrawSymbolSize.Width = (int)Math.Round(_mySymbol.Size.Width * ScaleFactor);
            }
        }

        public Point HotSpot { get; set; }

        public DisplayTrace TraceData { get; set; }

        public bool DrawVLine
        {
            get { return VertLine.Visible; }
            set { VertLine.Visible = value; }
        }

        public bool DrawHLine
        {
            get { return HorizLine.Visible; }
            set { HorizLine.Visible = value; }
        }

        /// <summary>
        /// The hat's X is clamped like Location, and the hat is raised above location by the
        /// bitmap's unscaled height.
        /// </summary>
        public void DrawHat(Graphics g, System.Drawing.Point location)
        {
            var hat = new MarkerHat
            {
                Location = new System.Drawing.Point(SanitizeXValue(location.X), location.Y - Symbol.Size.Height)
            };
            hat.Draw(g);
        }

        #region High-level bitmap selectors
        public static Bitmap GetMarkerBitmap(MarkerMode mode, bool isSelected)
        {
            // Delta, polar-delta and point-delta modes share the bitmaps of their base modes. Off
            // gives null, and so does any unlisted mode, after a debug assertion.
            switch (mode)
            {
                case MarkerMode.Off:
                    return null;
                case MarkerMode.Fixed:
                    return GetBitmap(isSelected ? MarkerBitmap.FixedSelectedMarker : MarkerBitmap.FixedUnselectedMarker);
                case MarkerMode.Normal:
                case MarkerMode.Delta:
                    return GetBitmap(isSelected ? MarkerBitmap.SelectedMarker : MarkerBitmap.UnselectedMarker);
                case MarkerMode.Polar:
                case MarkerMode.PolarDelta:
                    return GetBitmap(isSelected ? MarkerBitmap.PolarSelectedMarker : MarkerBitmap.PolarUnselectedMarker);
                case MarkerMode.Point:
                case MarkerMode.PointDelta:
                    return GetBitmap(isSelected ? MarkerBitmap.PointSelectedMarker : MarkerBitmap.PointUnselectedMarker);
                default:
                    AssertUtil.DebugAssert(typeof(BasicMarker).ToString(), false, "Unknown MarkerMode type", "Unknown MarkerMode type: " + mode);
                    return null;
            }
        }
        #endregion

        #region Bitmap initializers
        static Bitmap GetBitmap(MarkerBitmap type)
        {
            // The bitmaps are loaded on the first request and kept for all markers afterwards.
            if (_bitmaps == null)
                InitializeBitmaps();

            return _bitmaps[(int) type];
        }

        static void InitializeBitmaps()
        {
            _bitmaps = new [] {
                MarkerResource.FixedSelectedMarker,
                MarkerResource.FixedUnselectedMarker,
                MarkerResource.SelectedMarker,	
                MarkerResource.UnselectedMarker,
                MarkerResource.PolarSelectedMarker,
                MarkerResource.PolarUnselectedMarker,
                MarkerResource.PointSelectedMarker,
                MarkerResource.PointUnselectedMarker
            };
        }
        #endregion

        /// <summary>
        /// Clips value within a range
        /// </summary>
        /// <param name="min">minimum allowed</param>
        /// <param name="val">value to clip</param>
        /// <param name="max">maximum allowed</param>
        /// <returns>value clipped within range</returns>
        internal static double Clip(double min, double val, double max)
        {
            // If min exceeds max the result is max. Clip(2, -5, 98) gives 2.
            return Math.Min(Math.Max(min, val), max);
        }

        /// <summary>
        /// Ring buffer of the last 30 symbol rectangles with the time each was added; _cacheIndex
        /// points at the slot written next.
        /// </summary>
        class MarkerHistory
        {
            private const int CacheDepth = 30;
            private readonly Tuple<DateTime, Rectangle>[] _cache;
            private int _cacheIndex;

            public MarkerHistory()
            {
                _cache = new Tuple<DateTime, Rectangle>[CacheDepth];
            }

            public void Add(Rectangle symbolRectangle)
            {
                // Once all 30 slots are full, each Add overwrites the oldest entry.
                _cache[_cacheIndex] = new Tuple<DateTime, Rectangle>(DateTime.Now, symbolRectangle);
                _cacheIndex = GetNextIndex(_cacheIndex);
            }

            /// <summary>
            /// Gets a bounding rectangle combining the current symbol rectangle and the symbol rectangles added in the last *interval* of time
            /// </summary>
            /// <param name="millisecondsInterval">How many milliseconds back to look for symbol rectangles</param>
            /// <returns>bounding rectangle of from the search for symbol rectangles</returns>
            public Rectangle GetMergedRectangle(int millisecondsInterval = 500)
            {
                // The newest entry is always the base, whatever its age. Walking back from it,
                // rectangles are merged while they are younger than the interval and share its
                // Left, stopping at an empty slot or after all 29 others. Only top and bottom
                // widen, while Left and Width come from the newest entry. Rectangles covering rows
                // 10 to 26 and 40 to 56 with the same Left give 10 to 56.
                var interval = new TimeSpan(0, 0, 0, 0, millisecondsInterval);
                var now = DateTime.Now;

                var prevIndex = GetPreviousIndex(_cacheIndex);

                if (_cache[prevIndex] == null)
                {
                    return Rectangle.Empty;
                }

                var originalRectangle = _cache[prevIndex].Item2;
                var prevX = GetPreviousIndex(prevIndex);
                var top = originalRectangle.Top;
                var bottom = originalRectangle.Bottom;
                do
                {
                    if (_cache[prevX] == null)
                    {
                        break;
                    }
                    var cacheDateTime = _cache[prevX].Item1;
                    var symbolRectangle = _cache[prevX].Item2;
                    // A rectangle at another X ends the walk, so only the current column's
                    // vertical travel is merged.
                    if ((now - cacheDateTime > interval) || symbolRectangle.Left != originalRectangle.Left)
                    {
                        break;
                    }

                    top = Math.Min(top, symbolRectangle.Top);
                    bottom = Math.Max(bottom, symbolRectangle.Bottom);
                    prevX = GetPreviousIndex(prevX);
                } while (prevX != prevIndex);

                return new Rectangle(originalRectangle.Left, top, originalRectangle.Width, (bottom - top));
            }

            static int GetNextIndex(int currentIndex)
            {
                // Both helpers wrap around, so 29 is followed by 0 and 0 is preceded by 29.
                return currentIndex == CacheDepth - 1 ? 0 : currentIndex + 1;
            }

            static int GetPreviousIndex(int currentIndex)
            {
                return currentIndex == 0 ? CacheDepth - 1 : currentIndex - 1;
            }
        }
    }
}
