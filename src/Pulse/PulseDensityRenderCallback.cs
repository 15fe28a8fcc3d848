/*
 * Draws a pulse density plot from three parallel per-pulse arrays (top level, rising edge, pulse
 * width) that SetDataContext binds by the names in the three name properties. Draw groups visible
 * pulses into one-pixel-wide columns by the x pixel of their edges, using GetXCoordinate's cached
 * pixel bounds, which are reset on each Draw. For each column it counts, row by row, how many
 * pulses have a top level at or above that row, using thresholds that InitializeYPixelMinValues
 * builds and GetYCoordinate scans. It then fills runs of equal counts above one with a hue that
 * falls from 140 toward 0 as the count nears the largest count in the plot. Colors come from
 * shlwapi's ColorHLSToRGB and are repacked from COLORREF byte order into ARGB.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Runtime.InteropServices;
using System.Drawing;

using DrawEngine = Agilent.SA.Graph.DrawEngine.Wpf;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Pulse
{
    internal class PulseDensityRenderCallback : DependencyObject, IRenderCallback
    {    
        #region Dependency Properties
        
        /// <summary>
        /// Each of the three coerce callbacks returns the incoming value unchanged, so any float
        /// array (or null) is stored as set.
        /// </summary>
        public static readonly DependencyProperty TopLevelProperty =
                 DependencyProperty.Register("TopLevel", typeof(float[]), typeof(PulseDensityRenderCallback),
                new PropertyMetadata(null, null, new CoerceValueCallback(TopLevelCoerceValueCallback)));

        private static object TopLevelCoerceValueCallback(DependencyObject d, object baseValue)
        {
            return baseValue;
        }

        public float[] TopLevel
        {
            get { return (float[])GetValue(TopLevelProperty); }

            set { SetValue(TopLevelProperty, value); }
        }
        
        public static readonly DependencyProperty RisingEdgeProperty =
                 DependencyProperty.Register("RisingEdge", typeof(float[]), typeof(PulseDensityRenderCallback),
                new PropertyMetadata(null, null, new CoerceValueCallback(RisingEdgeCoerceValueCallback)));

        private static object RisingEdgeCoerceValueCallback(DependencyObject d, object baseValue)
        {
            return baseValue;
        }

        public float[] RisingEdge
        {
            get { return (float[])GetValue(RisingEdgeProperty); }

            set { SetValue(RisingEdgeProperty, value); }
        }
        
        public static readonly DependencyProperty PulseWidthProperty =
                 DependencyProperty.Register("PulseWidth", typeof(float[]), typeof(PulseDensityRenderCallback),
                new PropertyMetadata(null, null, new CoerceValueCallback(PulseWidthCoerceValueCallback)));

        private static object PulseWidthCoerceValueCallback(DependencyObject d, object baseValue)
        {
            return baseValue;
        }

        public float[] PulseWidth
        {
            get { return (float[])GetValue(PulseWidthProperty); }

            set { SetValue(PulseWidthProperty, value); }
        }        
        
        #endregion

        /// <summary>
        /// The hue given to a count of one; CreateHueValues steps down from here to 0 for the
        /// highest count. Lightness and saturation below use the Windows HLS scale of 0 to 240.
        /// </summary>
        private const short DENSITY_START_HUE = 140;
        private const short LIGHTNESS_IN_HLS = 140;
        private const short SATURATION_IN_HLS = 240;
        
        /// <summary>
        /// Binding paths used by SetDataContext; they must be set before it is called, since the
        /// bindings are built from their current values.
        /// </summary>
        public string TopLevelName { get; set; }
        
        public string RisingEdgeName { get; set; }
        
        public string PulseWidthName { get; set; }

        /// <summary>
        /// Same color as the first density brush, which the hue table assigns to a count of one.
        /// </summary>
        public static Color LowestDensityColor
        {
            get { return ConvertHlsToColor(DENSITY_START_HUE, LIGHTNESS_IN_HLS, SATURATION_IN_HLS); }
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            var topLevels = TopLevel;
            var risingEdges = RisingEdge;
            var pulseWidths = PulseWidth;
            
            // All three arrays are needed. The loop indexes risingEdges and pulseWidths with every
            // index of topLevels, so they must be at least as long, or an IndexOutOfRangeException
            // is thrown.
            if (topLevels == null || risingEdges == null || pulseWidths == null)
                return;

            // Clears the x-pixel cache so the first conversion in this pass is computed afresh
            // against the current scale.
            _lastXPixelCoordinate = -1;
            var pulseTraces = new List<PulseTraceInfo>();
            
            var xMin = drawEngineAdapter.DrawEngine.CScale.XAxisMin;
            var xMax = drawEngineAdapter.DrawEngine.CScale.XAxisMax;
            var scaleConverter = drawEngineAdapter.DrawEngine.CScale.CConvert;
            
            for (int i = 0; i < topLevels.Length; i++)
            {
                float risingEdge = risingEdges[i];
                float pulseWidth = pulseWidths[i];
                
                // A pulse with an unknown edge or width is not drawn.
                if (float.IsNaN(risingEdge) || float.IsNaN(pulseWidth))
                    continue;
                
                float fallingEdge = risingEdge + pulseWidth;
                
                if (fallingEdge < xMin)
                    continue;
                
                // The loop stops at the first pulse starting beyond the axis, so pulses after it
                // are never examined, whatever their edges.
                if (xMax < risingEdge)
                    break;
                
                int risingEdgeX = GetXCoordinate(risingEdge, scaleConverter);
                int fallingEdgeX = GetXCoordinate(fallingEdge, scaleConverter);

                // Each column is keyed by a falling-edge pixel. A pulse whose rising pixel equals
                // the last column's X joins that column, and it opens a new column at its falling
                // pixel only if that pixel differs. For example, if the last column is X=10
                // holding pulse 3, and pulse 4 rises at pixel 10 and falls at 12, column 10
                // becomes {3,4} and a column X=12 holding {4} is added.
                var previousTraceInfo = pulseTraces.LastOrDefault();
                if (previousTraceInfo != null && previousTraceInfo.X == risingEdgeX)
                {
                    previousTraceInfo.Pulses.Add(i);

                    if (fallingEdgeX != risingEdgeX)
                        pulseTraces.Add(new PulseTraceInfo { X = fallingEdgeX, Pulses = new List<int> { i } });
                }
                else
                {
                    pulseTraces.Add(new PulseTraceInfo { X = fallingEdgeX, Pulses = new List<int> { i } });
                }
            }
            
            // No pulse fell in the visible x range.
            if (pulseTraces.Count == 0)
                return;
            
            // Draw density plot
            var graphHeight = (int)drawEngineAdapter.DrawEngine.CGrid.GridRectangle.Bottom + 1;
            // One threshold per pixel row from 0 to the grid bottom inclusive, so GetYCoordinate
            // can place top levels without a scale conversion per pulse.
            InitializeYPixelMinValues(scaleConverter, graphHeight);
            
            // Calculate the count of pulses at each pixel row
            foreach (var pulseTraceInfo in pulseTraces)
            {
                // A lone pulse cannot overlap anything; Counts stays null and the drawing loop
                // skips any column whose MaxCount is 1.
                if (pulseTraceInfo.Pulses.Count == 1)
                {
                    pulseTraceInfo.MaxCount = 1;
                    continue;
                }                    
                
                var counts = new int[graphHeight];
                
                foreach (var pulseIndex in pulseTraceInfo.Pulses)
                {
                    // Every row from the pulse's top down to the bottom is incremented, so counts
                    // never decrease going down and the last row holds the column's total. With
                    // tops at rows 5 and 8 and a height of 20, rows 0–4 get 0, rows 5–7 get 1 and
                    // rows 8–19 get 2, so MaxCount is 2. A level below every threshold returns the
                    // height, and the inner loop then adds nothing.
                    var yPixel = GetYCoordinate(topLevels[pulseIndex]);
                    
                    for (int i = yPixel; i < graphHeight; i++)
                    {
                        counts[i]++;
                    }
                }
                
                pulseTraceInfo.Counts = counts;
                pulseTraceInfo.MaxCount = counts[graphHeight - 1];
            }
            
            var maxCount = pulseTraces.Select(info => info.MaxCount).Max();
            
            // No column has overlapping pulses, so nothing is drawn.
            if (maxCount == 1)
                return;
            
            // One brush per count from 1 to maxCount, looked up as count − 1. For maxCount 3 the
            // hues are 140, 70 and 0.
            var densityBrushes = CreateHueValues(maxCount) // [140..0]
                .Select(hue => ConvertHlsToColor(hue, LIGHTNESS_IN_HLS, SATURATION_IN_HLS))
                .Select(color => new SolidBrush(color))
                .ToArray();
            
            // The finally block disposes every brush created for this pass, even if a fill throws.
            try
            {
                foreach (var pulseTraceInfo in pulseTraces)
                {
                    if (pulseTraceInfo.MaxCount == 1)
                        continue;
                    
                    for (int yPixel = 0; yPixel < graphHeight; )
                    {
                        int count = pulseTraceInfo.Counts[yPixel];
                        
                        // Rows reached by at most one pulse are left undrawn.
                        if (count <= 1)
                        {
                            yPixel++;
                            continue;
                        }
                        
                        // A vertical run of equal counts is filled with one 1-pixel-wide
                        // rectangle, and the scan jumps past it.
                        int length = GetSeriesLength(pulseTraceInfo.Counts, yPixel);
                        
                        g.FillRectangle(densityBrushes[count - 1], pulseTraceInfo.X, yPixel, 1, length);
                        yPixel += length;
                    }
                }
            }
            finally
            {
                foreach (var brush in densityBrushes)
                {
                    brush.Dispose();
                }
            }
        }

        /// <summary>
        /// Counts how many consecutive entries from index on equal array[index], with a minimum of
        /// 1; for [2,2,2,3] from 0 it returns 3.
        /// </summary>
        private static int GetSeriesLength(int[] array, int index)
        {
            var count = array[index];
            var length = 1;
            
            for (int i = index + 1; i < array.Length; i++)
            {
                var value = array[i];
                if (value != count)
                    break;
                
                length++;
            }
            
            return length;
        }

        /// <summary>
        /// Represents the last x-axis pixel used to draw pulses. Used to prevent multiple pulses from being
        /// including in the same pixel.
        /// </summary>
        /// <remarks>This is reset to -1 at the start of each full render.</remarks>
        int _lastXPixelCoordinate = -1;
        /// <summary>
        /// The x value halfway between the cached pixel and the next one. A value below it reuses
        /// _lastXPixelCoordinate.
        /// </summary>
        double _lastXPixelMax = -1;
        
        /// <summary>
        /// Calculates the pixel value of the value, while ensure it isn't too big for the display.
        /// </summary>
        int GetXCoordinate(double value, DrawEngine.ScaleConvert scaleConverter)
        {
            // No need to calculate if it's less than the last result
            if (_lastXPixelCoordinate >= 0 && value < _lastXPixelMax)
                return _lastXPixelCoordinate;

            // Any value below _lastXPixelMax returns the cached pixel, including values left of
            // it, so the shortcut only matches a fresh conversion while values arrive in
            // non-decreasing order.
            var xCoordinate = scaleConverter.PixAtX(value, true);
            _lastXPixelCoordinate = xCoordinate;
            
            // Only way to get the maximum value so far
            var xLeft = scaleConverter.XAtPix(xCoordinate);
            var xRight = scaleConverter.XAtPix(xCoordinate + 1);
            // The midpoint of this pixel's x value and the next pixel's x value becomes the upper
            // bound for the cached pixel.
            _lastXPixelMax = (xLeft + xRight) / 2.0;
            
            return xCoordinate;
        }

        /// <summary>
        /// Used to prevent so many scaleConversion calls for every single pulse. This information
        /// is broken down by the pixel row height on the screen so it can be sorted into the right
        /// density range.
        /// </summary>
        double[] _yPixelMinValues;
        
        /// <summary>
        /// Row i's threshold is the midpoint of the y values at the top of pixel rows i and i+1,
        /// which needs height+1 YAtPix calls in total.
        /// </summary>
        void InitializeYPixelMinValues(DrawEngine.ScaleConvert scaleConverter, int height)
        {
            _yPixelMinValues = new double[height];

            var nextTop = scaleConverter.YAtPix(0);
            
            for (int i = 0; i < height; i++)
            {
                var currentTop = nextTop;
                nextTop = scaleConverter.YAtPix(i + 1);
                
                _yPixelMinValues[i] = (currentTop + nextTop) / 2.0;
            }
        }
        
        /// <summary>
        /// Returns the first row whose threshold the value exceeds, or the array length when it
        /// exceeds none. The result is only meaningful after InitializeYPixelMinValues has run in
        /// the same Draw.
        /// </summary>
        int GetYCoordinate(double value)
        {
            for (int index = 0; index < _yPixelMinValues.Length; index++)
            {
                var yMax = _yPixelMinValues[index];
                if (value > yMax)
                    return index;
            }

            return _yPixelMinValues.Length;
        }
        
        /// <summary>
        /// Draw only calls this with maxCount of 2 or more, because it returns when the largest
        /// count is 1. For maxCount 5 the hues are 140, 105, 70, 35 and 0.
        /// </summary>
        static short[] CreateHueValues(int maxCount)
        {
            // Generate evenly spaced hue values
            var hueValues = new short[maxCount];
            for (int i = 0; i < maxCount; i++)
            {
                hueValues[i] = (short)((1- ((double) i / (maxCount - 1))) * DENSITY_START_HUE);
            }
            return hueValues;
        }

        #region Static Methods
        
        /// <summary>
        /// Windows shell API that returns a COLORREF from hue, luminance and saturation on a 0–240
        /// scale.
        /// </summary>
        [DllImport("shlwapi.dll")]
        static extern int ColorHLSToRGB(
            short iHue,
            short iLuminance,
            short iSaturation);

        /// <summary>
        /// A COLORREF keeps red in the low byte, then green, then blue; ARGB puts red in bits 16–23
        /// under an opaque alpha. For example, COLORREF 0x00FF8040 becomes 0xFF4080FF.
        /// </summary>
        private static int ConvertColorRefToColor(int colorRef)
        {
            // Drawing color is ARGB while ColorRef is */BGR
            int nRed = colorRef & 0xff;
            int nGreen = (colorRef & 0xff00) >> 8;
            int nBlue = (colorRef & 0xff0000) >> 16;

            int color = unchecked((int)0xff000000); //Alpha

            color |= (nRed << 16);
            color |= (nGreen << 8);
            color |= (nBlue);

            return color;
        }

        public static Color ConvertHlsToColor(short hue, short lightness, short saturation)
        {
            return Color.FromArgb(ConvertColorRefToColor(ColorHLSToRGB(hue, lightness, saturation)));
        }

        #endregion

        /// <summary>
        /// Each property tracks the named member of value; Draw reads whatever the bindings last
        /// delivered.
        /// </summary>
        public void SetDataContext(object value)
        {
            this.SetBinding(TopLevelProperty, new System.Windows.Data.Binding(TopLevelName) { Source = value });
            this.SetBinding(RisingEdgeProperty, new System.Windows.Data.Binding(RisingEdgeName) { Source = value });
            this.SetBinding(PulseWidthProperty, new System.Windows.Data.Binding(PulseWidthName) { Source = value });
        }
        
        /// <summary>
        /// One pixel column: its x pixel, the indexes of pulses drawn there, per-row pulse counts
        /// (left null for a single pulse) and the count in the bottom row.
        /// </summary>
        private class PulseTraceInfo
        {
            public int X { get; set; }
            public List<int> Pulses { get; set; }
            public int[] Counts { get; set; }
            public int MaxCount { get; set; }
        }
    }
}
