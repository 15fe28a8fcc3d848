// Hand-written plain stand-in (engine, part Swept): the entries of a measurement's data dictionary that the swept SA,
// RTSA, FSP, RLBC, log plot, spot frequency, complex spectrum, waveform, list power step and PAvT view data read as
// present. Each is the plainest value of its kind.
namespace Keysight.XFramework.Presentation
{
    using System.Linq;

    public static partial class StandInEngine
    {
        private static readonly bool Swept = Add(data =>
        {
            // Read as a raw bool by the swept SA amplitude panel.
            data["AutoLevelSupported"] = false;
            // The size of the peak table, a raw int (plain: none).
            data["PeakTableSize"] = 0;
            // The number of traces, a raw int: the swept SA's 6; the RTSA's 12 (6 spectrum and 6 PvT traces).
            data["NUM_TRACES"] = data.Name == "RtsaMeasurement" ? 12 : 6;
            // The swept SA measurements (by the names the host gives them) keep one x axis unit for their limits, an
            // enum parameter over frequency and time (other measurements keep none, or one per trace), and each
            // marker's trace as an int array, stored 1-based: the markers stand on trace 1 (the analog demod keeps
            // an enum array under that name).
            if (new[] { "SweptSA", "FspMeas", "RlbcMeas", "RtsaMeasurement" }.Contains(data.Name))
            {
                data["LimitXUnits"] = new Keysight.SA.Data.EnumParameter(typeof(Agilent.SA.Types.EnumFreqTime));
                var markerTraces = new Keysight.SA.Data.IntParameterArray { Size = 12 };
                foreach (IntParameter trace in markerTraces.Value) trace.Value = 1;
                data["MarkerTraceNum"] = markerTraces;
            }
        });
    }
}
