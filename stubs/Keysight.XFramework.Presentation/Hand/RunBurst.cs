// Hand-written plain stand-in (engine, part Burst): the entries of the engine's data dictionary that the burst and
// transmitter measurements' view data and refresh read as present (see Engine.cs), seeded by measurement name where they
// differ. Each holds the engine's plainest value.
namespace Keysight.XFramework.Presentation
{
    using Keysight.SA.Data;

    public static partial class StandInEngine
    {
        private static readonly bool Burst = Add(data =>
        {
            // Pulse: the result shown in each window, one enum parameter a window (the digital demod screens keep their
            // six windows' own, ScreensDemod.cs).
            if (!data.Contains("WindowResultSelection")) data["WindowResultSelection"] = new EnumParameterArray { Size = 1 };
            // Bluetooth Tx analysis: the initial carrier frequency tolerance limits, whose modifiers the setup replaces.
            data["ICFTUpper"] = new DoubleParameter();
            data["ICFTLower"] = new DoubleParameter();
            // ORFS: its averaging count and state, which the meas bar reads by a plain indexer.
            data["OrfsAverageNumber"] = new IntParameter();
            data["OrfsAverageState"] = new BooleanParameter();
            // Bluetooth Tx analysis: its center frequency and span, frequency parameters (its spectrum trace reads them as
            // frequencies).
            // WLAN power vs time: its center frequency, which its frequency menu shows when present.
            if (data.Name == "WlanPvt") data["Center Frequency"] = new FrequencyParameter();
            if (data.Name == "BluetoothTxAnalysis")
            {
                data["Center Frequency"] = new FrequencyParameter();
                data["Span"] = new FrequencyParameter();
            }
            // Pulse: each of its nine windows' X and Y scale (reference position, an enum over the IQ positions; reference
            // value and scale per division, doubles), one parameter a window, which each window's trace reads as present.
            if (data.Name == "Pulse")
            {
                data["XRefPosition"] = new EnumParameterArray<XRefPositionIQ> { Size = 9 };
                data["XRefValue"] = new DoubleParameterArray { Size = 9 };
                data["XScalePerDiv"] = new DoubleParameterArray { Size = 9 };
                data["YRefPosition"] = new EnumParameterArray<YRefPositionIQ> { Size = 9 };
                data["YRefValueArray"] = new DoubleParameterArray { Size = 9 };
                data["YScalePerDivArray"] = new DoubleParameterArray { Size = 9 };
            }
            // ORFS: the swept trace's view center frequency and span, frequency parameters (the spectrum trace reads them
            // as frequencies).
            if (data.Name == "Orfs")
            {
                data["ViewCenterFreq"] = new FrequencyParameter();
                data["ViewSpan"] = new FrequencyParameter();
                // Its sweep points, an int, which the swept trace reads under its own name (its key map names none).
                data["SweepPoints"] = new IntParameter();
            }
            // Tx band spur: the setup's start and stop frequency of each of its four regions (lowermost, lower adjacent,
            // upper adjacent, uppermost), a list of four; each segment trace takes its X axis from its region's entries.
            if (data.Name == "TxBandSpur")
            {
                data["SetupSpurStartFreqList"] = new ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new double[4]) };
                data["SetupSpurStopFreqList"] = new ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new double[4]) };
            }
        });
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The engine's measurement data is a MeasData (plain stand-in: the dictionary is one).</summary>
    public partial class DataDictionary : Agilent.SA.InstInterfaces.MeasData
    {
    }
}
