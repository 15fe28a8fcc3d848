// Hand-written plain stand-in (engine and host, part Setup): the entries of the engine's data dictionary that the shared
// setup panels read as present (see Engine.cs), each with the engine's plainest value, and the host's table view data
// base taking its place among the view data.
namespace Keysight.XFramework.Presentation
{
    using Agilent.SA.Types;
    using Keysight.SA.Data;

    public static partial class StandInEngine
    {
        private static readonly bool Setup = Add(data =>
        {
            // The trigger and gate sources: enum parameters over the trigger sources, each enabled (every part's
            // trigger and gate panels read them).
            data["TriggerSource"] = new EnumParameter(typeof(TriggerSource));
            data["GateSource"] = new EnumParameter(typeof(TriggerSource));
        });
    }

    /// <summary>A view data that shows one table of rows (kept in _data) under its name.</summary>
    public partial class TableViewDataBase<T0> : Keysight.XFramework.ViewData
    {
    }
}
