/*
 * Builds the view data of each EMI and noise figure screen over a fresh measurement and checks
 * that its panels expose the expected values. Panels are indexed by value key. The checks compare
 * each value's label or its type, or, through ParameterOf, the engine parameter it binds.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>One test per screen of the part: the view data each measurement view model builds for its panels.</summary>
    public class ScreenTests
    {
        /// <summary>
        /// Only parameter-bound values can be read this way; the cast throws InvalidCastException
        /// for any other value type, such as an action.
        /// </summary>
        private static string ParameterOf(IViewValue value) => ((ParamValue)value).ParameterName;

        [Fact]
        public void Frequency_scan_shows_range_bandwidth_and_scan_counters()
        {
            var vd = new Xsa.Presentation.Emi.FrequencyScan.FreqScanViewData(new FscTestMeasurement(), new ValuesInfo(), new ServiceContext()).GetInitialized();

            // Key and label are compared separately because they differ: the panel key RbwScan
            // shows the label ResBwScan.
            Assert.Equal("ResBwScan", vd.BandWidth["RbwScan"].Label);
            Assert.Equal("ResBWMeters", vd.BandWidth["Rbw"].Label);
            Assert.Equal("ScaleType", vd.Frequency["XScaleType"].Label);
            // The scan counters are only checked to exist, not for a label.
            Assert.NotNull(vd.MeasBar["ScanCounterDependency"]);
            Assert.NotNull(vd.MeasBar["NumberOfScansDependency"]);
            Assert.Equal("EmcStdTitle", vd.MeasBar["EMCStdAnnotation"].Label);
        }

        [Fact]
        public void Apd_offers_meters_to_list_and_start_pause()
        {
            var vd = new Xsa.Presentation.Emi.Apd.ApdViewData(new EngineMeasurement("Apd"), new ValuesInfo(), new ServiceContext()).GetInitialized();

            Assert.Equal("FreqToList", vd.Frequency["MetersToList"].Label);
            Assert.Equal("FreqToSignal", vd.Frequency["MetersToSignal"].Label);
            // Start and Pause must be actions rather than parameter values.
            Assert.IsType<ActionValue>(vd.Sweep["Start"]);
            Assert.IsType<ActionValue>(vd.Sweep["Pause"]);
            Assert.Equal("RbwFilterBW", vd.BandWidth["RbwFilterBw"].Label);
        }

        [Fact]
        public void If_monitor_spectrum_offers_measure_at_center_and_spectrum_rbw()
        {
            var vd = new Xsa.Presentation.Emi.IfMonitorSpectrum.IfMonitorSpectrumViewData(new Agilent.SA.Measurements.IFMonitorSpectrum.MonitorSpectrumMeasurement("IF Monitor Spectrum"), new ValuesInfo(), new ServiceContext()).GetInitialized();

            Assert.Equal("MeasureAtCf", vd.Frequency["MeasAtCf"].Label);
            Assert.Equal("MeasAtCfResultToList", vd.Frequency["MeasAtCfToList"].Label);
            // On this screen MetersToList is labelled CFToList, while on the Apd screen the same
            // key reads FreqToList.
            Assert.Equal("CFToList", vd.Frequency["MetersToList"].Label);
            Assert.Equal("SpectrumRBW", vd.BandWidth["RbwSpectrum"].Label);
            Assert.Equal("ClearListAndStart", vd.Sweep["ClearListStart"].Label);
        }

        [Fact]
        public void Strip_chart_sweep_has_time_scale_and_max_duration()
        {
            var vd = new Xsa.Presentation.Emi.StripChart.StripChartViewData(new Agilent.SA.Measurements.StripChart.StripChartMeasurement("Strip Chart"), new ValuesInfo(), new ServiceContext()).GetInitialized();

            Assert.Equal("StripChartMaxDuration", vd.Sweep["MaxDuration"].Label);
            // MaxDuration's label and its bound parameter are checked separately because they
            // carry different names.
            Assert.Equal("SchMaxDuration", ParameterOf(vd.Sweep["MaxDuration"]));
            Assert.Equal("StripChartCont", ParameterOf(vd.Sweep["SweepMeasure"]));
            Assert.Equal("RefValue", vd.Sweep["XScaleRef"].Label);
            Assert.IsType<ActionValue>(vd.Sweep["FullScale"]);
        }

        [Fact]
        public void Disturbance_analyzer_sweep_offers_start_analysis()
        {
            var vd = new Xsa.Presentation.Emi.DisturbanceAnalyzer.DisturbanceAnalzyerViewData(new Agilent.SA.Measurements.DisturbanceAnalyzer.DanMeasurement("Disturbance Analyzer"), new ValuesInfo(), new ServiceContext()).GetInitialized();

            Assert.Equal("StartAnalysis", vd.Sweep["StartAnalysis"].Label);
            Assert.Equal("Start", vd.Sweep["Start"].Label);
            Assert.Equal("Pause", vd.Sweep["Pause"].Label);
            Assert.Equal("ScalePerDiv", vd.Sweep["XScalePerDiv"].Label);
            // This screen has no frequency panel at all, so the property is null.
            Assert.Null(vd.Frequency);
        }

        [Fact]
        public void Noise_figure_shows_result_choices_and_converter_frequencies()
        {
            var vd = new Xsa.Presentation.NoiseFigure.NoiseFigureMeasViewData(new NfigTestMeasurement(), new ValuesInfo(), new ServiceContext()).GetInitialized();

            // Each tuple pairs a display key with the label its choice must show, and all six
            // result choices are checked the same way.
            foreach (var (key, label) in new[] { ("ShowNfig", "NoiseFigure"), ("ShowGain", "Gain"), ("ShowYFac", "YFactor"),
                ("ShowTeff", "TEffective"), ("ShowPHot", "PHot"), ("ShowPCold", "PCold") })
            {
                Assert.Equal(label, vd.Display[key].Label);
            }
            Assert.Equal("FreqMode", vd.Frequency["FrequencyMode"].Label);
            Assert.Equal("FixedFrequency", vd.Frequency["LOFixedFreqDownConv"].Label);
            // On this screen the Sweep Time key is labelled as an average time per point.
            Assert.Equal("AverageTimePoint", vd.Sweep["Sweep Time"].Label);
            // The loss annotation's label equals its key, the same key that NfigMeasBarTests reads
            // for its text.
            Assert.Equal("LossAnnotation", vd.MeasBar["LossAnnotation"].Label);
            Assert.Equal("SelectTrace", vd.Trace["SelectedTrace"].Label);
        }
    }
}
