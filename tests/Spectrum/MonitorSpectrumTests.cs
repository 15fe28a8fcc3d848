/*
 * Checks the monitor spectrum panel maps: the WCDMA variant's key mappings, its dBm-only reference
 * level and its hidden gate method. It also checks that the phase noise variant relabels center
 * frequency as carrier frequency through label functions that the WCDMA variant does not define.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using Keysight.XFramework.Common;
    using Xsa.Presentation.MonitorSpectrum;
    using Xunit;
    using static SpectrumViews;

    public class MonitorSpectrumTests
    {
        [Fact]
        public void Monitor_spectrum_screen_maps_frequency_bandwidth_ratios_and_averaging()
        {
            var vd = new WcdmaMonitorSpectrumViewData(new SpectrumMeasurement("MON"), new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

            Assert.Equal("Center Frequency", Info(vd.Frequency).KeyMap["CenterFrequency"]);
            Assert.Equal("Center Frequency", Info(vd.MeasBar).KeyMap["CenterFrequency"]);
            Assert.Equal("Resolution Band Width", Info(vd.BandWidth).KeyMap["Rbw"]);
            Assert.True(Info(vd.BandWidth).KeyMap.ContainsKey("SpanRbwRatio"));
            Assert.Equal("Average Number", Info(vd.MeasSetup).KeyMap["Average Number"]);
            Assert.Equal(UnitTerminations.DbmOnlyUnits, (object)Info(vd.Amplitude).Units["ReferenceLevel"]);
            Assert.False(Info(vd.MeasBar).VisibleState["GateMethod"]);
            // Pause maps to null rather than to a parameter name.
            Assert.Null(Info(vd.MeasBar).KeyMap["Pause"]);
        }

        [Fact]
        public void Phase_noise_monitor_labels_the_center_as_carrier_frequency()
        {
            // The phase noise variant is built with a null ValuesInfo, and the WCDMA one with an
            // empty ValuesInfo.
            var pn = new PnMonitorSpectrumViewData(new SpectrumMeasurement("MON"), null, SpectrumMeasurement.Context).GetInitialized();
            var wcdma = new WcdmaMonitorSpectrumViewData(new SpectrumMeasurement("MON"), new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

            Assert.Equal("CarrierFrequency", Info(pn.Frequency).LabelFuncs["CenterFrequency"]());
            Assert.Equal("CarrierFrequency", Info(pn.MeasBar).LabelFuncs["CenterFrequency"]());
            // The annotation key uses the shorter "CarrierFreq" label.
            Assert.Equal("CarrierFreq", Info(pn.MeasBar).LabelFuncs["CenterFrequencyAnnotationKey"]());
            Assert.False(Info(wcdma.MeasBar).LabelFuncs.ContainsKey("CenterFrequency"));
        }
    }
}
