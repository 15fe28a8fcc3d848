/*
 * Checks how ACP results reach the screen: carrier rows in the carrier info view model, and
 * AcpResultUtils' mapping of bar indices to offsets, reference carriers and limit flags. The
 * nested classes hold the results a test sets. Meas wraps them in a measurement with a chosen ACP
 * type, and CarrierInfo builds the view model from initialized WCDMA ACP view data. The bar tests
 * share one layout of two offsets around three carriers. Offsets are counted from the carriers
 * outward on each side, so offset 0 sits next to the carriers on both sides.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using System.Collections.Generic;
    using Agilent.SA.Measurements.Acpr;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Xsa.Presentation.Acp;
    using Xunit;

    public class AcpResultsTests
    {
        // The engine's results as a test sets them (public: the project's code reads them through dynamic members).
        public sealed class Results : IAcpTraceAndNumericResults
        {
            public dynamic AcpResults { get; set; }
            public dynamic BarDataResult { get; set; }
        }

        public sealed class Holder : IAcpResultsHolder
        {
            public dynamic CarrierResults { get; set; }
            /// <summary>
            /// The offset arrays default to empty and IsDataReady to true, so a Holder with only
            /// carrier results reads as ready with no offsets. CarrierResults stays null unless
            /// set.
            /// </summary>
            public dynamic InnerOffsetResults { get; set; } = new IOffsetResultsHolder[0];
            public bool IsDataReady { get; set; } = true;
            public dynamic OffsetResults { get; set; } = new IOffsetResultsHolder[0];
            public dynamic ReferenceResults { get; set; }
        }

        public sealed class Carrier : ICarrierResultsHolder
        {
            public double ResultPower { get; set; }
            public double PsdInDbmPerHz { get; set; }
            public double PsdInDbmPerMHz { get; set; }
        }

        public sealed class Offset : IOffsetResultsHolder
        {
            public double LowerAbsPsd { get; set; }
            public double LowerDBc { get; set; }
            public double LowerDBm { get; set; }
            /// <summary>
            /// Each offset passes on both sides by default and has empty reference carrier lists,
            /// so a test sets only the flag or list it checks.
            /// </summary>
            public IList<int> LowerReferenceCarrierIndices { get; set; } = new List<int>();
            public double LowerRefPowerDBm { get; set; }
            public double LowerRefPsdDBmPerHz { get; set; }
            public double LowerRefPsdDBmPerMHz { get; set; }
            public double LowerRelPsdInDB { get; set; }
            public bool LowerTestPass { get; set; } = true;
            public double UpperAbsPsd { get; set; }
            public double UpperDBc { get; set; }
            public double UpperDBm { get; set; }
            public IList<int> UpperReferenceCarrierIndices { get; set; } = new List<int>();
            public double UpperRefPowerDBm { get; set; }
            public double UpperRefPsdDBmPerHz { get; set; }
            public double UpperRefPsdDBmPerMHz { get; set; }
            public double UpperRelPsdInDB { get; set; }
            public bool UpperTestPass { get; set; } = true;
        }

        private static SpectrumMeasurement Meas(Holder holder, MeasurementType type = MeasurementType.Normal)
        {
            // The results are attached under IAcpTraceAndNumericResults. The ACP measurement type,
            // Normal unless given, is stored as an enum parameter in the measurement data.
            var meas = new SpectrumMeasurement("ACP").With<IAcpTraceAndNumericResults>(new Results { AcpResults = holder });
            meas.Data["AcpMeasurementType"] = new EnumParameter(typeof(MeasurementType)) { Value = type };
            return meas;
        }

        private static AcpCarrierInfoViewModel CarrierInfo(SpectrumMeasurement meas) =>
            new AcpCarrierInfoViewModel(
                new WcdmaAcpViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized(),
                null, SpectrumMeasurement.Locator("CarrierInfo"), SpectrumMeasurement.Context);

        // Bar layout of two offsets around three carriers: six lower slots, the carriers from bar 6, six upper slots.
        private const int Offsets = 2, Carriers = 3, Bars = 6 + Carriers + 6;

        [Fact]
        public void Acp_results_give_carrier_rows_and_offset_pass_fail_from_the_engine_results()
        {
            // Offset a fails only its lower test and offset b only its upper test, so each side
            // check must pick both the right offset and the right flag.
            var a = new Offset { LowerTestPass = false };
            var b = new Offset { UpperTestPass = false };
            var holder = new Holder
            {
                CarrierResults = new ICarrierResultsHolder[] { new Carrier { ResultPower = -10.254, PsdInDbmPerMHz = -70.5 }, new Carrier { ResultPower = double.NaN } },
                OffsetResults = new IOffsetResultsHolder[] { a, b },
            };
            var meas = Meas(holder);
            // The unit is chosen before the view model is built, so the first carrier's PSD reads
            // -70.50 dBm/MHz from PsdInDbmPerMHz.
            meas.Data.SafeGet<IEnumParameter>("PSD Unit").Value = PowerSpectralDensityUnit.dBmPerMHz;

            var carriers = CarrierInfo(meas).CarrierResults;
            Assert.Equal(2, carriers.RowCount);
            Assert.Equal(2, carriers[1, "CarrierIndex"]);
            // Power shows two decimals, so -10.254 becomes -10.25 dBm, and a NaN power becomes
            // dashes. CarrierIndex above is a one-based number.
            Assert.Equal("-10.25 dBm", carriers[0, "CarrierPower"]);
            Assert.Equal("-70.50 dBm/MHz", carriers[0, "CarrierPSD"]);
            Assert.Equal("---", carriers[1, "CarrierPower"]);

            var offsets = new AcpResultsProvider(meas.GetInterface<IAcpTraceAndNumericResults>()).OffsetResultsHolders;
            // Bar 5 is offset a on the lower side, which failed, and bar 4 is b, which passed
            // there. Bar 9 is a on the upper side, which passed, and bar 10 is b, which failed.
            Assert.True(AcpResultUtils.LowerTestFailed(true, Offsets, 5, offsets));
            Assert.False(AcpResultUtils.LowerTestFailed(true, Offsets, 4, offsets));
            Assert.False(AcpResultUtils.UpperTestFailed(true, Carriers, 9, Bars, Offsets, offsets));
            Assert.True(AcpResultUtils.UpperTestFailed(true, Carriers, 10, Bars, Offsets, offsets));
        }

        [Fact]
        public void Bars_map_to_offsets_innermost_first_on_both_sides_and_to_their_reference_carriers()
        {
            var a = new Offset { LowerReferenceCarrierIndices = new List<int> { 0 }, UpperReferenceCarrierIndices = new List<int> { 2 } };
            var b = new Offset { LowerReferenceCarrierIndices = new List<int> { 0, 1 }, UpperReferenceCarrierIndices = new List<int> { 1, 2 } };
            var offsets = new IOffsetResultsHolder[] { a, b };

            // Assert.Same proves that each call returns the offset's own list, not a copy. Bars 5
            // and 9 give offset a's lists, and bars 4 and 10 give offset b's.
            Assert.Same(a.LowerReferenceCarrierIndices, AcpResultUtils.GetRefCarrierIndex(5, Offsets, offsets, Carriers, Bars));
            Assert.Same(b.LowerReferenceCarrierIndices, AcpResultUtils.GetRefCarrierIndex(4, Offsets, offsets, Carriers, Bars));
            Assert.Same(a.UpperReferenceCarrierIndices, AcpResultUtils.GetRefCarrierIndex(9, Offsets, offsets, Carriers, Bars));
            Assert.Same(b.UpperReferenceCarrierIndices, AcpResultUtils.GetRefCarrierIndex(10, Offsets, offsets, Carriers, Bars));
            // Bar 3 would be a third lower offset, bar 8 is a carrier, and bar 11 would be a third
            // upper offset, so each gives null.
            Assert.Null(AcpResultUtils.GetRefCarrierIndex(3, Offsets, offsets, Carriers, Bars));
            Assert.Null(AcpResultUtils.GetRefCarrierIndex(8, Offsets, offsets, Carriers, Bars));
            Assert.Null(AcpResultUtils.GetRefCarrierIndex(11, Offsets, offsets, Carriers, Bars));
            // Carrier bars start at 6, so bar 8 is carrier 2, which is in a's upper list. Bar 7 is
            // carrier 1, which is not.
            Assert.True(AcpResultUtils.IsRefCarrier(8, a.UpperReferenceCarrierIndices));
            Assert.False(AcpResultUtils.IsRefCarrier(7, a.UpperReferenceCarrierIndices));
        }

        [Fact]
        public void Limit_test_reads_the_lower_flag_for_lower_bars_and_the_upper_flag_for_upper_bars()
        {
            var offsets = new IOffsetResultsHolder[] { new Offset { LowerTestPass = false }, new Offset { UpperTestPass = false } };

            Assert.False(AcpResultUtils.LowerTestPassed(true, Offsets, 5, offsets));
            Assert.True(AcpResultUtils.LowerTestPassed(true, Offsets, 4, offsets));
            Assert.True(AcpResultUtils.UpperTestPassed(true, Carriers, 9, Bars, Offsets, offsets));
            Assert.False(AcpResultUtils.UpperTestPassed(true, Carriers, 10, Bars, Offsets, offsets));
            // A side check given a bar from the other side does not report failure: bar 5 for the
            // upper test, and bar 10 for the lower test.
            Assert.False(AcpResultUtils.UpperTestFailed(true, Carriers, 5, Bars, Offsets, offsets));
            Assert.False(AcpResultUtils.LowerTestFailed(true, Offsets, 10, offsets));
        }

        [Fact]
        public void Without_the_limit_test_offsets_pass_and_no_other_bar_counts_as_passed()
        {
            var offsets = new IOffsetResultsHolder[] { new Offset { LowerTestPass = false, UpperTestPass = false }, new Offset() };

            // With the limit test off, bars 5 and 9 report passed and not failed, although offset
            // 0 fails on both sides. Bar 3 has no offset and bar 7 is a carrier, so neither counts
            // as passed.
            Assert.False(AcpResultUtils.LowerTestFailed(false, Offsets, 5, offsets));
            Assert.False(AcpResultUtils.UpperTestFailed(false, Carriers, 9, Bars, Offsets, offsets));
            Assert.True(AcpResultUtils.LowerTestPassed(false, Offsets, 5, offsets));
            Assert.True(AcpResultUtils.UpperTestPassed(false, Carriers, 9, Bars, Offsets, offsets));
            Assert.False(AcpResultUtils.LowerTestPassed(false, Offsets, 3, offsets));
            Assert.False(AcpResultUtils.UpperTestPassed(false, Carriers, 7, Bars, Offsets, offsets));
        }

        [Fact]
        public void Inner_offset_bars_pair_up_odd_bars_read_the_upper_flag_and_even_bars_the_lower_flag()
        {
            // Only offset 3 fails on its upper side and only offset 4 on its lower side. Odd bar 7
            // fails on offset 3's upper flag, even bar 6 passes on offset 3's lower flag, and bar
            // 8 fails on offset 4's lower flag.
            var offsets = new IOffsetResultsHolder[] { new Offset(), new Offset(), new Offset(), new Offset { UpperTestPass = false }, new Offset { LowerTestPass = false } };

            Assert.False(AcpResultUtils.InnerOffsetsTestPassed(true, 7, offsets));
            Assert.True(AcpResultUtils.InnerOffsetsTestPassed(true, 6, offsets));
            Assert.False(AcpResultUtils.InnerOffsetsTestPassed(true, 8, offsets));
            Assert.True(AcpResultUtils.InnerOffsetsTestPassed(false, 7, offsets));
        }

        [Fact]
        public void Carrier_rows_are_dashed_until_the_data_is_ready_and_absent_without_carrier_results()
        {
            // Results that are not ready still give one row per carrier, but with dashes in place
            // of -10 dBm and -70 dBm/Hz.
            var notReady = new Holder { IsDataReady = false, CarrierResults = new ICarrierResultsHolder[] { new Carrier { ResultPower = -10, PsdInDbmPerHz = -70 } } };
            var carriers = CarrierInfo(Meas(notReady)).CarrierResults;

            Assert.Equal(1, carriers.RowCount);
            Assert.Equal("---", carriers[0, "CarrierPower"]);
            Assert.Equal("---", carriers[0, "CarrierPSD"]);
            Assert.Equal(0, CarrierInfo(Meas(new Holder())).CarrierResults.RowCount);
        }

        [Fact]
        public void Densities_show_only_for_their_measurement_type_and_in_the_chosen_unit()
        {
            // No unit is set here, and the Normal type shows the per-Hz density, -120.50 dBm/Hz.
            // TotalPowerReference shows dashes for the same carrier, and total power row 1 shows
            // dashes under Normal.
            var holder = new Holder { CarrierResults = new ICarrierResultsHolder[] { new Carrier { PsdInDbmPerHz = -120.5, PsdInDbmPerMHz = -60.5 } } };
            var normal = CarrierInfo(Meas(holder));
            var totalPowerRef = CarrierInfo(Meas(holder, MeasurementType.TotalPowerReference));

            Assert.Equal("-120.50 dBm/Hz", normal.CarrierResults[0, "CarrierPSD"]);
            Assert.Equal("---", totalPowerRef.CarrierResults[0, "CarrierPSD"]);
            Assert.Equal("---", normal.TotalPowerResults[1, "TotalPower"]);
        }

        [Fact]
        public void Fft_carrier_psd_row_reads_per_mhz_for_watts_per_mhz_and_per_hz_otherwise()
        {
            // Under the FFT window type, total power row 1 takes its suffix from the PSD unit:
            // WattsPerMHz gives /MHz and DbmPerHz gives /Hz.
            var meas = Meas(new Holder(), MeasurementType.FftWindowType);
            var unit = meas.Data.SafeGet<IEnumParameter>("PSD Unit");

            unit.Value = PowerSpectralDensityUnit.WattsPerMHz;
            Assert.EndsWith("/MHz", AcpResultUtils.GetTotalPower(1, meas, MeasurementType.FftWindowType));
            unit.Value = PowerSpectralDensityUnit.DbmPerHz;
            Assert.EndsWith("/Hz", AcpResultUtils.GetTotalPower(1, meas, MeasurementType.FftWindowType));
        }
    }
}
