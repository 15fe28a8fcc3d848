// Hand-written plain stand-in (engine, part demod and modulation analysis screens): what the instrument engine holds in
// a measurement's data dictionary before the digital demod screens' activation and refresh read it as present: the
// result and format shown in each of the six windows (an enum array each, plain: the first member), the map of each
// window's last applied result type and format (window 1 to 6, each plain), the modulation format (an enum parameter
// at the first format the screens offer, BPSK) and the sync pattern (empty); Rho's polar view style. The engine's SA list
// value is a list value of the host's. No result is held.
namespace Keysight.XFramework.Presentation
{
    using System.Linq;
    using Agilent.SA.Measurements.DDemod;

    public static partial class StandInEngine
    {
        /// <summary>The digital demod measurements, by the names the host gives them.</summary>
        private static readonly string[] DDemodMeasurements = { "DDemodMeas", "VmaDDemodMeas", "ZigBeeDDemodMeas", "DDemodMeasViewModelBase" };

        private static readonly bool ScreensDemod = Add(data =>
        {
            if (DDemodMeasurements.Contains(data.Name))
            {
                // Six windows (the pulse's one, RunBurst.cs, does not replace these).
                data["WindowResultSelection"] = new EnumParameterArray<TraceDataType> { Size = 6 };
                data["WindowResultFormat"] = new EnumParameterArray<TraceFormatType> { Size = 6 };
                data["WindowTraceTypes"] = Enumerable.Range(1, 6).ToDictionary(window => window, window => new WindowTraceType());
                data["ModulationFormat"] = new Keysight.SA.Data.EnumParameter(typeof(ModulationFormat)) { Value = ModulationFormat.BPSK };
                data["SyncPattern"] = new StringParameter { Value = string.Empty };
            }

            // Rho: the polar view's vector or constellation style, an enum parameter (plain: the first member).
            if (data.Name == "Rho")
            {
                data["VecAndConstln"] = new Keysight.SA.Data.EnumParameter(typeof(Keysight.XFramework.Common.WcdmaEnums.VecConstlnEnum));
            }
        });
    }
}

namespace Keysight.SA.Data
{
    /// <summary>
    /// The engine's SA list value of T is a list value of the host's (plain stand-in: the list value reads and writes
    /// the same values), and its buffer is the array of its values.
    /// </summary>
    public partial class SAListValue<T0>
    {
        /// <summary>The buffer that holds the values (its values themselves), from its start.</summary>
        public override dynamic HookBuffer { get => _values; set { } }
        public override dynamic HookOffset { get => 0; set { } }

        public static implicit operator Keysight.Ccl.Api.UI.ListValue(SAListValue<T0> value) =>
            value == null ? null : new Keysight.Ccl.Api.UI.ListValue(value._values);
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class EngineMeasurement
    {
        /// <summary>
        /// Digital demod: whether the engine has new trace data for the screens to read (none until a caller that puts a
        /// result in the data says so).
        /// </summary>
        public virtual bool DDemodTraceDataNew { get; set; }
    }
}
