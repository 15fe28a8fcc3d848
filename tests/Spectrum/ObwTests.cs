/*
 * Checks the occupied bandwidth screen: its setup labels and the tables built by
 * ObwMetricsViewModel. Measured seeds the mode and three distinct formatted results: occupied BW
 * 3.84 MHz, x dB bandwidth 4.12 MHz and frequency error 1.2 kHz. Because these values differ, each
 * assertion shows which result lands in which cell. The measurement mode decides which bandwidth
 * is the main result.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Obw;
    using Xunit;
    using static SpectrumViews;

    public class ObwTests
    {
        private static Keysight.XFramework.ViewData Build(SpectrumMeasurement meas) =>
            new CommonObwViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

        private static ObwMetricsViewModel Metrics(SpectrumMeasurement meas) =>
            new ObwMetricsViewModel(Build(meas), null, SpectrumMeasurement.Locator("MetricsResult"), SpectrumMeasurement.Context);

        private static SpectrumMeasurement Measured(MeasMode mode)
        {
            var meas = new SpectrumMeasurement("OBW");
            meas.Data.SafeGet<IEnumParameter>("MeasMode").Value = mode;
            meas.Data.SafeGet<IParameter>("OccupiedBWResult").FormattedValue = "3.84 MHz";
            meas.Data.SafeGet<IDoubleParameter>("XdbBandwidthResult").FormattedValue = "4.12 MHz";
            meas.Data.SafeGet<IFrequencyParameter>("TransmitFrequencyErrorResult").FormattedValue = "1.2 kHz";
            return meas;
        }

        [Fact]
        public void Occupied_bw_screen_builds_its_setup_and_shows_the_occupied_bandwidth()
        {
            var meas = Measured(MeasMode.XdBBandwidth);
            var vd = Build(meas);

            var setup = Assert.IsType<ObwMeasSetupViewData>(vd.MeasSetup);
            Assert.Equal("PercentOfObwPower", setup["OBW Percent Pwr"].Label);
            Assert.Equal("xdB", setup["x DB"].Label);
            Assert.Equal("Center Frequency UI", Info(vd.Frequency).KeyMap["CenterFrequency"]);

            var metrics = new ObwMetricsViewModel(vd, null, SpectrumMeasurement.Locator("MetricsResult"), SpectrumMeasurement.Context);
            Assert.Equal(1, metrics.ObwResult.RowCount);
            // In XdBBandwidth mode the main row shows the occupied BW "3.84 MHz". The second row
            // of the frequency error table shows the x dB bandwidth "4.12 MHz" under xdBBandwidth.
            Assert.Equal("3.84 MHz", metrics.ObwResult[0, "ResultColumn"]);
            Assert.Equal("1.2 kHz", metrics.FreqErrorResults[0, "ResultColumn"]);
            Assert.Equal("4.12 MHz", metrics.FreqErrorResults[1, "ResultColumn"]);
            Assert.Equal("xdBBandwidth", metrics.FreqErrorResults[1, "RowHeader"]);
        }

        [Fact]
        public void In_x_dB_mode_the_main_result_and_the_second_row_swap()
        {
            // In BwxDb mode the two bandwidths trade places: "4.12 MHz" is the main result and
            // "3.84 MHz" becomes the second row under OccupiedBandwidth.
            var metrics = Metrics(Measured(MeasMode.BwxDb));

            Assert.Equal("4.12 MHz", metrics.ObwResult[0, "ResultColumn"]);
            Assert.Equal("OccupiedBandwidth", metrics.FreqErrorResults[1, "RowHeader"]);
            Assert.Equal("3.84 MHz", metrics.FreqErrorResults[1, "ResultColumn"]);
        }

        [Fact]
        public void Limit_fail_flag_needs_the_limit_on_and_a_failed_test()
        {
            var meas = Measured(MeasMode.XdBBandwidth);
            var table = Metrics(meas).ObwResult;
            // A failed status with the limit off gives "". Turning the limit on gives "F", and a
            // passed status gives "" again, so "F" needs both the limit on and the status false.
            meas.Data.SafeGet<IBooleanParameter>("PassFailStatus").Value = false;

            Assert.Equal("", table[0, "TestColumn"]);
            meas.Data.SafeGet<IBooleanParameter>("Limit State").Value = true;
            Assert.Equal("F", table[0, "TestColumn"]);
            meas.Data.SafeGet<IBooleanParameter>("PassFailStatus").Value = true;
            Assert.Equal("", table[0, "TestColumn"]);
        }

        [Fact]
        public void Power_rows_show_the_percent_and_x_dB_settings()
        {
            var meas = Measured(MeasMode.XdBBandwidth);
            meas.Data.SafeGet<IParameter>("OBW Percent Pwr").FormattedValue = "99.00 %";
            meas.Data.SafeGet<IParameter>("x DB").FormattedValue = "-26.00 dB";
            // The power table echoes the formatted setting values: row 0 is the percent, row 1 the
            // x dB value.
            var table = Metrics(meas).ObwPowerResults;

            Assert.Equal("PercentOfObwPower", table[0, "RowHeader"]);
            Assert.Equal("99.00 %", table[0, "ResultColumn"]);
            Assert.Equal("xdB", table[1, "RowHeader"]);
            Assert.Equal("-26.00 dB", table[1, "ResultColumn"]);
        }
    }
}
