// Hand-written plain stand-in (engine, the trace screens' refresh): what the instrument engine puts in a measurement's
// data dictionary before a trace screen's refresh reads it as present: the display's graticule state, which every
// trace view model shows (read as present at each refresh), at the engine's plainest value; and the engine's SA list
// value as a list value (the screens read a trace's length through one), holding its own values, which a caller puts
// in the data as a result.
namespace Keysight.XFramework.Presentation
{
    using Keysight.SA.Data;

    public static partial class StandInEngine
    {
        private static readonly bool ScreensBurst = Add(data =>
        {
            // The display's graticule state, a boolean parameter (the display panel and each trace view model show it).
            data["GraticuleState"] = new BooleanParameter();
        });
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The engine's hooked SA list value is a list value (the screens read a trace's length through one).</summary>
    public partial class HookSAListValue : Keysight.Ccl.Api.UI.ListValue
    {
    }
}

namespace Keysight.SA.Data
{
    public partial class SAListValue<T0>
    {
        /// <summary>Read as a list value, it holds its own values.</summary>
        protected override System.Array Items => _values;
    }
}
