// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.SweptSA, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.SweptSA
{
    public partial class ColorBar
    {
        public virtual void Dispose() { }
        public virtual dynamic DrawColorBarGraph(global::System.Drawing.Graphics g, dynamic p1, global::System.Drawing.Color p2, bool p3) => default;
        public virtual void ForceColorUpdate() { }
        public virtual dynamic GetBitMap() => default;
        public virtual bool IsInitialized() => default;
        public virtual void UpdateColors(dynamic userColors) { }
        public ColorBar() { }
    }
    public partial class WinGDI32
    {
        public static void DeleteObject(global::System.IntPtr hbmp) { }
        public WinGDI32() { }
    }
}
