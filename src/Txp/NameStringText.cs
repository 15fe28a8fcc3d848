/*
 * String constants that supply the row labels and measurement-method captions shown in the
 * transmit-power metrics results. OutputPower and OutputPwr hold the same text, so the overall and
 * current-data output power rows carry identical labels.
 */
namespace Xsa.Presentation.Txp
{
    public class NameStringText
    {
        public const string OutputPower = "Output Power";
        /// <summary>
        /// The three parenthesised strings are the captions returned for each measurement method,
        /// not row labels.
        /// </summary>
        public const string MeasureBurstWidth = "(Measured Burst Width)";
        public const string AboveThresholdLvl = "(Above Threshold Level)";
        public const string SingleTimeSlot = "(Single TimeSlot)";
        public const string FullBurstWidth = "Full Burst Width";
        public const string MeasuredWidth = "Measured Width";
        public const string MeasuredPts = "Measured Points";
        public const string AboveThresholdPts = "Above Threshold Pts";
        public const string AbsAmplitudeThreshold = "Abs Amplitude Threshold";
        public const string RelAmplitudeThreshold = "Rel Amplitude Threshold";
        public const string CurrentData = "Current Data";
        public const string OutputPwr = "Output Power";
        public const string MaxPt = "Max Point Power";
        public const string MinPt = "Min Point Power";
    }
}
