namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Xunit;

    /// <summary>WLAN modulation analysis: the view data its screen binds.</summary>
    public class WlanEvmTests
    {
        [Fact]
        public void Screen_binds_segments_carrier_x_scale_radio_annotation_and_evm_setup()
        {
            var vd = ModViews.Wlan();

            Assert.Equal("CenterFrequencySegment1", ModViews.Value(vd.Frequency, "CarrierFreqSegment1").Label);
            Assert.Equal("CenterFrequencySegment2", ModViews.Value(vd.Frequency, "CarrierFreqSegment2").Label);
            Assert.Equal("XScaleRefEvmCarrier", ModViews.ParamName(vd.Sweep, "XScaleRef"));
            Assert.Equal("RadioInfo", ModViews.Value(vd.MeasBar, "WlanRadioInfoAnnotationKey").Label);
            Assert.Equal("OptimizeEvm", ModViews.Value(vd.MeasSetup, "OptimizeEVM").Label);
            Assert.Equal("RMSEVM", ModViews.Value(vd.MeasSetup, "LimitRmsEvm").Label);
        }
    }
}
