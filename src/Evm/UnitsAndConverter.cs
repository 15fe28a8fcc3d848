namespace Xsa.Presentation.Evm
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;

    /// <summary>
    /// Class for getting units and converter from a value suffix
    /// </summary>
    public static class UnitsAndConverter
    {
        /// <summary>
        /// get the Keysight.XFramework.Common.Units and Keysight.XFramework.Common.ValueConverter from valueSuffix
        /// </summary>
        /// <param name="valueSuffix">value suffix</param>
        /// <param name="units">the output Keysight.XFramework.Common.Units</param>
        /// <param name="converter">the output Keysight.XFramework.Common.ValueConverter</param>
        public static void GetUnitsAndConverter(string valueSuffix, out Units units, out ValueConverter converter)
        {
            // The suffix match is exact and case sensitive, so "hz" falls through to the default
            // case.
            switch (valueSuffix)
            {
                // Known suffixes use the framework's unit terminations and a null converter,
                // leaving conversion to the default.
                case "V":
                    units = Units.ParseWithoutSemantics(UnitTerminations.VoltTermination);
                    converter = null;  // default convertor
                    break;
                case "Hz":
                    units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    converter = null;  // default convertor
                    break;
                // A "W" suffix is shown with the dBm entry from the antenna amplitude table, not
                // in watts.
                case "W":
                    units = UnitTerminations.AntennaAmpUnitTable[AntennaAmplitudeUnit.dBm];
                    converter = null;  // default convertor
                    break;
                case "s":
                    units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                    converter = null;  // default convertor
                    break;
                default:
                    // Any other suffix, including an empty one, is parsed as given and gets its
                    // own NumericConverter.
                    units = Units.ParseWithoutSemantics(valueSuffix);
                    converter = new NumericConverter(units);
                    break;
            }
        }
    }
}
