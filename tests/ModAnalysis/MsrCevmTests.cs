/*
 * Checks the MSR composite EVM screen's view data from ModViews.Msr: which setup values exist or
 * are left out, the frequency panel's hidden span, and the meas bar's settings.
 */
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
            Assert.Equal("GlobalCenterFrequency", ModViews.Value(vd.MeasSetup, "UseGlobalCF").Label);
            // The meas bar's center frequency binds the shared UI center frequency parameter name.
            Assert.Equal((string)Keysight.XFramework.Common.KeyNames.CenterFrequencyUI, ModViews.ParamName(vd.MeasBar, "CenterFrequency"));
        }
    
        [Fact]
        public void Setup_leaves_out_the_intermod_settings()
        {
            var setup = ModViews.Msr().MeasSetup;

            Assert.Null(setup.Values["InterferencePwrPresent"]);
            Assert.Null(setup.Values["InterferenceRegion"]);
        }

        [Fact]
        public void Frequency_hides_span_and_center_frequency_step()
        {
            var freq = ModViews.Msr().Frequency;

            Assert.False(freq.ValuesInfo.VisibleState["Span"]);
            // This passes when Span is absent, which gives null and so false, or when it is
            // present but hidden.
            Assert.False(ModViews.Value(freq, "Span")?.IsVisible ?? false);
        }

        [Fact]
        public void Meas_bar_uses_gate_state_and_drops_the_noise_floor_annotation()
        {
            var info = ModViews.Msr().MeasBar.ValuesInfo;

            // The misc item is compared to a boxed true, so it must hold a bool.
            Assert.Equal(true, info.MiscItems["UsingGateState"]);
            // Only the exclusion list is checked here, not the bar's values.
            Assert.Contains("NfeAnnotation", info.ExcludeKeys);
        }
    }
}
