/*
 * Checks analog demod view data for the AM, FM, PM and FM stereo screens, then the static Y axis
 * annotation helpers. Each screen test builds a DemodMeasurement of one demod type, wraps it in
 * the matching view data with an empty ValuesInfo, and reads labels, choices, visibility and
 * read-only state off its sections; a null entry means that screen leaves the setting out. Rule
 * tests change parameters through SetParameter, which writes the measurement's data dictionary
 * directly, and then call the value's Modifier.Attach again or rebuild the display before reading.
 * The metric tests seed the detector state and RMS ratio parameters before building, because the
 * display takes its read-only state from them at build time.
 */
namespace Xsa.Presentation.Tests.Demod
{
    using System.Linq;
    using Agilent.SA.Measurements.ADemod;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.AnalogDemod;
    using Xunit;

    /// <summary>Analog demod (AM, FM, PM, FM stereo): the screens' view data and the rules under them.</summary>
    public class AnalogDemodTests
    {
        /// <summary>
        /// Returns each choice's raw value object rather than its text, so tests compare against
        /// enum members and their order.
        /// </summary>
        internal static object[] Choices(ViewData vd, string key) =>
            ((IEnumViewValue)vd[key]).Values.Select(m => (object)m.Value).ToArray();

        /// <summary>
        /// Writes the parameter in the data dictionary, not through the view value, so the view
        /// value changes only once the view reads the parameter again.
        /// </summary>
        internal static void SetParameter(DemodMeasurement meas, string key, object value) =>
            ((IDataObject)((DataDictionary)meas.DataDictionary)[key]).Value = value;

        private static ViewData MeasSetup(ViewData vd) => vd.MeasSetup;

        [Fact]
        public void Am_screen_offers_the_am_setup_and_am_af_units()
        {
            var meas = new DemodMeasurement(DemodType.AM);
            ViewData vd = new AmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var setup = MeasSetup(vd);
            Assert.Equal("SignalModulationIsPeriodic", setup["ModulationType"].Label);
            Assert.Equal("SinadBandwidth", setup["SINADBandwidth"].Label);
            // Null entries show that the AM screen leaves out FM deemphasis, signaling and auto
            // carrier frequency.
            Assert.Null(setup["Deemphasis"]);
            Assert.Null(setup["SignalingState"]);
            Assert.Null(setup["AutoCarrierFrequency"]);
            var yScale = (ViewData)((AmplitudeViewData)vd.Amplitude).YScale;
            // The Y scale lives inside the amplitude section, and its unit setting binds the
            // AM-specific AF spectrum unit parameter.
            Assert.Equal("AfSpectrumUnitAM", ((ParamValue)yScale["YAxisUnit"]).ParameterName);
        }

        [Fact]
        public void Fm_screen_offers_deemphasis_signaling_and_the_x_scale()
        {
            var meas = new DemodMeasurement(DemodType.FM);
            ViewData vd = new FmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var setup = MeasSetup(vd);
            // FM offers five deemphasis choices in this order, starting with off.
            Assert.Equal(
                new object[] { Deemphasis.deemphasisOff, Deemphasis.deemphasis25us, Deemphasis.deemphasis50us, Deemphasis.deemphasis75us, Deemphasis.deemphasis750us },
                Choices(setup, "Deemphasis"));
            Assert.Equal("SignalingNotchFilter", setup["SignalingToneFreq"].Label);
            Assert.Equal("AutoCarrierFreq", setup["AutoCarrierFrequency"].Label);
            Assert.Null(setup["AutoCarrierPhase"]);
            Assert.Equal("RefValue", ((ViewData)vd.Sweep)["XScaleRef"].Label);
        }

        [Fact]
        public void Pm_screen_offers_auto_carrier_phase_and_no_fm_filters()
        {
            var meas = new DemodMeasurement(DemodType.PM);
            ViewData vd = new PmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var setup = MeasSetup(vd);
            Assert.Equal("AutoCarrierPhase", setup["AutoCarrierPhase"].Label);
            Assert.Null(setup["Deemphasis"]);
            Assert.Null(setup["SignalingToneFreq"]);
            Assert.Null(setup["AnalogOutScaleAdjustFactor"]);
        }

        [Fact]
        public void Fm_stereo_screen_offers_the_stereo_band_pass_filters_and_bler()
        {
            var meas = new DemodMeasurement(DemodType.FM);
            // The stereo screen is built on an FM measurement; only the view data class differs
            // from the plain FM test.
            ViewData vd = new FMStereoMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var setup = MeasSetup(vd);
            Assert.Equal(new object[] { BPFilter_Stereo.bpfNone, BPFilter_Stereo.bpfCCITT, BPFilter_Stereo.bpfAWeighted }, Choices(setup, "BPFilter"));
            Assert.Equal("MonoSinadBW", setup["Mono Bandwidth"].Label);
            Assert.Equal("BlerBlockCountOneLine", setup["BLERBlockCount"].Label);
            Assert.Null(setup["DoAutoScaleImmediateAction"]);
            Assert.Null(setup["LPFCutoffFrequency"]);
            // The stereo screen drops the auto scale action, the manual cutoff and the demod
            // waveform points from the sweep section.
            Assert.Null(((ViewData)vd.Sweep)["DemodWaveformPoints"]);
        }

