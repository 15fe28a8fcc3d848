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
        public virtual string External1Trigger { get; } = "External1Trigger";
        public virtual string External2Trigger { get; } = "External2Trigger";
        public virtual string FmtTrigger { get; } = "FmtTrigger";
        public virtual string LineTrigger { get; } = "LineTrigger";
        public virtual string PeriodicTrigger { get; } = "PeriodicTrigger";
        public virtual string ProtocolChanDetection { get; } = "ProtocolChanDetection";
        public virtual string ProtocolEvent { get; } = "ProtocolEvent";
        public virtual string ProtocolFrameAligned { get; } = "ProtocolFrameAligned";
        public virtual string PxiBackplaneTrigger { get; } = "PxiBackplaneTrigger";
        public virtual string RfBurstTrigger { get; } = "RfBurstTrigger";
        public virtual string SelectedGateSource { get; } = "SelectedGateSource";
        public virtual string TriggerSettingsDiagram { get; } = "TriggerSettingsDiagram";
        public virtual string TvTrigger { get; } = "TvTrigger";
        public virtual string VideoTrigger { get; } = "VideoTrigger";
        public Properties() { }
    }
}
