/*
 * Checks the common channel power screen: its setup and panel key maps, and the two-row result
 * table that ChpMetricsViewModel builds from measurement result parameters. Results are written as
 * FormattedValue strings before the table is read. The fail flag test changes limit parameters
 * after the table exists and reads the cells again, so cells show the parameter values current at
 * read time. The last test compares the reference level unit restriction of the common variant
 * with the Caldemex variant.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Xsa.Presentation.Chp;
    using Xunit;
    using static SpectrumViews;

    public class ChpTests
    {
        private static Keysight.XFramework.ViewData Build(SpectrumMeasurement meas) =>
            new CommonChannelPowerViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

        /// <summary>
        /// View data and view model are built from the same measurement, so parameters set on it
        /// before or after the call show up in the table.
        /// </summary>
        private static ChpMetricsViewModel Metrics(SpectrumMeasurement meas) =>
            new ChpMetricsViewModel(Build(meas), null, SpectrumMeasurement.Locator("Metrics"), SpectrumMeasurement.Context);

        [Fact]
        public void Channel_power_screen_builds_its_setup_and_a_two_row_metrics_table()
        {
            var meas = new SpectrumMeasurement("CHP");
            meas.Data.SafeGet<IDoubleParameter>("ChannelPowerResult").FormattedValue = "-10.00 dBm";
            meas.Data.SafeGet<IDoubleParameter>("PowerSpecralDensityResult").FormattedValue = "-75.84 dBm";
            var vd = Build(meas);

            Assert.IsType<ChpMeasSetupViewData>(vd.MeasSetup);
            Assert.True(((Keysight.XFramework.ViewData)vd.MeasSetup).Values.ContainsKey("Integ BW"));
            Assert.Equal("Center Frequency UI", Info(vd.Frequency).KeyMap["CenterFrequency"]);
            Assert.Equal("Resolution Bandwidth Shape", Info(vd.BandWidth).KeyMap["RbwFilterType"]);

            // The table is built from vd directly because this test also inspects vd's panels.
            var table = new ChpMetricsViewModel(vd, null, SpectrumMeasurement.Locator("Metrics"), SpectrumMeasurement.Context).CHPResults;
            Assert.Equal(2, table.RowCount);
            Assert.Equal("TotalChannelPower", table[0, "RowHeader"]);
            Assert.Equal("TotalPowerSpectralDensity", table[1, "RowHeader"]);
            // Only the prefix is pinned: the channel power cell starts with the formatted result
            // followed by " / ", and the text after that is not checked.
            Assert.StartsWith("-10.00 dBm / ", (string)table[0, "ResultColumn"]);
            // The PSD result "-75.84 dBm" is shown as "-75.84 dBm/Hz" under the default unit. The
            // next test shows DbmPerMhz turning it into "/MHz".
            Assert.Equal("-75.84 dBm/Hz", table[1, "ResultColumn"]);
        }

        [Fact]
        public void Psd_is_per_MHz_only_when_the_unit_is_dBm_per_MHz()
        {
            var meas = new SpectrumMeasurement("CHP");
            meas.Data.SafeGet<IDoubleParameter>("PowerSpecralDensityResult").FormattedValue = "-15.84 dBm";
            meas.Data.SafeGet<IEnumParameter>("PSD Unit").Value = PowerSpectralDensityUnit.DbmPerMhz;

            Assert.Equal("-15.84 dBm/MHz", Metrics(meas).CHPResults[1, "ResultColumn"]);
        }

        [Fact]
        public void Fail_flag_shows_only_when_the_limit_is_on_and_the_result_failed()
        {
            var meas = new SpectrumMeasurement("CHP");
            // Row 0 gets a fail without its limit state and row 1 gets a limit state without its
            // fail, so both rows stay empty.
            meas.Data.SafeGet<IBooleanParameter>("Power Limit Fail").Value = true;
            meas.Data.SafeGet<IBooleanParameter>("PSD Limit State").Value = true;
            var table = Metrics(meas).CHPResults;

            Assert.Equal(string.Empty, table[0, "FailColumn"]);
            Assert.Equal(string.Empty, table[1, "FailColumn"]);

            // Completing each pair, limit state on and fail set, turns both rows to "F".
            meas.Data.SafeGet<IBooleanParameter>("Power Limit State").Value = true;
            meas.Data.SafeGet<IBooleanParameter>("PSD Limit Fail").Value = true;
            Assert.Equal("F", table[0, "FailColumn"]);
            Assert.Equal("F", table[1, "FailColumn"]);
        }

        [Fact]
        public void Meas_bar_pass_fail_hides_while_the_result_is_blacked_out()
        {
            var meas = new SpectrumMeasurement("CHP");
            // PassFailVisible is stored as a Func<bool> and evaluated on each call, so setting
            // Black PassFail after the build changes its result.
            var passFailVisible = (System.Func<bool>)Info(Build(meas).MeasBar).MiscItems["PassFailVisible"];

            Assert.True(passFailVisible());
            meas.Data.SafeGet<BooleanParameter>("Black PassFail").Value = true;
            Assert.False(passFailVisible());
        }

        [Fact]
        public void Noise_corrections_show_only_where_the_measurement_has_adaptive_correction()
        {
            var without = Build(new SpectrumMeasurement("CHP"));
            var withMeas = new SpectrumMeasurement("CHP");
            withMeas.Data["NoiseCorrectionsAdaptive"] = new BooleanParameter();
            var with = Build(withMeas);

            Assert.False(Info(without.MeasBar).VisibleState["NoiseCorrectionsGui"]);
            Assert.True(Info(with.MeasBar).VisibleState["NoiseCorrectionsGui"]);
            Assert.True(Info(with.MeasSetup).VisibleState["NoiseCorrectionsGui"]);
        }

        [Fact]
        public void Caldemex_reference_level_takes_any_unit_while_the_common_one_is_dBm_only()
        {
            var common = Build(new SpectrumMeasurement("CHP"));
            // The Caldemex variant is built with a null ValuesInfo.
            var caldemex = new CaldemexChannelPowerViewData(new SpectrumMeasurement("CHP"), null, SpectrumMeasurement.Context).GetInitialized();

            // The common variant restricts ReferenceLevel to dBm-only units, while the Caldemex
            // variant has no Units entry for it at all.
            Assert.Equal(UnitTerminations.DbmOnlyUnits, Info(common.Amplitude).Units["ReferenceLevel"]);
            Assert.False(Info(caldemex.Amplitude).Units.ContainsKey("ReferenceLevel"));
        }
    }
}
