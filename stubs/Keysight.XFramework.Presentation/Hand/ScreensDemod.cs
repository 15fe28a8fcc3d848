// Hand-written plain stand-in (engine, part demod and modulation analysis screens): what the instrument engine holds in
// a measurement's data dictionary before the digital demod screens' activation and refresh read it as present: the
// result and format shown in each of the six windows (an enum array each, plain: the first member), the map of each
// window's last applied result type and format (window 1 to 6, each plain), the modulation format (an enum parameter
// at the first format the screens offer, BPSK) and the sync pattern (empty); Rho's polar view style; and whether the
// digital demod engine has new trace data (none until a caller says so); the analog demod measurements' demod type by
// name. No result is held.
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

namespace Keysight.XFramework.Presentation
{
    public partial class EngineMeasurement
    {
        /// <summary>
        /// Digital demod: whether the engine has new trace data for the screens to read (none until a caller that puts a
        /// result in the data says so).
        /// </summary>
        public virtual bool DDemodTraceDataNew { get; set; }

        /// <summary>Analog demod: the engine's demod type of each analog demod measurement, by the name the host gives it.</summary>
        private static Agilent.SA.Types.DemodType DemodTypeOf(string name)
        {
            switch (name)
            {
                case "Am": return Agilent.SA.Types.DemodType.AM;
                case "Fm": return Agilent.SA.Types.DemodType.FM;
                case "Pm": return Agilent.SA.Types.DemodType.PM;
                case "FmStereo": return Agilent.SA.Types.DemodType.FMStereo;
                default: return default(Agilent.SA.Types.DemodType);
            }
        }
    }
}
