/*
 * Carries the six switches that decide which search items MarkerContextMenuBuilder registers;
 * every switch defaults to true and cannot change after construction.
 */
namespace Xsa.Presentation.Common.Util
{
    internal class MarkerContextMenuBuilderConfig
    {
        /// <summary>
        /// Named arguments let a caller turn off single items: isZeroDeltaEnabled: false keeps the
        /// other five on.
        /// </summary>
        public MarkerContextMenuBuilderConfig(bool isZeroDeltaEnabled = true,
                                              bool isPeakToPeakEnabled = true,
                                              bool isMinSearchEnabled = true,
                                              bool isNextPeakLeftEnabled = true,
                                              bool isNextPeakRightEnabled = true,
                                              bool isPeakSearchEnabled = true)
        {
            IsZeroDeltaEnabled = isZeroDeltaEnabled;
            IsPeakToPeakEnabled = isPeakToPeakEnabled;
            IsMinSearchEnabled = isMinSearchEnabled;
            IsNextPeakLeftEnabled = isNextPeakLeftEnabled;
            IsNextPeakRightEnabled = isNextPeakRightEnabled;
            IsPeakSearchEnabled = isPeakSearchEnabled;
        }

        public bool IsZeroDeltaEnabled { get; }

        public bool IsPeakToPeakEnabled { get; }

        public bool IsMinSearchEnabled { get; }

        public bool IsNextPeakLeftEnabled { get; }

        public bool IsNextPeakRightEnabled { get; }

        public bool IsPeakSearchEnabled { get; }
    }
}
