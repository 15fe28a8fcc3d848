// Hand-written plain stand-in (engine, part MonitorSpec): what the instrument engine keeps in the monitor spectrum
// measurements' data dictionary (by the names the host gives them; the IF monitor spectrum is another engine
// measurement) where their trace panel reads it as present: the trace type of each of the measurement's traces
// (MonitorSpecMeasurement.TRACE_NUM), an enum array of the engine's trace types, each at the plainest member of its type.
namespace Keysight.XFramework.Presentation
{
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.MonitorSpectrum;

    public static partial class StandInEngine
    {
        private static readonly bool MonitorSpec = Add(data =>
        {
            if (data.Name == "LteMon" || data.Name?.EndsWith("MonitorSpectrum") == true && data.Name != "IfMonitorSpectrum")
            {
                data[NameStrings.TraceTypeArray] = new EnumParameterArray<TraceType> { Size = MonitorSpecMeasurement.TRACE_NUM };
            }
        });
    }
}
