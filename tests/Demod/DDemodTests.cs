/*
 * Exercises the digital demod screen, DDemodMeasViewData, built over a DemodMeasurement whose data
 * dictionary the tests seed. It also covers the static DDemodDisplayUtils formatting helpers, the
 * marker frequency converter and two setup pages. Setup tests seed one parameter, build the
 * screen, and read the visibility, labels or choices of keys in MeasSetup. When a seeded value
 * changes after the build, Attach is called on the affected actions' Modifiers before their state
 * is read. ValuesInfo.ExcludeKeys removes settings, and excluding one key can also remove others
 * or change choice lists. The display helper tests pin exact strings, so they fix the number
 * formats, prefixes and placeholders.
 */
namespace Xsa.Presentation.Tests.Demod
{
    using System.Linq;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.DDemod;
    using Xunit;

    /// <summary>Digital demod: the screen's view data and the rules of its setup, limits, decode and display helpers.</summary>
    public class DDemodTests
    {
        /// <summary>
        /// The screen is not initialized here, and its groups are read straight from the new view
        /// data. A null info becomes an empty ValuesInfo, so callers pass one only when they need
        /// to exclude keys.
        /// </summary>
        private static ViewData Screen(DemodMeasurement meas, ValuesInfo info = null) =>
            new DDemodMeasViewData(meas, info ?? new ValuesInfo(), new ServiceContext());

        /// <summary>
        /// With a key, this seeds one EnumParameter holding the given value under that key. Without
        /// a key, the measurement keeps its default data.
        /// </summary>
        private static DemodMeasurement Measurement(string key = null, object value = null)
        {
            var meas = new DemodMeasurement();
            if (key != null)
            {
                ((DataDictionary)meas.DataDictionary)[key] = new EnumParameter { Value = value };
            }

            return meas;
        }

        [Fact]
        public void Digital_demod_screen_offers_symbol_rate_filters_radio_standard_and_equalizer()
        {
            var vd = Screen(Measurement());

            var setup = vd.MeasSetup;
            Assert.Equal("SymbolRate", setup["SymbolRate"].Label);
            // There are eight measurement filter choices and thirteen reference filter choices.
            // The radio standard choices are exactly Zigbee and then ZWave, since Equal compares
            // the arrays in order.
            Assert.Equal(8, AnalogDemodTests.Choices(setup, "MeasFilterType").Length);
            Assert.Equal(13, AnalogDemodTests.Choices(setup, "RefFilterType").Length);
            Assert.Equal(new object[] { DigitalDemodRadioStandard.Zigbee, DigitalDemodRadioStandard.ZWave }, AnalogDemodTests.Choices(setup, "RadioStandard"));
            Assert.True(setup["ActualAcqTime"].IsReadOnly);
            // The settings are spread across groups: the equalizer state sits in the meas bar, the
            // eye trace interval under Sweep, and the state shape under Display with three
            // choices.
            Assert.Equal("EqualizerTitle", ((ViewData)vd.MeasBar)["EqualizerState"].Label);
            Assert.Equal("SymbolInterval", ((ViewData)vd.Sweep)["EyeTraceInterval"].Label);
            Assert.Equal(3, AnalogDemodTests.Choices((ViewData)vd.Display, "DemodStateShape").Length);
        }

        [Fact]
        public void Preset_buttons_follow_the_radio_standard()
        {
            // Under Zigbee, presets 1 and 3 are visible and preset 4 is not.
            var meas = Measurement(Agilent.SA.Names.RadioStandard, DigitalDemodRadioStandard.Zigbee);
            var setup = Screen(meas).MeasSetup;

            Assert.True(setup["DoPresetToStd1"].IsVisible);
            Assert.True(setup["DoPresetToStd3"].IsVisible);
            Assert.False(setup["DoPresetToStd4"].IsVisible);

            ((IDataObject)((DataDictionary)meas.DataDictionary)[Agilent.SA.Names.RadioStandard]).Value = DigitalDemodRadioStandard.ZWave;
            foreach (var key in new[] { "DoPresetToStd1", "DoPresetToStd6" })
            {
                var action = (ActionValue)setup[key];
                action.Modifier.Attach(action);
            }

            // Under ZWave, preset 1 is hidden and preset 6 is shown, so which preset buttons are
            // visible depends on the standard.
            Assert.False(setup["DoPresetToStd1"].IsVisible);
            Assert.True(setup["DoPresetToStd6"].IsVisible);
        }

