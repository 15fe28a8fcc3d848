// Hand-written plain stand-in (part SEM): what the host framework and the engine give the spectrum emission mask
// screens on their paths past the first Windows-only step, and what the engine puts in their data dictionary before
// the screens read it as present.
namespace Keysight.XFramework.Presentation
{
    using Agilent.SA.Measurements;

    public static partial class StandInEngine
    {
        private static readonly bool Sem = Add(data =>
        {
            // The trace type: the SEM measurements hold one enum parameter at clear/write (the trace panel labels its
            // restart by it).
            if ((data.Name ?? "").EndsWith("Sem")) data["Trace Type"] = new Keysight.SA.Data.EnumParameter(typeof(TraceType)) { Value = TraceType.ClearAndWrite };
        });
    }

    public partial class SemSupportSA
    {
        /// <summary>Names of the SEM parameters (plain stand-in: each name is its own key; the WLAN SEM reference power
        /// table names its columns by them).</summary>
        public partial class ParameterNames
        {
            public static string SegmentNumber { get; set; } = "SegmentNumber";
            public static string Two80RefPower { get; set; } = "Two80RefPower";
        }
    }
}
