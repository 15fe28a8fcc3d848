/*
 * Checks the LTE-A composite EVM screen's view data from ModViews.Cevm: labels and bound
 * parameters in the setup and meas bar, and which values the meas bar leaves out.
 */
namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Xunit;

    /// <summary>LTE-A composite EVM: the view data its screen binds.</summary>
    public class LteAdvCevmTests
    {
        [Fact]
        public void Screen_binds_averaging_setup_carrier_frequency_and_carrier_info()
        {
            var vd = ModViews.Cevm();

            Assert.Equal("AverageModeLong", ModViews.Value(vd.MeasSetup, "Average Mode").Label);
            Assert.Equal("AutoCouple", ModViews.Value(vd.MeasSetup, "Do Auto Couple Immediate Action").Label);
            Assert.Equal("GlobalCenterFrequency", ModViews.Value(vd.MeasSetup, "UseGlobalCF").Label);
            Assert.Equal("CarrierRefFreq", ModViews.ParamName(vd.MeasBar, "CarrierRefFreq"));
            Assert.Equal("CCInfo", ModViews.Value(vd.MeasBar, "CCInfoAnnotation").Label);
        }
    
        [Fact]
        public void Bar_keeps_plain_averaging_without_the_lte_evm_progress()
        {
            // Labels collects the meas bar's value labels, so presence and absence are checked by
            // label text.
            var labels = ModViews.Labels(ModViews.Cevm().MeasBar);

            Assert.Contains("Averaging", labels);
            Assert.DoesNotContain("AvgHoldPipe", labels);
        }

        [Fact]
        public void Fdd_bar_maps_no_analysis_slot()
        {
            // The FDD bar has no AnalysisSlot value, so the lookup returns null.
            Assert.Null(ModViews.Cevm().MeasBar.Values["AnalysisSlot"]);
        }
    }
}
