// Hand-written plain stand-in (engine, part ScreensSwept): the entries of a measurement's data dictionary that the
// swept SA, FSP, RLBC, RTSA, waveform, list power step, log plot, spot frequency, EMI and noise figure screens read at
// each refresh (their graph's settings: the graticule state, the Y scale type, the Y reference position), each of the
// kind the screen reads and within the range the screen offers, seeded by measurement where measurements differ. They
// hold no result.
namespace Keysight.XFramework.Presentation
{
    using System.Linq;
    using Agilent.SA.Types;
    using Keysight.SA.Data;

    public static partial class StandInEngine
    {
        private static readonly bool ScreensSwept = Add(data =>
        {
            // The display's graticule state, a boolean parameter (plain: off): every trace view reads it at each refresh.
            data["GraticuleState"] = new BooleanParameter();
            // The swept measurements keep their Y scale type, an enum parameter over the scale types: log (its first).
            if (new[] { "SweptSA", "FspMeas", "RlbcMeas", "RtsaMeasurement" }.Contains(data.Name))
            {
                data["Y Scale Type"] = new EnumParameter(typeof(ScaleType));
            }
            // The waveform measurements keep the Y reference position of their RF envelope and I/Q traces, the FSP of its
            // RF envelope trace, the list power step of its RF envelope: an enum parameter over the Y reference
            // positions, at the first position these traces offer (top).
            var yRefPositions = new string[0];
            if (new[] { "Waveform", "IqAnalyzerWaveform", "PhaseNoiseWaveform", "WcdmaWaveform", "LteFddWav", "LteTddWav" }.Contains(data.Name))
            {
                yRefPositions = new[] { "WAV_YRefPosition_RfEnv", "WAV_YRefPosition_IQ" };
            }
            if (data.Name == "FspMeas") yRefPositions = new[] { "YRefPosition_RfEnv" };
            if (data.Name == "WcdmaListPowerStep") yRefPositions = new[] { "LPS_YRefPosition_RfEnv" };
            foreach (var key in yRefPositions)
            {
                data[key] = new EnumParameter(typeof(YRefPosition)) { Value = YRefPosition.Top };
            }
        });
    }
}
