/*
 * Checks the settings tabs that FspViewData and RlbcViewData add to their meas setups, reached by
 * child name through the Fsp and Rlbc helpers, and also the FSP RF envelope metrics. Choice lists
 * are compared by DisplayName through Labels. The FFT limit width choices end at ≤10 MHz on the
 * default SweptData measurement, and a platform "FftWidths" list with more entries appends wider
 * choices. Visibility and read-only states are checked by changing a parameter the test kept and
 * calling Modifier.Attach again. OnChange is called directly to run what a selection writes back
 * to the data.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Fsp;
    using Xsa.Presentation.Rlbc;
    using Xunit;

    /// <summary>The swept variants of the remote-language screens (FSP and RLBC): their meas setup settings.</summary>
    [Collection(SystemDataCollection.Name)]
    public class FspRlbcTests
    {
        /// <summary>
        /// Builds the FSP view data and returns its "Scpilc Settings" child. Either cast throws if
        /// the meas setup or the child has another type.
        /// </summary>
        private static Keysight.XFramework.ViewData Fsp(EngineMeasurement meas) =>
            (Keysight.XFramework.ViewData)((MeasSetupViewData)new FspViewData(meas, SweptData.Context()).GetInitialized().MeasSetup).GetChild("Scpilc Settings");

        private static Keysight.XFramework.ViewData Rlbc(EngineMeasurement meas) =>
            (Keysight.XFramework.ViewData)((MeasSetupViewData)new RlbcViewData(meas, SweptData.Context()).GetInitialized().MeasSetup).GetChild("Rlbc Settings");

        /// <summary>
        /// Returns the DisplayName of each choice in order, to compare against an expected list.
        /// </summary>
        private static List<string> Labels(Keysight.XFramework.ViewData viewData, string key) =>
            ((ParamValue)viewData[key]).Values.Select(m => m.DisplayName).ToList();

        [Fact]
        public void Fsp_settings_offer_the_emulation_modes_beside_the_swept_tabs()
        {
            var meas = SweptData.Meas();
            var setup = (MeasSetupViewData)new FspViewData(meas, SweptData.Context()).GetInitialized().MeasSetup;
            var settings = (Keysight.XFramework.ViewData)setup.GetChild("Scpilc Settings");

            // The four emulation modes appear in alphabetical order.
            Assert.Equal(new[] { "ESU1", "FSE", "FSP", "FSU" }, Labels(settings, "Current RSRLC Mode"));
            Assert.Equal("RlbcEmulationMode", settings["Current RSRLC Mode"].Label);
            Assert.Equal("MaxFftWidth", settings["FftLimitWidthSel"].Label);
            // The preferences dialog entry and the Legacy Compat tab both exist beside the
            // settings.
            Assert.NotNull(settings.Values["PreferencesDialog"]);
            Assert.NotNull(setup.GetChild("Legacy Compat"));
        }

        [Fact]
        public void Fsp_user_string_shows_for_its_mode_and_is_editable_only_with_user_data()
        {
            var meas = SweptData.Meas();
            // IDN mode UserData with RSRLC mode FSP: only the FSP string is visible, and it is
            // editable because user data is chosen.
            var idn = new EnumParameter(typeof(IDNResponseModeEnum)) { Value = IDNResponseModeEnum.UserData };
            meas.Data()["Current IDN Mode"] = idn;
            meas.Data()["Current RSRLC Mode"] = new EnumParameter(typeof(FSPRLCType)) { Value = FSPRLCType.FSP };
            var settings = Fsp(meas);
            var fsp = (ParamValue)settings["RSRLC FSP String"];
            var fse = (ParamValue)settings["RSRLC FSE String"];

            fsp.Modifier.Attach(fsp);
            fse.Modifier.Attach(fse);
            Assert.True(fsp.IsVisible);
            Assert.False(fse.IsVisible);
            Assert.False(fsp.IsReadOnly);
            // After switching back to Default, a fresh Attach makes the FSP string read-only.
            idn.Value = IDNResponseModeEnum.Default;
            fsp.Modifier.Attach(fsp);
            Assert.True(fsp.IsReadOnly);
        }

        [Fact]
        public void Fsp_fft_limit_widths_stop_at_the_platform_widest_width()
        {
            // There are seven labels, Auto followed by six widths; the four smallest use "<" and
            // the two largest use "≤".
            Assert.Equal(new[] { "Auto", "<4.01 kHz", "<28.81 kHz", "<167.4 kHz", "<411.9 kHz", "≤7.99 MHz", "≤10 MHz" },
                Labels(Fsp(SweptData.Meas()), "FftLimitWidthSel"));
        }

        [Fact]
        public void Fsp_fft_limit_widths_add_the_wide_widths_of_a_wide_platform()
        {
            var meas = SweptData.Meas();
            // There are ten widths, and the first six match the default labels. The four extra
            // widths (25, 40, 80 and 160 MHz) therefore follow Auto and those six, hence Skip(7).
            meas.Platform()["FftWidths"] = new List<double> { 4010, 28810, 167400, 411900, 7.99e6, 1e7, 2.5e7, 4e7, 8e7, 1.6e8 };
            meas.Data()["FftLimitWidthSel"] = new EnumParameter(typeof(MAXFFTWidth));

            var labels = Labels(Fsp(meas), "FftLimitWidthSel");

            Assert.Equal(new[] { "≤25 MHz", "≤40 MHz", "≤80 MHz", "≤160 MHz" }, labels.Skip(7));
        }

        [Fact]
        public void Choosing_a_fixed_fft_limit_width_writes_it_and_leaves_auto()
        {
            var meas = SweptData.Meas();
            // I18MHz is the fixed choice whose width this test expects to be written as 7.99e6 Hz.
            var selection = new EnumParameter(typeof(MAXFFTWidth)) { Value = MAXFFTWidth.I18MHz };
            var auto = new BooleanParameter { Value = true };
            var width = new FrequencyParameter();
            meas.Data()["FftLimitWidthSel"] = selection;
            meas.Data()["FftLimitWidthAuto"] = auto;
            meas.Data()["FftLimitWidth"] = width;
            var value = (ParamValue)Fsp(meas)["FftLimitWidthSel"];

            // OnChange writes the selected width, 7.99e6 Hz, into FftLimitWidth and turns auto
            // off. Choosing Auto and calling OnChange again turns auto back on.
            value.OnChange();
            Assert.Equal(7.99e6, (double)width.Value);
            Assert.False(auto.Value);
            selection.Value = MAXFFTWidth.Auto;
            value.OnChange();
            Assert.True(auto.Value);
        }

        [Fact]
        public void Fsp_envelope_metrics_read_the_fsp_results_under_the_waveform_keys()
        {
            var meas = SweptData.Meas();
            // WAV_MeanPwr is given a different value, -99 dBm, so the asserts can show which key
            // the FSP metrics read.
            meas.Data()["MeanPwr"] = new DoubleParameter { FormattedValue = "-7 dBm" };
            meas.Data()["MinCurPwr"] = new DoubleParameter { FormattedValue = "-30 dBm" };
            meas.Data()["WAV_MeanPwr"] = new DoubleParameter { FormattedValue = "-99 dBm" };
            var viewData = new FspViewData(meas, SweptData.Context()).GetInitialized();

            var metrics = new Xsa.Presentation.Waveform.FSPRfEnvelopeMetricsViewModel(viewData, null, new Locator(null, "Metrics"), SweptData.Context());

            // MeanPwr shows "-7 dBm" from the MeanPwr key, not the "-99 dBm" under WAV_MeanPwr.
            Assert.Equal("-7 dBm", metrics.MeanPwr.Value);
            Assert.Equal("-30 dBm", metrics.MinCurPwr.Value);
        }

        [Fact]
        public void Rlbc_settings_offer_the_legacy_models_and_preset_states()
        {
            var settings = Rlbc(SweptData.Meas());

            var models = Labels(settings, "LegacyEmuMode");
            // There are ten models, and only the first and last are checked by name.
            Assert.Equal(10, models.Count);
            Assert.Equal("HP8560E", models.First());
            Assert.Equal("HP8568B", models.Last());
            // Preset states are compared by Value in the order legacy, factory, user.
            Assert.Equal(new object[] { ACDCPresetState.Legacy, ACDCPresetState.Factory, ACDCPresetState.User },
                ((ParamValue)settings["ACPresetState"]).Values.Select(m => m.Value));
            Assert.Equal("Logging", settings["LoggingDialog"].Label);
        }

        [Fact]
        public void Rlbc_user_file_path_is_read_only_while_system_storage_is_chosen()
        {
            var meas = SweptData.Meas();
            // With system storage on, the user path is read-only. After turning it off and
            // attaching again, the path is editable.
            var system = new BooleanParameter { Value = true };
            meas.Data()["RLCSystemOpt"] = system;
            var path = (ParamValue)Rlbc(meas)["RLCUserOpt"];

            path.Modifier.Attach(path);
            Assert.True(path.IsReadOnly);
            system.Value = false;
            path.Modifier.Attach(path);
            Assert.False(path.IsReadOnly);
        }
    }
}
