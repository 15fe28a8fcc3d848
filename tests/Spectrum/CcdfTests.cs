/*
 * Tests how the CCDF view data and its view models turn measurement parameters into panel settings
 * and formatted result text. Each test makes a fresh measurement named "CCDF" and writes values
 * into its data dictionary. It then builds view data or a view model from that measurement and
 * checks key maps, row headers or formatted strings. The helpers below stack up: Set writes a
 * parameter, Build makes initialized view data, and Metrics wraps Build in the metrics view model.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using Agilent.SA.Measurements.Ccdf;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Xsa.Presentation.Ccdf;
    using Xunit;
    using static SpectrumViews;

    public class CcdfTests
    {
        /// <summary>
        /// Builds with an empty ValuesInfo and a fresh service context, and calls GetInitialized so
        /// that parts such as MeasSetup, BandWidth, MeasBar and Sweep can be read.
        /// </summary>
        private static Keysight.XFramework.ViewData Build(SpectrumMeasurement meas) =>
            new CaldemexCcdfViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

        /// <summary>
        /// Creates new view data on every call, so parameters must be set on the measurement before
        /// calling this.
        /// </summary>
        private static CcdfMetricsViewModel Metrics(SpectrumMeasurement meas) =>
            new CcdfMetricsViewModel(Build(meas), null, SpectrumMeasurement.Locator("MetricsResult"), SpectrumMeasurement.Context);

        /// <summary>
        /// Looks up the parameter by key, takes it as a double parameter and assigns the value.
        /// </summary>
        private static void Set(SpectrumMeasurement meas, string key, double value) => meas.Data.SafeGet<IDoubleParameter>(key).Value = value;

        [Fact]
        public void Ccdf_screen_sets_up_counts_and_shows_average_power_metrics()
        {
            var meas = new SpectrumMeasurement("CCDF");
            // The dBm average is set through the amplitude parameter interface, unlike the other
            // values, which go through Set.
            meas.Data.SafeGet<IAmplitudeParameter>(NameStrings.AveragePowDbm).Value = -12.345;
            Set(meas, NameStrings.AveragePowPercent, 17.6);
            var vd = Build(meas);

            var setup = Assert.IsType<CcdfMeasSetupViewData>(vd.MeasSetup);
            Assert.Equal(NameStrings.TargetCounts, setup.ValuesInfo.KeyMap[NameStrings.TargetCounts]);
            Assert.Equal(NameStrings.InformationBw, Info(vd.BandWidth).KeyMap["InformationBw"]);
            Assert.Contains("Average Number", Info(vd.MeasBar).ExcludeKeys);

            var metrics = new CcdfMetricsViewModel(vd, null, SpectrumMeasurement.Locator("MetricsResult"), SpectrumMeasurement.Context);
            Assert.Equal("Peak", metrics.PeakTitle.Value);
            Assert.Equal(2, metrics.AveragePowerResults.RowCount);
            // Shows the two-decimal format: -12.345 becomes "-12.35 dBm".
            Assert.Equal("-12.35 dBm", metrics.AveragePowerResults[0, "AveragePower"]);
            // The second row adds the fixed " at 0 dB" suffix to the percentage, so 17.6 becomes
            // "17.60 % at 0 dB".
            Assert.Equal("17.60 % at 0 dB", metrics.AveragePowerResults[1, "AveragePower"]);
        }

        [Fact]
        public void At_percent_rows_pair_each_probability_with_its_power_level()
        {
            var meas = new SpectrumMeasurement("CCDF");
            Set(meas, NameStrings.TenPerValue, 3.456);
            Set(meas, NameStrings.OneTenthPerValue, 7.0);
            Set(meas, NameStrings.TenThousandthPerValue, 9.999);
            var table = Metrics(meas).AtPercentResults;

            // The table has six rows, but only rows 0, 2 and 5 are given values and checked.
            Assert.Equal(6, table.RowCount);
            Assert.Equal("TenPercent", table[0, "RowHeaderAtPercent"]);
            Assert.Equal("3.46 dB", table[0, "ResultAtPercent"]);
            Assert.Equal("OneTenthPercent", table[2, "RowHeaderAtPercent"]);
            Assert.Equal("7.00 dB", table[2, "ResultAtPercent"]);
            Assert.Equal("OneTenThousandthPercent", table[5, "RowHeaderAtPercent"]);
            // 9.999 at two decimals rounds up to "10.00 dB".
            Assert.Equal("10.00 dB", table[5, "ResultAtPercent"]);
        }

        [Fact]
        public void Peak_rows_show_the_relative_peak_in_dB_then_the_absolute_peak_in_dBm()
        {
            var meas = new SpectrumMeasurement("CCDF");
            Set(meas, NameStrings.PeakRelValue, 11.2);
            Set(meas, NameStrings.PeakAbsValue, -1.5);
            var table = Metrics(meas).PeakPowerResults;

            Assert.Equal("11.20 dB", table[0, "PeakPower"]);
            Assert.Equal("-1.50 dBm", table[1, "PeakPower"]);
        }

        [Fact]
        public void Meas_bar_counts_annotation_reads_current_over_target_counts()
        {
            var meas = new SpectrumMeasurement("CCDF");
            var bar = new CcdfMeasBarCountViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context);
            // The counts are set after the bar view data is built. The assertion therefore expects
            // the annotation to read the values when it is accessed.
            meas.Data.SafeGet<IIntParameter>(NameStrings.CurrentCounts).Value = 1200;
            meas.Data.SafeGet<IIntParameter>(NameStrings.TargetCounts).Value = 10000;

            Assert.Equal("1200/10000", (string)((Keysight.XFramework.Presentation.ResultValueEx)bar.Values["CountsAnnotation"]).Value);
        }

        [Fact]
        public void Sweep_x_scale_is_in_dB_and_has_no_restart_or_pause()
        {
            var sweep = Info(Build(new SpectrumMeasurement("CCDF")).Sweep);

            Assert.Equal(UnitTerminations.DbTermination, sweep.MiscItems["XScalePerDiv"]);
            // Restart and Pause are mapped to null in the sweep key map, while SweepMeasure keeps
            // a label.
            Assert.Null(sweep.KeyMap["Restart"]);
            Assert.Null(sweep.KeyMap["Pause"]);
            Assert.Equal("Continuous Mode", sweep.KeyMap["SweepMeasure"]);
        }

        [Fact]
        public void Td_scdma_meas_setup_settings_tab_is_the_ccdf_settings_panel()
        {
            var vd = new TdscdmaCcdfViewData(new SpectrumMeasurement("CCDF"), new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();
            // The panel is built from the TD-SCDMA view data's own MeasSetup part, so the check
            // covers that variant's setup.
            var panel = new TdscdmaCcdfMeasSetupHardkeyPanelViewModel(vd.MeasSetup, null, SpectrumMeasurement.Locator("MeasSetup"), SpectrumMeasurement.Context);

            Assert.Contains(panel.ChildViewModels, child => child is CcdfSettingsPanelViewModel);
        }
    }
}
