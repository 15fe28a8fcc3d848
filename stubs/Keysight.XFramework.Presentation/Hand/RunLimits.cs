// Hand-written plain stand-in (part Limits): the engine's limit enums the shared limit view data names its tables by,
// and the label its amplitude interpolation choice shows (the catalog's stand-in gives back its own key). The selected
// limit (counted from 1) is seeded in RunEmi.cs.
namespace Agilent.SA.Types
{
    /// <summary>The x axis of a limit line: frequency or time (plain stand-in: Freq is the other name of Frequency).</summary>
    public enum EnumFreqTime
    {
        Frequency = 0,
        Freq = Frequency,
        Time = 1,
    }

    /// <summary>An upper or a lower limit line (plain stand-in: upper first; the LimitType names are the same two).</summary>
    public enum LimitUpperLower
    {
        Upper = 0,
        Lower = 1,
        LimitTypeUpper = Upper,
        LimitTypeLower = Lower,
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    public partial class SoftpanelResources
    {
        public partial class Methods
        {
            public static global::System.Func<string> AmptdInterpolation { get; set; } = () => "AmptdInterpolation";
        }
    }
}
