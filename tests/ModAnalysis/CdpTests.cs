namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Xunit;

    /// <summary>Code domain power: the view data its screen binds.</summary>
    public class CdpTests
    {
        [Fact]
        public void Setup_offers_demod_and_capture_and_sweep_offers_code_span()
        {
            var vd = ModViews.Cdp();

            Assert.Equal("ChipRate", ModViews.Value(vd.MeasSetup, "ChipRate").Label);
            Assert.Equal("SchSuppress", ModViews.Value(vd.MeasSetup, "SchSuppression").Label);
            Assert.Equal("CaptureInterval", ModViews.Value(vd.MeasSetup, "CaptureIntervalScpi").Label);
            Assert.Equal("MeasInterval", ModViews.Value(vd.MeasSetup, "MeasInterval").Label);
            Assert.Equal("StartCodeNumberOneLine", ModViews.Value(vd.Sweep, "StartCodeNumber").Label);
            Assert.Equal("StopCodeNumberOneLine", ModViews.Value(vd.Sweep, "StopCodeNumber").Label);
        }
    }
}
