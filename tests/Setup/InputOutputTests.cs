/*
 * Tests check the input/output panel view data: the RF input tab, I/Q setup, the external mixer
 * setup page, and the cable and probe calibration tables. Most values depend on hardware flags,
 * which the tests set through Pdb on the measurement. After each flag or data change the view data
 * is built again so that it reads the new state. The RF port helper is checked by the order of the
 * enum values it offers.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using static SetupData;

    /// <summary>The input/output panel: its tabs' view data, the external mixer setup page, I/Q setup and calibration tables.</summary>
    public class InputOutputTests
    {
        /// <summary>
        /// Projects the offered enum members to their values so that the port list can be compared
        /// in order.
        /// </summary>
        private static System.Collections.Generic.List<object> PortChoices(IEnumViewValue ports) =>
            System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(ports.Values, member => member.Value));

        [Fact]
        public void Input_output_panel_builds_the_rf_input_iq_setup_and_global_switch()
        {
            var meas = Meas(("Input Coupling", Enum(InputCoupling.DC)));

            var io = new InputOutputViewData(meas, new ValuesInfo(), new ServiceContext());

            var coupling = Get(io.InputRf, "Input Coupling");
            Assert.Equal(Text(SoftpanelResources.Methods.RFCoupling), coupling.Label);
            Assert.Equal(Text(SoftpanelResources.Methods.InputZCorrection1), Get(io.InputRf, "InputZCorrection").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.InputOutputGlobal), Get(io.InputRf, "InputOutputGlobal").Label);
            Assert.Equal((string)SoftpanelResources.Skew, Get(io.IqSetup, "BBIQ InputSkew I").Label);
            Assert.NotNull(io.InputExtMixerSetupPage);
            // With an empty ValuesInfo the external mixer page is built, but the AuxIO tab is
            // expected to be null.
            Assert.Null(io.AuxIO);
        }

        [Fact]
        public void Input_coupling_shows_only_when_both_ac_and_dc_are_fitted()
        {
            var meas = Meas(("Input Coupling", Enum(InputCoupling.DC)));
            // With only DC coupling fitted the switch is hidden. A new view data shows it once AC
            // is also fitted.
            Pdb(meas)["RFInputDCCoupling"] = true;
            Assert.False(Get(new InputRfViewData(meas, new ValuesInfo(), new ServiceContext()), "Input Coupling").IsVisible);

            Pdb(meas)["RFInputACCoupling"] = true;
            Assert.True(Get(new InputRfViewData(meas, new ValuesInfo(), new ServiceContext()), "Input Coupling").IsVisible);
        }

        [Fact]
        public void Rf_input_ports_offer_the_second_input_and_rfio_only_where_fitted()
        {
            var meas = Meas(("RF Input Port", Enum(RfInputPort.RFInput1)));
            // Without extra hardware flags only RF Input 1 is offered.
            Assert.Equal(new object[] { RfInputPort.RFInput1 }, PortChoices(InputOutputUtil.GetRfInputPorts(meas.DataDictionary)));

            Pdb(meas)["RFInput2mmWaveAvailable"] = true;
            Pdb(meas)["RFIOHDAvailable"] = true;
            Pdb(meas)["RFIOFDAvailable"] = true;
            var ports = InputOutputUtil.GetRfInputPorts(meas.DataDictionary);
            Assert.Equal(Text(SoftpanelResources.Methods.RfInputPort), ports.Label);
            // The order does not follow the order the flags were set: RFIOFD comes before RFIOHD
            // even though the HD flag was set first.
            Assert.Equal(new object[] { RfInputPort.RFInput1, RfInputPort.RFInput2, RfInputPort.RFIOFD, RfInputPort.RFIOHD },
                PortChoices(ports));
        }

        [Fact]
        public void Rf_preselector_switch_follows_the_measurement_visible_and_read_only_marks()
        {
            var meas = Meas(("EMIPreselectorState", Bool(true)));
            // With the preselector hardware flag set, the VisibleState and ReadOnlyState entries
            // in ValuesInfo are expected to decide how the switch shows.
            Pdb(meas)["RF Preselector Avail"] = true;
            var info = new ValuesInfo();
            info.VisibleState.Add("EMIPreselectorState", true);
            info.ReadOnlyState.Add("EMIPreselectorState", true);

            var preselector = Get(new InputRfViewData(meas, info, new ServiceContext()), "EMIPreselectorState");

            Assert.Equal(Text(SoftpanelResources.Methods.RFPreselector), preselector.Label);
            Assert.True(preselector.IsVisible);
            Assert.True(preselector.IsReadOnly);
        }

        [Fact]
        public void External_mixer_page_locks_the_bias_while_a_usb_mixer_is_connected()
        {
            var meas = Meas(("External Mixer Connected", Bool(false)));

            var page = new InputExtMixerSetupPageViewData(meas, new ValuesInfo(), new ServiceContext());

            // DetectedStatusImage holds a bool, which is false while no USB mixer is connected.
            Assert.False((bool)ValueOf(page, InputExtMixerSetupPageViewData.DetectedStatusImage));
            Assert.Equal(Text(SoftpanelResources.Methods.USBMixerNotDetected), Get(page, InputExtMixerSetupPageViewData.MixerDetected).Label);
            Assert.False(Get(page, "ExtMixBias").IsReadOnly);

            ((BooleanParameter)meas.DataDictionary["External Mixer Connected"]).Value = true;
            // A new page is built so that it is constructed from the connected state.
            var connected = new InputExtMixerSetupPageViewData(meas, new ValuesInfo(), new ServiceContext());

            Assert.True((bool)ValueOf(connected, InputExtMixerSetupPageViewData.DetectedStatusImage));
            Assert.Equal(Text(SoftpanelResources.Methods.USBMixerDetected), Get(connected, InputExtMixerSetupPageViewData.MixerDetected).Label);
            // While a mixer is connected, the bias, its on/off state and the presets dialog action
            // are all read-only.
            Assert.True(Get(connected, "ExtMixBias").IsReadOnly);
            Assert.True(Get(connected, "ExtMixBiasState").IsReadOnly);
            Assert.True(Get(connected, "MixerPresetsDialogAction").IsReadOnly);
        }

        [Fact]
        public void Iq_setup_shows_config_impedance_and_skew_for_each_channel()
        {
            var iq = new IQSetupViewData(Meas(), new ValuesInfo(), new ServiceContext());

            Assert.Equal(
                new[] { "BBIQ InputConfig I", "BBIQ InputImpedance I", "BBIQ InputSkew I", "BBIQ InputConfig Q", "BBIQ InputImpedance Q", "BBIQ InputSkew Q" },
                iq.Values.Keys);
            Assert.Equal((string)SoftpanelResources.Differential, Get(iq, "BBIQ InputConfig Q").Label);
            Assert.Equal((string)SoftpanelResources.InputZ, Get(iq, "BBIQ InputImpedance Q").Label);
        }

        [Fact]
        public void Cable_and_probe_calibration_tables_show_port_and_last_calibration_columns()
        {
            var cable = new CableCalViewData(new ServiceContext());
            // The calibration time loaders run before the tables are read. With a bare
            // ServiceContext both tables are expected to stay empty.
            cable.GetCableCalTimes();
            var probe = new IProbeCalViewData(new ServiceContext());
            probe.GetProbeCalTimes();

            foreach (var (viewData, key) in new (Keysight.XFramework.ViewData, string)[] { (cable, "CalibrationTable"), (probe, "ProbeCalTable") })
            {
                var table = (LocalDataTable)viewData.Values[key];
                // Each table is expected to have just the Port and TimeLastCalibrated columns,
                // whose labels are functions called to compare their text.
                Assert.Equal(2, table.Columns.Count);
                Assert.Equal((string)SoftpanelResources.Port, table.Columns["Port"].LabelFunction());
                Assert.Equal((string)SoftpanelResources.LastCalibration, table.Columns["TimeLastCalibrated"].LabelFunction());
                Assert.Equal(0, table.RowCount);
            }
        }
    }
}
