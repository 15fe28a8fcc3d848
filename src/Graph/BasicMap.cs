using Keysight.XFramework.Presentation;
namespace Xsa.Presentation.Graph
{
    using System.Windows;

    using Agilent.SA.Graph.DrawEngine.Wpf;
    /// <summary>
    /// The basic map.
    /// </summary>
    /// <include file="..\..\MeasPresentation_doc\MeasPresentationCommon.xml" path="
    /// MeasPresentationCommon_doc/Members[@name='BasicMap']/ClassSummary/*" />
    public class BasicMap : BasicGraph
    {
        /// <summary>
        /// The read markers property.
        /// </summary>
        public static readonly DependencyProperty ReadMarkersProperty =
            DependencyProperty.Register("Markers", typeof(MarkerCollection), typeof(BasicMap), new PropertyMetadata(new MarkerCollection(), null, ReadMarkersCoerceValueCallback));

        /// <summary>
        /// Initializes a new instance of the BasicMap class.
        /// </summary>
        public BasicMap()
        {
            // Image drawing is turned off for every marker graph present at construction.
            // MarkerGraphs is indexed by marker position.
            for (int i = 0; i < this.Markers.Count; i++)
            {
                this.MarkerGraphs[i].EnableDrawImage = false;
            }
        }

        /// <summary>
        /// Initialize to meas graph defaults.
        /// </summary>
        protected override void InitializeDrawEngineDefaults()
        {
        }

        /// <summary>
        /// Create the draw engine.
        /// </summary>
        protected override void CreateDrawEngine()
        {
            // A map uses its own draw engine type instead of the one the base graph would create.
            this._drawEngine = new Xsa.Presentation.DrawEngineBase.GTCDrawEngineWpf();
        }

        /// <summary>
        /// Appropriately resets the markers if needed.
        /// </summary>
        /// <param name="d">Dependency object</param>
        /// <param name="baseValue">new value</param>
        /// <returns>Coerced value</returns>
        protected static object ReadMarkersCoerceValueCallback(DependencyObject d, object baseValue)
        {
            // Coercion never changes the value. It only triggers a redraw when a non-null marker
            // collection is assigned to a BasicMap.
            var graph = d as BasicMap;
            var markerCollection = baseValue as MarkerCollection;
            if (graph != null && markerCollection != null)
            {
                graph.DrawEngine.Refresh(RefreshType.Redraw);
            }

            return baseValue;
        }

        protected override void DrawEngineOnDrawCustomMarker(object sender, DrawTraceEventArgs ea)
        {
            base.DrawEngineOnDrawCustomMarker(sender, ea);
        }

        public override CoordinateConverter CreateCoordinateConverter()
        {
            // Uses the map converter, so Y positions pass through without scaling.
            return new MapDrawEngineCoordConverter(this.DrawEngine);
        }

        protected class MapDrawEngineCoordConverter : DrawEngineCoordinateConverter
        {
            public MapDrawEngineCoordConverter(DrawEngineCtl traceControl) : base(traceControl)
            {
            }

            /// <summary>
            /// On a map, Y positions and values are the same, so both conversions return their
            /// input unchanged.
            /// </summary>
            public override double YPositionToValue(double yPosition)
            {
                return yPosition;
            }

            public override double ValueToYPosition(double value)
            {
                return value;
            }
        }
    }
}
