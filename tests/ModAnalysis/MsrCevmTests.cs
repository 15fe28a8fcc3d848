namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Xunit;

    /// <summary>MSR composite EVM: the view data its screen binds.</summary>
    public class MsrCevmTests
    {
        [Fact]
        public void Setup_offers_parameter_sets_and_radio_band_and_bar_shows_center_frequency()
        {
            var vd = ModViews.Msr();

            Assert.Equal("ConfigureParameterSet", ModViews.Value(vd.MeasSetup, "Dialog").Label);
            Assert.Equal("ParameterSetName", ModViews.Value(vd.MeasSetup, "ParamSetName").Label);
            Assert.Equal("OperatingBand", ModViews.Value(vd.MeasSetup, "OperatingBand").Label);
            Assert.Equal("UseGlobalCF", ModViews.Value(vd.MeasSetup, "UseGlobalCF").Label);
            Assert.Equal((string)Keysight.XFramework.Common.KeyNames.CenterFrequencyUI, ModViews.ParamName(vd.MeasBar, "CenterFrequency"));
        }
    }
}
