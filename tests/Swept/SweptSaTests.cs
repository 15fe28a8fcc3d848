/*
 * Checks the view data the swept SA screen builds: which parameters each panel binds, which
 * choices it offers, and how platform flags and measurement values add, remove, hide or relabel
 * items. Most tests set platform or data entries on a new measurement and then build and
 * initialize a SweptSaViewData over it. Visibility rules apply when a modifier is attached, so a
 * test attaches again after it changes a parameter. The RBW filter converter is tested on its own
 * with the EMC standard and wide bandwidth parameters it reads.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SweptSA;
    using Xunit;

    /// <summary>The swept SA screen (the base of the swept variants): its view data as the view model builds it.</summary>
    [Collection(SystemDataCollection.Name)]
    public class SweptSaTests
    {
        /// <summary>
        /// Builds a new view data on every call, so values set on the measurement beforehand are
        /// taken into account.
        /// </summary>
        private static SweptSaViewData Swept(EngineMeasurement meas) =>
            new SweptSaViewData(meas, SweptData.Context()).GetInitialized();

        /// <summary>
        /// Returns the named tab of the measurement setup panel.
        /// </summary>
        private static Keysight.XFramework.ViewData Tab(Keysight.XFramework.ViewData viewData, string tab) =>
            (Keysight.XFramework.ViewData)((MeasSetupViewData)viewData.MeasSetup).GetChild(tab);

        [Fact]
        public void Swept_sa_panels_bind_the_swept_parameters()
        {
            var vd = Swept(SweptData.Meas());

            // Each panel key is expected to map to the data parameter name shown. The reference
            // level also carries the RefLevel label.
            Assert.Equal("Resolution Band Width", ((ParamValue)vd.BandWidth["Rbw"]).ParameterName);
            Assert.Equal("Sweep Time", ((ParamValue)vd.Sweep["SweepTime"]).ParameterName);
            Assert.Equal("YRefValue", ((ParamValue)vd.Amplitude["ReferenceLevel"]).ParameterName);
            Assert.Equal("RefLevel", vd.Amplitude["ReferenceLevel"].Label);
            Assert.Equal("Center Frequency UI", ((ParamValue)vd.MeasBar["CenterFrequency"]).ParameterName);
            Assert.Equal("SelectGateSource", vd.Trigger["GateSource"].Label);
            Assert.Equal("LegacyRST", ((ParamValue)Tab(vd, "Legacy Compat")["LegacyRST"]).ParameterName);
            Assert.NotNull(vd.Values["BarWindowMkrHasTurnedOn"]);
        }

        [Fact]
        public void Sweep_types_are_analog_and_fft_without_stepped_buckets()
        {
            var vd = Swept(SweptData.Meas());

            var choices = ((ParamValue)vd.Sweep["SweepType"]).Values.Select(m => m.Value);

            // Without stepped buckets only analog and FFT sweeps are offered. The sweep time auto
            // rule is bound to its own parameter.
            Assert.Equal(new object[] { SweepTypeUI.Analog, SweepTypeUI.FFT }, choices);
            Assert.Equal("SwpTimeAutoRuleAuto", ((ParamValue)vd.Sweep["SweepTimeRuleAuto"]).ParameterName);
        }

        [Fact]
        public void Stepped_buckets_drop_the_sweep_type_and_hide_the_vbw_in_zero_span()
        {
            var meas = SweptData.Meas();
            // Stepped buckets remove the sweep type. They also hide the VBW in zero span, and it
            // shows again once zero span is off and the modifier is attached again.
            meas.Platform()["SteppedBucketsAvailable"] = true;
            var zeroSpan = new BooleanParameter { Value = true };
            meas.Data()["ZeroSpanBoolean"] = zeroSpan;
            var vd = Swept(meas);
            var vbw = (ParamValue)vd.BandWidth["Vbw"];

            Assert.Null(vd.Sweep.Values["SweepType"]);
            vbw.Modifier.Attach(vbw);
            Assert.False(vbw.IsVisible);
            zeroSpan.Value = false;
            vbw.Modifier.Attach(vbw);
            Assert.True(vbw.IsVisible);
        }

        [Fact]
        public void Wide_bandwidth_is_offered_only_with_wide_zero_span()
        {
            var meas = SweptData.Meas();
            // The WideBandwidth parameter alone is not enough. The item appears only when the
            // platform reports wide zero span.
            meas.Data()["WideBandwidth"] = new BooleanParameter();
            Assert.Null(Swept(meas).BandWidth.Values["WideBandwidth"]);

            meas = SweptData.Meas();
            meas.Data()["WideBandwidth"] = new BooleanParameter();
            meas.Platform()["WideZerospanAvailable"] = true;
            Assert.Equal("WideBandwidth", Swept(meas).BandWidth["WideBandwidth"].Label);
        }

        [Fact]
        public void Auto_level_is_offered_only_when_the_measurement_supports_it()
        {
            var meas = SweptData.Meas();
            // The support flag is a plain boolean in the data. Without it, AutoLevel is missing
            // from the amplitude key map.
            meas.Data()["AutoLevelSupported"] = true;

            Assert.Equal("AutoLevel", Swept(meas).Amplitude.ValuesInfo.KeyMap["AutoLevel"]);
            Assert.False(Swept(SweptData.Meas()).Amplitude.ValuesInfo.KeyMap.ContainsKey("AutoLevel"));
        }

        [Fact]
        public void Rbw_filter_bandwidth_reads_6_db_under_cispr()
        {
            var emc = new EnumParameter(typeof(EmcStandard)) { Value = EmcStandard.Cispr };
            // Under CISPR, the 3 dB filter bandwidth is shown under the 6 dB name.
            var converter = new SweptSaViewData.SaRbwFilterBwConverter(emc, new BooleanParameter { Value = true });

            Assert.Equal(RbwFilterBw.Is6dBBw.ToString(), converter.ConvertToString(RbwFilterBw.IsBw3dB));
        }

        [Fact]
        public void Rbw_filter_bandwidth_reads_3_db_with_wide_bandwidth_else_its_own_name()
        {
            var emc = new EnumParameter(typeof(EmcStandard)) { Value = EmcStandard.None };
            var wide = new BooleanParameter { Value = true };
            var converter = new SweptSaViewData.SaRbwFilterBwConverter(emc, wide);

            // With no EMC standard and wide bandwidth on, the 6 dB choice reads as the 3 dB text.
            // With wide bandwidth off, it reads as its own enum name.
            Assert.Equal(SoftpanelResources.ThreeDB, converter.ConvertToString(RbwFilterBw.Is6dBBw));
            wide.Value = false;
            Assert.Equal(RbwFilterBw.Is6dBBw.ToString(), converter.ConvertToString(RbwFilterBw.Is6dBBw));
        }

        [Fact]
        public void Fft_widths_are_the_platform_widths_with_their_labels()
        {
            var labels = ((ParamValue)Swept(SweptData.Meas()).Sweep["FftWidth"]).Values.Select(m => m.DisplayName).ToList();

            // The six FFT width choices are expected in this order, with these labels.
            Assert.Equal(new[] { "<4.01 kHz", "<28.81 kHz", "<167.4 kHz", "<411.9 kHz", "≤7.99 MHz", "≤10 MHz" }, labels);
        }

        [Fact]
        public void Emc_support_adds_the_global_emc_standard_and_cispr_presets()
        {
            var meas = SweptData.Meas();
            // The EMC flag adds the global EMC standard choice and the CISPR presets to the
            // standard tab. Without it, the tab is empty.
            meas.Platform()["EMCSupportAvail"] = true;
            meas.Data()[Agilent.SA.Names.CisprPreset] = new EnumParameter(typeof(CisprPresets));

            var standard = Tab(Swept(meas), MeasSetupViewData.MeasStandardTab);

            Assert.NotNull(standard.Values["UseGlobalEMCStd"]);
            Assert.Equal("CisprPresets", standard.Values[Agilent.SA.Names.CisprPreset].Label);
            Assert.Empty(Tab(Swept(SweptData.Meas()), MeasSetupViewData.MeasStandardTab).Values);
        }

        [Fact]
        public void Meas_bar_offers_rms_log_and_scalar_averaging_and_leaves_out_the_average_state()
        {
            var bar = Swept(SweptData.Meas()).MeasBar;

            // Averaging is offered as RMS, log and scalar, and the average state is left out of
            // the measurement bar.
            Assert.Equal(new object[] { Agilent.SA.Measurements.TxSpur.AverageType.RMS, Agilent.SA.Measurements.TxSpur.AverageType.Log, Agilent.SA.Measurements.TxSpur.AverageType.Scalar },
                bar.ValuesInfo.EnumTypeLists["Average Type"]);
            Assert.Null(bar.Values["Average State"]);
        }

        [Fact]
        public void Pass_fail_annotation_stays_hidden_for_a_measurement_without_limits()
        {
            // The pass/fail visibility is a function. It returns false for a measurement that has
            // no limits.
            var visible = (System.Func<bool>)Swept(SweptData.Meas()).MeasBar.ValuesInfo.MiscItems["PassFailVisible"];

            Assert.False(visible());
        }

        [Fact]
        public void Display_lines_are_numbered_from_one_on_zero_based_choices()
        {
            var meas = SweptData.Meas();
            meas.Data().SafeGet<IAmplitudeParameterArray>("Defined Line Array").Size = 2;

            var choices = ((ParamValue)Swept(meas).Display["SelectedDisplayLine"]).Values;

            Assert.Equal(new object[] { 0, 1 }, choices.Select(m => m.Value));
            Assert.Equal(SoftpanelResources.DisplayLine + " 2", choices[1].DisplayName);
        }

        [Fact]
        public void Trace_markers_follow_the_displayed_traces_and_show_with_the_spectrogram()
        {
            var meas = SweptData.Meas();
            // Two displayed traces make the trace marker visible, and the spectrogram result makes
            // its time marker visible. With one trace the trace marker is hidden, and the
            // real-time trace marker is never added.
            meas.Data().SafeGet<IIntParameterArray>("TraceNumberDisplayTraces").Size = 2;
            meas.Data()["SpectrogramResultState"] = new BooleanParameter { Value = true };

            var display = Swept(meas).Display;

            Assert.True(display["TraceMarker"].IsVisible);
            Assert.True(display["TraceMarkerTimeUIPgram"].IsVisible);
            Assert.Null(display.Values["TraceMarkerRt"]);
            var hidden = SweptData.Meas();
            hidden.Data().SafeGet<IIntParameterArray>("TraceNumberDisplayTraces").Size = 1;
            Assert.False(Swept(hidden).Display["TraceMarker"].IsVisible);
        }

        [Fact]
        public void Trace_meas_bar_offers_traces_from_one_with_a_slice_per_trace()
        {
            var meas = SweptData.Meas();
            // The trace count is a plain int. Three traces give the choices 1, 2 and 3 and three
            // trace property entries.
            meas.Data()["NUM_TRACES"] = 3;
            meas.Data()["SelectedTrace"] = new IntParameter { Value = 1 };

            var bar = new TraceDetMeasBarViewData(meas, SweptData.Context());

            var choices = ((ParamValue)bar["SelectedTrace"]).Values;
            Assert.Equal(new object[] { 1, 2, 3 }, choices.Select(m => m.Value));
            Assert.Equal(3, bar.TracePropertyCollection.Count);
        }

        [Fact]
        public void Y_scale_is_log_or_linear()
        {
            var choices = ((ParamValue)Swept(SweptData.Meas()).Amplitude["YScaleType"]).Values.Select(m => m.Value);

            // The Y scale offers log first, then linear.
            Assert.Equal(new object[] { ScaleType.Log, ScaleType.Lin }, choices);
        }
    }
}
