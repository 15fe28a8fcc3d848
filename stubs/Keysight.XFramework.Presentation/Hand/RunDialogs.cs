// Hand-written plain stand-in (engine, part Dialogs): what the instrument engine puts in a measurement's data
// dictionary before the swept SA and RLBC screens (past their standard presets dialog) and the noise figure screen
// read it as present.
namespace Keysight.XFramework.Presentation
{
    using System.Linq;
    using Agilent.SA.Measurements;

    public static partial class StandInEngine
    {
        private static readonly bool Dialogs = Add(data =>
        {
            // The swept SA measurements (by the names the host gives them) keep the trace type of each of their
            // traces (NUM_TRACES, 6), an enum array of the engine's trace types, each at clear/write (the trace
            // panel labels each trace's restart by it).
            if (new[] { "SweptSA", "RlbcMeas" }.Contains(data.Name))
            {
                var traceTypes = new EnumParameterArray<TraceType> { Size = 6 };
                foreach (var traceType in traceTypes.Value) traceType.Value = TraceType.ClearWrite;
                data["Trace Type"] = traceTypes;
            }
            // The noise figure measurement keeps its screen annotation state, a boolean parameter (off).
            if (data.Name == "NoiseFigureMeas")
            {
                data["ScreenAnnotState"] = new Keysight.SA.Data.BooleanParameter();
            }
        });
    }
}
