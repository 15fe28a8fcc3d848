/*
 * Column key names for the offset table; AcpOffsetTabViewModelBase passes each one to the matching
 * column it creates.
 */
namespace Xsa.Presentation.Acp
{
    internal static class AcpOffsetTableColumnKeys
    {
        public static string Index = "Index";
        public static string Enabled = "Enabled";
        public static string Frequency = "Frequency";
        public static string IntegBw = "IntegBw";
        public static string Side = "Side";
        public static string Method = "Method";
        public static string FilterAlpha = "FilterAlpha";
    }
}