        [Fact]
        public void Preset_button_writes_its_preset_to_the_measurement()
        {
            var meas = Measurement(Agilent.SA.Names.RadioStandard, DigitalDemodRadioStandard.ZWave);
            var setup = Screen(meas).MeasSetup;

            ((ActionValue)setup["DoPresetToStd4"]).Invoke();

            // Under ZWave, invoking button 4 writes ZWavePreset1, so a button's number is not the
            // preset's number within its standard.
            Assert.Equal(DigitalDemodMeasConfig.ZWavePreset1, ((IDataObject)((DataDictionary)meas.DataDictionary)[Agilent.SA.Names.DigitalDemodPresetTo]).Value);
        }

        [Fact]
        public void Excluding_the_radio_standard_drops_the_preset_buttons()
        {
            var info = new ValuesInfo();
            info.ExcludeKeys.Add(Agilent.SA.Names.RadioStandard);

            // Excluding only the radio standard also makes every preset button key return null.
            var setup = Screen(Measurement(), info).MeasSetup;

            Assert.Null(setup["RadioStandard"]);
            Assert.Null(setup["DoPresetToStd1"]);
        }

        [Fact]
        public void Decode_total_shown_follows_the_count_type()
        {
            // The ErrorsPerPacket count type shows the packet total and hides the bit total.
            var setup = Screen(Measurement("DecodeCountType", DecodeCountType.ErrorsPerPacket)).MeasSetup;

            Assert.True(setup["DecodeTotalPacketCount"].IsVisible);
            Assert.False(setup["DecodeTotalBitCount"].IsVisible);
        }

        [Fact]
        public void Frequency_error_limit_shows_the_field_of_the_chosen_unit()
        {
            // The unit is seeded as the int of HertzPpm.Ppm, not as the enum. With ppm chosen, the
            // ppm limit field is shown and the Hz field is hidden.
            var setup = Screen(Measurement(Agilent.SA.Names.FreqErrorTestUnit, (int)HertzPpm.Ppm)).MeasSetup;

            Assert.True(setup["RmsFreqErrorAvgLimitInPpm"].IsVisible);
            Assert.False(setup["RmsFreqErrorAvgLimitInHz"].IsVisible);
        }

        [Fact]
        public void Modulation_format_is_a_setting_of_its_own_only_without_the_format_dialog()
        {
            // By default ModulationFormat is not a setting of its own, and it appears only once
            // the format dialog key is excluded.
            Assert.Null(Screen(Measurement()).MeasSetup[Agilent.SA.Names.ModulationFormat]);

            var info = new ValuesInfo();
            info.ExcludeKeys.Add(Agilent.SA.Names.ModulationFormatDialog);
            Assert.NotNull(Screen(Measurement(), info).MeasSetup[Agilent.SA.Names.ModulationFormat]);
        }

        [Fact]
        public void Without_a_standard_the_format_list_is_the_three_zigbee_formats()
        {
            var info = new ValuesInfo();
            // Excluding the NoneStandard key leaves the modulation format with three choices,
            // compared by their strings in the order OffsetQPSK, Bpsk, FSK2.
            info.ExcludeKeys.Add("NoneStandard");

            var setup = Screen(Measurement(), info).MeasSetup;

            Assert.Equal(new[] { "OffsetQPSK", "Bpsk", "FSK2" }, AnalogDemodTests.Choices(setup, Agilent.SA.Names.ModulationFormat).Select(c => c.ToString()));
        }

        [Fact]
        public void Display_string_keeps_the_asked_significant_digits_with_a_prefix()
        {
            // 12340 with 4 significant digits gives "12.34 k". 2.5e-6 with 3 digits gives "2.50
            // µ", keeping the trailing zero. NaN gives "0 " with no prefix.
            Assert.Equal("12.34 k", DDemodDisplayUtils.DisplayString(12340, 4));
            Assert.Equal("2.50 µ", DDemodDisplayUtils.DisplayString(2.5e-6, 3));
            Assert.Equal("0 ", DDemodDisplayUtils.DisplayString(double.NaN, 3));
        }

        [Fact]
        public void Time_and_value_scaling_pick_the_unit_of_the_magnitude()
        {
            // Times get three decimals and a prefixed second: 0.0025 gives "2.500 ms" and 1500
            // gives "1.500 ks". 1e-12 gives "0.000 s" rather than a smaller prefix. AdjustValue
            // gives two decimals, so 0.025 becomes "25.00 m".
            Assert.Equal("2.500 ms", DDemodDisplayUtils.AdjustTimeUnit(0.0025));
            Assert.Equal("1.500 ks", DDemodDisplayUtils.AdjustTimeUnit(1500));
            Assert.Equal("0.000 s", DDemodDisplayUtils.AdjustTimeUnit(1e-12));
            Assert.Equal("25.00 m", DDemodDisplayUtils.AdjustValue(0.025));

            double value = 0;
            string unit = null;
            // FormatTime returns through its ref arguments: 3e-9 gives the unit ns and the value
            // 3.0, compared to nine decimal places.
            DDemodDisplayUtils.FormatTime(3e-9, ref value, ref unit);
            Assert.Equal("ns", unit);
            Assert.Equal(3.0, value, 9);
        }