        [Fact]
        public void Manual_low_pass_cutoff_is_shown_only_while_the_low_pass_filter_is_manual()
        {
            var meas = new DemodMeasurement(DemodType.FM);
            ViewData vd = new FmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            var cutoff = (ParamValue)MeasSetup(vd)["LPFCutoffFrequency"];

            // lpfManual2 makes the cutoff visible and the fixed 3 kHz filter hides it; Attach runs
            // after each change so visibility is recomputed.
            SetParameter(meas, "LPFilter", LPFilter.lpfManual2);
            cutoff.Modifier.Attach(cutoff);
            Assert.True(cutoff.IsVisible);

            SetParameter(meas, "LPFilter", LPFilter.lpf3kHz);
            cutoff.Modifier.Attach(cutoff);
            Assert.False(cutoff.IsVisible);
        }

        [Fact]
        public void Band_pass_filter_offers_the_full_list_unless_the_stereo_list_is_asked_for()
        {
            var meas = new DemodMeasurement(DemodType.AM);
            ViewData vd = new AmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var choices = Choices(MeasSetup(vd), "BPFilter");
            // With the full list, AM's band pass filter offers 8 choices, bpfOff first and CCIR 64
            // among them.
            Assert.Equal(8, choices.Length);
            Assert.Equal(BPFilter.bpfOff, choices[0]);
            Assert.Contains(BPFilter.bpfCCIR64, choices);
        }

        [Fact]
        public void Auto_scale_action_runs_the_measurements_auto_scale()
        {
            var meas = new DemodMeasurement(DemodType.AM);
            ViewData vd = new AmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            ((ActionValue)MeasSetup(vd)["DoAutoScaleImmediateAction"]).Invoke();

            // AutoScaleRuns counts the auto scale calls the measurement receives, so one Invoke
            // must produce exactly one run.
            Assert.Equal(1, meas.AutoScaleRuns);
        }

        private static DemodMeasurement MetricsMeasurement(DemodType type, DetectorMetricState state)
        {
            var meas = new DemodMeasurement(type);
            var data = (DataDictionary)meas.DataDictionary;
            // The detector state is set before any view data is built, so the display starts from
            // it.
            data["DetectorMetricState"] = new EnumParameter { Value = state };
            data["RmsRatioReferenceState"] = new BooleanParameter();
            data["RmsRatioReferenceValue"] = new FrequencyParameter();
            return meas;
        }

        /// <summary>
        /// Builds a whole AM screen on each call and returns its Display section, so every call
        /// gets a fresh view data.
        /// </summary>
        private static ViewData Display(DemodMeasurement meas) =>
            (ViewData)((ViewData)new AmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized()).Display;

        [Fact]
        public void Metrics_setting_offers_the_five_detector_states_without_plain_rms()
        {
            var display = Display(MetricsMeasurement(DemodType.AM, DetectorMetricState.Normal));

            Assert.Equal(
                new object[] { DetectorMetricState.Normal, DetectorMetricState.PeakPlus, DetectorMetricState.PkToPk, DetectorMetricState.RmsOnly, DetectorMetricState.RmsRatio },
                Choices(display, "DetectorMetricState"));
        }

        [Fact]
        public void Ratio_reference_controls_are_read_only_unless_the_metric_is_rms_ratio()
        {
            var display = Display(MetricsMeasurement(DemodType.AM, DetectorMetricState.Normal));
            // No Attach is called, so this read-only state is what the display set at build time
            // from the Normal metric.
            Assert.True(display["RmsRatioReferenceState"].IsReadOnly);
            Assert.True(display["SetReference"].IsReadOnly);

            display = Display(MetricsMeasurement(DemodType.AM, DetectorMetricState.RmsRatio));
            Assert.False(display["RmsRatioReferenceState"].IsReadOnly);
            Assert.False(display["SetReference"].IsReadOnly);
        }

        [Fact]
        public void Ratio_reference_value_is_editable_only_with_rms_ratio_and_a_manual_reference()
        {
            var meas = MetricsMeasurement(DemodType.AM, DetectorMetricState.RmsRatio);
            var value = (ParamValue)Display(meas)["RmsRatioReferenceValue"];

            // With RmsRatio and the reference state left as the new parameter holds it, the value
            // is editable.
            value.Modifier.Attach(value);
            Assert.False(value.IsReadOnly);

            // Turning the reference state on locks the value.
            SetParameter(meas, "RmsRatioReferenceState", true);
            value.Modifier.Attach(value);
            Assert.True(value.IsReadOnly);

            SetParameter(meas, "RmsRatioReferenceState", false);
            // Switching the reference state back off does not unlock it once the metric is
            // RmsOnly.
            SetParameter(meas, "DetectorMetricState", DetectorMetricState.RmsOnly);
            value.Modifier.Attach(value);
            Assert.True(value.IsReadOnly);
        }

