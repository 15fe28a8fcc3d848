// Hand-written plain stand-in (engine, part Burst): the entries of the engine's data dictionary that the burst and
// transmitter measurements' view data read as present (see Engine.cs). Each holds the engine's plainest value.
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
