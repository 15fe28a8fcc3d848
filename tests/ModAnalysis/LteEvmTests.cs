/*
 * Checks the LTE FDD and TDD EVM screens' view data. Most tests use ModViews.LteFdd. Tests that
 * need engine values create an EngineMeasurement for the link type, set its parameters, build the
 * FDD or TDD view data over it, and read the meas bar's computed annotations.
 */
namespace Xsa.Presentation.Tests.ModAnalysis
{
    using System.Linq;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>LTE modulation analysis (FDD and TDD EVM): the view data its screen binds.</summary>
    public class LteEvmTests
    {
        [Fact]
        public void Screen_binds_lte_averaging_carrier_annotations_and_trace_configuration()
        {
            var vd = ModViews.LteFdd();

            // This bar carries the LTE averaging progress label, which the composite EVM bar
            // leaves out.
            Assert.Contains("AvgHoldPipe", ModViews.Labels(vd.MeasBar));
            Assert.Equal("CarrierRefFreqTitle", ModViews.Value(vd.MeasBar, "CarrierRefFreqAnnotation").Label);
            Assert.Equal("CCInfo", ModViews.Value(vd.MeasBar, "CCInfoAnnotation").Label);
            // The trace panel must be the LTE trace configuration type, not a generic view data.
            Assert.IsType<Evm.LteTraceConfigViewData>(vd.Trace);
            Assert.Equal("PercentOfObwPower", ModViews.Value(vd.Trace, "ObwPower").Label);
            Assert.Equal("ACP", ModViews.Value(vd.Trace, "AcpVisible").Label);
            Assert.Equal("GlobalCenterFrequency", ModViews.Value(vd.MeasSetup, "UseGlobalCF").Label);
        }
    
        [Fact]
        public void Tdd_bar_adds_the_analysis_slot_to_the_carrier_info_and_fdd_does_not()
        {
            var tdd = new EngineMeasurement("LteTDDEvm");
            ((dynamic)tdd.DataDictionary["DemodLTELinkType"]).Value = "DL";
            ((dynamic)tdd.DataDictionary["NumComponentCarriers"]).Value = 2;
            ((dynamic)tdd.DataDictionary["AnalysisSlot"]).Value = "Slot3";
            // The parameters are set before the view data is built over this measurement.
            var tddBar = new Evm.LteTddEvmViewData(tdd, new ValuesInfo(), new ServiceContext()).GetInitialized().MeasBar;

            Assert.Equal("AnalysisSlot", ModViews.Value(tddBar, "AnalysisSlot").Label);
            // TDD appends the analysis slot to the link and carrier count, so DL with 2 carriers
            // and Slot3 gives DL, 2 CCs, Slot3.
            Assert.Equal("DL, 2 CCs, Slot3", (string)((dynamic)tddBar.Values["CCInfoAnnotation"]).Value);

            var fdd = new EngineMeasurement("LteFddEvm");
            ((dynamic)fdd.DataDictionary["DemodLTELinkType"]).Value = "DL";
            ((dynamic)fdd.DataDictionary["NumComponentCarriers"]).Value = 1;
            var fddBar = new Evm.LteFddEvmViewData(fdd, new ValuesInfo(), new ServiceContext()).GetInitialized().MeasBar;

            Assert.Null(fddBar.Values["AnalysisSlot"]);
            // FDD omits the slot, and a single carrier uses the singular CC.
            Assert.Equal("DL, 1 CC", (string)((dynamic)fddBar.Values["CCInfoAnnotation"]).Value);
        }

        [Fact]
        public void Carrier_reference_annotation_shows_the_carrier_frequency()
        {
            var meas = new EngineMeasurement("LteFddEvm");
            ((dynamic)meas.DataDictionary["CarrierRefFreq"]).FormattedValue = "1.9 GHz";

            // The annotation shows the parameter's formatted text unchanged, here 1.9 GHz.
            Assert.Equal("1.9 GHz", (string)((dynamic)ModViews.Value(new Evm.LteFddEvmViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized().MeasBar, "CarrierRefFreqAnnotation")).Value);
        }

        [Fact]
        public void Meas_setup_holds_the_fdd_settings_and_hides_high_order_modulation_while_unlicensed()
        {
            var setup = ModViews.LteFdd().MeasSetup;
            var hom = (ParamValue)setup.Values["DemodLTEHOMEnabled"];

            Assert.NotNull(setup.Values["DemodLTEEvmWindowLengthMode"]);
            // Visibility is computed on Attach, and with nothing set on this fresh measurement the
            // high order modulation value is expected to be hidden.
            hom.Modifier.Attach(hom);
            Assert.False(hom.IsVisible);
        }

        [Fact]
        public void Symbol_shape_offers_none_bars_and_dots_only()
        {
            var shape = (EnumParamValue)ModViews.LteFdd().Trace.Values["DemodSymbolShape"];

            // Display names are compared in order, so exactly these three shapes, in this order,
            // are allowed.
            Assert.Equal(new[] { "None", "Bars", "Dots" }, shape.Values.Select(m => m.DisplayName));
        }
    }
}
