namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Xunit;

    /// <summary>QPSK EVM: the view data its screen binds.</summary>
    public class QpskEvmTests
    {
        [Fact]
        public void Setup_offers_limits_interval_and_filter_and_display_offers_polar_options()
        {
            var vd = ModViews.Qpsk();

            Assert.Equal("MeasInterval", ModViews.Value(vd.MeasSetup, "MeasInterval").Label);
            Assert.Equal("RMSEVM", ModViews.Value(vd.MeasSetup, "RmsEvmLimit").Label);
            Assert.Equal("FrequencyError", ModViews.Value(vd.MeasSetup, "FreqErrorLimit").Label);
            Assert.Equal("RrcFilter", ModViews.Value(vd.MeasSetup, "RRC Filter").Label);
            Assert.Equal("EvmResultIQOffset", ModViews.Value(vd.MeasSetup, "QpskEvmResultIqOffsetFp").Label);
            Assert.Equal("IqPolarVectorConstellation", ModViews.Value(vd.Display, "VecAndConstln").Label);
            Assert.Equal("XScaleRefEvm", ModViews.ParamName(vd.Sweep, "XScaleRef"));
        }
    }
}
