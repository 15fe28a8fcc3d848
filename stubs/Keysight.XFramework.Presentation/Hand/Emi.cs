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

namespace Keysight.SA.Data
{
    public partial interface IFrequencyParameter
    {
        /// <summary>The value the parameter held before its last change.</summary>
        double PreviousValue { get; }
    }

    public partial class FrequencyParameter
    {
        /// <summary>The value the parameter held before its last change (plain stand-in: stores).</summary>
        public virtual double PreviousValue { get; set; }
    }
}
