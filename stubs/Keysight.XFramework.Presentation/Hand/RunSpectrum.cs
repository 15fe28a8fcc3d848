// Hand-written plain stand-in (engine, part Spectrum): what the instrument engine puts in a measurement's data
// dictionary before the spectrum measurements' view data read it as present.
namespace Keysight.XFramework.Presentation
{
    public static partial class StandInEngine
    {
        private static readonly bool Spectrum = Add(data =>
        {
            // The channel power density unit: an enum parameter over the density units.
            data["PSD Unit"] = new Keysight.SA.Data.EnumParameter(typeof(Keysight.SA.Data.PowerSpectralDensityUnit));
            // The monitor spectrum's trace type of each of its traces: an enum array over the trace types.
            var traceTypes = new EnumParameterArray();
            for (var i = 0; i < Agilent.SA.Measurements.MonitorSpecMeasurement.TRACE_NUM; i++)
            {
                traceTypes.Value.Add(new Keysight.SA.Data.EnumParameter(typeof(Agilent.SA.Measurements.TraceType)));
            }
            data["TraceTypeArray"] = traceTypes;
            // The spurious emission measurements (by the names the host gives them) keep the noise floor extension
            // (noise corrections) on or off.
            if (data.Name != null && data.Name.EndsWith("Spur"))
            {
                data["NoiseCorrections"] = new Keysight.SA.Data.EnumParameter(typeof(Keysight.SA.Data.OnOffValue));
            }
            // The ACP measurement method: an enum parameter over the ACP methods.
            data["AcpMeasurementMethod"] = new Keysight.SA.Data.EnumParameter(typeof(Keysight.SA.Data.AclrEnum.MeasurementMethod));
        });
    }
}

namespace Agilent.SA.Measurements.Acpr
{
    // Plain stand-in: a carrier's results as the ACP carrier info reads them (power and density per Hz and per MHz).
    public partial interface ICarrierResultsHolder
    {
        double ResultPower { get; }
        double PsdInDbmPerHz { get; }
        double PsdInDbmPerMHz { get; }
    }
}
