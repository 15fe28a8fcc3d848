// <stubgen> Plain stand-in for the host's namespace Keysight.Ccl.Api.UI, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.Ccl.Api.UI
{
    public partial class AccuracyFactory
    {
        public static dynamic Complex(int p0) => default;
        public static dynamic Complex(int p0, int p1) => default;
        public static dynamic Fixed(int p0) => default;
        public AccuracyFactory() { }
    }
    public partial class Precision
    {
        public Precision(int p0) { }
        public Precision(int p0, int p1) { }
        public Precision() { }
    }
}
