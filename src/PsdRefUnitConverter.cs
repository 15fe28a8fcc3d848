/*
 * Formats and parses a power spectral density reference level as a two-decimal number with a unit
 * suffix. The unit is chosen by the current value of the parameter given at construction. Both
 * directions read that parameter on every call, so a string is parsed under whatever unit is
 * selected when it comes back, not the unit it was formatted with.
 */
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;

namespace Xsa.Presentation
{
    /// <summary>
    /// Unit converter for PSD Ref level.
    /// </summary>
    public class PsdRefUnitConverter : ValueConverter
    {
        #region Member Variables -----------------------------------------------

        /// <summary>
        /// Its Value is cast to PowerSpectralDensityUnit on each conversion; only DbmPerHz and
        /// DbmPerMHz get a suffix.
        /// </summary>
        IParameter _unitParam = null;

        /// <summary>
        /// The suffixes start with a space so appending and removing them round-trips, e.g. -30.5
        /// formats as "-30.50 dBm/Hz" and parses back to -30.5.
        /// </summary>
        private const string DbmPerHzUnit = " dBm/Hz";
        private const string DbmPerMHzUnit = " dBm/MHz";
        #endregion //- Member Variables

        #region Construction and Destruction -----------------------------------

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="param"></param>
        public PsdRefUnitConverter(IParameter param)
        {
            _unitParam = param;
        }
        #endregion //- Construction and Destruction

        #region IValueConverter Members ----------------------------------------

        /// <summary>
        /// Converts the value to string..
        /// </summary>
        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.ScpiCulture, [OpenListParameter] object parameter = null)
        {
            switch ((PowerSpectralDensityUnit)_unitParam.Value)
            {
                case PowerSpectralDensityUnit.DbmPerHz:
                    {
                        // The cast needs value to be a boxed double; a boxed int or float throws
                        // here.
                        return string.Format("{0:f2}", (double)value) + DbmPerHzUnit;
                    }
                case PowerSpectralDensityUnit.DbmPerMHz:
                    {
                        return string.Format("{0:f2}", (double)value) + DbmPerMHzUnit;
                    }
                default:
                    break;
            }

            // Any other unit falls back to plain ToString, with no rounding and no suffix.
            return value.ToString();
        }

        /// <summary>
        /// Converts the string to its value.
        /// </summary>
        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.ScpiCulture, [OpenListParameter] object parameter = null)
        {
            switch ((PowerSpectralDensityUnit)_unitParam.Value)
            {
                case PowerSpectralDensityUnit.DbmPerHz:
                    {
                        return Convert.ToDouble(value.Replace(DbmPerHzUnit, string.Empty));
                    }
                case PowerSpectralDensityUnit.DbmPerMHz:
                    {
                        return Convert.ToDouble(value.Replace(DbmPerMHzUnit, string.Empty));
                    }
                default:
                    break;
            }
            // For units other than the two handled, parsing yields null rather than a number.
            return null;
        }

        #endregion //- IValueConverter Members
    }
}
