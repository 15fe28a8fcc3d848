// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Rtsa, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Rtsa
{
    public partial class HistogramRenderer
    {
        public virtual void Dispose() { }
        public virtual void DrawHistogram(global::System.Drawing.Graphics g, global::System.Drawing.Rectangle drawingSpaceRectangle) { }
        public virtual global::Agilent.SA.GPSA.RtsaResults ResultData { get; set; }
        public HistogramRenderer() { }
    }
}
