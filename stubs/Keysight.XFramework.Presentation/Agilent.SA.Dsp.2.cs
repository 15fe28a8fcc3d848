// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Dsp, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Dsp
{
    public partial class InstrumentModel
    {
        public InstrumentModel() { }
        public partial class Measurement
        {
            public Measurement() { }
        }
    }
    public partial class MathUtilities
    {
        public static int DecimateKeepMaxMin(dynamic dataYFloat, dynamic p1, dynamic actualNumPoints, dynamic p3, int p4, dynamic length, out double maxCompressionFactor) { maxCompressionFactor = default; return default; }
        public static double MinOrMax(double[] p0) => default;
        public MathUtilities() { }
    }
}
