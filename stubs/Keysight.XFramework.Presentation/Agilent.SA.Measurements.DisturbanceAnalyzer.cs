// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.DisturbanceAnalyzer, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.DisturbanceAnalyzer
{
    public partial class DanMeasurement
    {
        // No instrument and no user here: the input coupling is the valid one, and the user proceeds.
        public virtual bool ConfirmToProceed() => true;
        public virtual void HandleContinuousModeChange(bool p0, bool p1) { }
        public virtual bool UseValidInputCoupling() => true;
        public virtual dynamic DanClickAnalysis { get; set; }
        public virtual global::Agilent.SA.Measurements.DisturbanceAnalyzer.DistListDataHandler DistListDataHandler { get; set; } = new global::Agilent.SA.Measurements.DisturbanceAnalyzer.DistListDataHandler();
        public static int MARKER_NUM { get; set; } = 12;
        public static int TRACE_NUM { get; set; } = 2;
        public DanMeasurement(string name) : base(name) { }
    }
}
