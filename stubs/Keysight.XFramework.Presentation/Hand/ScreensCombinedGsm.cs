// Hand-written plain stand-in (engine, the combined GSM screen's results): what the instrument engine puts in the data
// dictionary of a measurement run by the SAM manager (the combined GSM and the LTE-A composite EVM ones) before its
// results read it as present: the SAM manager (whose measurement list the meas list and result metrics count, and whose
// lock the combined GSM traces take); and for the combined GSM one the selected frequency and burst (1-based, at the
// first) and the burst and mask traces of each of its eight frequencies (one parameter array of bursts a frequency), all
// empty until a caller puts a result there.
namespace Keysight.XFramework.Presentation
{
    using Agilent.SA.Measurements;
    using Keysight.SA.Data;

    public static partial class StandInEngine
    {
        /// <summary>The frequencies the combined GSM measurement holds traces for (its RF envelope array keeps eight a kind).</summary>
        private const int CgsmFrequencies = 8;

        private static readonly bool ScreensCombinedGsm = Add(data =>
        {
            if (data.Name == "Cgsm" || data.Name == "LteCevm")
            {
                data["SAMManager"] = new SAMManager();
            }
            if (data.Name == "Cgsm")
            {
                data["ViewFreqIndex"] = new IntParameter { Value = 1, MinValue = 1, MaxValue = CgsmFrequencies };
                data["ViewBurstIndex"] = new IntParameter { Value = 1, MinValue = 1 };
                data["PvtResultTrace"] = CgsmTraces();
                data["UpperLimitMaskTrace"] = CgsmTraces();
                data["LowerLimitMaskTrace"] = CgsmTraces();
            }
        });

        /// <summary>A trace array of bursts for each frequency, each trace empty.</summary>
        private static SAListParameterArray<float>[] CgsmTraces()
        {
            var traces = new SAListParameterArray<float>[CgsmFrequencies];
            for (var i = 0; i < traces.Length; i++) traces[i] = new SAListParameterArray<float>();
            return traces;
        }
    }
}
