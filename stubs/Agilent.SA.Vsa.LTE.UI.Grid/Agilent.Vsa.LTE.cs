// <stubgen> Plain stand-in for the host's namespace Agilent.Vsa.LTE, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.Vsa.LTE
{
    public partial class DemodLTE
    {
        public virtual void InitializeColors(ref dynamic colors, dynamic p1) { }
        public virtual bool IsLTEAdvancedCarrier { get; set; }
        public DemodLTE() { }
    }
    public partial class LteRBAllocGrid : global::System.Windows.Controls.Control
    {
        public virtual global::Agilent.Vsa.LTE.DemodLTE Description { get; set; }
        public LteRBAllocGrid() { }
    }
}
