// Hand-written plain stand-in (part SEM): what the host framework and the engine give the spectrum emission mask
// screens on their paths past the first Windows-only step.
namespace Keysight.XFramework.Presentation
{
    public partial class SemSupportSA
    {
        /// <summary>Names of the SEM parameters (plain stand-in: each name is its own key; the WLAN SEM reference power
        /// table names its columns by them).</summary>
        public partial class ParameterNames
        {
            public static string SegmentNumber { get; set; } = "SegmentNumber";
            public static string Two80RefPower { get; set; } = "Two80RefPower";
        }
    }
}
