/*
 * Parses impedance text that carries a mega or kilo suffix: it strips the suffix, parses the rest
 * and scales the result. Any other text goes straight to the single-unit base converter.
 */
using System;
using System.Linq;
using Agilent.SA.Utils;

using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    public class ImpedanceConverter : SingleUnitConverter
    {
        private const string MegaSymbol = "M";
        private const string KiloSymbol = "k";

        public ImpedanceConverter(string unit, string significantFigure = null)
            : base(unit, significantFigure) { }

        public override object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.Invariant, object parameter = null)
        {
            // The check is case-sensitive and Replace removes every "M". For example, "1.5M"
            // becomes "1.5", parses to 1.5 and returns 1.5E6. If the inner result is not a double,
            // the as-cast gives null, and so does the product.
            if (value.Contains(MegaSymbol))
            {
                value = value.Replace(MegaSymbol, "");
                var multiplier = 1E6;
                
                return (ConvertFromString(value, type, culture, parameter) as double?) * multiplier;
            }
            else if (value.Contains(KiloSymbol))
            {
                value = value.Replace(KiloSymbol, "");
                var multiplier = 1E3;
                
                return (ConvertFromString(value, type, culture, parameter) as double?) * multiplier;
            }

            return base.ConvertFromString(value, type, culture, parameter);
        }
    }
}
