/*
 * Builds the sweep panel and the gate panel from seeded measurements and checks which values
 * appear, their labels and values, and how visibility follows other parameters. Sweep data takes
 * its key map from SweepViewData.GetCommonValuesInfo unless a test supplies one. Gate data is
 * driven by the gate source list placed in MiscItems under "GateSource". Visibility rules are
 * rechecked by attaching a value's modifier again after a parameter changes. OnPause and action
 * values are invoked directly to check their effect on the measurement data.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using static SetupData;

    /// <summary>The sweep panel (sweep control and configuration) and the gate panel.</summary>
    public class SweepGateTests
    {
        /// <summary>
        /// Falls back to the common sweep info, which maps each SweepKeys view key to its
        /// measurement parameter name, such as SweepTime to "Sweep Time".
        /// </summary>
        private static SweepViewData Sweep(EngineMeasurement meas, ValuesInfo info = null) =>
            new SweepViewData(meas, info ?? SweepViewData.GetCommonValuesInfo(), new ServiceContext());

        [Fact]
        public void Sweep_panel_shows_time_auto_continuous_restart_and_points()
        {
            var meas = Meas(("Sweep Time", new TimeParameter { Value = 0.01 }), ("Sweep Points", new IntParameter { Value = 1001 }));

            var sweep = Sweep(meas);

            var time = Get(sweep, SweepKeys.SweepTime);
            Assert.Equal(Text(SoftpanelResources.Methods.SweepTime), time.Label);
            Assert.Equal(0.01, (double)time.Value);
            // Auto stays visible here because no zero span state is seeded as true.
            Assert.True(Get(sweep, SweepKeys.SweepTimeAuto).IsVisible);
            // The continuous/single setting is a boolean value whose two labels come from separate
            // label functions, not from the Label property.
            var measure = (BooleanParamValue)Get(sweep, SweepKeys.SweepMeasure);
            Assert.Equal(Text(SoftpanelResources.Methods.Continuous), measure.TrueLabelFunc());
            Assert.Equal(Text(SoftpanelResources.Methods.Single), measure.FalseLabelFunc());
            Assert.Equal(Text(SoftpanelResources.Methods.Restart), Get(sweep, SweepKeys.Restart).Label);
            Assert.Equal(Text(SoftpanelResources.Methods.Points), Get(sweep, SweepKeys.SweepPoints).Label);
            Assert.Equal(1001, (int)ValueOf(sweep, SweepKeys.SweepPoints));
        }

        [Fact]
        public void Sweep_panel_is_empty_without_a_key_map()
        {
            // The Sweep Time parameter exists, but an empty ValuesInfo maps no keys, so no value
            // at all is built.
            Assert.Empty(Sweep(Meas(("Sweep Time", new TimeParameter())), new ValuesInfo()).Values);
        }

        [Fact]
        public void Common_sweep_info_is_new_for_each_caller()
        {
            var first = SweepViewData.GetCommonValuesInfo();
            first.KeyMap.Add("Extra", "Extra");

            // Each call hands back a fresh info, so a key a caller adds to one result never shows
            // up in another.
            Assert.False(SweepViewData.GetCommonValuesInfo().KeyMap.ContainsKey("Extra"));
            Assert.Equal("Sweep Time", SweepViewData.GetCommonValuesInfo().KeyMap[SweepKeys.SweepTime]);
        }

        [Fact]
        public void Sweep_time_auto_hides_in_zero_span()
        {
            var meas = Meas(((string)CommonKeys.ZeroSpanState, Bool(true)));

            // Zero span on hides the auto control when the panel is built.
            var auto = (ParamValue)Get(Sweep(meas), SweepKeys.SweepTimeAuto);
            Assert.False(auto.IsVisible);

            ((BooleanParameter)meas.DataDictionary[CommonKeys.ZeroSpanState]).Value = false;
            // Reattaching runs the modifier against the new zero span state, after which auto is
            // visible.
            Attach(auto, auto.Modifier);
            Assert.True(auto.IsVisible);
        }

        [Fact]
        public void Pause_shows_only_when_the_measurement_can_pause_and_toggles_pausing()
        {
            // Without the pausing entry in the measurement data, no Pause value is built.
            Assert.False(Sweep(Meas()).Values.ContainsKey(SweepKeys.Pause));

            var pausing = Bool(false);
            var sweep = Sweep(Meas(((string)MeasurementDataKeys.PausingKey, pausing)));

            Assert.True(sweep.Values.ContainsKey(SweepKeys.Pause));
            // OnPause flips the very BooleanParameter held in the data dictionary. Two calls take
            // it from false to true and back to false.
            sweep.OnPause();
            Assert.True(pausing.Value);
            sweep.OnPause();
            Assert.False(pausing.Value);
        }

        [Fact]
        public void Zoom_points_show_only_while_trace_zoom_is_on()
        {
            var meas = Meas(((string)SweepKeys.TraceZoomPoints, new IntParameter()), ((string)SweepKeys.TraceZoomState, Bool(true)));

            var zoom = (ParamValue)Get(Sweep(meas), SweepKeys.TraceZoomPoints);
            Assert.True(zoom.IsVisible);

            ((BooleanParameter)meas.DataDictionary[SweepKeys.TraceZoomState]).Value = false;
            // Turning zoom off hides the zoom points once the modifier is attached again.
            Attach(zoom, zoom.Modifier);
            Assert.False(zoom.IsVisible);
        }

        [Fact]
        public void X_scale_shows_ref_value_and_per_division_in_the_units_handed_over()
        {
            var meas = Meas(("X Ref", new TimeParameter { Value = 1e-3 }), ("X Per Div", new TimeParameter()));
            var info = Info(((string)SweepKeys.XScaleRef, "X Ref"), ((string)SweepKeys.XScalePerDiv, "X Per Div"));
            // The misc item under each scale key gives the unit terminations that value is edited
            // with, while the key map links both keys to parameters.
            info.MiscItems.Add(SweepKeys.XScaleRef, UnitTerminations.TimeTerminations);
            info.MiscItems.Add(SweepKeys.XScalePerDiv, UnitTerminations.TimeTerminations);

            var sweep = Sweep(meas, info);

            Assert.Equal(Text(SoftpanelResources.Methods.RefValue), Get(sweep, SweepKeys.XScaleRef).Label);
            Assert.Equal(1e-3, (double)ValueOf(sweep, SweepKeys.XScaleRef));
            Assert.Equal(Text(SoftpanelResources.Methods.ScalePerDiv), Get(sweep, SweepKeys.XScalePerDiv).Label);
        }

        private static GateViewData Gate(EngineMeasurement meas, ValuesInfo info) =>
            new GateViewData(meas, info, new ServiceContext());

        /// <summary>
        /// Places the listed sources, in order, under "GateSource" in MiscItems. The gate panel
        /// offers these as its source choices.
        /// </summary>
        private static ValuesInfo GateInfo(params object[] sources)
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("GateSource", new List<object>(sources));
            return info;
        }

        [Fact]
        public void Gate_panel_shows_source_state_delay_and_length()
        {
            var meas = Meas(("GateState", Bool(true)), ("GateDelay", new TimeParameter { Value = 1e-3 }));

            var gate = Gate(meas, GateInfo(TriggerSource.Ext1, TriggerSource.RfBurst));

            // The choices keep the order of the list handed over.
            Assert.Equal(new object[] { TriggerSource.Ext1, TriggerSource.RfBurst }, Choices(gate, "GateSource"));
            Assert.Equal(Text(SoftpanelResources.Methods.SelectGateSource), Get(gate, "GateSource").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.Gate), Get(gate, "GateState").Label);
            Assert.True((bool)ValueOf(gate, "GateState"));
            Assert.Equal(Text(SoftpanelResources.Methods.GateDelay), Get(gate, "GateDelay").Label);
            // GateLength appears even though the test seeds no such entry.
            Assert.Equal(Text(SoftpanelResources.Methods.GateLength), Get(gate, "GateLength").Label);
        }

        [Fact]
        public void Gate_panel_has_only_the_settings_diagram_without_gate_sources()
        {
            var gate = Gate(Meas(), new ValuesInfo());

            // With no gate source list, the settings diagram is the sole value.
            Assert.Equal(new[] { "TriggerSettingsDiagram" }, gate.Values.Keys);
        }

        [Fact]
        public void Gate_settings_marked_invisible_stay_out()
        {
            var info = GateInfo(TriggerSource.Ext1);
            // A false VisibleState entry keeps that key out of Values. Keys not listed, such as
            // GateLength, are still built.
            info.VisibleState.Add("GateView", false);
            info.VisibleState.Add("GateHoldoff", false);

            var gate = Gate(Meas(), info);

            Assert.False(gate.Values.ContainsKey("GateView"));
            Assert.False(gate.Values.ContainsKey("GateHoldoff"));
            Assert.True(gate.Values.ContainsKey("GateLength"));
        }

        [Fact]
        public void Gate_periodic_timer_offers_the_offset_reset_which_does_nothing_without_an_offset()
        {
            var meas = Meas(("Periodic Timer Period", new TimeParameter { Value = 1e-3 }));

            // Listing the periodic timer as a gate source adds the offset reset action.
            var reset = (ActionValue)Get(Gate(meas, GateInfo(TriggerSource.PeriodicTimer)), "ResetOffsetDisplay");

            reset.Action();
            // Running the reset writes no offset entry when the measurement has none.
            Assert.False(Data(meas).Contains("Periodic Timer Offset MUI"));
        }

        [Fact]
        public void Gate_without_a_gate_source_parameter_is_an_error()
        {
            var meas = Meas();
            // Clearing the GateSource entry while sources are listed makes the constructor throw
            // ApplicationException.
            Data(meas)["GateSource"] = null;

            Assert.Throws<System.ApplicationException>(() => Gate(meas, GateInfo(TriggerSource.Ext1)));
        }
    }
}