        [Fact]
        public void Set_reference_asks_the_measurement_and_leaves_the_pulse_cleared()
        {
            var meas = MetricsMeasurement(DemodType.AM, DetectorMetricState.RmsRatio);
            var display = Display(meas);

            ((ActionValue)display["SetReference"]).Invoke();

            // One Invoke asks the measurement for the ratio reference once, and SetRatioReference
            // reads false afterwards.
            Assert.Equal(1, meas.RatioReferenceRuns);
            Assert.False((bool)((IDataObject)((DataDictionary)meas.DataDictionary)["SetRatioReference"]).Value);
        }

        [Fact]
        public void Display_with_no_key_map_adds_no_metric_settings()
        {
            var meas = MetricsMeasurement(DemodType.AM, DetectorMetricState.RmsRatio);

            // Built with new and no GetInitialized, on an empty ValuesInfo whose KeyMap has no
            // entries, so the metric settings are absent even with RmsRatio set.
            var display = new ADemodDisplayViewData(meas, new ValuesInfo(), new ServiceContext());

            Assert.Null(display["DetectorMetricState"]);
            Assert.Null(display["SetReference"]);
        }

        [Fact]
        public void Meas_bar_center_frequency_is_rounded_down_to_whole_hertz_and_scaled()
        {
            var meas = new DemodMeasurement(DemodType.AM);
            ((DataDictionary)meas.DataDictionary)["Center Frequency"] = new FrequencyParameter { Value = 1500.7 };
            ViewData vd = new AmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var text = (string)((ViewValueBase)((ViewData)vd.MeasBar)["CenterFreqAnnotation"]).Value;

            Assert.StartsWith("1.5 ", text);
        }

        [Fact]
        public void Meas_bar_low_pass_annotation_marks_a_manual_cutoff()
        {
            var meas = new DemodMeasurement(DemodType.FM);
            var data = (DataDictionary)meas.DataDictionary;
            data["LPFilter"] = new EnumParameter { Value = LPFilter.Manual };
            data["LPFCutoffFrequency"] = new FrequencyParameter { Value = 3000.0 };
            ViewData vd = new FmMeasViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            // The annotation is read again after the filter change, so its text is worked out on
            // each read rather than fixed at build.
            var annotation = ((ViewData)vd.MeasBar)["LowpassFilterAnnotation"];

            // The manual filter marks the text with a leading #; switching to the 3 kHz filter
            // removes every # from it.
            Assert.StartsWith("#", (string)annotation.Value);
            SetParameter(meas, "LPFilter", LPFilter.lpf3kHz);
            Assert.DoesNotContain("#", (string)annotation.Value);
        }

        [Fact]
        public void Y_axis_annotation_scales_to_an_engineering_prefix()
        {
            // 0.0456 with 3 digits becomes 45.6 with the milli prefix; NaN and 1e-12 both come out
            // as 0 followed by a space.
            Assert.Equal("45.6 m", ADemodYSideAnnotGeneratorHelper.DisplayString(0.0456, 3));
            Assert.Equal("0 ", ADemodYSideAnnotGeneratorHelper.DisplayString(double.NaN, 3));
            Assert.Equal("0 ", ADemodYSideAnnotGeneratorHelper.DisplayString(1e-12, 3));
        }

        [Fact]
        public void Y_axis_annotation_units_follow_the_demod_type_and_scale()
        {
            // In these cases the first flag true gives a dB unit and the second flag picks radians
            // over degrees; AM in dB gives dBam, and the AM percent unit ends in %.
            Assert.EndsWith("dBrad", ADemodYSideAnnotGeneratorHelper.DisplayString(DemodType.PM, true, true, 2.0, 3));
            Assert.EndsWith("dBdeg", ADemodYSideAnnotGeneratorHelper.DisplayString(DemodType.PM, true, false, 2.0, 3));
            Assert.EndsWith("dBam", ADemodYSideAnnotGeneratorHelper.DisplayString(DemodType.AM, true, false, 2.0, 3));
            Assert.EndsWith(" deg", ADemodYSideAnnotGeneratorHelper.DisplayString(DemodType.PM, false, false, 2.0, 3));
            Assert.EndsWith("%", ADemodYSideAnnotGeneratorHelper.DisplayStringAm(AfSpectrumUnitAM.percent, 2.0, 3));
        }
    }
}
