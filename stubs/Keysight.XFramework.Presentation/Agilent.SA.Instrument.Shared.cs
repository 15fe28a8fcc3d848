// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Instrument.Shared, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Instrument.Shared
{
    public partial interface ISoftpanel
    {
    }
    public partial class PenBrushFontFactory
    {
        public static dynamic GetFont(string p0, float p1) => default;
        public static global::System.Drawing.Pen GetPen(global::System.Drawing.Color lineColor, int p1, global::System.Drawing.Drawing2D.DashStyle solid) => default;
        public static dynamic GetSolidBrush(global::System.Drawing.Color lineColor) => default;
        public PenBrushFontFactory() { }
    }
    public partial class Properties
    {
        public static dynamic External1Trigger { get; set; }
        public static dynamic External2Trigger { get; set; }
        public static dynamic FmtTrigger { get; set; }
        public static dynamic LineTrigger { get; set; }
        public static dynamic PeriodicTrigger { get; set; }
        public static dynamic ProtocolChanDetection { get; set; }
        public static dynamic ProtocolEvent { get; set; }
        public static dynamic ProtocolFrameAligned { get; set; }
        public static dynamic PxiBackplaneTrigger { get; set; }
        public static dynamic RfBurstTrigger { get; set; }
        public static dynamic SelectedGateSource { get; set; }
        public static string TriggerSettingsDiagram { get; set; }
        public static dynamic TvTrigger { get; set; }
        public static dynamic VideoTrigger { get; set; }
        public Properties() { }
    }
}
