// Hand-written plain stand-in (engine, part WLAN EVM): what the instrument engine gives the WLAN modulation analysis
// measurement where its result views read it as present: the status of each decoded signal field and the 802.11 standard
// mode, each held as the engine's value of its type (plainest: none of the states or modes the views test for, so no
// field reads as decoded).
namespace Keysight.XFramework.Presentation
{
    using Agilent.SA.Measurements.WlanEvm;

    public static partial class StandInEngine
    {
        private static readonly bool WlanEvm = Add(data =>
        {
            data[NameStrings.OFDM11nLSIGStat] = new Keysight.SA.Data.EnumParameter { Value = new HdrState11nLSig() };
            data[NameStrings.OFDM11nHTSIGStat] = new Keysight.SA.Data.EnumParameter { Value = new HdrState11nHTSig() };
            data[NameStrings.OFDM11acVHTSIGAStat] = new Keysight.SA.Data.EnumParameter { Value = new HdrState11nHTSig() };
            data[NameStrings.OFDM11axHESIGAStat] = new Keysight.SA.Data.EnumParameter { Value = new HdrState11nHTSig() };
            data["ofdm11acStdMode"] = new Keysight.SA.Data.EnumParameter { Value = new StdModeEnum() };
            // Its center frequency, a frequency parameter, which its frequency menu shows when present.
            if (data.Name == "WlanEvm") data["Center Frequency"] = new Keysight.SA.Data.FrequencyParameter();
        });
    }
}
