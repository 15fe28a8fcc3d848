/*
 * Checks the spurious emission screen. It builds CommonSpurViewData from a SpectrumMeasurement
 * named "SPUR" and reads the setup panel, the range readout and the entries that appear only when
 * the measurement's data dictionary holds a given parameter. It also checks the results table view
 * model. The Table helper registers a Records object on the measurement through With, so the
 * measurement's GetInterface answers IResultRecords and IDisplaySyncRoot with it. Each test makes
 * its own measurement and context, so no state passes between tests.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using System.Linq;
    using Agilent.SA.Measurements.SpuriousEmission;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SpuriousEmission;
    using Xunit;
    using static SpectrumViews;

    public class SpurTests
    {
        /// <summary>
        /// Builds the spur view data and initializes it, with empty panel settings and a new
        /// ServiceContext on each call; every test reaches the panels through this helper.
        /// </summary>
        private static Keysight.XFramework.ViewData Build(SpectrumMeasurement meas) =>
            new CommonSpurViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

        /// <summary>The engine's spur records and the display lock a results table reads them under.</summary>
        private sealed class Records : IResultRecords, Agilent.SA.InstInterfaces.IDisplaySyncRoot
        {
            /// <summary>
            /// The list is a synchronized ArrayList wrapper. The results test adds two records,
            /// lets the table read them at UpdateResultSource, then clears this list to show the
            /// rows no longer follow it.
            /// </summary>
            public System.Collections.IList ResultRecords { get; } = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList());
            /// <summary>
            /// There is one lock object per Records instance. The results test checks that the
            /// table exposes this same instance as its SourceSyncRoot.
            /// </summary>
            public object DisplaySyncRoot { get; } = new object();
            public System.DateTime TimeStamp { get; private set; }
            public void UpdateTimeStamp() => TimeStamp = System.DateTime.Now;
        }

        /// <summary>
        /// Registers the records under both interfaces before the table view model is constructed,
        /// so GetInterface on the measurement returns them instead of the base result.
        /// </summary>
        private static SpurResultMetricsTableViewModel Table(SpectrumMeasurement meas, Records records)
        {
            meas.With<IResultRecords>(records).With<Agilent.SA.InstInterfaces.IDisplaySyncRoot>(records);
            return new SpurResultMetricsTableViewModel(Build(meas), null, SpectrumMeasurement.Locator("Metrics"), SpectrumMeasurement.Context);
        }

        /// <summary>
        /// Casts the built meas setup panel, which throws InvalidCastException if the spur view
        /// data builds another panel type.
        /// </summary>
        private static SpurMeasSetupViewData Setup(SpectrumMeasurement meas) => (SpurMeasSetupViewData)Build(meas).MeasSetup;

        [Fact]
        public void Spurious_screen_builds_its_setup_with_type_and_report_mode_choices()
        {
            var vd = Build(new SpectrumMeasurement("SPUR"));

            // Info reads the ValuesInfo each sub-panel was built with. Here the CenterFrequency
            // key is mapped to the "Center Frequency UI" parameter.
            Assert.Equal("Center Frequency UI", Info(vd.Frequency).KeyMap["CenterFrequency"]);
            Assert.Equal(SpuriousEmissionNameStrings.SweepTypeAuto, Info(vd.Sweep).KeyMap["SweepTypeWithoutAuto"]);
            var setup = Assert.IsType<SpurMeasSetupViewData>(vd.MeasSetup);
            Assert.Equal(UnitTerminations.DbmOnlyUnits, (object)setup.ValuesInfo.Units["AbsolutePowerUnits"]);

            var measType = (EnumParamValue)setup.Values[SpuriousEmissionNameStrings.MeasType];
            // Assert.Equal on arrays compares in order, so the choices must be exactly Specified
            // followed by Measured.
            Assert.Equal(new object[] { MeasTypeSelection.Specified, MeasTypeSelection.Measured }, measType.Values.Select(m => m.EnumValue).ToArray());
            var report = (EnumParamValue)setup.Values[SpuriousEmissionNameStrings.ReportModeSelection];
            // Only the number of report modes, three, is checked, not which modes they are.
            Assert.Equal(3, report.Values.Count);
            Assert.Equal("SpurReportModeTitle", report.Label);
            Assert.Equal("Spur", setup[SpuriousEmissionNameStrings.Spur].Label);
        }

        [Fact]
        public void Range_result_reads_the_executing_range_for_a_multi_value_complete_measurement()
        {
            var meas = new SpectrumMeasurement("SPUR");
            // The display range (3) and the executing range (7) are set to different values so the
            // asserts can tell which one the readout shows.
            meas.Data.SafeGet<INumericParameter>(SpuriousEmissionNameStrings.DisplayRangeNumber).FormattedValue = "3";
            meas.Data.SafeGet<INumericParameter>(SpuriousEmissionNameStrings.ExecutingRangeNumber).FormattedValue = "7";
            var measType = meas.Data.SafeGet<IEnumParameter>(SpuriousEmissionNameStrings.MeasType);
            measType.Value = MeasTypeSelection.Measured;
            // The readout is fetched once and read again after MeasType changes, with no rebuild,
            // so its Value follows the current MeasType on each read.
            var range = (ResultValueEx)Setup(meas).Values[SpuriousEmissionNameStrings.DisplayResultRangeNumber];

            // With MeasType Measured the readout shows the display range, 3. After switching to
            // MultiValueComplete it shows the executing range, 7.
            Assert.Equal("3", (string)range.Value);
            measType.Value = MeasTypeSelection.MultiValueComplete;
            Assert.Equal("7", (string)range.Value);
        }

        [Fact]
        public void Carrier_config_action_appears_only_where_the_measurement_has_it()
        {
            var withMeas = new SpectrumMeasurement("SPUR");
            // Only this measurement holds the carrier config parameter. The one on the next lines
            // is built fresh without it.
            withMeas.Data["ApplyCarrConfToRangeTableForSpur"] = new BooleanParameter();

            Assert.False(Setup(new SpectrumMeasurement("SPUR")).Values.ContainsKey("ApplyCarrConfToRangeTableForSpur"));
            Assert.True(Setup(withMeas).Values.ContainsKey("ApplyCarrConfToRangeTableForSpur"));
        }

        [Fact]
        public void Frequency_arrays_are_read_with_the_offset_key_only_when_the_measurement_has_a_frequency_offset()
        {
            var plain = new SpectrumMeasurement("SPUR");
            var offset = new SpectrumMeasurement("SPUR");
            offset.Data["Frequency Offset"] = new FrequencyParameter();

            // GetAppropirateKeyName returns its second argument when the data lacks "Frequency
            // Offset" and its first argument when the data has it.
            Assert.Equal("Without", Xsa.Presentation.SpuriousEmission.SpurEmissionUtil.GetAppropirateKeyName(plain.Data, "With", "Without"));
            Assert.Equal("With", Xsa.Presentation.SpuriousEmission.SpurEmissionUtil.GetAppropirateKeyName(offset.Data, "With", "Without"));
        }

        [Fact]
        public void Noise_corrections_show_in_setup_only_with_adaptive_correction()
        {
            var withMeas = new SpectrumMeasurement("SPUR");
            // The parameter is added with no value set, so what the test shows is that its
            // presence alone makes NoiseCorrectionsGui visible.
            withMeas.Data["NoiseCorrectionsAdaptive"] = new BooleanParameter();

            Assert.False(Setup(new SpectrumMeasurement("SPUR")).ValuesInfo.VisibleState["NoiseCorrectionsGui"]);
            Assert.True(Setup(withMeas).ValuesInfo.VisibleState["NoiseCorrectionsGui"]);
        }
    
        [Fact]
        public void Results_table_lists_the_records_taken_at_update_numbered_from_one_and_flags_failures()
        {
            var records = new Records();
            // Two records, range 2 passing and range 5 failing, give one row of each outcome.
            records.ResultRecords.Add(new ResultRecord { RangeNumber = 2, TestResult = true });
            records.ResultRecords.Add(new ResultRecord { RangeNumber = 5, TestResult = false });
            var table = Table(new SpectrumMeasurement("SPUR"), records).ResultMetrics;

            // UpdateResultSource takes in the records. The source is cleared afterwards, yet
            // RowCount stays 2, so the table keeps what it read at update.
            table.UpdateResultSource();
            records.ResultRecords.Clear();

            Assert.Equal(2, table.RowCount);
            // The Spur column numbers rows from one, so row 0 shows 1. Range shows the record's
            // own RangeNumber, which is 5 for the second row.
            Assert.Equal(1, table[0, "Spur"]);
            Assert.Equal(2, table[1, "Spur"]);
            Assert.Equal(5, table[1, "Range"]);
            // A passing record shows an empty PassFail cell and a failing one shows "F".
            Assert.Equal(string.Empty, table[0, "PassFail"]);
            Assert.Equal("F", table[1, "PassFail"]);
            Assert.Same(records.DisplaySyncRoot, table.SourceSyncRoot);
        }

        [Fact]
        public void Selected_row_is_the_one_based_spur_setting()
        {
            var meas = new SpectrumMeasurement("SPUR");
            var spur = meas.Data.SafeGet<IIntParameter>(SpuriousEmissionNameStrings.Spur);
            // Spur 3, which is one-based, selects row index 2. Writing index 4 sets Spur to 5, so
            // the view model adds or subtracts one in each direction.
            spur.Value = 3;
            var selected = Table(meas, new Records()).SelectedIndex;

            Assert.Equal(2, (int)selected.Value);
            selected.Value = 4;
            Assert.Equal(5, spur.Value);
        }
    }
}
