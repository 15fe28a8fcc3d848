namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Xunit;

    /// <summary>Modulation accuracy (Rho): the view data its screen binds.</summary>
    public class RhoTests
    {
        [Fact]
        public void Setup_offers_limits_capture_and_filter_and_sweep_offers_code_span()
        {
            var vd = ModViews.Rho();

            Assert.Equal("RMSEVM (Composite)", ModViews.Value(vd.MeasSetup, "RMS EVM Limit").Label);
            Assert.Equal("Peak CodeDomainError", ModViews.Value(vd.MeasSetup, "Peak CDE Limit").Label);
            Assert.Equal("CaptureInterval", ModViews.Value(vd.MeasSetup, "Frame Capture Interval").Label);
            Assert.Equal("RrcFilterAlpha", ModViews.Value(vd.MeasSetup, "Alpha").Label);
            Assert.Equal("Code Span Start Code Number", ModViews.ParamName(vd.Sweep, "StartCodeNumber"));
            Assert.Equal("XScaleRefEvm", ModViews.ParamName(vd.Sweep, "XScaleRef"));
        }
    }
}
