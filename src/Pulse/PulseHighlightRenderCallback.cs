/*
 * Draws pulse highlight slots as coloured bars or arrow shapes over a graph's grid, then their
 * number labels and, when there are at least two segment starts, segment numbers. Slots and
 * SegmentStart are dependency properties that SetDataContext binds to the properties named by
 * ResultName and SegmentStartResultName on a source object. Each Draw call first rebuilds a
 * pixel-to-scale lookup and per-pixel fill counts, and only then maps slot times to pixel columns.
 * A shape is skipped when every column it covers was already filled. Labels are collected left to
 * right without overlap and drawn after all shapes so they sit on top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.Pulse;
using Xsa.Presentation.Graph;
using Size = System.Windows.Size;
using Rect = System.Windows.Rect;
using Point = System.Drawing.Point;
using PenBrushFontFactory = Xsa.Presentation.Graph.PenBrushFontFactory;

namespace Xsa.Presentation.Pulse {
    /// <summary>
    /// Implements IRenderCallback so the draw engine calls Draw with a GDI+ Graphics; deriving from
    /// DependencyObject is what lets the two data properties take WPF bindings.
    /// </summary>
    internal class PulseHighlightRenderCallback : DependencyObject, IRenderCallback {
        /// <summary>
        /// Refreshed at the start of every Draw, before the lookup is built, so pixel mapping
        /// always follows the current axis scaling.
        /// </summary>
        private ScaleConvert _scaleConverter;
        /// <summary>
        /// Computed on the first Draw and then cached, so later changes in draw-engine scaling do
        /// not change the label font.
        /// </summary>
        private int? _fontSize;
        /// <summary>
        /// Reset to zero at each Draw; NeedsToFillXPixels compares these counts with a criterion to
        /// decide whether a shape still adds something visible.
        /// </summary>
        private int[] _xPixelFilled;        //index: pixel, value: number of highlights this pixel was filled for
        /// <summary>
        /// Set to -1 by InitializeXPixelMaxValues, which turns the shortcut in GetXCoordinate off
        /// until a scan finds a pixel above zero.
        /// </summary>
        private int _lastXCoordinate;     //Next coordinate normaly = current coordinate + 1
        /// <summary>
        /// Each entry is the midpoint between the scale values at pixel i and pixel i+1, so a value
        /// maps to the first pixel whose midpoint exceeds it.
        /// </summary>
        private double[] _xPixelMaxValues; //index: pixel, value: max scale value to get this pixel coordinate
        /// <summary>
        /// Created lazily from GetEmitterColors, one brush per colour; the brush at index k serves
        /// emitter id k+1.
        /// </summary>
        private System.Drawing.Brush[] _emitterBrushes;

        /// <summary>
        /// Draw enumerates this list directly, so it must be bound to a non-null list before
        /// drawing.
        /// </summary>
        public List<PulseHighlightInfo> Slots {
            get { return (List<PulseHighlightInfo>) GetValue(SlotsProperty); }
            set { SetValue(SlotsProperty, value); }
        }

        /// <summary>
        /// Scale positions where segments begin; each entry is treated as the stop of the previous
        /// segment.
        /// </summary>
        public float[] SegmentStart {
            get { return (float[]) GetValue(SegmentStartProperty); }
            set { SetValue(SegmentStartProperty, value); }
        }

        /// <summary>
        /// Property paths that SetDataContext uses for the Slots and SegmentStart bindings.
        /// </summary>
        public string ResultName { get; set; }
        public string SegmentStartResultName { get; set; }

        public static readonly DependencyProperty SlotsProperty = DependencyProperty.Register(
            "Slots", 
            typeof(List<PulseHighlightInfo>),
            typeof(PulseHighlightRenderCallback));

        public static readonly DependencyProperty SegmentStartProperty = DependencyProperty.Register(
            "SegmentStart",
            typeof(float[]),
            typeof(PulseHighlightRenderCallback));

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter) {
            _scaleConverter = drawEngineAdapter.DrawEngine.CScale.CConvert;
            Rect clientRect = drawEngineAdapter.DrawEngine.CGrid.ClientRectangle;
            // Both arrays are sized to the client rectangle's right edge, so an array index is a
            // pixel x coordinate counted from 0.
            InitializeXPixelMaxValues((int)clientRect.Right);
            InitializeXPixelFilledFlags((int)clientRect.Right);

            Rect gridRect = drawEngineAdapter.DrawEngine.CGrid.GridRectangle;
            int yStart = (int)gridRect.Top;
            int yEnd = (int) gridRect.Bottom;
            int height = yEnd - yStart;
            double maxValue = drawEngineAdapter.DrawEngine.CScale.XAxisMax;
            double minValue = drawEngineAdapter.DrawEngine.CScale.XAxisMin;

            System.Drawing.Font font = PenBrushFontFactory.GetFont("Microsoft Sans Serif", GetFontSize(drawEngineAdapter));
            List<LabelInfo> labels = new List<LabelInfo>();
            float fontHeightSum = 0;
            float lastLabelEndPoint = 0;

            // A slot is skipped only when both ends lie on the same side outside the axis range; a
            // slot that spans the whole range is still drawn.
            foreach (var slot in Slots) {
                if (slot.StartTime < minValue && slot.StopTime < minValue
                    ||slot.StartTime > maxValue && slot.StopTime > maxValue) {
                    continue;
                }

                int xStart = GetXCoordinate(slot.StartTime);
                int xStop = GetXCoordinate(slot.StopTime);

                // A shape is drawn if any covered column has zero fills; a Zero part is also drawn
                // over columns filled exactly once. Example: columns 10..12 all filled once, so a
                // normal slot there is skipped, while a Zero slot is drawn and raises them to 2.
                bool needToFillXPixels = NeedsToFillXPixels(xStart, xStop)
                                         //we need to fill pixels for barker for pulse part (to draw invert or non invert pulse triangles)
                                         || slot.Part == SelectedPulsesPart.Zero && NeedsToFillXPixels(xStart, xStop, 1);
                if (needToFillXPixels) {
                    // The stop column is inclusive: xStart 10 and xStop 12 give a width of 3
                    // pixels.
                    int width = xStop - xStart + 1;
                    DrawShape(slot, g, xStart, yStart, width, height);
                    SetXPixelFilledFlags(xStart, xStop);
                }

                // Labels are considered even when the shape itself was skipped as already covered.
                if (slot.IsNumberVisible) {
                    string labelString = GetLabelString(slot);
                    SizeF labelSize = g.MeasureString(labelString, font);
                    // The sum is divided as integers before conversion, so (10 + 13) / 2 gives 11,
                    // not 11.5.
                    float labelCenter = (xStart + xStop) / 2;
                    float labelStart = labelCenter - labelSize.Width / 2f;
                    float labelEnd = labelStart + labelSize.Width;
                    // Despite its name, this holds the tallest label height, which DrawLabels uses
                    // as the line height.
                    fontHeightSum = Math.Max(labelSize.Height, fontHeightSum);

                    // Greedy and order-dependent: a label is kept only if it starts right of the
                    // previous kept label's end and ends before the grid's right edge; a label
                    // starting at or left of 0 is never kept.
                    if (lastLabelEndPoint < labelStart && labelEnd < gridRect.Right) {
                        labels.Add(new LabelInfo
                        {
                            Text = labelString,
                            Left = labelStart,
                            EmitterId = slot.EmitterId
                        });
                        lastLabelEndPoint = labelStart + labelSize.Width;
                    }
                }
            }

            // A single segment start gets no number, so at least two entries are needed.
            bool drawSegmentNumbers = SegmentStart != null && SegmentStart.Length > 1;
            var textColor = drawEngineAdapter.GraphColorManager.BarGraphColor;
            var brush = PenBrushFontFactory.GetSolidBrush(System.Drawing.Color.FromArgb(textColor.A, textColor.R, textColor.G, textColor.B));
            DrawLabels(g, brush, font, labels, yStart, height, fontHeightSum, drawSegmentNumbers);
            
            if (drawSegmentNumbers) {
                DrawSegmentNumbers(g, drawEngineAdapter, font, yStart, height);
            }
        }
        
        private class LabelInfo {
            public string Text { get; set; }
            public float Left { get; set; }
            public int EmitterId { get; set; }
        }

        /// <summary>
        /// Positive deviation becomes an upward arrow, negative deviation a downward arrow, and
        /// every other part a plain rectangle, all in the colour from GetColor.
        /// </summary>
        private static void DrawShape(PulseHighlightInfo slot, Graphics g, int xStart, int yStart, int width, int height) {
            var brush = PenBrushFontFactory.GetSolidBrush(GetColor(slot.Part, slot.BarkerState));
            switch (slot.Part) {
                case SelectedPulsesPart.PositiveDeviation:
                    DrawUpwardArrow(g, brush, xStart, yStart, width, height);
                    break;
                case SelectedPulsesPart.NegativeDeviation:
                    DrawDownwardArrow(g, brush, xStart, yStart, width, height);
                    break;
                default:
                    DrawRectangle(g, brush, xStart, yStart, width, height);
                    break;
            }
        }

        private static string GetLabelString(PulseHighlightInfo slot) {
            // A Barker slot with non-zero state shows a sign rather than its number: Number 0
            // gives "−", any other number gives "+".
            if (slot.Part == SelectedPulsesPart.Barker &&  slot.BarkerState != 0) {
                return slot.Number == 0 ? "−" : "+";
            }

            return slot.Number.ToString();
        }

        private void DrawLabels(
            Graphics g,
            System.Drawing.Brush defaultBrush,
            System.Drawing.Font font,
            IEnumerable<LabelInfo> infos,
            int yStart, int height,
            float labelHeight,
            bool drawSegmentNumbers) {
            // Bottom placement needs room for one line and no segment numbers; top placement needs
            // more than three lines of height, or just one line when segment numbers take the
            // bottom. Example with label height 15: height 40 gives bottom only, height 50 gives
            // top and bottom.
            foreach (var info in infos) {
                string labelString = info.Text;
                float labelStart = info.Left;
                // A negative emitter id uses the bar-graph colour passed in by Draw.
                Brush brush = info.EmitterId < 0 ? defaultBrush : GetEmitterBrush(info.EmitterId);
                if (height > labelHeight && !drawSegmentNumbers) {
                    g.DrawString(labelString, font, brush, labelStart, (yStart + height) - labelHeight);
                }
                if (height > labelHeight * 3 || (drawSegmentNumbers && height > labelHeight) ) {
                    g.DrawString(labelString, font, brush, labelStart, yStart);
                }
            }
        }

        /// <summary>
        /// Emitter ids 1 to 4 map to these colours in order.
        /// </summary>
        public static System.Drawing.Color[] GetEmitterColors()
        {
            return new System.Drawing.Color[] {
                System.Drawing.Color.Lime,
                System.Drawing.Color.Magenta,
                System.Drawing.Color.Cyan,
                System.Drawing.Color.Orange
            };
        }

        private System.Drawing.Brush GetEmitterBrush(int emitterId)
        {
            if (_emitterBrushes == null)
            {
                _emitterBrushes = GetEmitterColors().Select(color => PenBrushFontFactory.GetSolidBrush(color)).ToArray();
            }
            // Ids outside 1..4, such as 0 or 5, fall back to the first brush.
            if (emitterId < 1 || _emitterBrushes.Length < emitterId)
            {
                emitterId = 1;
            }
            return _emitterBrushes[emitterId - 1];
        }

        /// <summary>
        /// Measures three label formats against a widest sample number, keeps the segments whose
        /// width fits at least one format, and draws all kept labels with one shared format along
        /// the bottom of the grid.
        /// </summary>
        private void DrawSegmentNumbers(Graphics g, DrawEngineAdapter drawEngineAdapter, System.Drawing.Font font, int yStart, int height) {
            List<int> segmentNumber = new List<int>();
            List<float> segmentXCoordinates = new List<float>();

            int segmentNumberCount = SegmentStart.Length;

            string[] labelFormats = { SoftpanelResources.Segment + " {0}", SoftpanelResources.SegmentShort + " {0}", "{0}" };
            float fontHeightSum = 0;
            // Digit count of the segment count: 12 segments give floor(log10 12) + 1 = 2.
            int maxNumberOfDigits = (int)Math.Floor(Math.Log10(segmentNumberCount)) + 1;

            // Builds a widest-case sample of all eights with that many digits: 2 digits give 8 +
            // 80 = 88.
            int maxLabelSizeInNumbers = (int)Enumerable.Range(0, maxNumberOfDigits).Select(power => Math.Pow(10, power) * 8).Sum();

            // Formats run from longest to shortest, so a lower index means a longer label.
            var labelWidths = new float[labelFormats.Length];
            for (int formatIndex = 0; formatIndex < labelFormats.Length; formatIndex ++) {
                SizeF labelSize = g.MeasureString(String.Format(labelFormats[formatIndex], maxLabelSizeInNumbers), font);
                labelWidths[formatIndex] = labelSize.Width;
                // Every measurement uses the same font, so the last height stands for all three
                // formats.
                fontHeightSum = labelSize.Height;
            }

            // Nothing is drawn when the grid is not taller than one line of text.
            if (height <= fontHeightSum) {
                return;
            }

            int longestVisibleLabelFormat = 0;
            for (int segmentIndex = 0; segmentIndex < segmentNumberCount; segmentIndex++) {
                int xStart = GetXCoordinate(SegmentStart[segmentIndex]);
                // The last segment has no following start, so it extends to the grid's right edge.
                double xStop = segmentIndex + 1 < SegmentStart.Length
                    ? GetXCoordinate(SegmentStart[segmentIndex + 1])
                    : drawEngineAdapter.DrawEngine.CGrid.GridRectangle.Right;
                double width = xStop - xStart;

                // Finds the first, and so longest, format strictly narrower than the segment; -1
                // means none fits and the segment gets no label.
                int formatIndexOfFormatThatFitsInWidth = Array.FindIndex(
                    labelWidths,
                    labelWidth => width > labelWidth);

                if (formatIndexOfFormatThatFitsInWidth >= 0) {
                    // The largest index across kept segments is the shortest format, so the
                    // tightest segment decides the format for all. Example: segments fitting
                    // formats 0, 0 and 2 all use the bare number.
                    longestVisibleLabelFormat = Math.Max(longestVisibleLabelFormat, formatIndexOfFormatThatFitsInWidth);
                    segmentXCoordinates.Add(xStart);
                    segmentNumber.Add(segmentIndex + 1);
                }
            }

            var brush = PenBrushFontFactory.GetSolidBrush(System.Drawing.Color.DarkGray);
            string stringFormat = labelFormats[longestVisibleLabelFormat];
            for (int labelIndex = 0; labelIndex < segmentXCoordinates.Count; labelIndex++) {
                string labelString = String.Format(stringFormat, segmentNumber[labelIndex]);
                g.DrawString(labelString, font, brush, segmentXCoordinates[labelIndex], yStart + height - fontHeightSum);
            }
        }

        private static void DrawRectangle(Graphics g, System.Drawing.Brush brush, int x, int y, int width, int height) {
            g.FillRectangle(brush, x, y, width, height);
        }

        private static void DrawDownwardArrow(Graphics g, System.Drawing.Brush brush, int x, int y, int width, int height) {
            // At 3 pixels or less an arrow would collapse, so a plain rectangle is drawn instead.
            if (width <= 3) {
                DrawRectangle(g, brush, x, y, width, height);
                return;
            }

            int startX = x;
            int endX = x + width;
            int middleX = x + width / 2;

            int startY = y;
            int endY = y + height;
            // For height 200 this puts edgeY at y + 15 and tipY at y + 185.
            int edgeY = y + (int) (height * 0.075); //arrow height calculated as percentage to avoid huge arrow on big measurement window
            int tipY = y + (int)(height * 0.925); //180 degree which should be filled in polygon, doesn't work for fillRectangle, that's why existing small offset

            // Outline runs from the top-left corner down to a notch at the middle, back up to the
            // top-right corner, down the right side to tipY, to the point at the bottom middle,
            // and up the left side.
            Point[] points = {
                new Point(startX, startY),
                new Point(middleX, edgeY),
                new Point(endX, startY),
                new Point(endX, tipY),
                new Point(middleX, endY),
                new Point(startX, tipY),
            };
            g.FillPolygon(brush, points);
        }

        private static void DrawUpwardArrow(Graphics g, System.Drawing.Brush brush, int x, int y, int width, int height) {
            if (width <= 3) {
                DrawRectangle(g, brush, x, y, width, height);
                return;
            }

            int startX = x;
            int endX = x + width;
            int middleX = x + width / 2;

            int startY = y;
            int endY = y + height;
            int edgeY = y + (int)(height * 0.075); //arrow height calculated as percentage to avoid huge arrow on big measurement window
            int tipY = y + (int)(height * 0.925); //to get 180 degree not existing small offset

            // Mirror of the downward arrow: the point is at the top middle, and the notch rises
            // from the bottom to tipY.
            Point[] points = {
                new Point(startX, edgeY),
                new Point(middleX, startY),
                new Point(endX, edgeY),
                new Point(endX, endY),
                new Point(middleX, tipY),
                new Point(startX, endY),
            };
            g.FillPolygon(brush, points);
        }

        private int GetFontSize(DrawEngineAdapter adapter) {
            if (_fontSize == null) {
                // Base size 14 is passed through the draw engine's scaling.
                _fontSize = WpfGraphUtils.GetScaledFontSizeInPoints(14, adapter.DrawEngine);
            }
            return _fontSize.Value;
        }

        private static System.Drawing.Color GetColor(SelectedPulsesPart part, int barkerState) {
            switch (part) {
                case SelectedPulsesPart.DeviationCurve:
                    return System.Drawing.Color.FromArgb(128, 128, 0);
                case SelectedPulsesPart.Zero:
                    return System.Drawing.Color.FromArgb(0, 128, 0);
                case SelectedPulsesPart.Barker:
                    // Barker colour depends on the sign of the state: zero, positive or negative
                    // each get their own colour.
                    if (barkerState == 0) {
                        return System.Drawing.Color.FromArgb(128, 0, 128);
                    } else if (barkerState > 0) {
                        return System.Drawing.Color.FromArgb(128, 128, 0);
                    } else {
                        return System.Drawing.Color.FromArgb(95, 95, 95);
                    }
                case SelectedPulsesPart.Zone:
                case SelectedPulsesPart.PositiveDeviation:
                case SelectedPulsesPart.NegativeDeviation:
                    return System.Drawing.Color.FromArgb(95, 95, 95);
                default:
                    return System.Drawing.Color.FromArgb(128, 128, 0);
            }
        }

        public void SetDataContext(object value) {
            // Each call replaces any earlier bindings, so switching the source object re-points
            // both properties at once.
            BindingOperations.SetBinding(this, SlotsProperty, new System.Windows.Data.Binding(ResultName) {Source = value});
            BindingOperations.SetBinding(this, SegmentStartProperty, new System.Windows.Data.Binding(SegmentStartResultName) { Source = value });
        }

        private void InitializeXPixelMaxValues(int width) {
            if (_xPixelMaxValues == null || _xPixelMaxValues.Length != width) {
                _xPixelMaxValues = new double[width];
            }

            // Example: if XAtPix(i) returns i * 10, entry 0 is 5 and entry 1 is 15, so a value of
            // 12 maps to pixel 1.
            double x1 = _scaleConverter.XAtPix(0);
            for (int i = 0; i < width ; i++) {
                double x0 = x1;
                x1 = _scaleConverter.XAtPix(i+1);
                _xPixelMaxValues[i] = (x0 + x1) / 2;
            }

            // Resets the shortcut because the thresholds may have changed with the new scale.
            _lastXCoordinate = -1;
        }

        private int GetXCoordinate(double value) {
            //segments are drawn next to each other so last stop is equal to next start
            if (_lastXCoordinate > 0 && _lastXCoordinate < _xPixelMaxValues.Length && value >= _xPixelMaxValues[_lastXCoordinate - 1] && value < _xPixelMaxValues[_lastXCoordinate]) {
                return _lastXCoordinate;
            }

            // Linear scan for the first threshold above the value; values below every threshold
            // map to pixel 0.
            for (int i = 0; i < _xPixelMaxValues.Length; i++) {
                if (value < _xPixelMaxValues[i]) {
                    _lastXCoordinate = i;
                    return i;
                }
            }
            // Values at or past the last threshold map to one past the last pixel, which callers
            // treat as out of range.
            return _xPixelMaxValues.Length;
        }

        private void InitializeXPixelFilledFlags(int length) {
            if (_xPixelFilled == null || _xPixelFilled.Length != length) {
                _xPixelFilled = new int[length];
            } else {
                // A reused array is zeroed so fill counts never carry over between draws.
                Array.Clear(_xPixelFilled, 0, length);
            }
        }

        private void SetXPixelFilledFlags(int startIndex, int stopIndex) {
            // Clamped because GetXCoordinate can return the array length.
            startIndex = Math.Max(startIndex, 0);
            stopIndex = Math.Min(stopIndex, _xPixelFilled.Length - 1); 
            for (int i = startIndex; i <= stopIndex; i++) {
                _xPixelFilled[i] = _xPixelFilled[i] + 1;
            }
        }

        private bool NeedsToFillXPixels(int startIndex, int stopIndex, int criterion = 0) {
            // Any range touching past the last pixel, or below zero, always counts as needing a
            // fill, so such slots are always drawn.
            if (startIndex < 0 || stopIndex >= _xPixelFilled.Length) {
                return true;
            }

            for (int i = startIndex; i <= stopIndex; i++) {
                if (_xPixelFilled[i] == criterion) {
                    return true;
                }
            }

            return false;
        }
    }
}