        [Fact]
        public void Bits_and_hex_digits_are_written_as_the_bits_view_shows_them()
        {
            // Bit −1 shows as "X" and 2 as a blank. The flag to GetHexDigit picks the case, so 11
            // gives "B" and 15 gives "f". 16 does not fit in one hex digit and gives "0".
            Assert.Equal("X", DDemodDisplayUtils.BitToDigitString(-1));
            Assert.Equal(" ", DDemodDisplayUtils.BitToDigitString(2));
            Assert.Equal("B", DDemodDisplayUtils.GetHexDigit(11, true));
            Assert.Equal("f", DDemodDisplayUtils.GetHexDigit(15, false));
            Assert.Equal("0", DDemodDisplayUtils.GetHexDigit(16, true));
        }

        [Fact]
        public void Trace_x_unit_follows_the_axis_index()
        {
            // Axis index 1 gives Hz, index 3 gives seconds, and index 0 gives an empty unit.
            Assert.Equal("Hz", DDemodDisplayUtils.GetTraceXUnit(1));
            Assert.Equal("s", DDemodDisplayUtils.GetTraceXUnit(3));
            Assert.Equal(string.Empty, DDemodDisplayUtils.GetTraceXUnit(0));
        }

        [Fact]
        public void Marker_x_frequency_without_a_number_shows_the_placeholder()
        {
            // A NaN, and even a string naming a frequency, both produce the "--- Hz" placeholder.
            var converter = new DDemodMarkerXFreqValueConverter();

            Assert.Equal("--- Hz", converter.ConvertToString(double.NaN));
            Assert.Equal("--- Hz", converter.ConvertToString("1 GHz"));
        }

        /// <summary>A constellation state page of its own that runs the base setup.</summary>
        private sealed class StatePage : EditConstlnStateModelBase
        {
            /// <summary>
            /// Initialize is called in the constructor, so the base setup has run before a test
            /// reads Result or the state table. The parent is null, and the locator names the page.
            /// </summary>
            public StatePage(Agilent.SA.Vsa.IViewDataEx viewData)
                : base(viewData, null, new Locator(null, "EditConstlnState"), new ServiceContext()) => Initialize();
        }

        [Fact]
        public void Constellation_state_page_sets_up_its_result_slot_and_state_table()
        {
            var page = new StatePage(new MeasurementViewData(Measurement(), new ValuesInfo(), new ServiceContext()));

            Assert.NotNull(page.Result);
            Assert.NotNull(page.ConstlnStateTable.Value);
            // The state table is created with two columns.
            Assert.Equal(2, page.ConstlnStateTable.Value.Columns.Count);
        }

        [Fact]
        public void Sync_pattern_page_follows_the_modulation_format_and_ok_applies_its_pattern()
        {
            var meas = Measurement();
            var data = (DataDictionary)meas.DataDictionary;
            // The test seeds BPSK and the sync pattern 0101, builds the page over that data, and
            // then switches the format to QPSK.
            data["ModulationFormat"] = new EnumParameter(typeof(ModulationFormat)) { Value = ModulationFormat.BPSK };
            data["SyncPattern"] = new StringParameter { Value = "0101" };
            var page = new SyncPatternSetupViewModel(new MeasurementViewData(meas, new ValuesInfo(), new ServiceContext()), null,
                new Locator(null, "SyncPatternSetup"), new ServiceContext());

            ((IDataObject)data["ModulationFormat"]).Value = ModulationFormat.QPSK;
            // After the switch, the page's BitsPerSymbol equals GetBitsPerSymbol for the same
            // data, as a string.
            Assert.Equal(DDemodMeasUtils.GetBitsPerSymbol(data).ToString(), page.Values["BitsPerSymbol"].Value);

            ((ActionValue)page.Values["OK"]).Invoke();
            // After OK, the bits format is binary and the measurement's SyncPattern equals the
            // page's Pattern.
            Assert.Equal(BitsFormatType.Binary, (BitsFormatType)page.Values["BitsFormat"].Value);
            Assert.Equal(((LocalStringValue)page.Values["Pattern"]).Value, ((StringParameter)data["SyncPattern"]).Value);
        }
    }
}
