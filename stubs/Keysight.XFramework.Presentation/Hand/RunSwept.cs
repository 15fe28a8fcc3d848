// Hand-written plain stand-in (engine, part Swept): the entries of a measurement's data dictionary that the swept SA,
// RTSA, FSP, RLBC, log plot, spot frequency, complex spectrum, waveform, list power step and PAvT view data read as
// present. Each is the plainest value of its kind.
namespace Keysight.XFramework.Presentation
{
    public static partial class StandInEngine
    {
        private static readonly bool Swept = Add(data =>
        {
            // Read as a raw bool by the swept SA amplitude panel.
            data["AutoLevelSupported"] = false;
            // The number of traces, a raw int: the swept SA's 6; the RTSA's 12 (6 spectrum and 6 PvT traces).
            data["NUM_TRACES"] = data.Name == "RtsaMeasurement" ? 12 : 6;
        });
    }
}
