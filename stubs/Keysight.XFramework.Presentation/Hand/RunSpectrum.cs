// Hand-written plain stand-in (engine, part Spectrum): what the instrument engine puts in a measurement's data
// dictionary before the spectrum measurements' view data read it as present.
namespace Keysight.XFramework.Presentation
{
    using System.Linq;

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

                // The range shown: an int parameter, a 1-based range number (the first range).
                data[Agilent.SA.Measurements.SpuriousEmission.SpuriousEmissionNameStrings.DisplayRangeNumber] = new IntParameter { Value = 1 };
            }
            // The ACP measurement method: an enum parameter over the ACP methods.
            data["AcpMeasurementMethod"] = new Keysight.SA.Data.EnumParameter(typeof(Keysight.SA.Data.AclrEnum.MeasurementMethod));

            // The center frequency and span that the spectrum screens' trace shows (its X axis reads them as frequency
            // parameters), under the names each measurement keeps them by; and the trace's sweep points under the
            // trace's own key (at zero span its X axis reads them as an int parameter).
            var frequencyNames = ViewFrequencyNames(data.Name ?? "");
            foreach (var frequencyName in frequencyNames)
            {
                data[frequencyName] = new Keysight.SA.Data.FrequencyParameter();
            }
            if (frequencyNames.Length > 0) data["SweepPoints"] = new IntParameter();

            // The TOI measurement's results before any measurement: a TOI result with no trace points and its four tones
            // (the two tones and the two third-order products), each value not a number (the screens show "---").
            if (data.Name == "Toi")
            {
                data["Metrics"] = new ToiResults
                {
                    X = new double[0],
                    Y = new double[0],
                    Tone = Enumerable.Range(0, 4).Select(i => new ToiResults.ToneData
                    {
                        Amplitude = double.NaN,
                        Frequency = double.NaN,
                        RelativeAmplitude = double.NaN,
                        Toi = double.NaN,
                    }).ToArray(),
                    Toi = double.NaN,
                    Delta = double.NaN,
                };
            }

            // The spectral flatness trace's Y reference position: an enum parameter over the reference positions, at the
            // top (where the trace places the reference level when it has no position).
            if (data.Name == "SpectralFlatness")
            {
                data[Agilent.SA.Measurements.SpectralFlatness.NameStrings.YRefPosition_RfEnv] =
                    new Keysight.SA.Data.EnumParameter(typeof(Agilent.SA.Types.YRefPosition)) { Value = Agilent.SA.Types.YRefPosition.Top };
            }
        });

        /// <summary>The names under which a spectrum measurement keeps the center frequency and span its trace shows.</summary>
        private static string[] ViewFrequencyNames(string name)
        {
            if (name == "LteAcp") return new[] { "Center Frequency UI", "Span", "McAcpCenterFrequency" };
            if (name == "LteChp") return new[] { "Center Frequency UI", "Span", "McChpCenterFrequency" };
            if (name == "LteObw") return new[] { "Center Frequency UI", "Span", "ObwActualCenterFrequency" };
            if (name == "BluetoothAcp" || name == "Ibem" || name == "Ibsp") return new[] { "Center Frequency", "Span" };
            if (name.EndsWith("Acp") || name.EndsWith("Chp") || name.EndsWith("Obw")) return new[] { "Center Frequency UI", "Span" };
            if (name.EndsWith("Sem") || name == "Harmonics" || name == "Toi") return new[] { "ViewCenterFreq", "ViewSpan" };
            if (name == "ComplexSpectrum") return new[] { "Center Frequency", "SPEC_Span" };
            if (name == "LteMon" || name.EndsWith("MonitorSpectrum") && name != "IfMonitorSpectrum") return new[] { "Center Frequency", "Span" };
            if (name == "ADemodMeasBase" || name == "Am" || name == "Fm" || name == "Pm" || name == "FmStereo") return new[] { "Center Frequency", "Span" };
            return new string[0];
        }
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
