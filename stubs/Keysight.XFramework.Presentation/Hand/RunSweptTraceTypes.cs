// Hand-written plain stand-ins (parts swept SA, RTSA, FSP, RLBC, PFER): what the instrument
// engine puts in a measurement's data dictionary before these screens read it as present; the engine's RTSA parameter
// names and SA list values as these screens use them.
namespace Keysight.XFramework.Presentation
{
    using System.Linq;
    using Agilent.SA.Measurements;

    public static partial class StandInEngine
    {
        private static readonly bool SweptTraceTypes = Add(data =>
        {
            // The swept measurements (by the names the host gives them) keep a trace type per trace, an enum array over
            // the trace types, each at clear/write (the trace panel labels each trace's restart by it); one per trace of the
            // measurement (the RTSA's 12, the others' 6).
            if (new[] { "SweptSA", "FspMeas", "RlbcMeas", "RtsaMeasurement" }.Contains(data.Name))
            {
                data["Trace Type"] = TraceTypes(data.Name == "RtsaMeasurement" ? 12 : 6, TraceType.ClearWrite);
                // The source's state, an enum parameter over the source modes: off (the normalize panel reads it as present).
                data["SourceState"] = new Keysight.SA.Data.EnumParameter(typeof(SourceMode)) { Value = SourceMode.Off };
            }
            // The RTSA keeps its powergram's hue, a numeric parameter (its display panel offers the powergram's colour
            // adjust dialog only where the measurement holds it).
            if (data.Name == "RtsaMeasurement") data["PowergramHue"] = new Keysight.SA.Data.DoubleParameter();
        });
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class EnumGen
    {
        /// <summary>The engine's generated parameter names that the RTSA meas bar reads (each name holds its own key).</summary>
        public static class Parameter
        {
            public static string ActiveWindowName { get; } = "ActiveWindowName";
            public static string MinSignalDuration { get; } = "MinSignalDuration";
            public static string PvtDetector { get; } = "PvtDetector";
            public static string PvtDetectorAuto { get; } = "PvtDetectorAuto";
            public static string RtsDetector { get; } = "RtsDetector";
            public static string RtsDetectorAuto { get; } = "RtsDetectorAuto";
        }
    }
}

namespace Keysight.SA.Data
{
    public partial class SAListValue<T0>
    {
        /// <summary>The values it holds, as an array.</summary>
        public virtual T0[] ToArray() => (T0[])_values.Clone();
    }
}
