/*
 * Checks the third-order intercept screen: the panels of ToiViewData, and the list and main-result
 * tables of ToiMetricsViewModel. The tables are built from a ToiResults object that WithMetrics
 * places in the measurement's data under "Metrics". WithMetrics also gives the y-axis unit
 * parameter a " dBm" suffix and sets a -10 reference level. The header and main-result tests
 * expect these to supply the unit when the values are NaN. FourTones is one complete result set:
 * outer third-order tones with TOI values and two main tones whose TOI is NaN. Each test builds
 * its data, view data and view model fresh, in that order.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Toi;
    using Xunit;

    public class ToiTests
    {
        private static ToiViewData Build(SpectrumMeasurement meas) =>
            (ToiViewData)new ToiViewData(meas, SpectrumMeasurement.Context).GetInitialized();

        /// <summary>The engine's TOI metrics: four tones (lower 3rd, lower, upper, upper 3rd), the TOI and the delta.</summary>
        private static SpectrumMeasurement WithMetrics(double toi, double delta, params ToiResults.ToneData[] tones)
        {
            var meas = new SpectrumMeasurement("TOI");
            // Tones are stored in the order lower 3rd, lower, upper, upper 3rd, and the list rows
            // follow the array order.
            meas.Data["Metrics"] = new ToiResults { Toi = toi, Delta = delta, Tone = tones };
            // This " dBm" suffix is the unit expected in headers and in the main result when no
            // tone amplitude or TOI was measured.
            meas.Data.SafeGet<IAmplitudeParameter>("UnitConversionForYAxisUnit").FormattedValueSuffix = " dBm";
            meas.Data.SafeGet<IAmplitudeParameter>("YRefValue").Value = -10.0;
            return meas;
        }

        private static ToiResults.ToneData Tone(double freq, double amp, double rel, double toi) =>
            new ToiResults.ToneData { Frequency = freq, Amplitude = amp, RelativeAmplitude = rel, Toi = toi };

        /// <summary>
        /// Uses a null second argument and the "MetricsResult" locator, and builds new view data
        /// from the measurement on each call.
        /// </summary>
        private static ToiMetricsViewModel Metrics(SpectrumMeasurement meas) =>
            new ToiMetricsViewModel(Build(meas), null, SpectrumMeasurement.Locator("MetricsResult"), SpectrumMeasurement.Context);

        /// <summary>
        /// The TOI is 15.5 and the delta 0.456. Tone frequencies are in Hz and are listed in MHz
        /// with four decimals, so 999.75e6 becomes "999.7500".
        /// </summary>
        private static SpectrumMeasurement FourTones() => WithMetrics(15.5, 0.456,
            Tone(999.75e6, -60, -50, 14),
            Tone(1000.0e6, -10, 0, double.NaN),
            Tone(1000.25e6, -11, 0, double.NaN),
            Tone(1000.50e6, -62, -51, 17));

        [Fact]
        public void Toi_view_data_builds_meas_setup_tabs_and_hides_the_gate()
        {
            var vd = Build(new SpectrumMeasurement("TOI"));

            var setup = Assert.IsType<ToiMeasSetupViewData>(vd.MeasSetup);
            Assert.NotNull(setup.GetChild("Settings"));
            Assert.NotNull(setup.GetChild("Global"));
            Assert.Contains(setup.ZeroSpanSetup, setup.ViewDataCollection);
            // The gate source entry is hidden on the trigger panel, and the AutoTune key maps to
            // "m_autoTune".
            Assert.False(((Keysight.XFramework.ViewData)vd.Trigger).ValuesInfo.VisibleState["GateSource"]);
            Assert.Equal("m_autoTune", ((Keysight.XFramework.ViewData)vd.Frequency).ValuesInfo.KeyMap["AutoTune"]);
        }

        [Fact]
        public void Toi_view_data_gives_its_meas_bar_a_meas_bar_view_data()
        {
            var vd = Build(new SpectrumMeasurement("TOI"));

            Assert.IsType<MeasBarViewData>(vd.MeasBar);
        }

        [Fact]
        public void Toi_sweep_panel_has_no_pause()
        {
            var vd = Build(new SpectrumMeasurement("TOI"));

            var sweep = (Keysight.XFramework.ViewData)vd.Sweep;
            // Pause is absent from both the key map and the values, while Restart remains.
            Assert.False(sweep.ValuesInfo.KeyMap.ContainsKey("Pause"));
            Assert.False(sweep.Values.ContainsKey("Pause"));
            Assert.True(sweep.Values.ContainsKey("Restart"));
        }

        [Fact]
        public void Toi_metrics_list_one_row_per_tone_with_frequency_in_MHz()
        {
            var list = Metrics(FourTones()).ListResults;

            Assert.Equal(4, list.RowCount);
            Assert.Equal(new[] { "Lower3rd", "LowerTone", "UpperTone", "Upper3rd" },
                new[] { (string)list[0, "RowHeader"], (string)list[1, "RowHeader"], (string)list[2, "RowHeader"], (string)list[3, "RowHeader"] });
            // Frequency is divided by 1e6 and shown with four decimals. Amplitude -60 and TOI 17
            // are shown with no decimals.
            Assert.Equal("999.7500", list[0, "ColumnFrequency"]);
            Assert.Equal("1000.5000", list[3, "ColumnFrequency"]);
            Assert.Equal("-60", list[0, "ColumnAmplitude"]);
            Assert.Equal("17", list[3, "ColumnTOI"]);
        }

        [Fact]
        public void Tone_rows_leave_relative_amplitude_and_toi_empty()
        {
            var list = Metrics(FourTones()).ListResults;

            // Relative amplitude is shown with two decimals ("-50.00"). Row 1 shows an empty cell
            // although its relative amplitude is 0, not NaN, so the blank cells of the two main
            // tones depend on the row rather than the value.
            Assert.Equal("-50.00", list[0, "ColumnRelAmplitude"]);
            Assert.Equal(string.Empty, list[1, "ColumnRelAmplitude"]);
            Assert.Equal(string.Empty, list[2, "ColumnTOI"]);
            Assert.Equal("14", list[0, "ColumnTOI"]);
        }

        [Fact]
        public void Missing_tone_results_show_dashes()
        {
            // Only the first tone is all NaN, and its frequency, amplitude and TOI cells each show
            // "---".
            var list = Metrics(WithMetrics(double.NaN, double.NaN,
                Tone(double.NaN, double.NaN, double.NaN, double.NaN), Tone(1e9, -10, 0, 0), Tone(1e9, -10, 0, 0), Tone(1e9, -10, 0, 0))).ListResults;

            Assert.Equal("---", list[0, "ColumnFrequency"]);
            Assert.Equal("---", list[0, "ColumnAmplitude"]);
            Assert.Equal("---", list[0, "ColumnTOI"]);
        }

        [Fact]
        public void Headers_take_the_unit_of_the_first_tone_or_else_of_the_reference_level()
        {
            var measured = Metrics(FourTones()).ListResults;
            // Here the first tone has a frequency but a NaN amplitude and TOI. The headers still
            // read (dBm), the same unit WithMetrics put on the reference level.
            var unmeasured = Metrics(WithMetrics(double.NaN, double.NaN,
                Tone(1e9, double.NaN, double.NaN, double.NaN), Tone(1e9, -10, 0, 0), Tone(1e9, -10, 0, 0), Tone(1e9, -10, 0, 0))).ListResults;

            // Header labels are computed when LabelFunction is called, with the unit on a second
            // line after "\r\n".
            Assert.Equal("Amplitude\r\n(dBm)", measured.Columns["ColumnAmplitude"].LabelFunction());
            Assert.Equal("Amplitude\r\n(dBm)", unmeasured.Columns["ColumnAmplitude"].LabelFunction());
            Assert.Equal("TOI\r\n(dBm)", unmeasured.Columns["ColumnTOI"].LabelFunction());
            Assert.Equal("Frequency\r\n(MHz)", measured.Columns["ColumnFrequency"].LabelFunction());
            // The relative amplitude header uses dBc and the frequency header uses MHz.
            Assert.Equal("Amplitude\r\n(dBc)", measured.Columns["ColumnRelAmplitude"].LabelFunction());
        }

        [Fact]
        public void Main_result_shows_toi_and_a_two_decimal_delta_in_dBc()
        {
            var main = Metrics(FourTones()).MainResult;

            Assert.Equal(2, main.RowCount);
            Assert.Equal("TOI", main[0, "RowHeader"]);
            Assert.Equal("Δ", main[1, "RowHeader"]);
            // TOI 15.5 keeps its single decimal with " dBm", while the delta 0.456 is rounded to
            // two decimals, 0.46, with " dBc".
            Assert.Equal("15.5 dBm", main[0, "ResultColumn"]);
            Assert.Equal("0.46 dBc", main[1, "ResultColumn"]);
        }

        [Fact]
        public void Main_result_without_a_result_borrows_the_reference_level_unit()
        {
            // With a single tone and both TOI and delta NaN, the values become "---" but keep
            // their dBm and dBc units.
            var main = Metrics(WithMetrics(double.NaN, double.NaN, Tone(1e9, -10, 0, 0))).MainResult;

            Assert.Equal("--- dBm", main[0, "ResultColumn"]);
            Assert.Equal("--- dBc", main[1, "ResultColumn"]);
        }
    }
}
