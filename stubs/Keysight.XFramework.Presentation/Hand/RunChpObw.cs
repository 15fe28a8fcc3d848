// Hand-written plain stand-in (engine, part CHP/OBW and kin): what the instrument engine puts in a measurement's data
// dictionary before the channel power, occupied bandwidth, harmonics, IF monitor spectrum and spot frequency screens
// read it as present.
namespace Keysight.XFramework.Presentation
{
    using Agilent.SA.Measurements;

    public static partial class StandInEngine
    {
        private static readonly bool ChpObw = Add(data =>
        {
            // The noise floor extension: an enum parameter over on/off (the setup adds it as "NoiseCorrections" and
            // the summary tables copy it from there); off.
            data["NoiseCorrections"] = new OnOffParameter();

            // The radio standard: an enum parameter at none (the standard presets dialog selects the item that holds it).
            data[Xsa.Names.RadioStandard] = new Keysight.SA.Data.EnumParameter(typeof(Agilent.SA.Types.RadioStandard)) { Value = Agilent.SA.Types.RadioStandard.None };

            // The trace type: the one-trace measurements hold one enum parameter, the IF monitor spectrum one per trace
            // (three), each at the measurement's own clear/write member (the screens label and restart by it).
            var name = data.Name ?? "";
            if (name.EndsWith("Chp")) data["Trace Type"] = new Keysight.SA.Data.EnumParameter(typeof(TraceType)) { Value = TraceType.ClearWrite };
            if (name.EndsWith("Obw")) data["Trace Type"] = new Keysight.SA.Data.EnumParameter(typeof(TraceType)) { Value = TraceType.Normal };
            if (name == "Harmonics") data["Trace Type"] = new Keysight.SA.Data.EnumParameter(typeof(TraceType)) { Value = TraceType.TraceClearWrite };
            if (name == "IfMonitorSpectrum") data["Trace Type"] = TraceTypes(3, TraceType.ClearWrite);
        });
    }
}

namespace Agilent.SA.Types
{
    /// <summary>The engine's observable collection (plain stand-in): an observable collection that adds ranges too.</summary>
    public partial class ObservableCollectionEx<T0> : System.Collections.ObjectModel.ObservableCollection<T0>
    {
    }
}
