/*
 * Lets a touch on the graph grab and drag a settings line. Each handler's HitTest decides whether
 * a touched position lies close enough to the line's current value, and its UpdateValue writes the
 * dragged position back into the bound parameter. The amplitude lines (trigger level, display
 * line, peak threshold, peak excursion) convert the stored amplitude into the current Y scale with
 * ConversionUtils.ConvertYScaleValue, using the scale type and impedance, and accept a band one
 * division wide. UpdateValue on those lines converts back with ConvertBackYScaleValue. The time
 * and frequency lines work directly in X units. The properties each method reads must be set
 * first, since none is null-checked.
 */
using System.Windows.Controls;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// The trigger level line can be grabbed only when the trigger source is External; its value is
    /// an amplitude shown on the Y axis.
    /// </summary>
    public class TouchableTriggerLevelHandler : ITouchableLineHandler
    {
        public IAmplitudeParameter TrigLevel { get; set; }
        public IDoubleParameter ScalePerDivision { get; set; }
        public IImpedanceParameter Impedance { get; set; }
        public IEnumParameter TrigSource { get; set; }
        public IEnumParameter YScaleType { get; set; }
        public Orientation LineOrientation { get; set; }
        /// <summary>
        /// Orientation and LineOrientation read and write the same stored value.
        /// </summary>
        public Orientation Orientation
        {
            get { return LineOrientation; }
            set { LineOrientation = value; }
        }

        public bool HitTest(double yPosition)
        {
            // Any trigger source other than External makes every hit test fail, even one exactly
            // on the line.
            if ((TriggerSource)TrigSource.Value != TriggerSource.External)
            {
                return false;
            }

            double triggerLevelAmplitude = TrigLevel.Value;

            // The comparison is done in display units, so the stored amplitude is first converted
            // to the current Y scale, which depends on scale type and impedance.
            double triggerYScale = ConversionUtils.ConvertYScaleValue(triggerLevelAmplitude, (ScaleType)YScaleType.Value, Impedance);

            double yUnitPerDiv = ScalePerDivision.Value;

            // The hit band is one division wide, centred on the line, with inclusive ends.
            // Example: line at -20 and 10 per division gives -25 to -15, so -15 hits and -14
            // misses.
            double lowerLevel = triggerYScale - yUnitPerDiv / 2;
            double upperLevel = triggerYScale + yUnitPerDiv / 2;

            return (lowerLevel <= yPosition && yPosition <= upperLevel);
        }

        public void UpdateValue(double yValue)
        {
            // This is the inverse of the HitTest conversion, turning a display-unit position back
            // into an amplitude. No range check is applied here.
            double triggerAmplitude = ConversionUtils.ConvertBackYScaleValue(yValue, (ScaleType)YScaleType.Value, Impedance);
            TrigLevel.Value = triggerAmplitude;
        }
    }

    public class TouchableTimeLineHandler : ITouchableLineHandler
    {
        public ITimeParameter TimeLine { get; set; }
        public ITimeParameter SweepTime { get; set; }
        public IBooleanParameter TimeLineState { get; set; }
        public Orientation LineOrientation { get; set; }
        public Orientation Orientation
        {
            get { return LineOrientation; }
            set { LineOrientation = value; }
        }

        /// <summary>
        /// The value compared is a position on the time axis, in the same units as TimeLine.
        /// </summary>
        public bool HitTest(double yPosition) //yPosition means Xvalue
        {
            if (!TimeLineState.Value)
            {
                return false;
            }
            double timeLine = TimeLine.Value;
            // The half-width is one twentieth of the sweep time on each side. Example: a 1 s sweep
            // with the line at 0.3 s accepts 0.25 to 0.35 s.
            double xUnitPerDiv = SweepTime.Value / 20;
            double lowerLevel = timeLine - xUnitPerDiv;
            double upperLevel = timeLine + xUnitPerDiv;

            return (lowerLevel <= yPosition && yPosition <= upperLevel);
        }

        public void UpdateValue(double value)
        {
            double newTimeLine = value;
            // The dragged time is stored unconverted.
            TimeLine.Value = newTimeLine;
        }
    }

    public class TouchableFrequencyLineHandler : ITouchableLineHandler
    {
        public IFrequencyParameter FrequencyLine { get; set; }
        public IFrequencyParameter Span { get; set; }
        public IBooleanParameter FrequencyLineState { get; set; }
        public Orientation LineOrientation { get; set; }
        public Orientation Orientation
        {
            get { return LineOrientation; }
            set { LineOrientation = value; }
        }

        /// <summary>
        /// The value compared is a position on the frequency axis.
        /// </summary>
        public bool HitTest(double yPosition) //yPosition means Xvalue
        {
            if (!FrequencyLineState.Value)
            {
                return false;
            }
            double frequencyLine = FrequencyLine.Value;
            // The half-width is one twentieth of the span on each side. Example: a 100 MHz span
            // with the line at 1 GHz accepts 995 MHz to 1.005 GHz.
            double xUnitPerDiv = Span.Value / 20;
            double lowerLevel = frequencyLine - xUnitPerDiv;
            double upperLevel = frequencyLine + xUnitPerDiv;

            return (lowerLevel <= yPosition && yPosition <= upperLevel);
        }

        public void UpdateValue(double value)
        {
            double newFreqLine = value;
            // The dragged frequency is stored unconverted.
            FrequencyLine.Value = newFreqLine;
        }
    }

    public class TouchableDisplayLineHandler : ITouchableLineHandler
    {
        public IAmplitudeParameter DisplayLine { get; set; }
        public IDoubleParameter ScalePerDivision { get; set; }
        public IImpedanceParameter Impedance { get; set; }
        public IBooleanParameter DisplayLineState { get; set; }
        public IEnumParameter YScaleType { get; set; }
        public Orientation LineOrientation { get; set; }
        public Orientation Orientation
        {
            get { return LineOrientation; }
            set { LineOrientation = value; }
        }

        public bool HitTest(double yPosition)
        {
            // While the display line is switched off, no position hits it.
            if (!DisplayLineState.Value)
            {
                return false;
            }
            double dispLineValue = DisplayLine.Value;

            double dispYScale = ConversionUtils.ConvertYScaleValue(dispLineValue, (ScaleType)YScaleType.Value, Impedance);

            double yUnitPerDiv = ScalePerDivision.Value;

            double lowerLevel = dispYScale - yUnitPerDiv / 2;
            double upperLevel = dispYScale + yUnitPerDiv / 2;

            return (lowerLevel <= yPosition && yPosition <= upperLevel);
        }

        public void UpdateValue(double yValue)
        {
            double dispAmplitude = ConversionUtils.ConvertBackYScaleValue(yValue, (ScaleType)YScaleType.Value, Impedance);
            DisplayLine.Value = dispAmplitude;
        }
    }

    /// <summary>
    /// The dragged line sits at peak threshold plus peak excursion, and dragging it changes only
    /// the excursion.
    /// </summary>
    public class TouchablePeakExcursionHandler : ITouchableHorzLineHandler
    {
        public IAmplitudeParameter PeakThreshold { get; set; }
        public IRelativeAmplitudeParameter PeakExcursion { get; set; }
        public IDoubleParameter ScalePerDivision { get; set; }
        public IImpedanceParameter Impedance { get; set; }
        public IBooleanParameter PeakThreasholdState { get; set; }
        public IBooleanParameter PeakExcursionState { get; set; }
        public IEnumParameter YScaleType { get; set; }

        public bool HitTest(double yPosition)
        {
            // The line is grabbable only when both the threshold and excursion states are on.
            if (!PeakThreasholdState.Value || !PeakExcursionState.Value)
            {
                return false;
            }

            // Example: a threshold of -60 and an excursion of 6 put the line at -54, which is then
            // converted to the Y scale.
            var excursionLimit = PeakThreshold.Value + PeakExcursion.Value;
            double thresholdYScale = ConversionUtils.ConvertYScaleValue(excursionLimit, (ScaleType)YScaleType.Value, Impedance);

            double yUnitPerDiv = ScalePerDivision.Value;

            double lowerLevel = thresholdYScale - yUnitPerDiv / 2;
            double upperLevel = thresholdYScale + yUnitPerDiv / 2;

            return (lowerLevel <= yPosition && yPosition <= upperLevel);
        }

        public void UpdateValue(double yValue)
        {
            var excursionLimit = ConversionUtils.ConvertBackYScaleValue(yValue, (ScaleType)YScaleType.Value, Impedance);
            // The excursion is the dragged level minus the threshold, and a drag below the
            // threshold clamps it to 0. Example: threshold -60, drag to -54 gives 6, drag to -65
            // gives 0. The threshold itself is never written.
            PeakExcursion.Value = (PeakThreshold.Value > excursionLimit) ? 0 : (excursionLimit - PeakThreshold.Value);
        }
    }

    public class TouchablePeakThresholdHandler : ITouchableHorzLineHandler
    {
        public IAmplitudeParameter PeakThreshold { get; set; }
        public IDoubleParameter ScalePerDivision { get; set; }
        public IImpedanceParameter Impedance { get; set; }
        public IBooleanParameter PeakThreasholdState { get; set; }
        public IEnumParameter YScaleType { get; set; }

        public bool HitTest(double yPosition)
        {
            if (!PeakThreasholdState.Value)
            {
                return false;
            }
            double thresholdLineAmplitude = PeakThreshold.Value;

            double thresholdYScale = ConversionUtils.ConvertYScaleValue(thresholdLineAmplitude, (ScaleType)YScaleType.Value, Impedance);

            double yUnitPerDiv = ScalePerDivision.Value;

            double lowerLevel = thresholdYScale - yUnitPerDiv / 2;
            double upperLevel = thresholdYScale + yUnitPerDiv / 2;

            return (lowerLevel <= yPosition && yPosition <= upperLevel);
        }

        public void UpdateValue(double yValue)
        {
            double thresholdAmplitude = ConversionUtils.ConvertBackYScaleValue(yValue, (ScaleType)YScaleType.Value, Impedance);
            // The converted amplitude is stored as the new threshold.
            PeakThreshold.Value = thresholdAmplitude;
        }
    }
}
