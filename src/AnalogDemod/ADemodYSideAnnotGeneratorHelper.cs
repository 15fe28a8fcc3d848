using System;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Class to generate the Y axis annotation
    /// </summary>
    public class ADemodYSideAnnotGeneratorHelper
    {
        #region Fields

        /// <summary>
        /// Represents the unit modifiers for each different scales.
        /// </summary>
        private static string[] UnitModifier = { "n", "µ", "m", "", "k", "M", "G", "T" };
        #endregion
        #region Public Methods

        /// <summary>
        /// Displays the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="digits">The digits.</param>
        public static string DisplayString(double value, int digits)
        {
            // Values smaller in magnitude than 1e-9, and NaN, show as "0 " so that Log10 is never
            // called on 0. Infinity is not caught here.
            if (double.IsNaN(value) || Math.Abs(value) < 0.000000001)
            {
                return "0 ";
            }

            // The exponent is the order rounded down to a multiple of 3, capped at 12 ("T"). For
            // example, 0.0456 gives order -2 and exponent -3, which shows as "45.6 m" with 3
            // digits (f1).
            var order = (int)Math.Floor(Math.Log10(Math.Abs(value)));
            var exponent = Math.Min(12, 3 * (int)Math.Floor(order / 3.0));
            var scaleValue = value / Math.Pow(10.0, exponent);

            // Orders below -9 cannot reach this line, so the index stays between 0 ("n") and 7
            // ("T"). With the cap at 12, an order of 15 or more gives a decimal count below zero,
            // and ToString throws.
            return scaleValue.ToString("f" + (digits - order + exponent - 1)) + " " + UnitModifier[exponent / 3 + 3];
        }

        /// <summary>
        /// Displays the string.
        /// </summary>
        /// <param name="demodType">Type of the demod.</param>
        /// <param name="value">The value.</param>
        /// <param name="digits">The digits.</param>
        public static string DisplayString(DemodType demodType, double value, int digits)
        {
            // The Unit table has five entries and is indexed by the numeric DemodType value. Any
            // other value throws IndexOutOfRangeException.
            return DisplayString(value, digits) + Unit[(int)demodType];
        }

        /// <summary>
        /// Displays the string.
        /// </summary>
        /// <param name="demodType">Type of the demod.</param>
        /// <param name="isLog">if set to <c>true</c> [is log].</param>
        /// <param name="isRad">if set to <c>true</c> [is rad].</param>
        /// <param name="value">The value.</param>
        /// <param name="digits">The digits.</param>
        public static string DisplayString(DemodType demodType, bool isLog, bool isRad, double value, int digits)
        {
            if (isLog)
            {
                var unit = String.Empty;
                // Log units come from this switch. A type not listed gets no unit text.
                switch ((DemodType)demodType)
                {
                    case DemodType.AM:
                        unit = "dBam";
                        break;
                    case DemodType.FM:
                        unit = "dBHz";
                        break;
                    case DemodType.PM:
                        unit = isRad ? "dBrad" : "dBdeg";
                        break;
                    case DemodType.AFSpectrum:
                        unit = "Hz";
                        break;
                }
                return DisplayString(value, digits) + unit;
            }
            else
            {
                // For PM the radian or degree setting replaces the "rad" entry in the Unit table.
                if (demodType == DemodType.PM)
                {
                    var unit = isRad ? "rad" : "deg";
                    return DisplayString(value, digits) + unit;
                }
                return DisplayString(value, digits) + Unit[(int)demodType];
            }
        }

        /// <summary>
        /// Displays the string am.
        /// </summary>
        /// <param name="afSpecTrcUnit">The enum AfSpectrumUnitAM.</param>
        /// <param name="value">The value.</param>
        /// <param name="digits">The digits.</param>
        public static string DisplayStringAm(AfSpectrumUnitAM afSpecTrcUnit, double value, int digits)
        {
            var unit = String.Empty;
            // Values of AfSpectrumUnitAM not listed here get no unit text.
            switch ((AfSpectrumUnitAM)afSpecTrcUnit)
            {
                case AfSpectrumUnitAM.dBam:
                    unit = "dBam";
                    break;
                case AfSpectrumUnitAM.dBc:
                    unit = "dBc/Hz";
                    break;
                case AfSpectrumUnitAM.percent:
                    unit = "%";
                    break;
            }
            return DisplayString(value, digits) + unit;
        }
        #endregion
        #region Units
        // Array of units, indexed by DemodType
        private static string[] Unit = {"%", "Hz", "rad", "", "Hz"};
        #endregion
    }
}
