namespace Xsa.Presentation.NR5GEvm
{
    /// <summary>
    /// Result names used as data keys
    /// </summary>
    internal class NR5GEvmResultNames
    {
        /// <summary>
        /// These strings are matched as data keys, so their text must match exactly.
        /// </summary>
        public const string IqMeasTimeIQ = "Iq Meas Time (IQ)";
        public const string RawMainTime = "Raw Main Time";
        public const string BurstInfo = "Burst Info";
        public const string ErrorSummary = "Error Summary";
    }
}
