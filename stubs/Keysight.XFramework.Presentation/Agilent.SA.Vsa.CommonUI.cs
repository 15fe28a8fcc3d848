// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Vsa.CommonUI, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Vsa.CommonUI
{
    public partial class Marker
    {
        public virtual dynamic TraceNum { get; set; }
        public virtual int ZIndex { get; set; }
        public Marker() { }
    }
}
