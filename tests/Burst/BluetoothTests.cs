/*
 * Checks the Bluetooth screens' view data: which settings each section holds, the label or engine
 * parameter name each one carries, and which settings it leaves out. Most tests build a screen
 * through Screens, look up a value by its key in a section such as MeasSetup, Sweep, BandWidth or
 * MeasBar, and compare one property of it. Where a whole key array is compared, both the set of
 * keys and their order are fixed. One test seeds the measurement's DataDictionary before building
 * the screen. Another drives the annotation generator only through its two delegates.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Bluetooth Tx analysis and the in-band emission screens (ACP, IBEM, IBSP).</summary>
    public class BluetoothTests
    {
        [Fact]
        public void Tx_analysis_screen_shows_power_markers_limits_and_channel()
        {
            var vd = Screens.BluetoothTx();

            Assert.Equal("StartMarkerOutPower", Screens.Value<ParamValue>(vd.MeasSetup, "OutputPowerStartMarker").Label);
            Assert.Equal("StopMarkerDPSK", Screens.Value<ParamValue>(vd.MeasSetup, "DPSKStopMarker").Label);
            Assert.Equal("BurstSync", Screens.Value<ParamValue>(vd.MeasSetup, "BurstSyncType").Label);
            Assert.Equal("ICFTUpper", Screens.Value<ParamValue>(vd.MeasSetup, "ICFTUpper").Label);
            Assert.Equal("ICFTLong", Screens.Value<ValueMetadataBase>(vd.MeasSetup, "ICFTLabel").Label);
            Assert.Equal("LimitTestState", Screens.Value<ParamValue>(vd.MeasSetup, "LimitTestState").ParameterName);
            Assert.Equal("XReferenceValue_RF", Screens.Value<ParamValue>(vd.Sweep, "XScaleRef").ParameterName);
            Assert.Equal("RadioMode", Screens.Value<ParamValue>(vd.MeasBar, "RadioStd").ParameterName);
            Assert.Contains("PacketTypeAnnotationKey", Screens.Keys(vd.MeasBar));
        }

        [Fact]
        public void Tx_analysis_shows_a_limit_only_when_the_engine_holds_its_number()
        {
            // A fresh measurement holds no AvgPowerUpper, so the test stores a DoubleParameter
            // under that key before building the screen. The upper limit then appears, while
            // AvgPowerLower, never stored, stays off the setup.
            var m = new EngineMeasurement("Test");
            ((DataDictionary)m.DataDictionary)["AvgPowerUpper"] = new Keysight.SA.Data.DoubleParameter();
            var setup = Screens.BluetoothTx(m).MeasSetup;

            Assert.Equal("AverageUpper", Screens.Value<ParamValue>(setup, "AvgPowerUpper").Label);
            Assert.DoesNotContain("AvgPowerLower", Screens.Keys(setup));
        }

        [Fact]
        public void Acp_screen_shows_bandwidths_limits_and_sweep_number()
        {
            var vd = Screens.BluetoothAcp();

            // Bandwidth values are matched by ParameterName, the engine key they bind to, rather
            // than by their label.
            Assert.Equal("Resolution Band Width", Screens.Value<ParamValue>(vd.BandWidth, "Rbw").ParameterName);
            Assert.Equal("Resolution BW Shape", Screens.Value<ParamValue>(vd.BandWidth, "RbwFilterType").ParameterName);
            Assert.Equal("FarLimit", Screens.Value<ParamValue>(vd.MeasSetup, "LimitFar").ParameterName);
            Assert.Equal("NearLimit", Screens.Value<ParamValue>(vd.MeasSetup, "LimitNear").ParameterName);
            Assert.Equal("PresetStandard", Screens.Value<ValueMetadataBase>(vd.MeasSetup, "PresetStd").Label);
            // The ACP setup keeps far and near limits but no relative limit; the IBSP screen below
            // is the one that shows LimitRel.
            Assert.DoesNotContain("LimitRel", Screens.Keys(vd.MeasSetup));
            Assert.Equal("SweepNum", Screens.Value<ParamValue>(vd.MeasBar, "SweepNumber").ParameterName);
            Assert.Equal("Sweep Time", Screens.Value<ParamValue>(vd.Sweep, "SweepTime").ParameterName);
        }

        [Fact]
        public void Ibem_screen_shows_its_filter_shape_and_le_phy()
        {
            var vd = Screens.Ibem();

            Assert.Equal("Resolution Bandwidth Shape", Screens.Value<ParamValue>(vd.BandWidth, "RbwFilterType").ParameterName);
            Assert.Equal("LEPhy", Screens.Value<ParamValue>(vd.MeasBar, "LEPhy").Label);
            // Comparing the whole key array pins the IBEM setup to exactly these eight entries, in
            // this order.
            Assert.Equal(new[] { "MeasMethod", "IFGain", "IFGainAuto", "Do Auto Couple Immediate Action", "PresetStd", "LimitFar", "LimitNear", "LimitTest" }, Screens.Keys(vd.MeasSetup));
        }

        [Fact]
        public void Ibsp_screen_shows_guard_delay_and_relative_limit()
        {
            var vd = Screens.Ibsp();

            Assert.Equal("TimeGuardDelay", Screens.Value<ParamValue>(vd.MeasSetup, "GuardDelay").ParameterName);
            Assert.Equal("RelativeLimit", Screens.Value<ParamValue>(vd.MeasSetup, "LimitRel").ParameterName);
            // The IBSP bandwidth section holds only these two keys, in this order.
            Assert.Equal(new[] { "Rbw", "Vbw" }, Screens.Keys(vd.BandWidth));
        }
    

        [Fact]
        public void Frequency_axis_annotations_carry_the_si_prefix_of_their_thousands()
        {
            // Three values sit at positive powers of a thousand, two at negative ones, and 5.0
            // needs no prefix. For example, 2.5e6 is expected to end in " M" and 2.5e-6 in " µ".
            var values = new[] { 2.5e3, 2.5e6, 2.5e9, 2.5e-3, 2.5e-6, 5.0 };
            var texts = new string[values.Length];
            // The generator reads each value through GetYAnnotFunc by index and passes its text to
            // UpdateResultAction, so texts[i] ends up holding the annotation for values[i].
            var generator = new Xsa.Presentation.BluetoothTxAnalysis.FreqYSideAnnotGenerator
            {
                GetYAnnotFunc = i => values[i],
                UpdateResultAction = (i, text) => texts[i] = text,
            };

            // Passing values.Length as the count makes the generator visit every index of both
            // arrays.
            generator.UpdateAnnotations(1.0, values.Length);

            Assert.EndsWith(" k", texts[0]);
            Assert.EndsWith(" M", texts[1]);
            Assert.EndsWith(" G", texts[2]);
            Assert.EndsWith(" m", texts[3]);
            Assert.EndsWith(" \u00b5", texts[4]);
            // A value below a thousand gets no prefix and so no space. The ?? keeps the assertion
            // working if that slot is left null.
            Assert.DoesNotContain(" ", texts[5] ?? string.Empty);
        }
    

        [Fact]
        public void Ibem_without_the_bluetooth5_licence_shows_one_near_limit()
        {
            // A default IBEM screen shows one near limit labelled LimitNear. The group label and
            // the per-bandwidth near limits are absent.
            var setup = Screens.Ibem().MeasSetup;

            Assert.Equal("LimitNear", Screens.Value<ParamValue>(setup, "LimitNear").Label);
            Assert.DoesNotContain("NearLimitsLabel", Screens.Keys(setup));
            Assert.DoesNotContain("LimitNear4M", Screens.Keys(setup));
            Assert.DoesNotContain("LimitNear5M", Screens.Keys(setup));
        }
    

        [Fact]
        public void Packet_types_without_the_legacy_tx_test_licence_offer_one_le_reference()
        {
            // The packet type view data is built directly, without Screens, from a fresh
            // measurement, an empty ValuesInfo and a new ServiceContext.
            var vd = new Xsa.Presentation.BluetoothTxAnalysis.PacketTypeViewData(new EngineMeasurement("Test"), new Keysight.XFramework.Common.ValuesInfo(), new Keysight.XFramework.Common.ServiceContext());
            // The cascading info value holds the root of the packet type tree, and the test takes
            // the root's last child as the LE branch.
            var root = (Keysight.XFramework.Common.XCascadingListNode)Screens.Value<ViewValueBase>(vd, Xsa.Presentation.BluetoothTxAnalysis.PacketTypeViewData.PackeTypeCascadingInfoValue).Value;
            var le = System.Linq.Enumerable.Last(root.Children);

            Assert.Equal("LE", le.LabelFunction());
            // The LE branch must have exactly one child, labelled LERef.
            Assert.Equal(new[] { "LERef" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(le.Children, c => c.LabelFunction())));
        }

        [Fact]
        public void Tx_analysis_setup_is_the_setup_view_data_its_meas_setup_panel_takes()
        {
            // The meas setup panel builds its tabs from a MeasSetupViewData (it holds none for another kind).
            Assert.IsAssignableFrom<MeasSetupViewData>(Screens.BluetoothTx().MeasSetup);
        }
    }
}
