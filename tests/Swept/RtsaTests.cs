/*
 * Checks the view data the real-time SA screen builds: its panel labels, parameter bindings,
 * choice lists and read-only or visibility rules. Each test first sets measurement or platform
 * values, then builds and initializes a new RtsaViewData over that measurement. Read-only rules
 * are applied when a modifier is attached to a value. So a test changes a parameter and attaches
 * again to see the new state. The xUnit collection attribute keeps this class from running in
 * parallel with other classes in SystemDataCollection.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>The real-time SA screen: its view data as the view model builds it.</summary>
    [Collection(SystemDataCollection.Name)]
    public class RtsaTests
    {
        /// <summary>
        /// Builds a new view data on every call, so any measurement values set before the call are
        /// taken into account.
        /// </summary>
        private static Xsa.Presentation.RtsaViewData Rtsa(EngineMeasurement meas) =>
            new Xsa.Presentation.RtsaViewData(meas, SweptData.Context()).GetInitialized();

        /// <summary>
        /// Returns the Settings tab of the measurement setup panel.
        /// </summary>
        private static Keysight.XFramework.ViewData Settings(Keysight.XFramework.ViewData viewData) =>
            (Keysight.XFramework.ViewData)((MeasSetupViewData)viewData.MeasSetup).GetChild(MeasSetupViewData.SettingsTab);

        [Fact]
        public void Rtsa_panels_show_acquisition_time_pvt_x_scale_and_density_display()
        {
            var vd = Rtsa(SweptData.Meas());

            // The sweep time is labelled as acquisition time. The X scale reference is bound to
            // the PvT reference parameter, and the RBW cannot be edited.
            Assert.Equal("AcqTime", vd.Sweep["SweepTime"].Label);
            Assert.Equal("PvtXRefValue", ((ParamValue)vd.Sweep["XScaleRef"]).ParameterName);
            Assert.True(vd.BandWidth["Rbw"].IsReadOnly);
            Assert.NotNull(vd.Display["Persistence"]);
            Assert.NotNull(vd.Display["PowergramHue"]);
            Assert.Equal("SelectDisplayLine", vd.Display["SelectedDisplayLine"].Label);
            Assert.Equal("AcqPerTrigger", Settings(vd)["AcqsPerTrigger"].Label);
            // The setup panel is expected to hold exactly four tabs. The array only supplies that
            // count.
            Assert.Equal(new[] { "Settings", "Global", "Limits", "Advanced" }.Length, ((MeasSetupViewData)vd.MeasSetup).ViewDataCollection.Count);
        }

        [Fact]
        public void Frequency_mask_trigger_is_offered_only_when_available()
        {
            // Lists the trigger source choices as the keys of the TriggerSource lookup, in the
            // order the view model adds them.
            IEnumerable<object> Sources(EngineMeasurement meas) =>
                ((IDictionary<object, LabelProvider>)Rtsa(meas).Trigger.ValuesInfo.MiscItems["TriggerSource"]).Keys;
            var meas = SweptData.Meas();
            meas.Data()["Freq Mask Trigger Available"] = new BooleanParameter { Value = true };

            // A new measurement without the availability flag offers no frequency mask trigger.
            // With the flag set, the mask is offered and Immediate stays first.
            Assert.DoesNotContain(TriggerSource.FrequencyMask, Sources(SweptData.Meas()));
            Assert.Contains(TriggerSource.FrequencyMask, Sources(meas));
            Assert.Equal(TriggerSource.Immediate, Sources(meas).First());
        }

        [Fact]
        public void Acquisitions_per_trigger_are_read_only_with_the_immediate_trigger()
        {
            var meas = SweptData.Meas();
            var source = new EnumParameter<TriggerSource> { Value = TriggerSource.Immediate };
            meas.Data()["TriggerSource"] = source;
            var acqs = (ParamValue)Settings(Rtsa(meas))["AcqsPerTrigger"];

            // Attaching evaluates the rule. With the Immediate trigger the value is read-only.
            // After the source changes to Ext1, attaching again makes it editable.
            acqs.Modifier.Attach(acqs);
            Assert.True(acqs.IsReadOnly);
            source.Value = TriggerSource.Ext1;
            acqs.Modifier.Attach(acqs);
            Assert.False(acqs.IsReadOnly);
        }

        [Fact]
        public void Capture_time_is_read_only_when_triggered_and_not_coupled_to_traces()
        {
            var meas = SweptData.Meas();
            var source = new EnumParameter<TriggerSource> { Value = TriggerSource.Ext1 };
            var coupled = new BooleanParameter { Value = false };
            meas.Data()["TriggerSource"] = source;
            meas.Data()["CoupleTrigToNumTraces"] = coupled;
            // The capture time rule is stored as a misc item of the setup panel. It is applied
            // here to a separate ParamValue over the same data.
            var rule = (ValueModifier<ParamValue>)((MeasSetupViewData)Rtsa(meas).MeasSetup).ValuesInfo.MiscItems["CaptureTime"];
            var capture = new ParamValue(meas.Data(), "CaptureTime");

            rule.Attach(capture);
            // An Ext1 trigger without coupling to the trace count locks the capture time. Turning
            // coupling on unlocks it once the rule is attached again.
            Assert.True(capture.IsReadOnly);
            coupled.Value = true;
            rule.Attach(capture);
            Assert.False(capture.IsReadOnly);
        }

        [Fact]
        public void Stream_marks_come_only_with_the_wideband_digital_bus()
        {
            var meas = SweptData.Meas();
            // The flag is set in the platform database. A measurement without it gets no stream
            // mark view data.
            meas.Platform()["DigBusWidebandAvail"] = true;

            Assert.Null(((Xsa.Presentation.TriggerViewData)Rtsa(SweptData.Meas()).Trigger).StreamMarkViewData);
            Assert.NotNull(((Xsa.Presentation.TriggerViewData)Rtsa(meas).Trigger).StreamMarkViewData);
        }

        [Fact]
        public void Frequency_panel_has_no_zero_span_and_labels_the_span_as_acquisition_bandwidth()
        {
            var frequency = Rtsa(SweptData.Meas()).Frequency;

            // Zero span is left out of the frequency panel, and the span label function returns
            // the acquisition bandwidth label.
            Assert.Contains("ZeroSpanBoolean", frequency.ValuesInfo.ExcludeKeys);
            Assert.Equal("SpanAcqBW", frequency.ValuesInfo.LabelFuncs["Span"]());
        }

        [Fact]
        public void Amplitude_leaves_out_the_preselector()
        {
            var keys = Rtsa(SweptData.Meas()).Amplitude.ValuesInfo.KeyMap;

            Assert.False(keys.ContainsKey(PropertyNames.PreselectorCenter));
            Assert.False(keys.ContainsKey(PropertyNames.PreselectorAdjust));
        }

        [Fact]
        public void Rbw_presets_are_labelled_with_their_current_values()
        {
            var meas = SweptData.Meas();
            // The RBW preset parameter lists RtsaBWType choices. Preset Two takes its display text
            // from the RtsaRbwOnKeys2 frequency.
            meas.Data()[SoftpanelParameters.RtsaRBWs] = new EnumParameter(typeof(RtsaBWType));
            meas.Data()[PropertyNames.RtsaRbwOnKeys2] = new FrequencyParameter { FormattedValue = "1 MHz" };

            var rbws = (ParamValue)Rtsa(meas).BandWidth[SoftpanelParameters.RtsaRBWs];

            var two = rbws.Values.Single(m => RtsaBWType.Two.Equals(m.Value));
            // The display name is the preset's resource name, " - ", and that frequency's
            // formatted value.
            Assert.Equal(SoftpanelResources.ResBw2 + " - 1 MHz", two.DisplayName);
        }

        [Fact]
        public void Pause_toggles_and_a_resume_sets_the_resume_flag()
        {
            var meas = SweptData.Meas();
            var pausing = new BooleanParameter { Value = false };
            var resume = new BooleanParameter { Value = false };
            meas.Data()["m_isPausing"] = pausing;
            meas.Data()[PropertyNames.ResumeIO] = resume;
            var sweep = (Xsa.Presentation.RtsaSweepViewData)Rtsa(meas).Sweep;

            // The first pause sets the pausing flag and leaves resume off. The second pause clears
            // pausing and sets the resume flag.
            sweep.OnPause();
            Assert.True(pausing.Value);
            Assert.False(resume.Value);
            sweep.OnPause();
            Assert.False(pausing.Value);
            Assert.True(resume.Value);
        }
    }
}
