/*
 * Checks the W-CDMA power control screen: the choices and bindings of its settings, the lock on
 * the meas method, and how its marker adapter maps trace numbers, marker modes and Y text. The
 * adapter is built over the screen's view data with a flag. The tests pass false for the phase
 * markers and true for the envelope markers. Engine values are changed through the measurement's
 * DataDictionary before the adapter or value is read.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Power control (W-CDMA): the settings its screen shows.</summary>
    public class PowerControlTests
    {
        [Fact]
        public void Power_control_screen_offers_its_setup_filter_and_time_scale()
        {
            var vd = Screens.PowerControl();

            Assert.Equal(new[] { "Auto", "slot1", "slot2", "slot3", "slot4", "slot5", "slot6" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "Slot Format")));
            Assert.Equal(new[] { "WithinSlot", "FullSlot", "PCG", "Preamble" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "Capture Interval Enum")));
            Assert.Equal(new[] { "Nominal", "Extreme" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "Transient Period")));
            Assert.Equal("MeasInterval", Screens.Value<ParamValue>(vd.MeasSetup, "Meas Intvl Slot Phase").Label);
            // The bandwidth section's filter carries the InfoBwFilterType label and offers two
            // shapes.
            var filter = Screens.Value<ParamValue>(vd.BandWidth, "RbwFilterType");
            Assert.Equal("InfoBwFilterType", filter.Label);
            Assert.Equal(new[] { "Gaussian", "FlatTop" }, Choices.Of(filter));
            Assert.Equal("Info BW", Screens.Value<ParamValue>(vd.BandWidth, "InformationBw").ParameterName);
            Assert.Equal("XRefValue_RFEnv", Screens.Value<ParamValue>(vd.Sweep, "XScaleRef").ParameterName);
            Assert.Equal("Center Frequency UI", Screens.Value<ParamValue>(vd.MeasBar, "CenterFrequency").ParameterName);
        }
    

        [Fact]
        public void Meas_method_offers_tseq_and_rssi_and_locks_while_the_type_is_slot_phase()
        {
            var m = new EngineMeasurement("Test");
            var method = Screens.Value<ParamValue>(Screens.PowerControl(m).MeasSetup, "Meas Method");
            var type = m.DataDictionary.SafeGet<Keysight.SA.Data.IEnumParameter>("Meas Type");

            // The method choices are checked before any meas type is set.
            Assert.Equal(new[] { "Tseq", "RssI" }, Choices.Of(method));
            // Under SlotPhase the method is read-only, and under Threshold it can be edited again.
            // Attach is repeated after each change.
            type.Value = Keysight.XFramework.Presentation.MeasTypeEnum.SlotPhase;
            method.Modifier.Attach(method);
            Assert.True(method.IsReadOnly);
            type.Value = Keysight.XFramework.Presentation.MeasTypeEnum.Threshold;
            method.Modifier.Attach(method);
            Assert.False(method.IsReadOnly);
        }

        [Fact]
        public void Phase_markers_use_the_chip_phase_trace_only_while_it_is_shown()
        {
            var m = new EngineMeasurement("Test");
            var vd = (Agilent.SA.Vsa.IViewDataEx)Screens.PowerControl(m);
            var phase = new Xsa.Presentation.PowerControl.PowerControlMarkerAdapter(vd, false);
            var chipPhase = m.DataDictionary.SafeGet<Keysight.SA.Data.IBooleanParameter>("Chip Phase Trace State");

            chipPhase.Value = false;
            // With the chip phase trace hidden, traces 0 and 2 map to -1, while 3 and 4 keep their
            // numbers. Once the trace is shown, 2 maps to itself.
            Assert.Equal(-1, phase.TraceNumberConverter(2));
            Assert.Equal(3, phase.TraceNumberConverter(3));
            Assert.Equal(4, phase.TraceNumberConverter(4));
            Assert.Equal(-1, phase.TraceNumberConverter(0));
            chipPhase.Value = true;
            Assert.Equal(2, phase.TraceNumberConverter(2));
        }

        [Fact]
        public void Phase_marker_reads_its_formatted_value_in_degrees_and_nothing_while_off()
        {
            var m = new EngineMeasurement("Test");
            var phase = new Xsa.Presentation.PowerControl.PowerControlMarkerAdapter((Agilent.SA.Vsa.IViewDataEx)Screens.PowerControl(m), false);
            var data = m.DataDictionary;
            ((Keysight.SA.Data.IParameter)data.SafeGet<Keysight.SA.Data.IParameterArray>(phase.Keys.TraceNumber)[0]).Value = 3;
            data.SafeGet<Keysight.SA.Data.IEnumParameterArray>(phase.Keys.Mode)[0].Value = Keysight.XFramework.Presentation.MarkerDepInfos.MarkerType.Normal;
            data.SafeGet<Keysight.SA.Data.IDoubleParameterArray>(phase.Keys.Y)[0].FormattedValue = "12.5";

            Assert.Equal("", phase.GetYString(0));
            data.SafeGet<Keysight.SA.Data.IBooleanParameterArray>(phase.Keys.State)[0].Value = true;
            // With the state on, the formatted value gets a space and a degree sign appended.
            Assert.Equal("12.5 °", phase.GetYString(0));
        }

        [Fact]
        public void Envelope_markers_use_the_first_two_traces_and_show_normal_and_delta_modes()
        {
            var env = new Xsa.Presentation.PowerControl.PowerControlMarkerAdapter((Agilent.SA.Vsa.IViewDataEx)Screens.PowerControl(), true);

            // The envelope adapter keeps traces 0 and 1 and maps 2 to -1.
            Assert.Equal(0, env.TraceNumberConverter(0));
            Assert.Equal(1, env.TraceNumberConverter(1));
            Assert.Equal(-1, env.TraceNumberConverter(2));
            // Normal and Delta map to their own marker modes, and Band maps to Off.
            Assert.Equal(Xsa.Presentation.Graph.MarkerMode.Normal, env.ModeConverter((int)Keysight.XFramework.Presentation.MarkerDepInfos.MarkerType.Normal));
            Assert.Equal(Xsa.Presentation.Graph.MarkerMode.Delta, env.ModeConverter((int)Keysight.XFramework.Presentation.MarkerDepInfos.MarkerType.Delta));
            Assert.Equal(Xsa.Presentation.Graph.MarkerMode.Off, env.ModeConverter((int)Keysight.XFramework.Presentation.MarkerDepInfos.MarkerType.Band));
        }
    }
}
