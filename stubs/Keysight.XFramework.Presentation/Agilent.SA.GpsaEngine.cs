// <stubgen> Plain stand-in for the host's namespace Agilent.SA.GpsaEngine, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.GpsaEngine
{
    public partial class Traces
    {
        public static void Add(dynamic p0) { }
        public Traces() { }
    }
    public partial class Util
    {
        public Util() { }
    }
}
