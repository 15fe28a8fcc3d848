/*
 * Checks the harmonics screen: a ten-row range table whose cells read per-tone measurement arrays
 * by row index. It also checks panel maps that differ from the spectrum defaults: the fundamental
 * in the center frequency slot, a dwell time mapping on the sweep panel, and gate settings and
 * span hidden.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Harmonics;
    using Xunit;

    public class HarmonicsTests
    {
        /// <summary>
        /// The result of GetInitialized is cast back to HarmonicsViewData so that RangeDataTable is
        /// reachable.
        /// </summary>
        private static HarmonicsViewData Build(SpectrumMeasurement meas) =>
            (HarmonicsViewData)new HarmonicsViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

        [Fact]
        public void Harmonics_range_table_shows_ten_numbered_rows_bound_to_the_tone_arrays()
        {
            var vd = Build(new SpectrumMeasurement("Harmonics"));

            var table = (LocalDataTable)vd.Values["RangeDataTable"];
            // The table in Values and the RangeDataTable property are the same instance.
            Assert.Same(vd.RangeDataTable, table);
            Assert.Equal(10, table.RowCount);
            // The Harmonic column counts from 1: row 0 shows "1" and row 9 shows "10".
            Assert.Equal("1", table[0, "Harmonic"]);
            Assert.Equal("10", table[9, "Harmonic"]);
            // Column names are compared in order, so adding or reordering a column changes this
            // list.
            Assert.Equal(
                new[] { "Harmonic", "RangeActive", "ToneFrequency", "ToneRBWAuto", "ToneRBW", "ToneDwellTimeAuto", "ToneDwellTime" },
                table.Columns.OfType<TableColumnBase>().Select(c => c.Name).ToArray());
            Assert.Equal("MeasureTone", (string)((TableOnOffViewParameterArrayColumn)table.Columns["RangeActive"]).LabelFunction());
            Assert.Equal("Frequency", (string)((TableNumericViewParameterArrayColumn)table.Columns["ToneFrequency"]).LabelFunction());
            Assert.Equal("ToneRBW", (string)table.Columns["ToneRBW"].ParameterKeyName);
            Assert.NotNull(vd.Values["RangeTableState"]);
            Assert.NotNull(vd.Values["m_autoFillRangeTable"]);
        }

        [Fact]
        public void Range_table_cells_read_the_measurement_array_element_of_their_row()
        {
            var meas = new SpectrumMeasurement("Harmonics");
            var tones = meas.Data.SafeGet<IDoubleParameterArray>("ToneFrequency");
            ((IParameterArray)tones).Size = 10;
            tones[3].Value = 4.5e9;
            var dwell = meas.Data.SafeGet<IDoubleParameterArray>("ToneDwellTime");
            ((IParameterArray)dwell).Size = 10;
            dwell[3].Value = 0.002;

            var table = Build(meas).RangeDataTable;

            Assert.Equal(4.5e9, (double)table[3, "ToneFrequency"]);
            Assert.Equal(0.002, (double)table[3, "ToneDwellTime"]);
            // Row 2 was never written, and its frequency reads 0.0.
            Assert.Equal(0.0, (double)table[2, "ToneFrequency"]);
        }

        [Fact]
        public void Meas_bar_shows_the_fundamental_in_the_center_frequency_slot()
        {
            var vd = Build(new SpectrumMeasurement("Harmonics"));

            var info = ((Keysight.XFramework.ViewData)vd.MeasBar).ValuesInfo;
            // Both the key map and the label function put Fundamental in the CenterFrequency slot.
            Assert.Equal("Fundamental", info.KeyMap["CenterFrequency"]);
            Assert.Equal("Fundamental", info.LabelFuncs["CenterFrequency"]());
        }

        [Fact]
        public void Meas_setup_settings_tab_offers_the_harmonic_count_and_range_table_switch()
        {
            var vd = Build(new SpectrumMeasurement("Harmonics"));

            // Meas setup exposes Settings and Global children, and Settings carries the harmonic
            // count and the range table switch.
            var settings = ((Xsa.Presentation.MeasSetupViewData)vd.MeasSetup).GetChild("Settings");
            Assert.IsType<HarmonicsMeasSetupSettingsViewData>(settings);
            Assert.Equal("Harmonics", settings["Harmonics"].Label);
            Assert.NotNull(settings["RangeTableState"]);
            Assert.NotNull(((Xsa.Presentation.MeasSetupViewData)vd.MeasSetup).GetChild("Global"));
        }

        [Fact]
        public void Trigger_panel_hides_the_gate_and_sweep_maps_dwell_time()
        {
            var vd = Build(new SpectrumMeasurement("Harmonics"));

            var trigger = ((Keysight.XFramework.ViewData)vd.Trigger).ValuesInfo;
            Assert.False(trigger.VisibleState["GateSource"]);
            Assert.False(trigger.VisibleState["GateSettings"]);
            Assert.Equal("DwellTime", ((Keysight.XFramework.ViewData)vd.Sweep).ValuesInfo.KeyMap["DwellTime"]);
            // Span is also hidden on the frequency panel.
            Assert.False(((Keysight.XFramework.ViewData)vd.Frequency).ValuesInfo.VisibleState["Span"]);
        }
    }
}
