// Hand-written plain stand-ins (part Emi): members the project's calls need that the generated stand-ins lack.
namespace Agilent.SA.Measurements.Apd
{
    /// <summary>The APD measurement's marker-to actions (plain stand-in).</summary>
    public partial class MarkerToStateFactory
    {
        public virtual void MarkerToList(int marker) { }
    }

    /// <summary>The APD traces: measured, measured 2 and exceeded limit, numbered from 1.</summary>
    public enum TraceType
    {
        Trace1 = 1,
        Trace2 = 2,
        Trace3 = 3,
    }
}

namespace Agilent.SA.Measurements.DisturbanceAnalyzer
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString DisturbanceAnalyzerCont { get; } = "DisturbanceAnalyzerCont";
    }
}
