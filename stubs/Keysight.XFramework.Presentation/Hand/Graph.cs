// Hand-written plain stand-in (graph engine): the draw engine control that the project's graphs draw with and its parts
// (annotation, markers, trace data, grid, drawing, scale and its conversion, map), typed from the project's calls. It is
// a renderer: it keeps what it is given (each setting, and each data slot's data as set) and draws nothing, so it
// raises none of its draw events. A setting that the control names twice (DataCount and CData.Count, GridColor and
// CGrid.Color, GridXTicks and CGrid.XTicks, SclYCoordinate and CScale.YCoordinate, ...) is held once. Its grid is the
// control's own area, and its scale conversion does the plain linear arithmetic between that grid and the scale's data
// range. Also the framework's dimension (a length in a unit, scaled to device-independent pixels).
namespace Agilent.SA.Graph.DrawEngine.Wpf
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Keysight.XFramework.Presentation;

    public partial class DrawEngineCtl
    {
        private DrawEngineGrid _grid;
        private DrawEngineScale _scale;

        /// <summary>The annotation settings.</summary>
        public virtual Annotation CAnnotation { get; set; } = new Annotation();

        /// <summary>The marker settings.</summary>
        public virtual DrawEngineMarkers CMarkers { get; set; } = new DrawEngineMarkers();

        /// <summary>The data slots and the settings shared by all of them.</summary>
        public virtual DrawEngineData CData { get; set; } = new DrawEngineData();

        /// <summary>The grid: the control's own area.</summary>
        public virtual DrawEngineGrid CGrid
        {
            get => _grid ?? (_grid = new DrawEngineGrid(this));
            set => _grid = value;
        }

        /// <summary>The drawing settings of the data slots.</summary>
        public virtual DrawEngineDraw CDraw { get; set; } = new DrawEngineDraw();

        /// <summary>The scale, converting over the grid.</summary>
        public virtual DrawEngineScale CScale
        {
            get => _scale ?? (_scale = new DrawEngineScale(CGrid));
            set => _scale = value;
        }

        /// <summary>The map (a density or spectrogram view) settings.</summary>
        public virtual DrawEngineMap CMap { get; set; } = new DrawEngineMap();

        /// <summary>The scans a map reads.</summary>
        public virtual IDataScan DataScan { get; set; }

        /// <summary>The number of data slots (those of CData).</summary>
        public virtual int DataCount
        {
            get => CData.Count;
            set => CData.Count = value;
        }

        /// <summary>The grid's colour (that of CGrid).</summary>
        public virtual Color GridColor
        {
            get => CGrid.Color;
            set => CGrid.Color = value;
        }

        /// <summary>The X divisions (those of CGrid).</summary>
        public virtual short GridXTicks
        {
            get => CGrid.XTicks;
            set => CGrid.XTicks = value;
        }

        /// <summary>The Y divisions (those of CGrid).</summary>
        public virtual int GridYTicks
        {
            get => CGrid.YTicks;
            set => CGrid.YTicks = (short)value;
        }

        /// <summary>The data's X maximum (that of CScale).</summary>
        public virtual int SclXDataMax
        {
            get => (int)CScale.XDataMax;
            set => CScale.XDataMax = value;
        }

        /// <summary>The Y coordinate type (that of CScale).</summary>
        public virtual YCoordType SclYCoordinate
        {
            get => CScale.YCoordinate;
            set => CScale.YCoordinate = value;
        }

        public virtual event DrawCustomMarkerEventHandler DrawCustomMarker;
        public virtual event DrawBeforeBackgroundEventHandler DrawBeforeBackground;
        public virtual event DrawBeforeDataEventHandler DrawBeforeData;
        public virtual event DrawAfterDataEventHandler DrawAfterData;
    }

    public partial class Annotation
    {
        public virtual bool XVisible { get; set; }
        public virtual bool YVisible { get; set; }
        public virtual Perimeter TextPerimeter { get; set; }
    }

    /// <summary>The draw engine's marker settings (plain stand-in: it keeps what is set).</summary>
    public partial class DrawEngineMarkers
    {
        public virtual bool IsAnnotVisible { get; set; }
        public virtual bool IsCustom { get; set; }
    }

    /// <summary>
    /// The draw engine's data: one slot per trace and the settings shared by all of them (plain stand-in: it keeps what
    /// is set and draws nothing).
    /// </summary>
    public partial class DrawEngineData
    {
        private readonly List<DrawEngineTraceData> _traces = new List<DrawEngineTraceData>();

        /// <summary>The number of slots; setting it adds or removes slots.</summary>
        public virtual int Count
        {
            get => _traces.Count;
            set
            {
                while (_traces.Count < value) _traces.Add(new DrawEngineTraceData());
                if (_traces.Count > value) _traces.RemoveRange(value, _traces.Count - value);
            }
        }

        public virtual DrawEngineTraceData this[int index] => _traces[index];
        public virtual short[] Bars { get; set; }
        public virtual short BarBase { get; set; }
        public virtual int[] BarToColors { get; set; }
        public virtual bool IsDrawOnDataSet { get; set; }
        public virtual short PointsPerSymbol { get; set; }
        public virtual short XPointsPerSymbol { get; set; }
        public virtual float[] SymStates { get; set; }
        public virtual double XFirst { get; set; }
        public virtual double XDelta { get; set; }

        /// <summary>The data last set on the engine as a whole (a map's scan), as set.</summary>
        public virtual double[] DataAsSet { get; protected set; } = new double[0];

        /// <summary>Sets the engine's data as a whole (a map's scan): kept as given.</summary>
        public virtual void DataSet(IList data, bool isComplex, bool p2, int count, int offset = 0) =>
            DataAsSet = DrawEngineTraceData.Slice(data, count, offset);
    }

    /// <summary>One data slot of the draw engine (plain stand-in: it keeps the data and settings it is given).</summary>
    public partial class DrawEngineTraceData
    {
        /// <summary>The data as set: the Y values, or with X values the pairs x0, y0, x1, y1, ...</summary>
        public virtual double[] DataAsSet { get; protected set; } = new double[0];
        public virtual double[] XData { get; protected set; }
        public virtual double[] YData { get; protected set; }
        public virtual double[] ZData { get; protected set; }
        /// <summary>The number of points set.</summary>
        public virtual int Count { get; protected set; }
        public virtual bool IsX { get; set; }
        public virtual bool IsXScaled { get; set; }
        public virtual bool IsComplex { get; set; }
        public virtual double XFirst { get; set; }
        public virtual double XDelta { get; set; }
        public virtual int[] DispRegions { get; set; }
        public virtual int AltLimitTraceLower { get; set; }
        public virtual int AltLimitTraceUpper { get; set; }
        public virtual int MgnTraceLower { get; set; }
        public virtual int MgnTraceUpper { get; set; }

        /// <summary>Empties the slot.</summary>
        public virtual void Clear() => Keep(null, null, null, false, 0, 0);

        /// <summary>Sets evenly spaced Y data (from XFirst by XDelta): kept as given.</summary>
        public virtual void DataSet(IList data, bool isComplex, bool p2, int count, int offset = 0) =>
            Keep(null, data, null, isComplex, count, offset);

        /// <summary>Sets Y data held in native memory: the slot keeps its count (the memory is the engine's to read).</summary>
        public virtual void DataSet(object handle, int length, bool isComplex, bool p3, int count, int offset)
        {
            Keep(null, null, null, isComplex, 0, 0);
            Count = count;
        }

        /// <summary>Sets data with X values (or a second value set): kept as given.</summary>
        public virtual void DataXYSet(IList xData, IList yData, IList zData, int count, int offset = 0) =>
            Keep(xData, yData, zData, false, count, offset);

        private void Keep(IList x, IList y, IList z, bool isComplex, int count, int offset)
        {
            XData = x == null ? null : Slice(x, count, offset);
            YData = y == null ? null : Slice(y, count, offset);
            ZData = z == null ? null : Slice(z, count, offset);
            IsX = XData != null;
            IsComplex = isComplex;
            Count = (YData ?? XData ?? new double[0]).Length;
            DataAsSet = IsX
                ? XData.Zip(YData ?? new double[XData.Length], (xv, yv) => new[] { xv, yv }).SelectMany(p => p).ToArray()
                : YData ?? new double[0];
        }

        /// <summary>The values from offset on, at most count of them, as doubles.</summary>
        internal static double[] Slice(IList data, int count, int offset)
        {
            if (data == null)
            {
                return new double[0];
            }
            var length = Math.Max(0, Math.Min(count, data.Count - offset));
            var values = new double[length];
            for (var i = 0; i < length; i++)
            {
                values[i] = Convert.ToDouble(data[offset + i], System.Globalization.CultureInfo.InvariantCulture);
            }
            return values;
        }
    }

    /// <summary>
    /// The draw engine's grid (plain stand-in): it lies over the whole control (no annotation margin), so its client
    /// and grid rectangles are the control's area; it keeps its divisions, colour and data perimeter.
    /// </summary>
    public partial class DrawEngineGrid
    {
        private readonly FrameworkElement _control;

        public DrawEngineGrid(FrameworkElement control) => _control = control;

        public virtual Rect ClientRectangle => new Rect(0, 0, _control.ActualWidth, _control.ActualHeight);
        public virtual Rect GridRectangle => ClientRectangle;
        public virtual Perimeter DataPerimeter { get; set; }
        public virtual short XTicks { get; set; }
        public virtual short YTicks { get; set; }
        public virtual Color Color { get; set; }
    }

    /// <summary>The draw engine's drawing settings, per data slot where an array (plain stand-in: it keeps what is set).</summary>
    public partial class DrawEngineDraw
    {
        public virtual Color[] Color { get; set; }
        public virtual Color[] MgnColor { get; set; }
        public virtual Color[] AltColor { get; set; }
        public virtual Color[] BarColors { get; set; }
        public virtual System.Drawing.Drawing2D.DashStyle[] LineTypes { get; set; }
        public virtual float[] LineWidth { get; set; }
        public virtual int[] Order { get; set; }
        public virtual GraphDrawType[] GraphType { get; set; }
        public virtual BarDrawType BarType { get; set; }
        public virtual bool IsOnlySymbols { get; set; }
        public virtual int ShapeSize { get; set; }
        public virtual SymbolDrawType SymType { get; set; }
        public virtual Color SymColor { get; set; }
        public virtual SymbolDrawType[] SymTypes { get; set; }
        public virtual Color[] SymColors { get; set; }
        public virtual StateType SymStateShape { get; set; }
    }

    /// <summary>
    /// The draw engine's scale (plain stand-in): it keeps its data range, axis range and styles; its conversion works
    /// over the data range and the grid.
    /// </summary>
    public partial class DrawEngineScale
    {
        public DrawEngineScale(DrawEngineGrid grid)
        {
            CConvert = new ScaleConvert(this, grid);
            CInfo = new ScaleInfo(this);
        }

        public virtual double XDataMin { get; set; }
        public virtual double XDataMax { get; set; }
        public virtual double XAxisMin { get; set; }
        public virtual double XAxisMax { get; set; }
        public virtual double YMin { get; set; }
        public virtual double YMax { get; set; }
        public virtual YCoordType YCoordinate { get; set; }
        public virtual XAxisType XStyle { get; set; }
        public virtual YAxisType YStyle { get; set; }
        public virtual YAxisType XAxisStyle { get; set; }
        public virtual PeakType XAxisPeakStyle { get; set; }
        public virtual ScaleLimitType LimitData { get; set; }
        public virtual float EyeLength { get; set; }
        public virtual ScaleConvert CConvert { get; }
        public virtual ScaleInfo CInfo { get; }
    }

    /// <summary>What the scale shows (plain stand-in: the scale's axis range).</summary>
    public partial class ScaleInfo
    {
        private readonly DrawEngineScale _scale;

        public ScaleInfo(DrawEngineScale scale) => _scale = scale;

        public virtual double XAxisMin => _scale.XAxisMin;
        public virtual double XAxisMax => _scale.XAxisMax;
    }

    /// <summary>
    /// Conversion between values and pixels (plain stand-in): linear over the scale's data range (X from XDataMin to
    /// XDataMax, Y from YMin to YMax) and the grid rectangle, Y pixels growing downwards; a restricted pixel stays in the
    /// grid. An empty range or grid maps to the grid's left (or bottom) edge and its pixels to the range's minimum.
    /// </summary>
    public partial class ScaleConvert
    {
        private readonly DrawEngineScale _scale;
        private readonly DrawEngineGrid _grid;

        public ScaleConvert(DrawEngineScale scale, DrawEngineGrid grid)
        {
            _scale = scale;
            _grid = grid;
        }

        public virtual int PixAtX(double value, bool restrict = false)
        {
            var grid = _grid.GridRectangle;
            var span = _scale.XDataMax - _scale.XDataMin;
            var pixel = span == 0 ? grid.Left : grid.Left + (value - _scale.XDataMin) / span * grid.Width;
            return Pixel(restrict ? Math.Min(Math.Max(pixel, grid.Left), grid.Right) : pixel);
        }

        public virtual int PixAtY(double value, bool restrict = false)
        {
            var grid = _grid.GridRectangle;
            var span = _scale.YMax - _scale.YMin;
            var pixel = span == 0 ? grid.Bottom : grid.Bottom - (value - _scale.YMin) / span * grid.Height;
            return Pixel(restrict ? Math.Min(Math.Max(pixel, grid.Top), grid.Bottom) : pixel);
        }

        public virtual double XAtPix(int pixel)
        {
            var grid = _grid.GridRectangle;
            return grid.Width == 0
                ? _scale.XDataMin
                : _scale.XDataMin + (pixel - grid.Left) / grid.Width * (_scale.XDataMax - _scale.XDataMin);
        }

        public virtual double YAtPix(int pixel)
        {
            var grid = _grid.GridRectangle;
            return grid.Height == 0
                ? _scale.YMin
                : _scale.YMin + (grid.Bottom - pixel) / grid.Height * (_scale.YMax - _scale.YMin);
        }

        private static int Pixel(double pixel) =>
            (int)Math.Round(Math.Min(Math.Max(pixel, int.MinValue), int.MaxValue));
    }

    /// <summary>The draw engine's map settings (plain stand-in: it keeps what is set and holds no drawn map).</summary>
    public partial class DrawEngineMap
    {
        public virtual bool IsSumContinuous { get; set; }
        public virtual bool IsSumScaleAuto { get; set; }
        public virtual int SumDataBytes { get; set; }
        public virtual MapType Appearance { get; set; }

        /// <summary>Clears the drawn map (none is drawn here).</summary>
        public virtual void Clear() { }
    }
}

namespace Keysight.XFramework.Controls.Infrastructure
{
    using System.Collections.Generic;

    /// <summary>
    /// A length in a unit (px, pt, in, cm, mm) of the framework's layout (plain stand-in): scaled, it is the length in
    /// device-independent pixels (96 to the inch) times the scaling factors given.
    /// </summary>
    public partial class Dimension
    {
        private static readonly Dictionary<string, double> PixelsPerUnit = new Dictionary<string, double>
        {
            { "px", 1.0 },
            { "pt", 96.0 / 72.0 },
            { "in", 96.0 },
            { "cm", 96.0 / 2.54 },
            { "mm", 96.0 / 25.4 },
        };

        public Dimension(double value, string unit)
        {
            Value = value;
            Unit = unit;
        }

        public virtual double Value { get; }
        public virtual string Unit { get; }

        public virtual double GetScaled(double scaling) => Value * PixelsPerUnit[Unit] * scaling;
        public virtual double GetScaled(double scaling, double factor) => GetScaled(scaling) * factor;
    }
}
