/*
 * Checks the trace panels: trace math, copy/exchange, normalize and detector selection. Most tests
 * build a factory on a bare test measurement, then write engine parameters through SafeGet on its
 * data dictionary and read the resulting view data's values. The math summary string is read after
 * its parameters change. Visibility and read-only states are read after a dependency Refresh or a
 * modifier Attach. Detector tests call TraceDetectorUtils directly and check the labels and
 * entries it returns.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using TraceMathMode = Agilent.SA.GPSA.TraceMathMode;

    /// <summary>Trace math, copy/exchange and normalize: the trace panel's values and their rules.</summary>
    public class TraceTests
    {
        /// <summary>
        /// Log offset on element 0 with operands 0 and 1: the summary names the mode and reads
        /// "Trace 1 + Trace 2", so operand values count traces from zero while the text counts from
        /// one.
        /// </summary>
        [Fact]
        public void Math_panel_offers_the_math_modes_and_sums_up_log_offset()
        {
            var meas = new EngineMeasurement("Test");
            var factory = new MathPanelViewDataFactory(meas, new ValuesInfo(), new ServiceContext(), 2);
            var data = meas.Data();
            data.SafeGet<IEnumParameterArray>("TraceMathType")[0].Value = TraceMathMode.LogarithmicOffset;
            data.SafeGet<IEnumParameterArray>("TraceMathOp1")[0].Value = 0;
            data.SafeGet<IEnumParameterArray>("TraceMathOp2")[0].Value = 1;

            var vd = factory.ViewDataList[0];
            var mode = vd.Value<EnumParamValue>("TraceMathType");
            Assert.Equal("MathFunction", mode.Label);
            Assert.Contains(mode.Values, m => TraceMathMode.LogarithmicDifference.Equals(m.Value));
            var summary = (string)vd.Value<ViewValueBase>("TraceMathFunction").Value;
            Assert.Contains("Log Offset", summary);
            Assert.Contains("Trace 1 + Trace 2", summary);
        }

        [Fact]
        public void Single_trace_panel_without_restart_labels_offers_the_trace_type_and_no_restart()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("TraceTypeArray", "TraceTypeArray");
            var vd = new TracePanelViewDataFactory(new EngineMeasurement("Test"), info, new ServiceContext(), 1, null).ViewDataList[0];

            Assert.True(vd.Values.ContainsKey("TraceTypeArray"));
            Assert.False(vd.Values.ContainsKey("Restart"));
        }

        /// <summary>
        /// Mode None gives an empty summary rather than a mode name.
        /// </summary>
        [Fact]
        public void Math_summary_is_empty_for_no_math()
        {
            var meas = new EngineMeasurement("Test");
            var factory = new MathPanelViewDataFactory(meas, new ValuesInfo(), new ServiceContext(), 1);
            meas.Data().SafeGet<IEnumParameterArray>("TraceMathType")[0].Value = TraceMathMode.None;
            Assert.Equal(string.Empty, factory.ViewDataList[0].Value<ViewValueBase>("TraceMathFunction").Value);
        }

        /// <summary>
        /// Power difference with both operands left at their default reads "Trace 1 - Trace 1" and,
        /// unlike log offset, has no "+ " part.
        /// </summary>
        [Fact]
        public void Math_power_modes_name_no_constant_line()
        {
            var meas = new EngineMeasurement("Test");
            var factory = new MathPanelViewDataFactory(meas, new ValuesInfo(), new ServiceContext(), 1);
            meas.Data().SafeGet<IEnumParameterArray>("TraceMathType")[0].Value = TraceMathMode.PowerDifference;
            var summary = (string)factory.ViewDataList[0].Value<ViewValueBase>("TraceMathFunction").Value;
            Assert.Contains("Power Difference", summary);
            Assert.Contains("Trace 1 - Trace 1", summary);
            Assert.DoesNotContain("+ ", summary);
        }

        [Fact]
        public void Math_mode_change_shows_only_the_field_the_mode_uses()
        {
            var meas = new EngineMeasurement("Test");
            var factory = new MathPanelViewDataFactory(meas, new ValuesInfo(), new ServiceContext(), 1);
            var vd = factory.ViewDataList[0];
            meas.Data().SafeGet<IEnumParameterArray>("TraceMathType")[0].Value = TraceMathMode.LogarithmicDifference;
            // Setting the type alone is not enough here; Refresh on the MathTypeChange dependency
            // runs before each check. Log difference shows Reference and hides Offset, and power
            // sum hides both.
            vd.Value<DependencyValue>("MathTypeChange").Refresh();
            Assert.True(vd.Value<ParamValue>("TraceMathReference").IsVisible);
            Assert.False(vd.Value<ParamValue>("TraceMathOffset").IsVisible);

            meas.Data().SafeGet<IEnumParameterArray>("TraceMathType")[0].Value = TraceMathMode.PowerSum;
            vd.Value<DependencyValue>("MathTypeChange").Refresh();
            Assert.False(vd.Value<ParamValue>("TraceMathReference").IsVisible);
            Assert.False(vd.Value<ParamValue>("TraceMathOffset").IsVisible);
        }

        [Fact]
        public void Copy_and_exchange_are_read_only_while_both_traces_are_the_same()
        {
            var meas = new EngineMeasurement("Test");
            var vd = new CopyExchangeViewDataFactory(meas, new ValuesInfo(), new ServiceContext()).ViewDataList[0];
            var copy = vd.Value<ActionValue>("TraceCopy");
            Assert.Equal("Copy", copy.Label);
            Assert.Equal("FromTrace", vd.Value<EnumParamValue>("FromTrace").Label);

            // From and To both 0 make Copy read-only after attach. With ToTrace set to 2, Exchange
            // is attached and reads editable.
            meas.Data().SafeGet<IEnumParameter>("FromTrace").Value = 0;
            meas.Data().SafeGet<IEnumParameter>("ToTrace").Value = 0;
            copy.Modifier.Attach(copy);
            Assert.True(copy.IsReadOnly);

            meas.Data().SafeGet<IEnumParameter>("ToTrace").Value = 2;
            var exchange = vd.Value<ActionValue>("TraceExchange");
            exchange.Modifier.Attach(exchange);
            Assert.False(exchange.IsReadOnly);
        }

        [Fact]
        public void Normalize_shows_the_reference_trace_and_stores_it_through_the_engine_copy()
        {
            var meas = new EngineMeasurement("Test");
            var vd = new NormalizeViewDataFactory(meas, new ValuesInfo(), new ServiceContext()).ViewDataList[0];
            var show = vd.Value<BooleanParamValue>("Trace Display");
            Assert.Equal("ShowReference", show.Label);
            // The show-reference switch reports active index 2.
            Assert.Equal(2, show.ActiveIndex);
            Assert.Equal("NormalRefLevel", vd.Value<NumericParamValue>("NormalizeRefLevel").Label);

            var copied = false;
            // Hooking the engine's TraceCopy callback shows that invoking StoreReferenceTrace goes
            // through that action.
            meas.Data().SafeGet<ImmediateAction>("TraceCopy").CallbackDelegate = new System.Action(() => copied = true);
            vd.Value<ActionValue>("StoreReferenceTrace").Invoke();
            Assert.True(copied);
        }

        [Fact]
        public void Trace_choices_are_the_first_traces_counted_from_zero_and_none_past_twelve()
        {
            // For 3 the keys are these three members in this order; 12 gives twelve entries, while
            // 13 and 0 both give null.
            var three = TraceDetectorUtils.GetWhichTraceEnumLabels(3);
            Assert.Equal(new object[] { Agilent.SA.GPSA.WhichTrace.Trace1, Agilent.SA.GPSA.WhichTrace.TraceB, Agilent.SA.GPSA.WhichTrace.Trace3 }, three.Keys);
            Assert.Equal(12, TraceDetectorUtils.GetWhichTraceEnumLabels(12).Count);
            Assert.Null(TraceDetectorUtils.GetWhichTraceEnumLabels(13));
            Assert.Null(TraceDetectorUtils.GetWhichTraceEnumLabels(0));
        }

        [Fact]
        public void Detector_choice_offers_the_five_detectors()
        {
            // Five detector choices in this order on a bare measurement.
            var value = TraceDetectorUtils.GetDetector(new EngineMeasurement("Test").DataDictionary, "Detector");
            Assert.Equal("Detector", value.Label);
            Assert.Equal(new object[] { Agilent.SA.Types.Detector.Normal, Agilent.SA.Types.Detector.AverageRms, Agilent.SA.Types.Detector.Peak, Agilent.SA.Types.Detector.Sample, Agilent.SA.Types.Detector.NegPeak },
                value.Values.Select(m => m.Value).ToArray());
        }

        [Fact]
        public void Detector_panel_of_each_trace_binds_its_element_of_the_mapped_detector_array()
        {
            // DetectorArray maps to TraceDetector, and the view data at index 1 binds detectors[1]
            // itself, checked by reference.
            var meas = new EngineMeasurement("Test");
            meas.Data()["Detector"] = new EnumParameter(typeof(Agilent.SA.Types.Detector));
            var detectors = new EnumParameterArray();
            meas.Data()["TraceDetector"] = detectors;
            var info = new ValuesInfo();
            info.KeyMap.Add("DetectorArray", "TraceDetector");

            var vd = new DetectorPanelViewDataFactory(meas, info, new ServiceContext(), 2).ViewDataList[1];

            Assert.Same(detectors[1], vd.Values.OfType<EnumParamValue>().Single().Parameter);
        }

        [Fact]
        public void Detector_labels_are_shorter_on_the_meas_bar()
        {
            // The third argument true asks for meas-bar labels: AverageRms becomes DetectorAverage
            // and NegPeak gets its MeasBar label, while the panel keeps DetectorAverageRms.
            var panel = TraceDetectorUtils.GetDetectorEnumLabels("Detector", null).ToDictionary(p => p.Key, p => p.Value);
            var bar = TraceDetectorUtils.GetDetectorEnumLabels("Detector", null, true).ToDictionary(p => p.Key, p => p.Value);
            Assert.Equal("DetectorAverageRms", panel[Agilent.SA.Types.Detector.AverageRms].EnumToLabelFunc(Agilent.SA.Types.Detector.AverageRms));
            Assert.Equal("DetectorAverage", bar[Agilent.SA.Types.Detector.AverageRms].EnumToLabelFunc(Agilent.SA.Types.Detector.AverageRms));
            Assert.Equal("DetectorNegPeakMeasBar", bar[Agilent.SA.Types.Detector.NegPeak].EnumToLabelFunc(Agilent.SA.Types.Detector.NegPeak));
        }

        [Fact]
        public void Detector_labels_given_by_the_measurement_replace_the_defaults()
        {
            var info = new ValuesInfo();
            var own = new System.Collections.Generic.Dictionary<object, Agilent.SA.Application.ResourceCatalog.LabelProvider>
            {
                { Agilent.SA.Types.Detector.Peak, new Agilent.SA.Application.ResourceCatalog.LabelProvider() },
            };
            // An EnumTypeDictionary entry under the same key comes back as the same object instead
            // of the defaults.
            info.EnumTypeDictionary.Add("Detector", own);
            Assert.Same(own, TraceDetectorUtils.GetDetectorEnumLabels("Detector", info));
        }

        [Fact]
        public void Detector_entries_leave_out_the_emc_detectors_without_emc_support()
        {
            // On a bare measurement five entries remain, with no Quasipeak among them.
            var entries = TraceDetectorUtils.GetDetectorEnumEntries(new EngineMeasurement("Test").DataDictionary).ToArray();
            Assert.Equal(5, entries.Length);
            Assert.DoesNotContain(Agilent.SA.Types.Detector.Quasipeak, entries);
        }
    }
}
