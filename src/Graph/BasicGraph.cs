/*
 * Wraps a draw engine in a WPF control that adds markers, layered render callbacks, a zoom
 * rectangle, a sweep indicator and touch or mouse gestures. The engine's paint events call back
 * into the graph. Before-background, before-data and after-data callbacks run at their stages, the
 * before-data stage also moves the sweep indicator and draws center triangles, and the
 * custom-marker stage draws the markers. The zoom rectangle and sweep indicator are WPF shapes on
 * an overlay canvas, bound to DataContext properties through value converters. Touch and mouse
 * events go to one CommonTraceGestureController, which converts positions and opens the context
 * menu on long press; a DataContext change hands the new context to it and to every callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Serves as its own ITraceGestureControllerHost: GetService returns objects registered with
    /// AddTraceGestureService. The constructor wires every draw engine event before any DataContext
    /// arrives.
    /// </summary>
    public class BasicGraph : DrawEngineAdapter, ITraceGestureControllerHost
    {
        /// <summary>
        /// Coercion serves as a hook here rather than changing the value: each set runs
        /// MarkersCoerceValueCallback, which always returns the same collection. The metadata
        /// default is one MarkerCollection created for the type, so every graph that never sets
        /// Markers reads that same instance.
        /// </summary>
        public static readonly DependencyProperty MarkersProperty = DependencyProperty.Register("Markers", typeof (MarkerCollection), typeof (BasicGraph), new PropertyMetadata(new MarkerCollection(), null, MarkersCoerceValueCallback));
        /// <summary>
        /// The constructor replaces this default with a fresh local collection, so each graph has
        /// its own callback list.
        /// </summary>
        public static readonly DependencyProperty BeforeBackgroundRenderCallbacksProperty = DependencyProperty.Register(nameof(BeforeBackgroundRenderCallbacks), typeof (ObservableCollection<IRenderCallback>), typeof (BasicGraph), new PropertyMetadata(new ObservableCollection<IRenderCallback>()));
        public static readonly DependencyProperty BeforeDataRenderCallbacksProperty = DependencyProperty.Register(nameof(BeforeDataRenderCallbacks), typeof (ObservableCollection<IRenderCallback>), typeof (BasicGraph), new PropertyMetadata(new ObservableCollection<IRenderCallback>()));
        /// <summary>
        /// Unlike the two lists above, the default here is null; the constructor assigns a new
        /// collection, so InvokeRenderCallbacks has a list unless a caller later sets null.
        /// </summary>
        public static readonly DependencyProperty AfterDataRenderCallbacksProperty = DependencyProperty.Register(nameof(AfterDataRenderCallbacks), typeof (ObservableCollection<IRenderCallback>), typeof (BasicGraph), new PropertyMetadata(null));
        /// <summary>
        /// When this changes, TouchableElementsChanged moves the CollectionChanged subscription
        /// from the old collection to the new one, so the gesture controller follows the current
        /// list.
        /// </summary>
        public static readonly DependencyProperty TouchableElementsProperty = DependencyProperty.Register("TouchableElements", typeof (ObservableCollection<TouchableElement>), typeof (BasicGraph), new PropertyMetadata(null, TouchableElementsChanged));
        /// <summary>
        /// GetService&lt;T&gt; searches these in insertion order, and the first entry assignable to
        /// T wins.
        /// </summary>
        private List<object> _traceGestureServices = new List<object>();
        /// <summary>
        /// Parent of the zoom rectangle and the eight sweep indicator rectangles, so it must exist
        /// before either is built.
        /// </summary>
        private Canvas _overlayCanvas;
        /// <summary>
        /// Replaced on each DataContext that implements IViewServices; the previous SkinsChanged
        /// subscription is removed first.
        /// </summary>
        private ISkinService _skinService;
        private XGestureEventManager _gestureEventManager;
        private MouseActionEventManager _mouseActionEventManager;
        /// <summary>
        /// Checked by Dispose to run at most once and by the Markers coercion to stop touching the
        /// engine after disposal.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Taken from the first DataContext that supplies one and kept afterwards; null until then.
        /// </summary>
        private XGestureAbortControlManager _abortManager;
        private BasicGraph.CommonTraceGestureController _traceGestureController;
        /// <summary>
        /// Eight lime rectangles: index 0 is 1x1, index 1 is 3x1, and indexes 2 to 7 are 2x1 and
        /// are placed in pairs by HandleSweepIndicator.
        /// </summary>
        private Rectangle[] _indicatorComponents;

        /// <summary>
        /// Returns baseValue unchanged on every path. For a live graph it passes the collection and
        /// the graph to DynamicMarker.UpdateMarkers, then requests a full engine refresh only when
        /// some marker changed since the last repaint, and it clears that flag first so the next
        /// coercion does not refresh again for the same change.
        /// </summary>
        protected static object MarkersCoerceValueCallback(DependencyObject d, object baseValue)
        {
            if (!(d is BasicGraph basicGraph) || !(baseValue is MarkerCollection markerCollection) || basicGraph._disposed)
                return baseValue;
            DynamicMarker.UpdateMarkers(markerCollection, basicGraph);
            if (markerCollection.HasAnyChangedSinceRepaint())
            {
                markerCollection.ClearChangedFlag();
                basicGraph.DrawEngine.Refresh(RefreshType.All);
            }
            return baseValue;
        }

        public MarkerCollection Markers
        {
            get => (MarkerCollection) this.GetValue(BasicGraph.MarkersProperty);
            set
            {
                this.SetValue(BasicGraph.MarkersProperty, value);
                // ForceRepaint runs only through this CLR setter; a binding or a direct SetValue
                // call updates the property without it, though coercion still runs.
                value.ForceRepaint();
            }
        }
        public ObservableCollection<IRenderCallback> BeforeBackgroundRenderCallbacks { get => (ObservableCollection<IRenderCallback>) this.GetValue(BasicGraph.BeforeBackgroundRenderCallbacksProperty); set => this.SetValue(BasicGraph.BeforeBackgroundRenderCallbacksProperty, value); }
        public ObservableCollection<IRenderCallback> BeforeDataRenderCallbacks { get => (ObservableCollection<IRenderCallback>) this.GetValue(BasicGraph.BeforeDataRenderCallbacksProperty); set => this.SetValue(BasicGraph.BeforeDataRenderCallbacksProperty, value); }
        public ObservableCollection<IRenderCallback> AfterDataRenderCallbacks { get => (ObservableCollection<IRenderCallback>) this.GetValue(BasicGraph.AfterDataRenderCallbacksProperty); set => this.SetValue(BasicGraph.AfterDataRenderCallbacksProperty, value); }
        /// <summary>
        /// Returns the pixel offset of xpos from the left edge of the grid, not an absolute
        /// position; callers add GridRectangle.Left. xpp is pixels per axis unit (or per decade on
        /// a log scale). Linear example: min 0, max 100, width 500 gives xpp 5, so xpos 20 maps to
        /// 100. Log example: min 10, max 1000 is 2 decades, width 400 gives xpp 200, so xpos 100
        /// maps to (2 - 1) * 200 = 200.
        /// </summary>
        public double CalculateXPoint(double xpos, ScaleType type)
        {
            var xpp = 1.0;
            var min = DrawEngine.CScale.XAxisMin;
            var range = type == ScaleType.Log
                ? Math.Log10(DrawEngine.CScale.XAxisMax) - Math.Log10(min)
                : DrawEngine.CScale.XAxisMax - min;
            // A zero span (max equals min) leaves xpp at 1, so no division by zero happens and the
            // result is the raw distance from min.
            if (!range.Equals(0))
            {
                xpp = DrawEngine.CGrid.GridRectangle.Width / range;
            }

            // Math.Log10 gives NaN for negative input and negative infinity for zero, so on a log
            // scale xpos and min must be positive for a finite result.
            return type == ScaleType.Log
                ? (Math.Log10(xpos) - Math.Log10(min)) * xpp
                : (xpos - min) * xpp;
        }

        /// <summary>
        /// Static property-changed hook that forwards the old and new collections to the instance
        /// overload.
        /// </summary>
        protected static void TouchableElementsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BasicGraph) d).TouchableElementsChanged(e.OldValue as ObservableCollection<TouchableElement>,
                e.NewValue as ObservableCollection<TouchableElement>);
        }

        /// <summary>
        /// Unsubscribes from the old collection so it no longer drives this graph, then subscribes
        /// to the new one and rebuilds the controller's element list from it. If the new value is
        /// null, the controller's elements are left as they were.
        /// </summary>
        protected void TouchableElementsChanged(ObservableCollection<TouchableElement> oldValue, ObservableCollection<TouchableElement> newValue)
        {
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= this.TouchableElementsCollectionChanged;
            }

            if (newValue != null)
            {
                newValue.CollectionChanged += this.TouchableElementsCollectionChanged;
                this.RefreshTouchableElements();
            }
        }
        /// <summary>
        /// Keeps the gesture controller's element list in step with TouchableElements after the
        /// property is set.
        /// </summary>
        protected void TouchableElementsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes raised before the gesture controller is created are dropped.
            if (this._traceGestureController == null)
            {
                return;
            }

            // Adds are applied one by one; Remove, Replace, Move and Reset all fall through to a
            // full rebuild, because the controller is driven here only through AddElement and
            // ClearElements.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (TouchableElement item in e.NewItems.OfType<TouchableElement>())
                {
                    this._traceGestureController.AddElement(item);
                }
            }
            else
            {
                this.RefreshTouchableElements();
            }
        }
        /// <summary>
        /// Rebuilds the controller's elements from scratch, in collection order; a null controller
        /// makes it a no-op.
        /// </summary>
        protected void RefreshTouchableElements()
        {
            if (this._traceGestureController == null)
            {
                return;
            }

            this._traceGestureController.ClearElements();
            foreach (var element in this.TouchableElements)
            {
                this._traceGestureController.AddElement(element);
            }
        }
        public ObservableCollection<TouchableElement> TouchableElements
        {
            get => (ObservableCollection<TouchableElement>) this.GetValue(BasicGraph.TouchableElementsProperty);
            set => this.SetValue(BasicGraph.TouchableElementsProperty, (object) value);
        }
        /// <summary>
        /// Order matters in this constructor: MarkerGraphs before the gesture controller, and the
        /// overlay canvas before the zoom rectangle and sweep indicator.
        /// </summary>
        public BasicGraph()
        {
            // Must be set before InitializeGestureController, because CreateMarkerDisplayInfo
            // captures this list reference.
            this.MarkerGraphs = new List<DynamicMarker>();
            this.BeforeBackgroundRenderCallbacks = new ObservableCollection<IRenderCallback>();
            this.BeforeDataRenderCallbacks = new ObservableCollection<IRenderCallback>();
            this.AfterDataRenderCallbacks = new ObservableCollection<IRenderCallback>();
            // The gesture controller does not exist yet, so the change callback's refresh returns
            // early; the new collection is empty, so nothing is lost.
            this.TouchableElements = new ObservableCollection<TouchableElement>();
            // Custom marker mode makes the engine raise DrawCustomMarker, which
            // DrawEngineOnDrawCustomMarker answers by drawing the markers itself.
            this.DrawEngine.CMarkers.IsCustom = true;
            this.DrawEngine.DrawCustomMarker += new DrawCustomMarkerEventHandler(this.DrawEngineOnDrawCustomMarker);
            this.DrawEngine.DrawBeforeBackground += new DrawBeforeBackgroundEventHandler(this.DrawEngine_DrawBeforeBackground);
            this.DrawEngine.DrawBeforeData += new DrawBeforeDataEventHandler(this.DrawEngine_DrawBeforeData);
            this.DrawEngine.DrawAfterData += new DrawAfterDataEventHandler(this.DrawEngine_DrawAfterData);
            this.InitializeGestureController();
            this.InitializeContextMenu();
            // Creates the canvas that the next two calls add their shapes to.
            this.InitializeOverlayCanvas();
            this.InitializeZoomRectangle();
            this.InitializeSweepInidicator();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.BasicGraph_DataContextChanged);
            this.ContextMenuOpening += new ContextMenuEventHandler(this.BasicGraph_ContextMenuOpening);
            // These colors are static, so they apply to DynamicMarker drawing in every graph, not
            // only this one.
            DynamicMarker.SelectedColor = System.Drawing.Color.Lime;
            DynamicMarker.UnselectedColor = System.Drawing.Color.White;
            // Markers is read when the event fires, so a collection assigned later is the one
            // repainted.
            this.SizeChanged += (o, args) => this.Markers.ForceRepaint();
        }
        /// <summary>
        /// Runs once; later calls return at once. Managed cleanup (event unsubscription, abort
        /// manager removal, element disposal) happens only when disposing is true, while base
        /// disposal and the flag run either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }
            if (disposing)
            {
                this.Loaded -= this.UpdateColors;
                this._gestureEventManager?.UnsubscribeFromAll();
                if (this._mouseActionEventManager != null)
                {
                    this._abortManager?.Remove(this._mouseActionEventManager);
                    this._mouseActionEventManager.Unsubscribe();
                }
                // The graph disposes every touchable element, so elements placed in this
                // collection are owned by it.
                this.TouchableElements?.ForEach(element =>
                {
                    element.Dispose();
                });
                this._traceGestureController?.ClearElements();
                if (this._skinService != null)
                {
                    this._skinService.SkinsChanged -= this.OnSkinsChanged;
                }
            }
            base.Dispose(disposing);
            // From here on the Markers coercion stops updating markers or refreshing the engine.
            this._disposed = true;
        }

        /// <summary>
        /// Creates the controller, makes it the callback target of both the gesture and the mouse
        /// event managers, and subscribes them. The abort manager is not known yet;
        /// BasicGraph_DataContextChanged registers the mouse manager with it later.
        /// </summary>
        protected void InitializeGestureController()
        {
            this._traceGestureController = this.CreateTraceGestureController();
            this._traceGestureController.SetHost(this);
            // The controller calls this with true on long press. Opening records the menu as the
            // active trace menu and gives it a DataContext; false only closes it.
            this._traceGestureController.ContextMenuAction = isOpen =>
            {
                if (this.ContextMenu != null)
                {
                    if (isOpen)
                    {
                        TraceResultContextMenuManager.ActiveContextMenu = this.ContextMenu;
                    }
                    if (isOpen)
                    {
                        // A ContextMenu is not in the graph's visual tree and does not inherit its
                        // DataContext, so it is copied once, and only when the menu has none.
                        if (this.ContextMenu.DataContext == null)
                        {
                            this.ContextMenu.DataContext = this.DataContext;
                        }
                    }
                    this.ContextMenu.IsOpen = isOpen;
                }
            };
            // This display info is a separate instance from the one built inside
            // CreateTraceGestureController; both wrap the same MarkerGraphs list.
            this.AddTraceGestureService(this.CreateMarkerDisplayInfo());
            // Both managers receive the same IGestureCallback, the trace gesture controller, so
            // touch and mouse input follow one path.
            this._gestureEventManager = new XGestureEventManager(this, this.GetGestureCallback());
            this._gestureEventManager.SubscribeToAll();
            this._gestureEventManager.IsPanHandled = true;
            this._gestureEventManager.IsPinchHandled = true;
            // When the mouse manager reports a lost input device, OnInputDeviceConnectionLost
            // aborts all gesture actions.
            this._mouseActionEventManager = new MouseActionEventManager(this, this.GetGestureCallback())
            {
                OnLostInputDeviceConnection = this.OnInputDeviceConnectionLost,
            };
            this._mouseActionEventManager.Subscribe();
        }

        /// <summary>
        /// Does nothing until a DataContext has supplied an abort manager.
        /// </summary>
        private void OnInputDeviceConnectionLost()
        {
            this._abortManager?.ForceAbortAllGustureAction();
        }

        /// <summary>
        /// The dictionary is merged before FindResource, so the TraceResultContextMenu style key
        /// can be found; FindResource throws if the key is missing, and the as cast yields null if
        /// the resource is not a Style.
        /// </summary>
        protected void InitializeContextMenu()
        {
            this.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("/MeasPresentationWpf;component/Common/Graphs/TraceResultContextMenu.xaml",
                    UriKind.Relative)
            });
            this.ContextMenu = new ContextMenu();
            this.ContextMenu.Style = this.FindResource("TraceResultContextMenu") as Style;
            // Hooks the menu's key handling into TraceResultContextMenuManager.
            TraceResultContextMenuManager.SubscribeToKeyEvents(this.ContextMenu);
        }

        /// <summary>
        /// The canvas is added to the adapter's Grid with ZIndex 1, so it draws above Grid children
        /// left at the default 0.
        /// </summary>
        protected void InitializeOverlayCanvas()
        {
            this._overlayCanvas = new Canvas();
            Panel.SetZIndex(this._overlayCanvas, 1);
            this.Grid.Children.Add(this._overlayCanvas);
        }

        /// <summary>
        /// Builds the zoom rectangle, whose geometry and look come from DataContext properties by
        /// name: Left through the X converter, Top and Height through the Y converter, and Width
        /// through the span converter. It starts with a white fill at half opacity and a red
        /// outline until the bindings supply values.
        /// </summary>
        protected void InitializeZoomRectangle()
        {
            Rectangle rect = new Rectangle
            {
                Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                Stroke = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0))
            };
            rect.Fill.Opacity = 0.5;
            // A separate converter instance from the gesture controller's, so the controller's
            // PositionReference does not affect these conversions.
            var coordinateConverter = this.CreateCoordinateConverter();
            var xConverter = new XValueToPositionConverter(coordinateConverter);
            var yConverter = new YValueToPositionConverter(coordinateConverter);
            var spanConverter = new SpanValueToPositionConverter(coordinateConverter);
            SetBinding(rect, Canvas.LeftProperty, "ZoomRectangleLeft", xConverter);
            SetBinding(rect, Canvas.TopProperty, "ZoomRectangleTop", yConverter);
            SetBinding(rect, FrameworkElement.WidthProperty, "ZoomRectangleWidth", spanConverter);
            // Height goes through the Y position converter, not the span converter, so the bound
            // value is converted as a single Y value or passed through as pixels.
            SetBinding(rect, FrameworkElement.HeightProperty, "ZoomRectangleHeight", yConverter);
            SetBinding(rect, Shape.StrokeThicknessProperty, "ZoomRectangleStrokeThickness");
            SetBinding(rect.Fill, UIElement.OpacityProperty, "ZoomRectangleOpacity");
            // BooleanToVisibilityConverter maps true to Visible and false to Collapsed.
            SetBinding(rect, UIElement.VisibilityProperty, "ZoomRectangleVisibility", new BooleanToVisibilityConverter());
            this._overlayCanvas.Children.Add(rect);
        }

        /// <summary>
        /// Creates the indicator's rectangles hidden, with their sizes, and adds them to the
        /// overlay canvas; HandleSweepIndicator only moves them and toggles visibility.
        /// </summary>
        protected void InitializeSweepInidicator()
        {
            var fillColor = Brushes.Lime;

            this._indicatorComponents = new Rectangle[8];
            this._indicatorComponents[0] = new Rectangle
            {
                Height = 1,
                Width = 1,
                Stroke = fillColor,
                Fill = fillColor,
                Visibility = Visibility.Hidden
            };
            this._overlayCanvas.Children.Add(this._indicatorComponents[0]);
            this._indicatorComponents[1] = new Rectangle
            {
                Height = 1,
                Width = 3,
                Stroke = fillColor,
                Fill = fillColor,
                Visibility = Visibility.Hidden
            };
            this._overlayCanvas.Children.Add(this._indicatorComponents[1]);
            // Indexes 2 to 7 are placed in pairs, so the array length must stay even for the i + 1
            // access in HandleSweepIndicator.
            for (var i = 2; i < this._indicatorComponents.Length; i++)
            {
                this._indicatorComponents[i] = new Rectangle
                {
                    Height = 1,
                    Width = 2,
                    Stroke = fillColor,
                    Fill = fillColor,
                    Visibility = Visibility.Hidden
                };
                this._overlayCanvas.Children.Add(this._indicatorComponents[i]);
            }
        }

        /// <summary>
        /// The binding has no explicit Source, so it resolves against the target's DataContext; the
        /// converter may be null, in which case the value passes through.
        /// </summary>
        protected static void SetBinding(DependencyObject target, DependencyProperty dp, string path, IValueConverter converter = null)
        {
            var binding = new Binding(path);
            binding.Converter = converter;
            BindingOperations.SetBinding(target, dp, binding);
        }

        /// <summary>
        /// Runs on each before-data paint. The overlay indicator moves first, then the callbacks
        /// draw, then the triangles, so the triangles are drawn over the callback output and under
        /// the trace data.
        /// </summary>
        protected void DrawEngine_DrawBeforeData(object sender, DrawTraceEventArgs e)
        {
            this.HandleSweepIndicator();
            InvokeRenderCallbacks(BeforeDataRenderCallbacks, e.Graphics);
            this.DrawCfTriangles(e.Graphics);
        }

        /// <summary>
        /// Draws two filled triangles in the grid color at the X axis center: one hanging from the
        /// grid top, pointing down, and one rising from the grid bottom, pointing up. Example: grid
        /// Left 50, Top 20, Height 300 and an offset of 200 give xpos 250, a top triangle (245,20)
        /// (255,20) (250,29) and a bottom triangle (245,320) (255,320) (250,311).
        /// </summary>
        protected void DrawCfTriangles(System.Drawing.Graphics g)
        {
            // NaN means there is no center to mark, and nothing is drawn.
            var cft = this.GraphProperties.XAxisCenter;
            if (!double.IsNaN(cft))
            {
                try
                {
                    var c = this._drawEngine.CGrid.Color;
                    var idColorBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B));
                    // Any X coordinate type other than Lin is treated as a log scale by
                    // CalculateXPoint.
                    var scale = this._drawEngine.SclXCoordinate == XCoordType.Lin ? ScaleType.Lin : ScaleType.Log;
                    var xpos = (float)(this._drawEngine.CGrid.GridRectangle.Left + this.CalculateXPoint(cft, scale));
                    var ypos = (float)this._drawEngine.CGrid.GridRectangle.Top;
                    g.FillPolygon(idColorBrush,
                        new System.Drawing.PointF[]
                        {
                            new System.Drawing.PointF(xpos - 5.0f, ypos),
                            new System.Drawing.PointF(xpos + 5.0f, ypos),
                            new System.Drawing.PointF(xpos, ypos + 9.0f)
                        });
                    // Moves ypos from the grid top to the grid bottom for the second triangle.
                    ypos += (float)this._drawEngine.CGrid.GridRectangle.Height;
                    g.FillPolygon(idColorBrush,
                        new System.Drawing.PointF[]
                        {
                            new System.Drawing.PointF(xpos - 5.0f, ypos),
                            new System.Drawing.PointF(xpos + 5.0f, ypos),
                            new System.Drawing.PointF(xpos, ypos - 9.0f)
                        });
                    idColorBrush.Dispose();
                }
                catch (ArgumentException)
                {
                }
            }
        }

        /// <summary>
        /// Shows or hides the overlay sweep indicator on each before-data paint. It stays hidden
        /// when there are no traces or the indicator is turned off. A set IndicatorFreq places it
        /// by frequency on the X axis. Otherwise it is placed by how far the chosen trace's sweep
        /// has filled, and it is hidden once that sweep is complete.
        /// </summary>
        protected void HandleSweepIndicator()
        {
            if (this.Traces != null)
            {
                if (this.GraphProperties.IsSweepIndicatorVisible)
                {
                    var numValidPoints = (double)0;
                    var numTotalPoints = (double)0;
                    var xPixelOffset = 0;

                    // Stops at the first trace with a buffer that is mid-sweep (fewer valid than
                    // total points) and not dimmed. If none qualifies, the counts come from the
                    // last trace with a buffer, which for a finished sweep gives valid equal to
                    // total and hides the indicator below. With no buffered trace both stay 0 and
                    // it is also hidden.
                    for (var traceNum = 0; traceNum < this.Traces.Count; traceNum++)
                    {
                        if (Traces[traceNum].BufferArrayY != null)
                        {
                            numValidPoints = Traces[traceNum].ValidNumberOfPoints;
                            numTotalPoints = Traces[traceNum].TotalNumberOfPoints;

                            if (numValidPoints < numTotalPoints &&
                                !Traces[traceNum].IsDim)
                            {
                                break;
                            }
                        }
                    }

                    // Lays out an upward arrowhead with its apex at xPos. For xPos 100 and canvas
                    // height H: a dot at x 100 on row H-2, a 3-wide bar from 99 on row H-1, then
                    // pairs at 98 and 101 on row H, 97 and 102 on row H+1, and 96 and 103 on row
                    // H+2. xPos is the lambda's own parameter, so decrementing it does not affect
                    // the caller.
                    Action<double> positionComponents = (xPos) =>
                    {
                        // Point
                        var ypos = this._overlayCanvas.ActualHeight - 2; // 1 pixel above graph bottom
                        for (var i = 0; i < 2; i++)
                        {
                            Canvas.SetTop(this._indicatorComponents[i], ypos);
                            Canvas.SetLeft(this._indicatorComponents[i], xPos);
                            ypos++;
                            xPos--;
                        }

                        // Each step places the left segment at the current xPos and its partner i
                        // + 1 pixels to the right, so the two arms spread by one pixel per row on
                        // each side.
                        for (var i = 2; i < this._indicatorComponents.Length; i += 2)
                        {
                            Canvas.SetTop(this._indicatorComponents[i], ypos);
                            Canvas.SetLeft(this._indicatorComponents[i], xPos);
                            Canvas.SetTop(this._indicatorComponents[i + 1], ypos);
                            Canvas.SetLeft(this._indicatorComponents[i + 1], xPos + i + 1);
                            ypos++;
                            xPos--;
                        }
                    };

                    // A frequency, when set, takes precedence over the sweep progress and shows
                    // the indicator even if no sweep is running.
                    if (this.GraphProperties.IndicatorFreq.HasValue)
                    {
                        if (this.GraphProperties.XCoordinateType.Equals(CoordinateType.LogGraticuleLinearData))
                        {
                            // Log graticule: the fraction is measured in decades. Example: min 10,
                            // max 10000, frequency 1000 gives (3 - 1) / (4 - 1) = 2/3, so on a
                            // 900-pixel canvas the offset is 600.
                            xPixelOffset = (int)Math.Round(
                                (Math.Log10(this.GraphProperties.IndicatorFreq.GetValueOrDefault()) - Math.Log10(this.GraphProperties.XAxisMin)) /
                                (Math.Log10(this.GraphProperties.XAxisMax) - Math.Log10(this.GraphProperties.XAxisMin)) *
                                this._overlayCanvas.ActualWidth);
                        }
                        else
                        {
                            // Linear: min 0, max 1e9 and frequency 2.5e8 give a fraction of 0.25,
                            // so on an 800-pixel canvas the offset is 200.
                            xPixelOffset = (int)Math.Round(
                                (this.GraphProperties.IndicatorFreq.GetValueOrDefault() - this.GraphProperties.XAxisMin) /
                                (this.GraphProperties.XAxisMax - this.GraphProperties.XAxisMin) *
                                this._overlayCanvas.ActualWidth);
                        }

                        positionComponents(xPixelOffset);
                        this.SetSweepIndicatorVisibility(true);
                    }
                    else if (numValidPoints >= 0 && numValidPoints < numTotalPoints && numTotalPoints > 0)
                    {
                        // Divides by total - 1, so the last point index maps to the full width.
                        // Example: 250 valid of 1001 points gives 250 / 1000 = 0.25, and on an
                        // 800-pixel canvas the offset is 200.
                        var ratio = numValidPoints / (numTotalPoints - 1);
                        xPixelOffset = (int)Math.Round(this._overlayCanvas.ActualWidth * ratio);
                        positionComponents(xPixelOffset);
                        this.SetSweepIndicatorVisibility(true);
                    }
                    else
                    {
                        this.SetSweepIndicatorVisibility(false);
                    }
                    return;
                }
            }
            this.SetSweepIndicatorVisibility(false);
        }

        /// <summary>
        /// Applies one visibility to all eight rectangles; hidden keeps them in layout but
        /// invisible.
        /// </summary>
        protected void SetSweepIndicatorVisibility(bool visibility)
        {
            var visib = visibility ? Visibility.Visible : Visibility.Hidden;
            for (var i = 0; i < this._indicatorComponents.Length; i++)
            {
                this._indicatorComponents[i].Visibility = visib;
            }
        }

        protected void DrawEngine_DrawAfterData(object sender, DrawTraceEventArgs e) =>
            InvokeRenderCallbacks(AfterDataRenderCallbacks, e.Graphics);

        private void DrawEngine_DrawBeforeBackground(object sender, DrawTraceEventArgs e) =>
            InvokeRenderCallbacks(BeforeBackgroundRenderCallbacks, e.Graphics);

        /// <summary>
        /// Calls each callback in collection order with the engine's Graphics and this graph, so
        /// later callbacks draw over earlier ones.
        /// </summary>
        private void InvokeRenderCallbacks(IEnumerable<IRenderCallback> callbacks, System.Drawing.Graphics g)
        {
            foreach (var callback in callbacks)
                callback.Draw(g, this);
        }


        /// <summary>
        /// A null DataContext is ignored, so the controller and callbacks keep the previous
        /// context. Callbacks added after the DataContext was set do not receive it until the next
        /// change.
        /// </summary>
        protected void BasicGraph_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext == null)
            {
                return;
            }
            this._traceGestureController.SetDataContext(this.DataContext);

            foreach (var renderer in this.BeforeBackgroundRenderCallbacks)
                renderer.SetDataContext(this.DataContext);
            foreach (var renderer in this.BeforeDataRenderCallbacks)
                renderer.SetDataContext(this.DataContext);
            foreach (var renderer in this.AfterDataRenderCallbacks)
                renderer.SetDataContext(this.DataContext);

            // Only contexts that implement IViewServices supply the skin service and abort
            // manager.
            if (this.DataContext is IViewServices viewServices)
            {
                if (this._skinService != null)
                {
                    this._skinService.SkinsChanged -= this.OnSkinsChanged;
                }
                this._skinService = viewServices.ServiceContext.Get<ISkinService>();
                this._skinService.SkinsChanged += this.OnSkinsChanged;

                // The abort manager is fetched only once, from the first such context, and the
                // mouse manager is registered with it so a lost input device can abort gestures;
                // Dispose removes it again.
                if (this._abortManager == null)
                {
                    this._abortManager = viewServices.ServiceContext.Get<XGestureAbortControlManager>();
                    this._abortManager?.Add(this._mouseActionEventManager);
                }
            }
        }

        /// <summary>
        /// Indexed in parallel with Markers: entry i is drawn for marker i, so this list must have
        /// at least as many entries as Markers.
        /// </summary>
        internal List<DynamicMarker> MarkerGraphs { get; private set; }
        /// <summary>
        /// Gets or sets whether to update marker or not.
        /// </summary>
        public bool StopMarkerUpdate { get; set; }
        /// <summary>
        /// Draws the active markers that are not selected first and the selected one last, so the
        /// selected marker ends up on top. SelectedIndex must be a valid index whenever Markers is
        /// not empty. StopMarkerUpdate suppresses all marker drawing.
        /// </summary>
        protected virtual void DrawEngineOnDrawCustomMarker(object sender, DrawTraceEventArgs ea)
        {
            if (this.StopMarkerUpdate)
            {
                return;
            }
            if (Markers.Count > 0)
            {
                for (var i = 0; i < Markers.Count; i++)
                {
                    if (this.Markers[i].Mode != MarkerMode.Off &&
                        this.Markers.SelectedIndex != i)
                    {
                        this.MarkerGraphs[i].Draw(ea.Graphics, DrawEngine);
                    }
                }

                if (this.Markers[Markers.SelectedIndex].Mode != MarkerMode.Off)
                {
                    this.MarkerGraphs[Markers.SelectedIndex].Draw(ea.Graphics, DrawEngine);
                }
            }
        }
        /// <summary>
        /// For the keyboard menu key, the cursor values are relative to the source element, so they
        /// are translated into graph coordinates before the controller gets the context point.
        /// </summary>
        protected void BasicGraph_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var donorElement = e.OriginalSource as UIElement;
            if (donorElement != null)
            {
                // it needed to change coordinate especially for keyboard context menu key. when no overlays exists
                var point = donorElement.TranslatePoint(new Point(e.CursorLeft, e.CursorTop), this);
                _traceGestureController.SetContext(point);
            }
        }
        /// <summary>
        /// CreateCoordinateConverter is virtual, but the result is cast to
        /// DrawEngineCoordinateConverter, so an override that returns another type makes this throw
        /// InvalidCastException.
        /// </summary>
        protected CommonTraceGestureController CreateTraceGestureController()
        {
            var coordinateConverter = (DrawEngineCoordinateConverter) this.CreateCoordinateConverter();
            var mInfo = this.CreateMarkerDisplayInfo();
            var traceGestureController = new CommonTraceGestureController(coordinateConverter, mInfo);
            return traceGestureController;
        }

        /// <summary>
        /// Returns the controller built by InitializeGestureController, so both event managers must
        /// be created after it.
        /// </summary>
        protected IGestureCallback GetGestureCallback()
        {
            return this._traceGestureController;
        }

        /// <summary>
        /// Virtual factory; the trace gesture controller and the zoom rectangle each call it and
        /// get their own converter.
        /// </summary>
        public virtual CoordinateConverter CreateCoordinateConverter()
        {
            return new DrawEngineCoordinateConverter(this.DrawEngine);
        }
        /// <summary>
        /// Virtual factory; each call wraps the same engine and the same MarkerGraphs list.
        /// </summary>
        public virtual MarkerDisplayInfo CreateMarkerDisplayInfo()
        {
            return new BasicMarkerDisplayInfo(this.DrawEngine, this.MarkerGraphs);
        }

        public void AddTraceGestureService(object service)
        {
            this._traceGestureServices.Add(service);
        }

        /// <summary>
        /// Returns the first registered service assignable to T, or null if none matches.
        /// </summary>
        public T GetService<T>() where T : class
        {
            foreach (var service in this._traceGestureServices)
            {
                if (service is T result)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Marks the enclosing ResultPanel, if any, to use trace-based dirty marker positioning,
        /// and defers color setup to Loaded, when the template is in place.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var resultPanel = UIHelper.FindVisualParent<ResultPanel>(this);
            if (resultPanel != null)
            {
                resultPanel.DirtyMarkerPosition = DirtyMarkerPosition.Trace;
            }
            this.Loaded += this.UpdateColors;
        }

        /// <summary>
        /// Re-applies grid and trace colors after a skin change, and refreshes the engine only if
        /// something changed.
        /// </summary>
        private void OnSkinsChanged(object sender, EventArgs e)
        {
            if (this.DrawEngine != null)
            {
                this.UpdateColors(sender, null);
                this.DrawEngine.RefreshIfChanged();
            }
        }
        /// <summary>
        /// Copies the graph's background color to both the engine's grid and its WPF background,
        /// and the shared trace color set to the engine, inside one DrawEngineRefreshHelper scope
        /// that is disposed when the block ends.
        /// </summary>
        private void UpdateColors(object sender, RoutedEventArgs routedEventArgs)
        {
            using (new DrawEngineRefreshHelper(this.DrawEngine))
            {
                this.DrawEngine.GridBackColor = this.GridBackColor;
                ((Control)this.DrawEngine).Background = new SolidColorBrush(this.GridBackColor);
                this.DrawEngine.CDraw.Color = GraphColorManager.TraceColors;
            }
        }

        #region Zoom Rectangle Value Converters
        /// <summary>
        /// Turns a bound zoom rectangle value into a canvas coordinate. Subclasses change either
        /// the axis (ValueToPosition) or the whole calculation (GetPosition).
        /// </summary>
        [ValueConversion(typeof(WaterfallRectValue), typeof(double))]
        [ValueConversion(typeof(double), typeof(double))]
        protected class XValueToPositionConverter : IValueConverter
        {
            protected CoordinateConverter _coordinateConverter;

            public XValueToPositionConverter(CoordinateConverter converter)
            {
                this._coordinateConverter = converter;
            }

            protected virtual double GetPosition(WaterfallRectValue input)
            {
                return this.ValueToPosition(input.Value);
            }

            protected virtual double ValueToPosition(double value)
            {
                return this._coordinateConverter.ValueToXPosition(value);
            }

            /// <summary>
            /// Accepts three inputs: null gives UnsetValue; a WaterfallRectValue is either used as
            /// pixels or converted; a boxed double passes through unchanged as pixels. Anything
            /// else, including a boxed int, fails both unboxing casts and yields UnsetValue, so the
            /// target keeps its default.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo info)
            {
                if (value == null)
                {
                    return DependencyProperty.UnsetValue;
                }

                WaterfallRectValue input;
                try
                {
                    input = (WaterfallRectValue)value;
                }
                catch (InvalidCastException)
                {
                    try
                    {
                        var pos = (double)value;
                        return pos;
                    }
                    catch (InvalidCastException)
                    {
                        return DependencyProperty.UnsetValue;
                    }
                }

                // IsPixel bypasses axis conversion; a value of 40 with IsPixel true yields 40
                // pixels whatever the scale.
                var position = input.IsPixel ? input.Value : this.GetPosition(input);
                return position;
            }

            /// <summary>
            /// One-way only: writing a position back never updates the source.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo info)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        [ValueConversion(typeof(WaterfallRectValue), typeof(double))]
        [ValueConversion(typeof(double), typeof(double))]
        protected class YValueToPositionConverter : XValueToPositionConverter
        {
            public YValueToPositionConverter(CoordinateConverter converter)
                : base(converter)
            {
            }

            protected override double ValueToPosition(double value)
            {
                return this._coordinateConverter.ValueToYPosition(value);
            }
        }

        /// <summary>
        /// Converts a pair of values into a pixel width: the position of Value2 minus the position
        /// of Value. Example: if Value maps to 100 px and Value2 to 400 px, the width is 300. With
        /// IsPixel set, Value is returned as the width and Value2 is ignored.
        /// </summary>
        protected class SpanValueToPositionConverter : XValueToPositionConverter
        {
            public SpanValueToPositionConverter(CoordinateConverter converter)
                : base(converter)
            {
            }

            protected override double GetPosition(WaterfallRectValue input)
            {
                var min = this.ValueToPosition(input.Value);
                var max = this.ValueToPosition(input.Value2);
                return max - min;
            }
        }

        /// <summary>
        /// Value2 defaults to NaN and is read only by the span converter, so single-value bindings
        /// can leave it out.
        /// </summary>
        public struct WaterfallRectValue
        {
            public WaterfallRectValue(double value, bool isPixel, double value2 = double.NaN)
                : this()
            {
                this.Value = value;
                this.IsPixel = isPixel;
                this.Value2 = value2;
            }
            public double Value { get; private set; }
            public double Value2 { get; private set; }
            public bool IsPixel { get; private set; }
        }
        #endregion

        #region Coordinate Utility Helpers
        /// <summary>
        /// Adapts the engine's scale conversions to the CoordinateConverter contract used by the
        /// gesture controller and zoom converters.
        /// </summary>
        protected class DrawEngineCoordinateConverter : CoordinateConverter
        {
            private readonly DrawEngineCtl _traceControl;

            /// <summary>
            /// When set, incoming touch points are taken as relative to this element and translated
            /// into engine coordinates; null means they are already in engine coordinates.
            /// </summary>
            public UIElement PositionReference { get; set; }

            public DrawEngineCoordinateConverter(DrawEngineCtl traceControl)
            {
                this._traceControl = traceControl;
            }

            public override Rect GridRectangle
            {
                get => this._traceControl.CGrid.GridRectangle;
            }
            /// <summary>
            /// Reports the data X range (XDataMin and XDataMax) rather than the axis range,
            /// together with the Y scale limits.
            /// </summary>
            public override ValueRange GridValueRange
            {
                get
                {
                    var xMin = (double)this._traceControl.CScale.XDataMin;
                    var xMax = (double)this._traceControl.CScale.XDataMax;
                    var yMin = (double)this._traceControl.CScale.YMin;
                    var yMax = (double)this._traceControl.CScale.YMax;
                    return new ValueRange(xMin, xMax, yMin, yMax);
                }
            }

            /// <summary>
            /// Pixel positions are cast to int, which truncates toward zero, so 12.9 and 12.1 both
            /// map to the value at pixel 12.
            /// </summary>
            public override double XPositionToValue(double xPosition)
            {
                return this._traceControl.CScale.CConvert.XAtPix((int)xPosition);
            }
            public override double YPositionToValue(double yPosition)
            {
                return this._traceControl.CScale.CConvert.YAtPix((int)yPosition);
            }
            public override double ValueToXPosition(double value)
            {
                return this._traceControl.CScale.CConvert.PixAtX(value, true);
            }
            public override double ValueToYPosition(double value)
            {
                return this._traceControl.CScale.CConvert.PixAtY(value, true);
            }
            public override Point GetTraceControlCoordinatePosition(TouchCoordinate point)
            {
                if (this.PositionReference != null)
                {
                    var refPoint = new Point(point.X, point.Y);
                    return this.PositionReference.TranslatePoint(refPoint, this._traceControl);
                }

                return new Point(point.X, point.Y);
            }
        }
        #endregion

        #region MarkerInfo

        /// <summary>
        /// Hit-tests the shared DynamicMarker list and returns zero-based marker indexes, derived
        /// from each marker's one-based Number.
        /// </summary>
        protected class BasicMarkerDisplayInfo : MarkerDisplayInfo
        {
            private readonly DrawEngineCtl _traceControl;
            private readonly List<DynamicMarker> _markers;

            public BasicMarkerDisplayInfo(DrawEngineCtl traceControl, List<DynamicMarker> markers)
            {
                _traceControl = traceControl;
                _markers = markers;
            }

            /// <summary>
            /// The query is lazy: it reads the marker list when enumerated, not when this method
            /// returns. Positions are truncated to whole pixels before hit testing.
            /// </summary>
            public override IEnumerable<int> GetMarkerIndexesAt(Point position)
            {
                var winPosition = new System.Drawing.Point((int)position.X, (int)position.Y);
                return this._markers.Where(marker => marker.NearbySymbol(winPosition)).Select(marker => marker.Number - 1);
            }

            public override IEnumerable<int> GetBandMarkerIndexesAt(Point position)
            {
                var winPosition = new System.Drawing.Point((int)position.X, (int)position.Y);
                return this._markers.Where(marker => marker.NearbyBandEdge(winPosition)).Select(marker => marker.Number - 1);
            }
        }
        #endregion

        /// <summary>
        /// Receives gesture callbacks from both event managers and forwards them to the base
        /// TraceGestureController. Before forwarding, each one sets the converter's
        /// PositionReference from the event's reference element. A touch that starts inside an
        /// unselected ResultHeaderedContentControl is ignored through to the finish.
        /// </summary>
        protected class CommonTraceGestureController : TraceGestureController, IGestureCallback
        {
            public Action<bool> ContextMenuAction { get; set; }

            private readonly DrawEngineCoordinateConverter _coordinateConverter;
            /// <summary>
            /// Set at touch start and cleared at touch finish. While true, tap, long press, pan and
            /// pinch are not forwarded, but the start and finish still reach the base controller.
            /// </summary>
            private bool _needToSkipHandling;

            public CommonTraceGestureController(DrawEngineCoordinateConverter coordinateConverter,
                MarkerDisplayInfo markerDisplayInfo) : base(coordinateConverter)
            {
                this._coordinateConverter = coordinateConverter;
            }

            /// <summary>
            /// Computes the skip flag before anything else, so every later callback of this touch
            /// sees it.
            /// </summary>
            public void OnStartingTouch(object sender, TouchPositionRoutedEventArgs e)
            {
                this.SetupNeedToSkipHandling(sender);

                this.SetPositionReference(e.RefElement);
                this.OnTouchStarting(e.Position);
            }

            public void OnSingleTapTouch(object sender, TouchPositionRoutedEventArgs e)
            {
                if (this._needToSkipHandling)
                {
                    return;
                }

                this.SetPositionReference(e.RefElement);
                this.OnSingleTap(e.Position);
            }

            /// <summary>
            /// Double taps are not forwarded.
            /// </summary>
            public void OnDoubleTapTouch(object sender, TouchPositionRoutedEventArgs e)
            {
            }
            
            /// <summary>
            /// Besides the base long-press handling, records the gesture root for the menu manager,
            /// converts the touch point into engine coordinates as the menu context, then asks the
            /// host to open its context menu.
            /// </summary>
            public void OnLongPressTouch(object sender, TouchPositionRoutedEventArgs e)
            {
                if (this._needToSkipHandling)
                {
                    return;
                }

                this.SetPositionReference(e.RefElement);
                this.OnLongPress(e.Position);
                TraceResultContextMenuManager.GestureRootElement = e.RefElement;

                var point = this._coordinateConverter.GetTraceControlCoordinatePosition(e.Position);
                this.SetContext(point);
                if (this.ContextMenuAction != null)
                {
                    this.ContextMenuAction.Invoke(true);
                }
            }

            public void OnPanTouch(object sender, TouchDataRoutedEventArgs e)
            {
                if (this._needToSkipHandling)
                {
                    return;
                }

                this.SetPositionReference(e.RefElement);
                this.OnPan(e.Data);
            }

            public void OnPinchTouch(object sender, TouchDataRoutedEventArgs e)
            {
                if (this._needToSkipHandling)
                {
                    return;
                }
                this.SetPositionReference(e.RefElement);
                this.OnPinch(e.Data);
            }

            /// <summary>
            /// Clears the reference element and the skip flag after the base handling, so the next
            /// touch starts fresh.
            /// </summary>
            public void OnFinishedTouch(object sender, RoutedEventArgs e)
            {
                this.OnTouchFinished();
                this.SetPositionReference(null);

                this._needToSkipHandling = false;
            }

            /// <summary>
            /// The feedback callbacks are not forwarded.
            /// </summary>
            public void OnFeedbackStartingTouch(object sender, TouchFeedbackRoutedEventArgs e)
            {
            }
            public void OnFeedbackStartingTouch(object sender, TouchPositionRoutedEventArgs e)
            {
            }
            public void OnFeedbackFinishedTouch(object sender, TouchRoutedEventArgs e)
            {
            }

            protected void SetPositionReference(UIElement value)
            {
                this._coordinateConverter.PositionReference = value;
            }

            private void SetupNeedToSkipHandling(object sender)
            {
                 this._needToSkipHandling = JudgeIfNeedToSkipHandling(sender);
            }

            /// <summary>
            /// Returns true only when the sender is a DependencyObject with a
            /// ResultHeaderedContentControl ancestor that is not selected; a non-visual sender or
            /// no such ancestor gives false.
            /// </summary>
            private static bool JudgeIfNeedToSkipHandling(object sender)
            {
                var dependencyObject = sender as DependencyObject;
                if (dependencyObject == null)
                {
                    return false;
                }

                var ancestor = UIHelper.FindAncestor<ResultHeaderedContentControl>(dependencyObject);
                if (ancestor == null)
                {
                    return false;
                }

                return !ancestor.IsSelected;
            }
        }
    }
}
