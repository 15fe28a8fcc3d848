namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Keysight.XFramework.Presentation;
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
    
        [Fact]
        public void Single_segment_standard_shows_the_center_frequency_and_hides_the_segments()
        {
            var freq = ModViews.Wlan().Frequency;
            var center = (ParamValue)freq.Values["CenterFrequency"];
            var seg1 = (ParamValue)freq.Values["CarrierFreqSegment1"];
            var seg2 = (ParamValue)freq.Values["CarrierFreqSegment2"];

            center.Modifier.Attach(center);
            seg1.Modifier.Attach(seg1);
            seg2.Modifier.Attach(seg2);

            Assert.True(center.IsVisible);
            Assert.False(seg1.IsVisible);
            Assert.False(seg2.IsVisible);
        }

        [Fact]
        public void Y_scale_reads_the_magnitude_error_scale()
        {
            var vd = ModViews.Wlan();

            Assert.Equal("YScaleRefMagErr", vd.Amplitude.ValuesInfo.KeyMap["ReferenceLevel"]);
            Assert.Equal("ResolutionBandwidth", ModViews.ParamName(vd.BandWidth, "InformationBw"));
        }
    }
}
