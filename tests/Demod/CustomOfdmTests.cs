/*
 * Builds the custom OFDM screen over a fresh DemodMeasurement and checks what it exposes and how
 * its setup values react. Most tests use Setup, which constructs CustomOfdmMeasViewData,
 * initializes it and returns its meas setup. From there they reach the demod, settings and carrier
 * groups by key. Writes to view values are then read back from the measurement's active-carrier
 * data or from other view values in the same group. No test shares state with another, because
 * each one makes its own measurement, ValuesInfo and ServiceContext.
 */
namespace Xsa.Presentation.Tests.Demod
{
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.CustomOfdm;
    using Xunit;

    /// <summary>Custom OFDM demod: the screen's view data, its carrier table and its resource mapping rules.</summary>
    public class CustomOfdmTests
    {
        /// <summary>
        /// GetInitialized runs before MeasSetup is read, the same order the first test spells out
        /// by hand. The result is cast to MeasSetupViewData so that its DemodViewData,
        /// SettingsViewData and CcViewData groups can be reached.
        /// </summary>
        private static MeasSetupViewData Setup(DemodMeasurement meas) =>
            (MeasSetupViewData)((ViewData)new CustomOfdmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized()).MeasSetup;

        [Fact]
        public void Custom_ofdm_screen_offers_the_carrier_table_and_the_active_carriers_format()
        {
            ViewData vd = new CustomOfdmMeasViewData(new DemodMeasurement(), new ValuesInfo(), new ServiceContext()).GetInitialized();
            var setup = (MeasSetupViewData)vd.MeasSetup;

            // The carrier table has eight rows and five columns, and the row header at index 7
            // ends in 7.
            var table = (LocalDataTable)setup.CcViewData["ConfigCcTable"];
            Assert.Equal(8, table.RowCount);
            Assert.Equal(5, table.Columns.Count);
            Assert.EndsWith("7", (string)table[7, "RowHeader"].ToString());
            // The demod and settings groups hang off the meas setup, while the information
            // bandwidth hangs off the top-level BandWidth group.
            Assert.Equal("FftLength", setup.DemodViewData["DemodFlexOfdmFFTLen"].Label);
            Assert.Equal("IfGain", setup.SettingsViewData["IFGainAuto"].Label);
            Assert.Equal("InfoBw", ((ViewData)vd.BandWidth)["InformationBw"].Label);
        }

        [Fact]
        public void Custom_ofdm_screen_holds_the_input_output_settings_of_its_io_panel()
        {
            ViewData vd = new CustomOfdmMeasViewData(new DemodMeasurement(), new ValuesInfo(), new ServiceContext()).GetInitialized();

            // IsType demands exactly InputOutputViewData and returns it already cast, so InputRf
            // can be read without another cast.
            var io = Assert.IsType<InputOutputViewData>(vd.InputOutput);
            Assert.NotNull(io.InputRf);
        }

        [Fact]
        public void Format_settings_are_read_from_the_active_carrier()
        {
            var meas = new DemodMeasurement();
            // The FFT length is written through the view and read back from meas.Carrier, which is
            // the active carrier's dictionary rather than the measurement's top-level data.
            var fftLength = (ParamValue)Setup(meas).DemodViewData["DemodFlexOfdmFFTLen"];

            fftLength.Value = 2048.0;

            // Writing 2048.0 to the view value shows up as 2048.0 on the carrier parameter with
            // the same key.
            Assert.Equal(2048.0, (double)((Keysight.SA.Data.IDataObject)meas.Carrier["DemodFlexOfdmFFTLen"]).Value);
        }

        [Fact]
        public void Define_users_and_back_switch_between_the_user_and_resource_tables()
        {
            // EditUserVisible starts false, so the resource table is the one shown at first.
            var demod = Setup(new DemodMeasurement()).DemodViewData;
            Assert.False((bool)demod["EditUserVisible"].Value);

            ((ActionValue)demod["DefineUsers"]).Invoke();
            Assert.True((bool)demod["EditUserVisible"].Value);

            ((ActionValue)demod["BackToResource"]).Invoke();
            Assert.False((bool)demod["EditUserVisible"].Value);
        }

        [Fact]
        public void Shrinking_the_resource_count_keeps_the_selection_inside_the_table()
        {
            var demod = Setup(new DemodMeasurement()).DemodViewData;
            // The resource count is a numeric parameter written as a double, while
            // ResourceSelectedIndex is an int.
            var count = (ParamValue)demod["DemodFlexOfdmResourceAllocCount"];
            count.Value = 6.0;
            // With six resources the valid indices are 0 to 5, so index 4 is inside the table.
            demod["ResourceSelectedIndex"].Value = 4;

            // Shrinking from 6 to 3 resources moves index 4 to the last row, 3 − 1 = 2.
            count.Value = 3.0;
            Assert.Equal(2, (int)demod["ResourceSelectedIndex"].Value);

            // With zero resources no row is left, so the selection becomes −1.
            count.Value = 0.0;
            Assert.Equal(-1, (int)demod["ResourceSelectedIndex"].Value);
        }

        [Fact]
        public void Adding_a_resource_stops_past_fifty_and_deleting_needs_one()
        {
            var demod = Setup(new DemodMeasurement()).DemodViewData;
            var count = (ParamValue)demod["DemodFlexOfdmResourceAllocCount"];
            var add = (ActionValue)demod["AddResource"];
            var delete = (ActionValue)demod["DeleteResource"];

            count.Value = 0.0;
            // Attach is called again on each action's Modifier after the count changes, and only
            // then is IsReadOnly read.
            add.Modifier.Attach(add);
            delete.Modifier.Attach(delete);
            Assert.False(add.IsReadOnly);
            Assert.True(delete.IsReadOnly);

            // At 51 resources, adding is read-only and deleting is allowed. At 0 resources the
            // reverse holds: adding is allowed and deleting is read-only.
            count.Value = 51.0;
            add.Modifier.Attach(add);
            delete.Modifier.Attach(delete);
            Assert.True(add.IsReadOnly);
            Assert.False(delete.IsReadOnly);
        }
    }
}
