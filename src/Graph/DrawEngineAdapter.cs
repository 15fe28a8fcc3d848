/*
 * Hosts a DrawEngineCtl inside a WPF user control and feeds it axis settings, trace data, colours
 * and annotations. The constructor builds the engine, places it and the colour manager in a
 * private Grid, and applies the default engine look. Setting GraphProperties pushes axis limits,
 * coordinate types, tick counts and draw type into the engine. Setting Traces does its work in the
 * coerce callback: it runs trace setup, updates or clears each engine data slot, records label
 * positions, and applies colours and draw order before a full refresh. Later, engine draw events
 * read those stored labels and draw the graticule or frame.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Presentation;
using Color = System.Windows.Media.Color;
using PenBrushFontFactory = Agilent.SA.Graph.DrawEngine.Wpf.PenBrushFontFactory;
using YAxisType = Agilent.SA.Graph.DrawEngine.Wpf.YAxisType;

namespace Xsa.Presentation.Graph
{
    public partial class DrawEngineAdapter : DisposableUserControlBase
    {
        /// <summary>
        /// Chooses the graticule and data scaling for one axis. UpdateXCoordinate and
        /// UpdateYCoordinate map LogGraticuleLogData to the engine's Linear type. That combination,
        /// and LogGraticuleLinearData on X, turn the engine grid off so that DrawGraticuleGrid
        /// paints it instead.
        /// </summary>
        public enum CoordinateType
        {
            LinearGraticuleLinearData,
            LogGraticuleLinearData,
            LogGraticuleLogData,
        }

        /// <summary>
        /// Sizes the engine's DataCount, the per-slot label arrays and the colour, margin-colour
        /// and line-type arrays. Trace numbers and slot indexes used on those arrays must stay
        /// below 62.
        /// </summary>
        public const int MaxNumberOfTraces = 62;
        /// <summary>
        /// Used as the top data perimeter of the engine grid, by the frame and graticule painters,
        /// and by GetGridTopPerimeter, so all of them leave the same band free at the top.
        /// </summary>
        public const double GridTopPerimeterPercentage = 1.5; //In Percent
        private const int LengthAfterDecimation = 3000;
        /// <summary>
        /// When true, an ArgumentException thrown by the full refresh in TracesCoerceValueCallback
        /// is swallowed instead of propagating out of the Traces setter.
        /// </summary>
        internal bool CatchArgumentException;

        #region Dependency Proeperties

        /// <summary>
        /// Changes are applied to the engine by GraphProperteisPropertyChangedHandler.
        /// </summary>
        public static readonly DependencyProperty GraphPropertiesProperty =
            DependencyProperty.Register(
                "GraphProperties", typeof (GraphProperties), typeof (DrawEngineAdapter),
                new PropertyMetadata(default(GraphProperties), GraphProperteisPropertyChangedHandler));

        /// <summary>
        /// The update work sits in the coerce callback, which WPF runs on every SetValue, so
        /// assigning the same list again still redraws; a changed callback would fire only when the
        /// reference differs.
        /// </summary>
        public static readonly DependencyProperty TracesProperty =
            DependencyProperty.Register(
                "Traces", typeof (List<DisplayTrace>), typeof(DrawEngineAdapter),
                new PropertyMetadata(null, TracesPropertyChanged, TracesCoerceValueCallback));

        public static readonly DependencyProperty IsAutoDecimationProperty =
            DependencyProperty.Register("IsAutoDecimation", typeof (bool), typeof (DrawEngineAdapter),
                                        new PropertyMetadata(true));

        /// <summary>
        /// Affects render; the constructor binds it to a theme resource by reference so it follows
        /// resource changes.
        /// </summary>
        public static readonly DependencyProperty GridBackColorProperty =
            DependencyProperty.Register(
                "GridBackColor", typeof (Color), typeof (DrawEngineAdapter),
                new FrameworkPropertyMetadata(default(Color), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The colour manager is a child element of the private Grid, and its changed handler swaps
        /// the old instance out of the Grid for the new one.
        /// </summary>
        public static readonly DependencyProperty GraphColorManagerProperty =
            DependencyProperty.Register(
                "GraphColorManager", typeof (GraphColorManagerBase), typeof (DrawEngineAdapter),
                new PropertyMetadata(null, GraphColorManagerValueChanged));

        #endregion

        private static void GraphProperteisPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var drawEngineAdapter = (DrawEngineAdapter)d;
            var oldValue = (GraphProperties)e.OldValue;
            var newValue = (GraphProperties)e.NewValue;
            // Changes are skipped when the adapter has been disposed and has no DataContext, or
            // once the engine has been released.
            if (drawEngineAdapter.DataContext == null && drawEngineAdapter.disposed || drawEngineAdapter.DrawEngine == null)
                return;
            // All engine updates below run inside the helper's using scope, and RefreshIfChanged
            // is called only after that scope has been disposed.
            using (new DrawEngineRefreshHelper(drawEngineAdapter.DrawEngine))
            {
                // The stored preview flag also makes TracesCoerceValueCallback skip all trace
                // updates while preview is on.
                drawEngineAdapter._isPreviewMode = newValue.IsPreviewMode;
                if (drawEngineAdapter._isPreviewMode)
                {
                    // Uses the old and new Y maximum, so it needs the previous GraphProperties
                    // value as well as the new one.
                    drawEngineAdapter.UpdateFixedTraceRange(oldValue, newValue);
                }
                // Max is set before min, and each update pushes the opposite bound out of the way.
                // For a current range 20..30 and a new range 0..10, max 10 first drags min down to
                // 10, then min becomes 0; at no point is min above max.
                drawEngineAdapter.UpdateXDataMax(newValue.XAxisMax);
                drawEngineAdapter.UpdateXDataMin(newValue.XAxisMin);
                drawEngineAdapter.UpdateYMax(newValue.YAxisMax);
                drawEngineAdapter.UpdateYMin(newValue.YAxisMin);
                // Inside this callback the property getters already return the new
                // GraphProperties, so both UpdateGridVisible calls see the new X and Y coordinate
                // types.
                drawEngineAdapter.UpdateXCoordinate(newValue.XCoordinateType);
                drawEngineAdapter.UpdateYCoordinate(newValue.YCoordinateType);
                // Grid and frame are painted in the DrawAfterBackground handler, so a change of
                // graticule visibility needs a background refresh; on the first assignment there
                // is nothing to compare against.
                if (e.OldValue != null)
                {
                    if (((GraphProperties)e.OldValue).IsGraticuleVisible != newValue.IsGraticuleVisible)
                    {
                        drawEngineAdapter.DrawEngine.Refresh(Agilent.SA.Graph.DrawEngine.Wpf.RefreshType.Background);
                    }
                }
                // Convert.ToInt16 throws OverflowException for division counts outside the short
                // range.
                drawEngineAdapter.DrawEngine.CGrid.YTicks = Convert.ToInt16(newValue.NumberOfYAxisDivisions,
                                                                      CultureInfo.InvariantCulture);
                drawEngineAdapter.DrawEngine.CGrid.XTicks = Convert.ToInt16(newValue.NumberOfXAxisDivisions, CultureInfo.InvariantCulture);
                drawEngineAdapter.DrawEngine.DrawGraphType = newValue.GraphDrawType;
            }
            drawEngineAdapter.DrawEngine.RefreshIfChanged();
        }

        /// <summary>
        /// Moves preview data of fixed traces along with the axis. A fixed X trace restarts at the
        /// current X minimum. A fixed Y trace has every Y value shifted by the change in Y maximum:
        /// YAxisMax going from -10 to 0 gives yDelta 10, so a point at -50 becomes -40. The trace
        /// list index i is used directly as the engine data slot.
        /// </summary>
        private void UpdateFixedTraceRange(GraphProperties oldValue, GraphProperties newValue)
        {
            double yDelta = newValue.YAxisMax - oldValue.YAxisMax;
            for (int i = 0; i < Traces.Count(); i++)
            {
                if (Traces[i].IsXAxisFixed)
                    DrawEngine.CData[i].XFirst = XAxisMin;
                if (Traces[i].IsYAxisFixed)
                {
                    if (DrawEngine.CData[i].IsX)
                    {
                        // XY data is stored interleaved as x0, y0, x1, y1..., so even indexes are
                        // X and odd indexes are Y. Only the Y halves are shifted before the pair
                        // is written back.
                        var x = DrawEngine.CData[i].DataAsSet.Where((d, index) => index % 2 == 0).ToArray();
                        var y = DrawEngine.CData[i].DataAsSet.Where((d, index) => index % 2 == 1).Select(d => d + yDelta)
                            .ToArray();
                        DrawEngine.CData[i].DataXYSet(x, y, null, x.Length);
                    }
                    else
                    {
                        var y = DrawEngine.CData[i].DataAsSet.Select(d => d + yDelta).ToArray();
                        DrawEngine.CData[i].DataSet(y, DrawEngine.CData[i].IsComplex, false, y.Length);
                    }
                }
            }
        }

        public GraphProperties GraphProperties
        {
            get { return (GraphProperties) GetValue(GraphPropertiesProperty); }
            set { SetValue(GraphPropertiesProperty, value); }
        }

        private static Object TracesCoerceValueCallback(DependencyObject dependencyObject, Object baseValue)
        {
            var drawEngineAdapter = (DrawEngineAdapter)dependencyObject;
            var traces = (List<DisplayTrace>)baseValue;

            //Because "CoerceValue" happens first before this DrawEngineAdapter is created on WPF load, 
            //we have to ignore traces count
            bool isDrawEngineAdapterNull = drawEngineAdapter == null;
            // Reads the stored value, which during coercion is still the previous list. The first
            // assignment therefore only stores the list; setup and drawing start with the next
            // assignment.
            bool isTraceNull = drawEngineAdapter != null && drawEngineAdapter.Traces == null;
            bool shouldTracesBeIgnored = isDrawEngineAdapterNull || isTraceNull;

            // No trace work is done for a null or empty incoming list, in preview mode, or after
            // disposal.
            bool shouldSetupBeCalled = !shouldTracesBeIgnored && traces != null && traces.Count != 0 && !drawEngineAdapter._isPreviewMode && !drawEngineAdapter.disposed;
            if (shouldSetupBeCalled)
            {
                // Setup runs once per assignment through the first incoming trace's handler. The
                // loop below walks the list currently stored on the adapter, using each position
                // as the engine data slot.
                traces[0].DrawEngineTraceHandler.Setup(drawEngineAdapter);

                bool isUpDated = false;
                for (int i = 0; i < drawEngineAdapter.Traces.Count; i++)
                {
                    var trace = drawEngineAdapter.Traces[i];
                    
                    // A trace is drawn only with a Y buffer, at least one valid point and
                    // visibility on. Otherwise its slot label is emptied and its engine data
                    // cleared, so stale data from a previous assignment is not shown.
                    bool hasValidData = trace.BufferArrayY != null && trace.ValidNumberOfPoints > 0;
                    if (hasValidData && trace.IsVisible)
                    {
						trace.DrawEngineTraceHandler.Update(drawEngineAdapter, i);
                        drawEngineAdapter.UpdateTraceLabelParameters(trace);
                    }
                    else
                    {
                        //prevent the trace to be displayed for hidden
                        drawEngineAdapter._traceLabels[i] = string.Empty;
                        drawEngineAdapter.DrawEngine.CData[i].Clear();
                    }
                    //update color
                    drawEngineAdapter.GraphColorManager.UpdateColor(i, trace.IsDim);

                    isUpDated = true;
                }
                // Pushes the manager's per-trace colours to the engine, then the z-index order,
                // before the single full refresh below.
                drawEngineAdapter.GraphColorManager.UpdateTraceColors(drawEngineAdapter.DrawEngine,
                    drawEngineAdapter.Traces);
                drawEngineAdapter.UpdateTraceOrder();

                // Set only if the stored list has at least one trace, so an empty stored list
                // produces no refresh.
                if (isUpDated)
                {
                    if (drawEngineAdapter.CatchArgumentException)
                    {
                        try
                        {
                            drawEngineAdapter.DrawEngine.Refresh(Agilent.SA.Graph.DrawEngine.Wpf.RefreshType.All);
                        }
                        catch (ArgumentException)
                        {
                            // The MeasLib object may not be updated yet while Draw() is called,
                            // so the color data is set with a wrong data array. It is fine to ignore.
                        }
                    }
                    else
                    {
                        drawEngineAdapter.DrawEngine.Refresh(Agilent.SA.Graph.DrawEngine.Wpf.RefreshType.All);
                    }

                }
            }
            // The value is never changed; coercion serves only as the hook that redraws on every
            // assignment.
            return baseValue;
        }

        private static void TracesPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
        }

        public List<DisplayTrace> Traces
        {
            get { return (List<DisplayTrace>) GetValue(TracesProperty); }
            set { SetValue(TracesProperty, value); }
        }

        public bool IsAutoDecimation
        {
            get { return (bool) GetValue(IsAutoDecimationProperty); }
            set { SetValue(IsAutoDecimationProperty, value); }
        }

        public Color GridBackColor
        {
            get { return (Color) GetValue(GridBackColorProperty); }
            set { SetValue(GridBackColorProperty, value); }
        }

        /// <summary>
        /// The old manager is removed only if it is still a Grid child, and the new one is always
        /// added, so exactly one manager sits next to the engine.
        /// </summary>
        private static void GraphColorManagerValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var drawEngineAdapter = (DrawEngineAdapter) d;
            var colorManager = e.OldValue as GraphColorManagerBase;

            if (colorManager != null)
            {
                if (drawEngineAdapter.Grid.Children.Contains(colorManager))
                {
                    drawEngineAdapter.Grid.Children.Remove(colorManager);
                }
            }
            drawEngineAdapter.Grid.Children.Add((GraphColorManagerBase) e.NewValue);
        }


        public GraphColorManagerBase GraphColorManager
        {
            get { return (GraphColorManagerBase) GetValue(GraphColorManagerProperty); }
            set { SetValue(GraphColorManagerProperty, value); }
        }

        /// <summary>
        /// These accessors read the current GraphProperties on each call and are used by the update
        /// and paint code.
        /// </summary>
        internal double XAxisMax { [DebuggerStepThrough] get { return GraphProperties.XAxisMax; } }
        internal double XAxisMin { [DebuggerStepThrough] get { return GraphProperties.XAxisMin; } }
        private double YAxisMax { [DebuggerStepThrough] get { return GraphProperties.YAxisMax; } }
        private double YAxisMin { [DebuggerStepThrough] get { return GraphProperties.YAxisMin; } }
        private CoordinateType YCoordinateType { [DebuggerStepThrough] get { return GraphProperties.YCoordinateType; } }
        private CoordinateType XCoordinateType { [DebuggerStepThrough] get { return GraphProperties.XCoordinateType; } }
        private int NumberOfYAxisDivisions { [DebuggerStepThrough] get { return GraphProperties.NumberOfYAxisDivisions; } }
        private bool IsGraticuleVisible { [DebuggerStepThrough] get { return GraphProperties.IsGraticuleVisible; } }
        private bool IsTraceAnnotationVisible { [DebuggerStepThrough] get { return GraphProperties.IsTraceAnnotationVisible; } }
        protected Grid Grid { [DebuggerStepThrough] get { return _grid; } }
        protected internal DrawEngineCtl DrawEngine { [DebuggerStepThrough] get { return _drawEngine; } }
        /// <summary>
        /// Holds the engine and the colour manager, and is itself the control's content.
        /// </summary>
        private Grid _grid = new Grid();
        protected DrawEngineCtl _drawEngine;
        /// <summary>
        /// Label Y and X data values and label text per trace number. They are filled while Traces
        /// is coerced and read by DrawTraceLabel during engine drawing; an empty text suppresses
        /// the label.
        /// </summary>
        private readonly double[] _traceLabelYValues = new double[MaxNumberOfTraces];
        private readonly double[] _traceLabelXValues = new double[MaxNumberOfTraces];
        private readonly string[] _traceLabels = new string[MaxNumberOfTraces];
        /// <summary>
        /// Mirrors GraphProperties.IsPreviewMode and decides whether trace coercion and fixed-range
        /// shifting happen.
        /// </summary>
        private bool _isPreviewMode;

        public DrawEngineAdapter()
            : base()
        {
            // Order matters: the engine must exist before it is added to the Grid, and
            // GraphColorManager must be assigned before InitializeDrawEngineDefaults reads its
            // TraceColors.
            Name = "drawEngineWrapper";

            CreateDrawEngine();

            GraphColorManager = new DefaultColorManager();
            Grid.Children.Add(DrawEngine);
            AddChild(Grid);

            InitializeDrawEngineDefaults();
            SetResourceReference(GridBackColorProperty, "XFramework.Control.Color.Darkest");
        }

        /// <summary>
        /// Called from the base constructor path, so an override runs before a derived class's
        /// constructor body and cannot rely on that class's own constructor-set fields.
        /// </summary>
        protected virtual void CreateDrawEngine()
        {
            _drawEngine = new DrawEngineCtl();
        }

        /// <summary>
        /// Sets the base appearance; the engine's own axis annotations are turned off through
        /// CAnnotation while the AnnX/AnnY settings set colours and number types.
        /// </summary>
        protected virtual void InitializeDrawEngineDefaults()
        {
            DrawEngine.AnnIsLinesTopAuto = true;
            DrawEngine.AnnXColor = Colors.White;
            DrawEngine.AnnYColor = Colors.White;
            DrawEngine.AnnXNumberType = NumberType.Double;
            DrawEngine.AnnXVisible = true;
            DrawEngine.AnnXYIsForeColor = true;
            DrawEngine.AnnYNumberType = NumberType.Double;
            DrawEngine.AnnYVisible = true;
            DrawEngine.CAnnotation.IsLinesTopAuto = false;
            DrawEngine.CAnnotation.XVisible = false;
            DrawEngine.CAnnotation.YVisible = false;
            DrawEngine.CMarkers.IsAnnotVisible = false;
            DrawEngine.Background = new SolidColorBrush(Colors.Black);
            DrawEngine.BorderStyle = BorderType.Flat;
            // One engine data slot per possible trace, matching the index range of the label
            // arrays.
            DrawEngine.DataCount = MaxNumberOfTraces;
            DrawEngine.DrawAltColor = Colors.Red;
            DrawEngine.DrawColor = Colors.Yellow;
            DrawEngine.DrawGraphType = Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType.Point;
            DrawEngine.DrawLimit = DrawLimitType.AltColor;
            DrawEngine.DrawLineWidth = 0.5f;
            DrawEngine.DrawPointType = PointDrawType.Small;
            DrawEngine.Foreground = new SolidColorBrush(Colors.Lime);
            DrawEngine.GridBackColor = Colors.Black;
            DrawEngine.GridBorderColor = Colors.Gray;
            DrawEngine.GridColor = Colors.Gray;
            DrawEngine.GridBorderLineWidth = 0f;
            DrawEngine.GridXLineType = Agilent.SA.Graph.DrawEngine.Wpf.GridDrawType.Line;
            DrawEngine.GridYLineType = Agilent.SA.Graph.DrawEngine.Wpf.GridDrawType.Line;
            DrawEngine.MkrColor = Colors.Red;
            DrawEngine.MkrShape = MkrShapeType.None;
            DrawEngine.MkrsLineWidth = 0.5f;
            DrawEngine.SclXCoordinate = Agilent.SA.Graph.DrawEngine.Wpf.XCoordType.Linear;
            DrawEngine.SclXStyle = Agilent.SA.Graph.DrawEngine.Wpf.XAxisType.Boundaries;
            DrawEngine.SclYCoordinate = Agilent.SA.Graph.DrawEngine.Wpf.YCoordType.Linear;
            DrawEngine.SclYStyle = YAxisType.Boundaries;

            DrawEngine.CAnnotation.TextPerimeter = new Perimeter(0, 0, 0, 0, PerimeterUnit.Pixel);
            DrawEngine.CData.IsDrawOnDataSet = false;
            // Reserves GridTopPerimeterPercentage percent at the top of the data area, which the
            // custom frame and graticule painters also take into account.
            DrawEngine.CGrid.DataPerimeter = new Perimeter(0, GridTopPerimeterPercentage, 0, 0, PerimeterUnit.Percent);
            // The engine receives the manager's colour array itself, which DrawTraceLabel later
            // indexes by slot.
            DrawEngine.CDraw.Color = GraphColorManager.TraceColors;
            // Every slot gets the same opaque orange margin colour.
            DrawEngine.CDraw.MgnColor = Enumerable.Range(0, MaxNumberOfTraces).Select(i => Color.FromArgb(255, 255, 160, 0)).ToArray();
            DrawEngine.CDraw.LineTypes = GetLineTypes(); //default line types
            // Trace labels are drawn after each data trace, and the frame or custom graticule
            // after the background.
            DrawEngine.DrawAfterDataTrace += DrawEngine_DrawAfterDataTrace;
            DrawEngine.DrawAfterBackground += DrawEngine_DrawLogGraticuleGrid;
        }

        /// <summary>
        /// The default line type of each engine data slot: a solid line for every trace.
        /// </summary>
        private static System.Drawing.Drawing2D.DashStyle[] GetLineTypes()
        {
            return Enumerable.Repeat(System.Drawing.Drawing2D.DashStyle.Solid, MaxNumberOfTraces).ToArray();
        }

        /// <summary>
        /// Raised once per drawn trace; e.Index is the engine data slot used to look up the stored
        /// label.
        /// </summary>
        private void DrawEngine_DrawAfterDataTrace(object sender, Agilent.SA.Graph.DrawEngine.Wpf.DrawTraceEventArgs e)
        {
            // Draw trace annotations
            DrawTraceLabel(e.Graphics, e.Index);
        }

        private void DrawEngine_DrawLogGraticuleGrid(object sender, DrawTraceEventArgs e)
        {
            // When the engine draws its own grid, nothing is added here. Otherwise a plain gray
            // frame is drawn if the graticule is hidden, or the custom graticule if it is shown.
            if (DrawEngine.GridVisible) return;
            if (!IsGraticuleVisible)
            {
                //use 1 pixel bigger grid, rather than the drawEngine has with grid. Otherwise the outer border line cannot be painted correct.
                Agilent.SA.Graph.GraphUtils.DrawFrame(e.Graphics,
                PenBrushFontFactory.GetPen(System.Drawing.Color.Gray, 1f, System.Drawing.Drawing2D.DashStyle.Solid), 1,
                           (int)_drawEngine.ActualWidth-1, (int)_drawEngine.ActualHeight-2, 0, 0, GridTopPerimeterPercentage);       
            }
            else
            {
                DrawGraticuleGrid(e.Graphics, _drawEngine);
            }
        }

        /// <summary>
        /// If the new minimum is above the current maximum, the maximum is raised to it first so
        /// the engine never holds min greater than max.
        /// </summary>
        protected virtual void UpdateXDataMin(double value)
        {
            if (DrawEngine.CScale.XDataMax < value)
                DrawEngine.CScale.XDataMax = value;
            DrawEngine.CScale.XDataMin = value;
        }

        /// <summary>
        /// If the new maximum is below the current minimum, the minimum is lowered to it first.
        /// </summary>
        protected virtual void UpdateXDataMax(double value)
        {
            if (DrawEngine.CScale.XDataMin > value)
                DrawEngine.CScale.XDataMin = value;
            DrawEngine.CScale.XDataMax = value;
        }

        protected virtual void UpdateYMax(double value)
        {
            _drawEngine.CScale.YMax = value;
        }

        protected virtual void UpdateYMin(double value)
        {
            _drawEngine.CScale.YMin = value;
        }

        /// <summary>
        /// Sets the engine Y coordinate type, then recomputes grid visibility using the stored X
        /// type; an unknown value leaves the engine type unchanged.
        /// </summary>
        protected virtual void UpdateYCoordinate(CoordinateType value)
        {
            switch (value)
            {
                case CoordinateType.LinearGraticuleLinearData:
                    _drawEngine.SclYCoordinate = Agilent.SA.Graph.DrawEngine.Wpf.YCoordType.Linear;
                    break;
                case CoordinateType.LogGraticuleLinearData:
                    _drawEngine.SclYCoordinate = Agilent.SA.Graph.DrawEngine.Wpf.YCoordType.LogGraticule;
                    break;
                case CoordinateType.LogGraticuleLogData:
                    _drawEngine.SclYCoordinate = Agilent.SA.Graph.DrawEngine.Wpf.YCoordType.Linear;
                    break;
                default:
                    break;
            }

            UpdateGridVisible(XCoordinateType, value);
        }

        /// <summary>
        /// Log graticule over linear data maps to the engine's Log X type; the other two cases map
        /// to Linear.
        /// </summary>
        protected virtual void UpdateXCoordinate(CoordinateType value)
        {
            switch (value)
            {
                case CoordinateType.LinearGraticuleLinearData:
                    _drawEngine.SclXCoordinate = Agilent.SA.Graph.DrawEngine.Wpf.XCoordType.Linear;
                    break;
                case CoordinateType.LogGraticuleLinearData:
                    _drawEngine.SclXCoordinate = Agilent.SA.Graph.DrawEngine.Wpf.XCoordType.Log;
                    break;
                case CoordinateType.LogGraticuleLogData:
                    _drawEngine.SclXCoordinate = Agilent.SA.Graph.DrawEngine.Wpf.XCoordType.Linear;
                    break;
                default:
                    break;
            }

            UpdateGridVisible(value, YCoordinateType);
        }

        /// <summary>
        /// The engine grid is on only for a linear X axis, a Y axis other than LogGraticuleLogData,
        /// and a visible graticule. For example, X linear with Y LogGraticuleLinearData keeps the
        /// engine grid, while X LogGraticuleLinearData turns it off and leaves the grid to
        /// DrawGraticuleGrid.
        /// </summary>
        private void UpdateGridVisible(CoordinateType xCoordinateType, CoordinateType yCoordinateType)
        {
            // not fully support Log graticule yet
            bool shouldEnableGrid = xCoordinateType != CoordinateType.LogGraticuleLogData;
            shouldEnableGrid &= yCoordinateType != CoordinateType.LogGraticuleLogData;
            shouldEnableGrid &= xCoordinateType != CoordinateType.LogGraticuleLinearData;
            shouldEnableGrid &= IsGraticuleVisible;
            _drawEngine.GridVisible = shouldEnableGrid;
        }

        /// <summary>
        /// Converts a data value to a pixel through the engine's current scale, so the result
        /// changes with axis limits and coordinate type.
        /// </summary>
        public int XTransform(double value)
        {
            return XTransform(value, DrawEngine);
        }

        public int YTransform(double value)
        {
            return YTransform(value, DrawEngine);
        }

        public static int XTransform(double value, DrawEngineCtl drawEngine )
        {
            return drawEngine.CScale.CConvert.PixAtX(value);
        }

        public static int YTransform(double value, DrawEngineCtl drawEngine )
        {
            return drawEngine.CScale.CConvert.PixAtY(value);
        }

        /// <summary>
        /// Stores values by trace.Number, whereas the coerce loop clears labels by list position.
        /// Text is recorded only when annotations are visible and the label is non-empty; otherwise
        /// it is emptied.
        /// </summary>
        private void UpdateTraceLabelParameters(DisplayTrace trace)
        {
            int index = trace.Number;

            if (IsTraceAnnotationVisible && !string.IsNullOrEmpty(trace.LabelText))
            {
                _traceLabelYValues[index] = GetTraceLabelYValue(trace);
                _traceLabelXValues[index] = GetTraceLabelXValue(trace);
                _traceLabels[index] = trace.LabelText;
                return;
            }

            _traceLabels[index] = string.Empty;
        }

        /// <summary>
        /// The label height is the largest Y over the last tenth of the trace.
        /// </summary>
        private double GetTraceLabelYValue(DisplayTrace trace)
        {
            return TraceLabelReferenceValues(trace).Max();

        }

        private IEnumerable<float> TraceLabelReferenceValues(DisplayTrace trace)
        {
            // With offset 0 and 1000 points the range is 900..999, which is 100 values; with 5
            // points it is 4..4, a single value, because the product is truncated.
            int startIndex = trace.BufferInnerOffset + (int)((trace.TotalNumberOfPoints) * 0.9);
            int stopIndex = trace.BufferInnerOffset + trace.TotalNumberOfPoints - 1;
            for (var i = startIndex; i <= stopIndex; i++)
                yield return Convert.ToSingle(trace.BufferArrayY[i], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Uses the X value of the trace's last point, or positive infinity when there is no X
        /// buffer.
        /// </summary>
        private double GetTraceLabelXValue(DisplayTrace trace)
        {
            if (trace.BufferArrayX == null)
                return double.PositiveInfinity;

            var index = trace.BufferInnerOffset + trace.TotalNumberOfPoints - 1;
            return Convert.ToDouble(trace.BufferArrayX[index], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Draws the stored label in the trace's colour with an 8 point Arial font scaled for this
        /// control; slots with empty text draw nothing.
        /// </summary>
        private void DrawTraceLabel(Graphics g, int traceIndex)
        {
            if (String.IsNullOrEmpty(_traceLabels[traceIndex]))
                return;

            using (var traceLabelFont = new Font("Arial",
                Convert.ToSingle(WpfGraphUtils.GetScaledFontSizeInPoints(8, this))))
            {
                var gridRectangle = DrawEngine.CGrid.GridRectangle;
                var traceLabel = _traceLabels[traceIndex];
                double labelYVal = _traceLabelYValues[traceIndex];

                //Compute y value of label
                var labelYPixel = YTransform(labelYVal);
                // Places the label's top one font height plus 2 pixels above the reference point,
                // then clamps it into the grid rectangle, so a peak at the very top still keeps
                // the label inside.
                var gridY = labelYPixel - (traceLabelFont.Height + 2);
                gridY = Math.Max(gridY, (int)gridRectangle.Top);
                gridY = Math.Min(gridY, (int)gridRectangle.Bottom);

                //Compute x value of label
                var labelSize = g.MeasureString(traceLabel, traceLabelFont).Width;
                double labelXVal = _traceLabelXValues[traceIndex];
                var labelXPix = XTransform(labelXVal);
                // The label may start no further right than the grid edge minus the line width and
                // label width. With Right 500, width 1 and a 40 pixel label, the limit is 458, so
                // an X pixel of 480 becomes 458; the left clamp is applied last and wins when the
                // label is wider than the grid.
                var gridX = gridRectangle.Right - 1 - DrawEngine.GridLineWidth - labelSize;
                gridX = Math.Min(labelXPix, gridX);
                gridX = Math.Max(gridX, gridRectangle.Left + 1 + DrawEngine.GridLineWidth);

                var traceColor = DrawEngine.CDraw.Color[traceIndex];
                // Only RGB is taken from the trace colour, so the label is always fully opaque.
                var drawColor = System.Drawing.Color.FromArgb(traceColor.R, traceColor.G, traceColor.B);
                g.DrawString(traceLabel, traceLabelFont,
                             PenBrushFontFactory.GetSolidBrush(drawColor),
                             new PointF((float)gridX, (float)gridY));
            }
        }
        
        private void DrawGraticuleGrid(Graphics graphics, DrawEngineCtl drawEngine)
        {
            // Any non-linear type on an axis selects log scaling for it; scale labels are
            // requested only for X LogGraticuleLogData.
            var bLogScaling = XCoordinateType != DrawEngineAdapter.CoordinateType.LinearGraticuleLinearData;
            var bLogScalingY = YCoordinateType != DrawEngineAdapter.CoordinateType.LinearGraticuleLinearData;
            var bLabelScale = XCoordinateType == DrawEngineAdapter.CoordinateType.LogGraticuleLogData;
            Agilent.SA.Graph.GraphUtils.DrawGraticuleGrid(graphics,
                    PenBrushFontFactory.GetPen(System.Drawing.Color.Gray, 1f, System.Drawing.Drawing2D.DashStyle.Solid),
                    1, 1, (int)drawEngine.ActualWidth-1, (int)drawEngine.ActualHeight-2, 0, 0,
                    XAxisMin, XAxisMax, YAxisMin, YAxisMax, NumberOfYAxisDivisions,
                    bLogScaling, bLogScalingY, bLabelScale, GridTopPerimeterPercentage);
        }

        /// <summary>
        /// Updates the draw order of the traces based on their z-index
        /// </summary>
        private void UpdateTraceOrder()
        {
            // The order array lists trace numbers by ascending ZIndex; OrderBy is stable, so equal
            // ZIndex values keep their list order.
            DrawEngine.CDraw.Order = Traces.OrderBy(trace => trace.ZIndex)
                .Select(trace => trace.Number).ToArray();
        }

        /// <summary>
        /// Converts the top perimeter percentage to pixels of the current grid height, for example
        /// 1.5 / 100 * 400 = 6, and returns 0 once the engine has been released.
        /// </summary>
        public double GetGridTopPerimeter()
        {
            double percent = 0d;
            if (_drawEngine != null)
                percent = GridTopPerimeterPercentage/100*_drawEngine.CGrid.GridRectangle.Height;
            return percent;
        }
		
		#region Dispose

        /// <summary>
        /// Runs once; the engine is disposed only on an explicit dispose but is released in both
        /// cases. A null DrawEngine then makes later GraphProperties changes return early.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing && DrawEngine != null)
            {
                DrawEngine.Dispose();
            }
            _drawEngine = null;
            base.Dispose(disposing);
            disposed = true;

        }
        #endregion

        /// <summary>
        /// Set after base disposal and checked by the coerce callback and the GraphProperties
        /// handler to skip work on a disposed adapter.
        /// </summary>
        bool disposed;//flag to indicate dispose() is called
    }
}
