namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// How a marker is drawn on a graph. The marker adapters convert the instrument's marker mode
    /// or type into it (MarkerAdapter.ModeConverter); BasicMarker picks the marker symbol from it.
    /// </summary>
    public enum MarkerMode
    {
        /// <summary>Not drawn.</summary>
        Off,

        /// <summary>A fixed marker.</summary>
        Fixed,

        /// <summary>A normal marker.</summary>
        Normal,

        /// <summary>A delta marker.</summary>
        Delta,

        /// <summary>A marker on a polar graph.</summary>
        Polar,

        /// <summary>A delta marker on a polar graph.</summary>
        PolarDelta,

        /// <summary>A marker on a point.</summary>
        Point,

        /// <summary>A delta marker on a point.</summary>
        PointDelta,
    }
}
