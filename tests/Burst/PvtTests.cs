/*
 * Checks the power-versus-time view data for EDGE, LTE and WLAN by building each screen through
 * Screens and reading keys, choice lists, labels and bound parameter names off its sections. Most
 * tests only inspect a freshly initialized screen. The pass/fail test keeps the measurement it
 * passes in, flips a parameter in that measurement's data dictionary, and calls a delegate the
 * meas bar stored after each change. The last test calls the static trace-window helpers directly
 * instead of going through a screen.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using System;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Power vs time (EDGE, LTE, WLAN): each standard's settings and the rules behind them.</summary>
    public class PvtTests
    {
        [Fact]
        public void Edge_pvt_screen_shows_burst_sync_average_limits_and_gsm_frequency()
        {
            // With no argument, Screens.EdgePvt builds on a new measurement named Test, so this
            // test only reads the initialized view data.
            var vd = Screens.EdgePvt();

            // Choices.Of turns each choice into text, so the burst sync members are compared by
            // name and in the order the view data lists them.
            Assert.Equal(new[] { "SynchAnywhere", "SynchonSync", "SynchonTSC" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "BurstSync")));
            Assert.Equal(new[] { "CaptureAverage", "Off" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "Average Type")));
            // The view key and the bound parameter can differ: the setting sits under Average Type
            // but binds a parameter whose name carries the PvT suffix.
            Assert.Equal("Average Type PvT", Screens.Value<ParamValue>(vd.MeasSetup, "Average Type").ParameterName);
            Assert.Equal("MeasTime", Screens.Value<ParamValue>(vd.MeasSetup, "PvT_CaptureNumFrames").Label);
            Assert.Contains("PvT_LimitTest", Screens.Keys(vd.MeasSetup));
            Assert.Equal("Burst Sync", Screens.Value<ParamValue>(vd.MeasBar, "BurstSync").ParameterName);
            Assert.Contains("ARFCN", Screens.Keys(vd.Frequency));
            Assert.Contains("PVT_LimitMaskState", Screens.Keys(vd.Display));
            // Assert.Equal on the key array checks both the set and the order, so the EDGE trace
            // section must hold exactly these two keys.
            Assert.Equal(new[] { "MaxHoldState", "MinHoldState" }, Screens.Keys(vd.Trace));
            Assert.Equal("PVT_XRefLevel_RfEnv", Screens.Value<ParamValue>(vd.Sweep, "XScaleRef").ParameterName);
        }

        [Fact]
        public void Lte_pvt_screen_shows_its_lines_traces_and_info_bandwidth()
        {
            var vd = Screens.LtePvt();

            // The LTE display must list the trigger, burst, limit mask and ramp line switches
            // after the two general view entries, in exactly this order.
            Assert.Equal(new[] { "Views", "UserViews", "PVT_TriggerLineState", "PVT_BurstLineState", "PVT_LimitMaskState", "PVT_RampLineState" }, Screens.Keys(vd.Display));
            Assert.Equal("RampLineState", Screens.Value<ParamValue>(vd.Display, "PVT_RampLineState").Label);
            Assert.Equal(new[] { "MaxHoldState", "MinHoldState", "PVT_70usRMSTraceState", "PVT_BurstTraceState" }, Screens.Keys(vd.Trace));
            Assert.Equal("Power70usRMSTraceState", Screens.Value<ParamValue>(vd.Trace, "PVT_70usRMSTraceState").Label);
            Assert.Equal(new[] { "PVT_InfoBw", "PvT_IbwAutoMan" }, Screens.Keys(vd.BandWidth));
        }

        [Fact]
        public void Wlan_pvt_screen_shows_the_ramp_line_filter_and_center_frequency()
        {
            var vd = Screens.WlanPvt(new EngineMeasurement("WlanPvt"));

            Assert.Equal(new[] { "Views", "UserViews", "PVT_RampLineState" }, Screens.Keys(vd.Display));
            Assert.Equal(new[] { "MaxHoldState", "MinHoldState" }, Screens.Keys(vd.Trace));
            Assert.Equal("PVT_IFFilterType", Screens.Value<ParamValue>(vd.BandWidth, "RbwFilterType").ParameterName);
            Assert.Equal("Center Frequency", Screens.Value<ParamValue>(vd.Frequency, "CenterFrequency").ParameterName);
        }

        [Fact]
        public void Edge_pvt_pass_fail_shows_only_while_the_limit_test_is_on()
        {
            var m = new EngineMeasurement("Test");
            var measBar = (ViewData)Screens.EdgePvt(m).MeasBar;
            // The meas bar keeps its pass/fail rule in MiscItems as a delegate, so calling it
            // after each parameter change checks that it reads the dictionary when called, not
            // when it was built.
            var passFailVisible = (Func<bool>)measBar.ValuesInfo.MiscItems["PassFailVisible"];

            m.DataDictionary.SafeGet<IBooleanParameter>("PvT_LimitTest").Value = false;
            Assert.False(passFailVisible());
            m.DataDictionary.SafeGet<IBooleanParameter>("PvT_LimitTest").Value = true;
            Assert.True(passFailVisible());
        }

        [Fact]
        public void Lte_and_wlan_trace_windows_read_their_own_axis_parameters_and_lines()
        {
            // Both helpers are static, take a trace type and return a ValuesInfo whose KeyMap
            // points each trace window key at a measurement parameter key.
            var burst = Xsa.Presentation.Pvt.PvtUtil.GetLteTraceValuesInfo(Agilent.SA.Measurements.TraceType.Burst);
            var rise = Xsa.Presentation.Pvt.PvtUtil.GetWlanTraceValuesInfo(Agilent.SA.Measurements.TraceType.Rise);

            Assert.Equal("PVT_XRefLevel_RfEnv", burst.KeyMap["XScaleRef"]);
            Assert.Equal("YScalePerDiv", burst.KeyMap["ScalePerDivision"]);
            Assert.Equal("PVT_TriggerLineState", burst.KeyMap["TriggerLineState"]);
            Assert.True(burst.KeyMap.ContainsKey("XRightRow2_2Value"));
            Assert.Equal("PVT_YScalePerDiv_Rise", rise.KeyMap["ScalePerDivision"]);
            Assert.Equal("PVT_MaxHoldState", rise.KeyMap["MaxHoldState"]);
            // The WLAN rise window maps its own scale and max hold parameters, has no trigger line
            // entry, and still carries an XRefPosMapKey item.
            Assert.False(rise.KeyMap.ContainsKey("TriggerLineState"));
            Assert.NotNull(rise.MiscItems["XRefPosMapKey"]);
        }
    }
}
