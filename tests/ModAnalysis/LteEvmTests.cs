namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Xunit;

    /// <summary>LTE modulation analysis (FDD and TDD EVM): the view data its screen binds.</summary>
    public class LteEvmTests
    {
        [Fact]
        public void Screen_binds_lte_averaging_carrier_annotations_and_trace_configuration()
        {
            var vd = ModViews.LteFdd();

            Assert.Contains("AvgHoldPipe", ModViews.Labels(vd.MeasBar));
            Assert.Equal("CarrierRefFreqTitle", ModViews.Value(vd.MeasBar, "CarrierRefFreqAnnotation").Label);
            Assert.Equal("CCInfo", ModViews.Value(vd.MeasBar, "CCInfoAnnotation").Label);
            Assert.IsType<Evm.LteTraceConfigViewData>(vd.Trace);
            Assert.Equal("PercentOfObwPower", ModViews.Value(vd.Trace, "ObwPower").Label);
            Assert.Equal("ACP", ModViews.Value(vd.Trace, "AcpVisible").Label);
            Assert.Equal("UseGlobalCF", ModViews.Value(vd.MeasSetup, "UseGlobalCF").Label);
        }
    }
}
