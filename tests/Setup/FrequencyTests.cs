/*
 * Tests check how FrequencyViewData builds its values from the ValuesInfo key map and the
 * measurement's data dictionary, and how visibility, labels, exclusions and the zero-span switch
 * follow the info and the data. With an empty ValuesInfo nothing is built. Once the info maps
 * CenterFrequency to Center Frequency, other parameters such as Span are picked up from the data
 * when they exist. The static marker-trace and peak-search helpers and the GSM variant's ARFCN
 * notes are called directly.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using static SetupData;

    /// <summary>The frequency / channel panel: the values the frequency view data shows from the measurement's data.</summary>
    public class FrequencyTests
    {
        /// <summary>
        /// The key map points the view key CenterFrequency at the data key Center Frequency, and
        /// the tests need a map for anything to show.
        /// </summary>
        private static ValuesInfo CenterInfo() => Info(("CenterFrequency", "Center Frequency"));

        /// <summary>
        /// The info argument is optional so that tests can pass their own ValuesInfo. Null falls
        /// back to the center frequency map.
        /// </summary>
        private static FrequencyViewData Frequency(EngineMeasurement meas, ValuesInfo info = null) =>
            new FrequencyViewData(meas, info ?? CenterInfo(), new ServiceContext());

        [Fact]
        public void Frequency_panel_shows_center_frequency_span_and_cf_step()
        {
            var meas = Meas(
                ("Center Frequency", new FrequencyParameter { Value = 2e9 }),
                ("Span", new FrequencyParameter { Value = 1e6 }),
                ("Center Frequency Step", new FrequencyParameter { Value = 1e3 }));

            var frequency = Frequency(meas);

            var center = Get(frequency, "CenterFrequency");
            Assert.Equal(Text(SoftpanelResources.Methods.CenterFrequency), center.Label);
            // The shown value is the data parameter's own value, 2e9.
            Assert.Equal(2e9, (double)center.Value);
            Assert.Equal(Text(SoftpanelResources.Methods.Span), Get(frequency, "Span").Label);
            Assert.True(Get(frequency, "Span").IsVisible);
            Assert.Equal(Text(SoftpanelResources.Methods.CFStep), Get(frequency, "Center Frequency Step").Label);
        }

        [Fact]
        public void Nothing_is_shown_without_a_key_map()
        {
            var meas = Meas(("Center Frequency", new FrequencyParameter()), ("Span", new FrequencyParameter()));

            // Both parameters exist in the data, yet an empty ValuesInfo gives no values at all.
            Assert.Empty(Frequency(meas, new ValuesInfo()).Values);
        }

        [Fact]
        public void Center_frequency_stays_out_when_the_measurement_lacks_it()
        {
            var meas = Meas(("Span", new FrequencyParameter()));

            var frequency = Frequency(meas);

            // The mapped center frequency is left out when its data key is missing, while Span
            // still appears.
            Assert.False(frequency.Values.ContainsKey("CenterFrequency"));
            Assert.True(frequency.Values.ContainsKey("Span"));
        }

        [Fact]
        public void Span_follows_the_visible_state_and_the_measurement_label()
        {
            var meas = Meas(("Center Frequency", new FrequencyParameter()), ("Span", new FrequencyParameter()));
            var info = CenterInfo();
            // VisibleState and LabelFuncs entries for Span override the panel's own visibility and
            // label.
            info.VisibleState.Add("Span", false);
            info.LabelFuncs.Add("Span", SoftpanelResources.Methods.SweptSpan);

            var span = Get(Frequency(meas, info), "Span");

            Assert.False(span.IsVisible);
            Assert.Equal(Text(SoftpanelResources.Methods.SweptSpan), span.Label);
        }

        [Fact]
        public void Zero_span_switch_reads_zero_or_swept_span_when_not_remapped()
        {
            var meas = Meas(("Center Frequency", new FrequencyParameter()), ("ZeroSpanBoolean", Bool(false)));

            var frequency = Frequency(meas);

            var zeroSpan = (BooleanParamValue)Get(frequency, "ZeroSpanBoolean");
            Assert.Equal(Text(SoftpanelResources.Methods.ZeroSpan), zeroSpan.TrueLabelFunc());
            Assert.Equal(Text(SoftpanelResources.Methods.SweptSpan), zeroSpan.FalseLabelFunc());
            // SpanSwapOrder is true here and false when the switch is remapped in the next test.
            Assert.True((bool)ValueOf(frequency, "SpanSwapOrder"));
        }

        [Fact]
        public void Remapped_zero_span_switch_reads_auto_or_man_and_auto_detect_for_obw()
        {
            var meas = Meas(("Center Frequency", new FrequencyParameter()), ("SpanAuto", Bool(true)));
            // Mapping ZeroSpanBoolean to SpanAuto turns the switch into an auto or manual choice.
            var info = Info(("CenterFrequency", "Center Frequency"), ("ZeroSpanBoolean", "SpanAuto"));

            var frequency = Frequency(meas, info);

            var zeroSpan = (BooleanParamValue)Get(frequency, "ZeroSpanBoolean");
            System.Func<string> auto = SoftpanelResources.Methods.Auto;
            Assert.Equal(auto(), zeroSpan.TrueLabelFunc());
            Assert.Equal(Text(SoftpanelResources.Methods.Man), zeroSpan.FalseLabelFunc());
            Assert.False((bool)ValueOf(frequency, "SpanSwapOrder"));

            // Adding ObwSpanAutoMan to the data and building the view data again changes the
            // labels to auto-detect and manual.
            Data(meas)["ObwSpanAutoMan"] = Bool(true);
            var obw = (BooleanParamValue)Get(Frequency(meas, info), "ZeroSpanBoolean");
            Assert.Equal(Text(SoftpanelResources.Methods.AutoDetect), obw.TrueLabelFunc());
            Assert.Equal(Text(SoftpanelResources.Methods.Manual), obw.FalseLabelFunc());
        }

        [Fact]
        public void Excluded_frequency_offset_stays_out()
        {
            var meas = Meas(("Center Frequency", new FrequencyParameter()), ("Frequency Offset", new FrequencyParameter()));
            var info = CenterInfo();

            Assert.Equal(Text(SoftpanelResources.Methods.FreqOffset), Get(Frequency(meas, info), "Frequency Offset").Label);
            // Frequency Offset shows by default. Adding it to ExcludeKeys keeps it out of view
            // data built afterwards.
            info.ExcludeKeys.Add("Frequency Offset");
            Assert.False(Frequency(meas, info).Values.ContainsKey("Frequency Offset"));
        }

        [Fact]
        public void Zoom_center_shows_only_while_trace_zoom_is_on()
        {
            var meas = Meas(
                ("Center Frequency", new FrequencyParameter()),
                ("TraceZoomCF", new FrequencyParameter()),
                ("TraceZoomState", Bool(false)));

            var zoom = (ParamValue)Get(Frequency(meas), "TraceZoomCF");

            Assert.False(zoom.IsVisible);
            ((BooleanParameter)meas.DataDictionary["TraceZoomState"]).Value = true;
            // The modifier is attached again after the change so that visibility is worked out
            // from the new TraceZoomState value.
            Attach(zoom, zoom.Modifier);
            Assert.True(zoom.IsVisible);
        }

        [Fact]
        public void Marker_trace_number_is_one_based_when_checking_for_a_blank_trace()
        {
            var markerTrace = new IntParameterArray { Size = 1 };
            // Marker 1 points at trace 2, which is one-based and so reads traceUpdate[1]. That
            // flag is false, so the trace counts as view or blank and the result is true.
            markerTrace[0].Value = 2;
            var traceUpdate = new BooleanParameterArray { Size = 3 };
            traceUpdate[0].Value = true;
            traceUpdate[1].Value = false;
            traceUpdate[2].Value = true;

            Assert.True(FrequencyViewData.IsTraceOfMarker1ViewOrBlank(markerTrace, traceUpdate));
            // Trace 3 reads traceUpdate[2], which is true, so the result is false.
            markerTrace[0].Value = 3;
            Assert.False(FrequencyViewData.IsTraceOfMarker1ViewOrBlank(markerTrace, traceUpdate));
            // A null marker trace array gives false rather than an exception.
            Assert.False(FrequencyViewData.IsTraceOfMarker1ViewOrBlank(null, traceUpdate));
        }

        [Fact]
        public void Continuous_peak_search_is_on_when_any_marker_has_it()
        {
            var states = new BooleanParameterArray { Size = 3 };

            // A new array starts all false, so no marker has continuous peak search on.
            Assert.False(FrequencyViewData.IsContinuousPeakSearchOn(states));
            states[2].Value = true;
            Assert.True(FrequencyViewData.IsContinuousPeakSearchOn(states));
            // A null array also gives false.
            Assert.False(FrequencyViewData.IsContinuousPeakSearchOn(null));
        }

        [Fact]
        public void Gsm_bmt_buttons_note_the_top_middle_and_bottom_arfcn()
        {
            var meas = Meas(("Center Frequency", new FrequencyParameter()));
            var bmt = new IntParameterArray { Size = 3 };
            bmt[0].Value = 1;
            // The BMT array holds the bottom, middle and top ARFCN at indexes 0, 1 and 2.
            bmt[1].Value = 62;
            bmt[2].Value = 124;
            Data(meas)["BmtARFCN"] = bmt;

            var gsm = new GsmFrequencyViewData(meas, Info(("CenterFrequency", "Center Frequency"), ("ARFCN", "ARFCN")), new ServiceContext());

            // Each note is the ARFCN resource text, then a colon and a space, then the number:
            // index 2 (124) is the top and index 0 (1) the bottom.
            Assert.Equal(SoftpanelResources.ARFCN + ": 124", Get(gsm, "BmtFrequencyTop").LabelNote);
            Assert.Equal(SoftpanelResources.ARFCN + ": 62", Get(gsm, "BmtFrequencyMiddle").LabelNote);
            Assert.Equal(SoftpanelResources.ARFCN + ": 1", Get(gsm, "BmtFrequencyBottom").LabelNote);
        }
    }
}
