// <stubgen> Plain stand-in for the host's namespace Keysight.SA, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.SA
{
    public partial class GpsaEngine
    {
        public virtual event global::System.EventHandler ResultsChanged;
        public virtual dynamic Markers { get; set; }
        public virtual dynamic NdBPoints { get; set; } = global::Keysight.SA.GpsaNdBPoint.ForMarkers();
        /// <summary>The engine's user traces: those its user trace handler holds.</summary>
        public virtual dynamic UserTraces { get => UserTraceHandler.UserTraces; set => UserTraceHandler.UserTraces = value; }
        public GpsaEngine() { }
        public partial class DataChangeEventArgs
        {
            public static implicit operator global::Keysight.SA.GpsaEngine.DataChangeEventArgs(global::System.EventArgs value) => default;
            public virtual dynamic ChangedData { get; set; }
            public static dynamic ChangedDataType { get; set; }
            public DataChangeEventArgs() { }
        }
    }
}
