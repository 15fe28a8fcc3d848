// Hand-written plain stand-ins (tests of part Demod): the engine's entries and members that the demod, custom OFDM
// and measuring-receiver screens read as present. Plain stand-in: no engine logic, the plainest values.
namespace Keysight.XFramework.Presentation
{
    public static partial class StandInEngine
    {
        private static readonly bool Demod = Add(data =>
        {
            // Custom OFDM keeps each component carrier's settings in a dictionary of its own, read by the selected
            // carrier's number (the plain selection, 0), and the multi-carrier measurements (custom OFDM, 5G NR) keep
            // each carrier's results and measurement settings so too. A carrier's dictionary holds no carrier
            // dictionaries itself.
            if (data.Name?.StartsWith("DemodFlexOfdmParamSet") != true && data.Name?.StartsWith("MccMeasResultSet") != true
                && data.Name?.StartsWith("MccMeasParamSet") != true)
            {
                data["DemodFlexOfdmParamSet0"] = new DataDictionary("DemodFlexOfdmParamSet0");
                data["MccMeasResultSet0"] = new DataDictionary("MccMeasResultSet0");
                data["MccMeasParamSet0"] = new DataDictionary("MccMeasParamSet0");
            }
        });
    }
}

namespace Keysight.SA.Data
{
    /// <summary>The engine's enum parameter, as the digital demod filter settings name it (plain stand-in).</summary>
    public partial class EnumParameter : Agilent.SA.Measurements.QpskEvm.SA.Data.IEnumParameter
    {
    }
}
