/*
 * Builds Y-axis annotation text for pulse graphs. For each index it asks GetYAnnotFunc for the
 * value and negates it when IsInverted is set. It then formats the value to four digits, appends
 * an SI prefix and hands the text to UpdateResultAction. Both delegates must be set before
 * UpdateAnnotations runs.
 */
using System;
using Agilent.SA.Graph;
using Agilent.SA.Measurements;
using Agilent.SA.Types;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// Implementation of IYSideAnnotGenerator for pulse
    /// </summary>
    class PulseYSideAnnotGenerator : IYSideAnnotGenerator
    {
        public UnitConversion UnitConversion { get; set; }

        public Func<int, double> GetYAnnotFunc { get; set; }

        public Action<int, string> UpdateResultAction { get; set; }

        public bool IsInverted { get; set; }

        public void UpdateAnnotations(double yScalePerDiv, int numOfAnnotations, ScaleType yScaleType = default(ScaleType), bool support4Digits = true, bool support2DigitsVolt = false)
        {
            for (int i = 0; i < numOfAnnotations; i++)
            {
                double value = GetYAnnotFunc(i);

                if (IsInverted)
                {
                    value = -value;
                }

                UpdateResultAction(i, NumericStringFormatter.ToFourDigitsString(value, true) + GetSIPrefix(value));
            }
        }

        static string GetSIPrefix(double value)
        {
            // The prefix follows the power of 1000 of the absolute value. For 2500, log10 is about
            // 3.4, which divided by 3 floors to 1, giving k; for 0.005, it is about -2.3, which
            // floors to -1, giving m. Values from 1 up to below 1000, and values outside the
            // pico-to-giga range, get no prefix.
            int unitMagnitude = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);

            switch(unitMagnitude)
            {
                case -4:
                    return " p";

                case -3:
                    return " n";

                case -2:
                    return " µ";

                case -1:
                    return " m";

                case 1:
                    return " k";

                case 2:
                    return " M";

                case 3:
                    return " G";

                default:
                    return string.Empty;
            }
        }
    }
}
