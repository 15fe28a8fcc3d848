/*
 * Checks, for five measurements, when the meas bar's pass/fail annotation is visible. Each test
 * builds the view data once, then changes the measurement's limit handler, limit-line count or
 * click result and reads visibility again. This works because PassFailVisible calls the stored
 * function at each read rather than using a value captured at build time.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using System;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Xunit;

    /// <summary>The pass/fail annotation of each meas bar: shown only while the engine reports limit lines or a result.</summary>
    public class PassFailTests
    {
        /// <summary>
        /// The meas bar keeps a Func&lt;bool&gt; under PassFailVisible in its misc items, and
        /// invoking it here re-evaluates the current engine state on every call.
        /// </summary>
        private static bool PassFailVisible(ViewData vd) => ((Func<bool>)((ViewData)vd.MeasBar).ValuesInfo.MiscItems["PassFailVisible"])();

        [Fact]
        public void Frequency_scan_shows_pass_fail_only_with_limit_lines()
        {
            var meas = new FscTestMeasurement { LimitHandler = new LimitCount(0) };
            ViewData vd = new Xsa.Presentation.Emi.FrequencyScan.FreqScanViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            Assert.False(PassFailVisible(vd));

            meas.LimitHandler = new LimitCount(2);
            Assert.True(PassFailVisible(vd));
        }

        [Fact]
        public void Frequency_scan_pass_fail_is_hidden_for_another_measurement()
        {
            // A plain engine measurement, not the frequency scan's own type, must leave pass/fail
            // hidden.
            ViewData vd = new Xsa.Presentation.Emi.FrequencyScan.FreqScanViewData(new Keysight.XFramework.Presentation.EngineMeasurement("Frequency Scan"), new ValuesInfo(), new ServiceContext()).GetInitialized();
            Assert.False(PassFailVisible(vd));
        }

        [Fact]
        public void Strip_chart_shows_pass_fail_only_with_limit_lines()
        {
            var meas = new Agilent.SA.Measurements.StripChart.StripChartMeasurement("Strip Chart") { LimitHandler = new LimitCount(0) };
            ViewData vd = new Xsa.Presentation.Emi.StripChart.StripChartViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            Assert.False(PassFailVisible(vd));

            meas.LimitHandler = new LimitCount(1);
            Assert.True(PassFailVisible(vd));
        }

        [Fact]
        public void If_monitor_runs_the_limit_test_before_reading_its_count()
        {
            var handler = new LimitCount(3);
            var meas = new Agilent.SA.Measurements.IFMonitorSpectrum.MonitorSpectrumMeasurement("IF Monitor Spectrum") { LimitHandler = handler };
            ViewData vd = new Xsa.Presentation.Emi.IfMonitorSpectrum.IfMonitorSpectrumViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            // Reading the count is expected to run the handler's limit test exactly once per read,
            // so Executed is sampled before the read.
            int before = handler.Executed;

            Assert.True(PassFailVisible(vd));
            Assert.Equal(before + 1, handler.Executed);

            // Swapping in a handler with zero lines after the build hides the annotation again.
            meas.LimitHandler = new LimitCount(0);
            Assert.False(PassFailVisible(vd));
        }

        [Fact]
        public void Disturbance_analyzer_shows_pass_fail_only_for_a_remeasured_result()
        {
            var meas = new Agilent.SA.Measurements.DisturbanceAnalyzer.DanMeasurement("Disturbance Analyzer") { DanClickAnalysis = new ClickAnalysis { ClickTestResult = 0 } };
            ViewData vd = new Xsa.Presentation.Emi.DisturbanceAnalyzer.DisturbanceAnalzyerViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            // A click result of 0 hides the annotation and a result of 1 shows it.
            Assert.False(PassFailVisible(vd));

            meas.DanClickAnalysis.ClickTestResult = 1;
            Assert.True(PassFailVisible(vd));
        }

        [Fact]
        public void Noise_figure_shows_pass_fail_only_with_limit_lines()
        {
            var meas = new NfigTestMeasurement();
            ViewData vd = new Xsa.Presentation.NoiseFigure.NoiseFigureMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            Assert.False(PassFailVisible(vd));

            // The test measurement's CLimit returns LimitLines, so raising it from 0 to 2 turns
            // pass/fail on.
            meas.LimitLines = 2;
            Assert.True(PassFailVisible(vd));
        }
    }

    /// <summary>The engine's click analysis of the disturbance analyzer: the remeasured pass/fail result.</summary>
    public sealed class ClickAnalysis
    {
        /// <summary>
        /// This is settable after the build, which lets a test flip the result between 0 and 1 on
        /// the same view data.
        /// </summary>
        public int ClickTestResult { get; set; }
    }
}
