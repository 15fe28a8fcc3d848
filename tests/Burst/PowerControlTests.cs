namespace Xsa.Presentation.Tests.Burst
{
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Power control (W-CDMA): the settings its screen shows.</summary>
    public class PowerControlTests
    {
        [Fact]
        public void Power_control_screen_offers_its_setup_filter_and_time_scale()
        {
            var vd = Screens.PowerControl();

            Assert.Equal(new[] { "Auto", "slot1", "slot2", "slot3", "slot4", "slot5", "slot6" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "Slot Format")));
            Assert.Equal(new[] { "WithinSlot", "FullSlot", "PCG", "Preamble" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "Capture Interval Enum")));
            Assert.Equal(new[] { "Nominal", "Extreme" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "Transient Period")));
            Assert.Equal("MeasInterval", Screens.Value<ParamValue>(vd.MeasSetup, "Meas Intvl Slot Phase").Label);
            var filter = Screens.Value<ParamValue>(vd.BandWidth, "RbwFilterType");
            Assert.Equal("InfoBwFilterType", filter.Label);
            Assert.Equal(new[] { "Gaussian", "FlatTop" }, Choices.Of(filter));
            Assert.Equal("Info BW", Screens.Value<ParamValue>(vd.BandWidth, "InformationBw").ParameterName);
            Assert.Equal("XRefValue_RFEnv", Screens.Value<ParamValue>(vd.Sweep, "XScaleRef").ParameterName);
            Assert.Equal("Center Frequency UI", Screens.Value<ParamValue>(vd.MeasBar, "CenterFrequency").ParameterName);
        }
    }
}
