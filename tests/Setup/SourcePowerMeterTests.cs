/*
 * Checks the external source panel and the power meter / sensor setup. Sources() fills a
 * measurement with two devices, an empty first entry and one instrument, as parallel per-device
 * string arrays. SourceInfo() maps the panel's ExtDevice keys onto those arrays, so SourceOrder
 * picks the row that the table selection and the text summaries describe. Other tests cover values
 * that appear or stay out with the source state, writes back to the selected index, and the
 * waveform page's delete buttons. The power meter tests build their own measurement and check the
 * meter tab's table and labels and the sensor tab's values.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Common.HkPanel.IO.Source;
    using Xunit;
    using static SetupData;

    /// <summary>The external source panel and the power meter / sensor setup: device tables and the selected device.</summary>
    public class SourcePowerMeterTests
    {
        /// <summary>
        /// Builds a string array sized to the arguments, with element i holding values[i]; the
        /// device-list columns are built this way so they stay the same length.
        /// </summary>
        private static StringParameterArray Strings(params string[] values)
        {
            var array = new StringParameterArray { Size = values.Length };
            for (var i = 0; i < values.Length; i++) array[i].Value = values[i];
            return array;
        }

        /// <summary>Two sources known to the engine: the "none" entry and one instrument.</summary>
        private static EngineMeasurement Sources(int selected = 1) => Meas(
            ("SourceCount", new IntParameter { Value = 2 }),
            ("SourceOrder", new IntParameter { Value = selected }),
            ("SourceListManufacturer", Strings("", "Maker")),
            ("SourceListModel", Strings("", "M1")),
            ("SourceListSerialNumber", Strings("", "SN7")),
            ("SourceListAddress", Strings("", "TCPIP0::src")),
            ("SourceState", Enum(SourceMode.Off)),
            ("SourceMinFrequency", new FrequencyParameter { Value = 1e6 }),
            ("SourceMaxFrequency", new FrequencyParameter { Value = 6e9 }));

        /// <summary>The key map the swept SA hands the source panel.</summary>
        private static ValuesInfo SourceInfo() => Info(
            ("ExtDeviceManufacturerList", "SourceListManufacturer"),
            ("ExtDeviceSerialNumberList", "SourceListSerialNumber"),
            ("ExtDeviceModelList", "SourceListModel"),
            ("ExtDeviceVisaAddressList", "SourceListAddress"),
            ("ExtDeviceCount", "SourceCount"),
            ("ExtDeviceIndex", "SourceOrder"));

        /// <summary>
        /// Every source test builds its panel here with SourceInfo's key map and a fresh service
        /// context.
        /// </summary>
        private static SourceViewData Source(EngineMeasurement meas) => new SourceViewData(meas, SourceInfo(), new ServiceContext());

        [Fact]
        public void Source_panel_lists_the_sources_and_shows_the_selected_one()
        {
            var source = Source(Sources());

            // The table counts the empty first entry too, giving 2 rows; the instrument is row 1.
            var table = (LocalDataTable)source.Values["sourceTable"];
            Assert.Equal(2, table.RowCount);
            Assert.Equal("Maker", table.Columns["Manufacturer"].GetCell(1));
            Assert.Equal("TCPIP0::src", table.Columns["address"].GetCell(1));
            // Column keys differ in case (Manufacturer, address, Model); the Model column's header
            // uses ExtLOModelHeader.
            Assert.Equal(Text(SoftpanelResources.Methods.ExtLOModelHeader), table.Columns["Model"].LabelFunction());
            // Model and serial number come from the row SourceOrder selects, 1 by default in
            // Sources().
            Assert.Equal("M1", ValueOf(source, "ModelNumber"));
            Assert.Equal("SN7", ValueOf(source, "SerialNumber"));
            Assert.Equal(Text(SoftpanelResources.Methods.SourcePreset), Get(source, "SourcePreset").Label);
            // Three trigger choices in this order.
            Assert.Equal(new object[] { ExternalSourceTrigger.Free, ExternalSourceTrigger.Point, ExternalSourceTrigger.Sweep },
                Choices(source, "SourceTriggerType"));
        }

        [Fact]
        public void Selected_source_reads_none_for_the_first_entry()
        {
            // The summary is a heading line and then model and serial on their own lines. Index 0
            // reads None and leaves the serial line empty, so that string ends in two newlines.
            var nl = System.Environment.NewLine;

            Assert.Equal(SoftpanelResources.SelectedSource + ":" + nl + "None" + nl + nl, ValueOf(Source(Sources(selected: 0)), "SelectedSource"));
            Assert.Equal(SoftpanelResources.SelectedSource + ":" + nl + "M1" + nl + "SN7" + nl, ValueOf(Source(Sources()), "SelectedSource"));
        }

        [Fact]
        public void Selected_source_description_names_maker_model_serial_and_address()
        {
            // Manufacturer, model and serial are joined by spaces, with "at" before the address;
            // Contains is used because other text comes before them.
            var description = (string)ValueOf(Source(Sources()), "SelectedSourceDescription");

            Assert.Contains(" Maker M1 SN7 at TCPIP0::src", description);
        }

        [Fact]
        public void Source_ranges_show_only_while_the_source_is_on()
        {
            var meas = Sources();
            var source = Source(meas);

            // While SourceState is Off the range reads the heading and three dashes. After it
            // turns On, the same panel, not rebuilt, gives the min and max joined by " - ".
            Assert.Equal(SoftpanelResources.FrequencyRange + ": --- ", ValueOf(source, "FrequencyRange"));
            ((EnumParameter)meas.DataDictionary["SourceState"]).Value = SourceMode.On;
            var on = (string)ValueOf(source, "FrequencyRange");
            Assert.StartsWith(SoftpanelResources.FrequencyRange + ":  ", on);
            Assert.Contains(" - ", on);
        }

        [Fact]
        public void Tracking_peak_stays_out_while_the_tracking_generator_is_unlicensed()
        {
            var meas = Sources();
            // Both entries are present in the dictionary, and with nothing else set up the panel
            // still leaves both out.
            Data(meas)["TrackingPeak"] = new ImmediateAction();
            Data(meas)["TrackDelay"] = new TimeParameter();

            var source = Source(meas);

            Assert.False(source.Values.ContainsKey("TrackingPeak"));
            Assert.False(source.Values.ContainsKey("TrackDelay"));
        }

        [Fact]
        public void Highlighting_a_source_row_selects_that_device_index()
        {
            var meas = Sources(selected: 0);
            var source = Source(meas);

            // Writing the SelectedIndex value goes through to SourceOrder, moving it from 0 to 1.
            Get(source, "SelectedIndex").Value = 1;

            Assert.Equal(1, ((IntParameter)meas.DataDictionary["SourceOrder"]).Value);
        }

        [Fact]
        public void Arb_waveform_page_offers_delete_only_when_selecting()
        {
            // Only the title differs between the pages. The select-waveform title brings Delete,
            // while the insert title brings neither Delete nor DeleteAll.
            SelectInsertWaveformViewModel Page(string title) => new SelectInsertWaveformViewModel(title, null, null, new Locator(null, "Waveform"), new ServiceContext());

            Assert.True(Page(SoftpanelResources.SourceArbSelectWaveform).Values.ContainsKey(InternalSourceDialogKeys.Delete));
            var insert = Page(SoftpanelResources.SourceArbInsertWaveform);
            Assert.False(insert.Values.ContainsKey(InternalSourceDialogKeys.Delete));
            Assert.False(insert.Values.ContainsKey(InternalSourceDialogKeys.DeleteAll));
        }

        [Fact]
        public void Power_meter_setup_builds_meter_and_sensor_tabs_with_power_meter_wording()
        {
            var meas = Meas(
                ("PowerMeterCount", new IntParameter { Value = 1 }),
                ("PowerMeterModelList", Strings("U2001A")));

            // An empty ValuesInfo is enough: the setup finds PowerMeterCount and
            // PowerMeterModelList by those names.
            var setup = new PowerMeterSensorMeasSetupViewData(meas, new ValuesInfo(), new ServiceContext());

            // GetChild returns the tab registered under the key; the meter tab must be a
            // PowerMeterCtlViewData.
            var meter = (Keysight.XFramework.ViewData)setup.GetChild(PowerMeterSensorMeasSetupViewData.PowerMeterTab);
            Assert.IsType<PowerMeterCtlViewData>(meter);
            Assert.Equal(Text(SoftpanelResources.Methods.SelectHighlightedPwrMtr2Lines), Get(meter, "SelectSource").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.DeleteHighlightedPwrMtr2Lines), Get(meter, "DeleteHighlightedSource").Label);
            var table = (LocalDataTable)meter.Values["sourceTable"];
            // One meter gives one row, at index 0. Unlike the source table, there is no empty
            // first row.
            Assert.Equal(1, table.RowCount);
            Assert.Equal("U2001A", table.Columns["Model"].GetCell(0));
            Assert.IsType<PowerSensorViewData>(setup.GetChild(PowerMeterSensorMeasSetupViewData.PowerSensorTab));
        }

        [Fact]
        public void Power_sensor_tab_shows_model_serial_reference_factor_and_clear()
        {
            // Even from a bare measurement and an empty key map, the sensor tab has all four
            // values with their labels.
            var sensor = new PowerSensorViewData(Meas(), new ValuesInfo(), new ServiceContext());

            Assert.Equal(Text(SoftpanelResources.Methods.ModelNumber), Get(sensor, "PowerSensorModelNumber").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.SerialNumberLabel), Get(sensor, "PowerSensorSerialNumber").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.ReferenceCalFactor), Get(sensor, "PowerSensorRefCf").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.ClearPowerSensor), Get(sensor, "PowerSensorClear").Label);
        }
    }
}
