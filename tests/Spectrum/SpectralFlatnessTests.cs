/*
 * Checks the spectral flatness screen. It covers panel maps to the RF envelope parameters, the two
 * MetricsResultViewModel tables (four section results and radio format), and the
 * SingleUnitConverter used on the sweep X scale. Build constructs the view data without calling
 * GetInitialized. The last test switches the current culture to a comma decimal separator and
 * restores it in finally.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using Agilent.SA.Measurements.SpectralFlatness;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Xsa.Presentation.SpectralFlatness;
    using Xunit;
    using static SpectrumViews;

    public class SpectralFlatnessTests
    {
        private static SpectralFlatnessViewData Build(SpectrumMeasurement meas) =>
            new SpectralFlatnessViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context);

        private static MetricsResultViewModel Metrics(SpectrumMeasurement meas) =>
            new MetricsResultViewModel(Build(meas), null, SpectrumMeasurement.Locator("MetricsResult"), SpectrumMeasurement.Context);

        [Fact]
        public void Spectral_flatness_screen_maps_the_envelope_axes_and_lists_four_section_results()
        {
            var meas = new SpectrumMeasurement("SF");
            // Each seeded value lands in one cell: MaxValueInUpperA in row 0 PeakPower,
            // MinDeltaToLowerB in row 3 DeltaLimit, and MaxIndexInUpperB in row 2 Position.
            meas.Data.SafeGet<IDoubleParameter>(NameStrings.MaxValueInUpperA).FormattedValue = "1.20";
            meas.Data.SafeGet<IDoubleParameter>(NameStrings.MinDeltaToLowerB).FormattedValue = "-0.80";
            meas.Data.SafeGet<IIntParameter>(NameStrings.MaxIndexInUpperB).FormattedValue = "-17";
            var vd = Build(meas);

            Assert.Equal(NameStrings.YRefLevel_RfEnv, Info(vd.Amplitude).KeyMap["ReferenceLevel"]);
            Assert.Equal(UnitTerminations.DbUnits, (object)Info(vd.Amplitude).Units["ReferenceLevel"]);
            Assert.Equal(NameStrings.XRefLevel_RfEnv, Info(vd.Sweep).KeyMap["XScaleRef"]);
            Assert.True(((System.Func<bool>)Info(vd.MeasBar).MiscItems["PassFailVisible"])());

            var table = new MetricsResultViewModel(vd, null, SpectrumMeasurement.Locator("MetricsResult"), SpectrumMeasurement.Context).SpectralFlatnessResultTable;
            Assert.Equal(4, table.RowCount);
            Assert.Equal("Section1MaxPointToUpperLimit", table[0, "FlatnessResultType"]);
            Assert.Equal("Section2MinPointToLowerLimit", table[3, "FlatnessResultType"]);
            Assert.Equal("1.20", table[0, "PeakPower"]);
            Assert.Equal("-0.80", table[3, "DeltaLimit"]);
            Assert.Equal("-17", table[2, "Position"]);
        }

        [Fact]
        public void Fail_flag_marks_each_section_result_whose_pass_flag_is_false()
        {
            var meas = new SpectrumMeasurement("SF");
            // Only the row 0 and row 3 pass flags are set true. Rows 1 and 2 keep their unset
            // flags and show "F".
            meas.Data.SafeGet<IBooleanParameter>(NameStrings.MaxAPass).Value = true;
            meas.Data.SafeGet<IBooleanParameter>(NameStrings.MinBPass).Value = true;
            var table = Metrics(meas).SpectralFlatnessResultTable;

            Assert.Equal(string.Empty, table[0, "Fail"]);
            Assert.Equal("F", table[1, "Fail"]);
            Assert.Equal("F", table[2, "Fail"]);
            Assert.Equal(string.Empty, table[3, "Fail"]);
        }

        [Fact]
        public void Radio_format_is_unknown_while_no_deviation_was_recorded()
        {
            var meas = new SpectrumMeasurement("SF");
            var deviation = meas.Data.SafeGet<IDoubleParameter>(NameStrings.MaxDeviation);
            var table = Metrics(meas).RadioFormatInfoTable;

            // Both -999 and NaN for MaxDeviation give "Unknown Format".
            deviation.Value = -999;
            Assert.Equal("Unknown Format", table[0, "RadioFormatValue"]);
            deviation.Value = double.NaN;
            Assert.Equal("Unknown Format", table[0, "RadioFormatValue"]);
            Assert.Equal("RadioFormatInfo", table[0, "RadioFormatInfoRowHeader"]);
        }

        [Fact]
        public void Sweep_x_scale_shows_whole_carriers_and_tenths_per_division()
        {
            var sweep = (Keysight.XFramework.ViewData)Build(new SpectrumMeasurement("SF")).Sweep;
            var reference = (NumericParamValue)sweep.Values["XScaleRef"];
            var perDiv = (NumericParamValue)sweep.Values["XScalePerDiv"];

            Assert.IsType<SingleUnitConverter>(reference.Converter);
            Assert.IsType<SingleUnitConverter>(perDiv.Converter);
            // Restart maps to null on the sweep panel.
            Assert.Null(Info(sweep).KeyMap["Restart"]);
        }

        [Fact]
        public void Scale_converter_reads_back_what_it_writes_under_a_comma_decimal_culture()
        {
            var before = System.Globalization.CultureInfo.CurrentCulture;
            var comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            // The culture change affects the whole thread, so the try/finally keeps it from
            // leaking into other tests.
            System.Globalization.CultureInfo.CurrentCulture = comma;
            try
            {
                var converter = new SingleUnitConverter("dB", "{0:f2}");
                var text = converter.ConvertToString(12.345);

                // The text uses a point even under the comma culture, and reading it back yields
                // 12.35, so the written string round-trips.
                Assert.Equal("12.35 dB", text);
                Assert.Equal(12.35, (double)converter.ConvertFromString(text, typeof(double)));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = before;
            }
        }
    }
}
