/*
 * Builds the Y-axis labels for a frequency scale. For each index it takes the value from
 * GetYAnnotFunc, formats it to four digits and appends an SI prefix chosen from the value's power
 * of a thousand. It then passes the text to UpdateResultAction.
 */
using System;
using Agilent.SA.Graph;
using Agilent.SA.Measurements;
using Agilent.SA.Types;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    internal class FreqYSideAnnotGenerator : IYSideAnnotGenerator
    {
        public UnitConversion UnitConversion { get; set; }

        public Func<int, double> GetYAnnotFunc { get; set; }

        public Action<int, string> UpdateResultAction { get; set; }

        /// <summary>
        /// Both delegates must be set before this is called, since every index from 0 to
        /// numOfAnnotations − 1 invokes them; with numOfAnnotations of zero or less nothing is
        /// updated.
        /// </summary>
        public void UpdateAnnotations(double yScalePerDiv, int numOfAnnotations, ScaleType yScaleType = default(ScaleType), bool support4Digits = true, bool support2DigitsVolt = false)
        {
            for (var i = 0; i < numOfAnnotations; i++)
            {
                var value = GetYAnnotFunc(i);

                UpdateResultAction(i, NumericStringFormatter.ToFourDigitsString(value, true) + GetSIPrefix(value));
            }
        }

        private static string GetSIPrefix(double value)
        {
            // Groups the magnitude by powers of a thousand. For 2.5e6, log10 is 6.4, divided by 3
            // gives 2.13, floored to 2, so " M". For 999 the result floors to 0 and there is no
            // prefix. For -0.002 the absolute value is used and gives " m". Exponents above 3 or
            // below -4 reach the default and get no prefix.
            var exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);
            switch (exponent)
            {
                case 1:
                    {
                        return " k";
                    }
                case 2:
                    {
                        return " M";
                    }
                case 3:
                    {
                        return " G";
                    }
                case -1:
                    {
                        return " m";
                    }
                case -2:
                    {
                        return " µ";
                    }
                case -3:
                    {
                        return " n";
                    }
                case -4:
                    {
                        return " p";
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }
    }
}
