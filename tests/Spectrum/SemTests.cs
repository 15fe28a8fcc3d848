/*
 * Checks the SEM screen. It covers the panel maps, the method choice presented on the boolean
 * RrcFilter key, channel settings whose ActiveIndex follows RadioDeviceIndex, and reference values
 * whose editability follows MeasType. Setup reaches SemMeasSetupViewData through a full screen
 * build rather than constructing it directly.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Xsa.Presentation.Sem;
    using Xunit;
    using static SpectrumViews;
    using RefType = Agilent.SA.MAC.Sem.RefType;

    public class SemTests
    {
        private static Keysight.XFramework.ViewData Build(SpectrumMeasurement meas) =>
            new CommonSemViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

        private static SemMeasSetupViewData Setup(SpectrumMeasurement meas) => (SemMeasSetupViewData)Build(meas).MeasSetup;

        [Fact]
        public void Sem_screen_hides_span_and_builds_its_setup_with_the_method_choices()
        {
            var vd = Build(new SpectrumMeasurement("SEM"));

            Assert.False(Info(vd.Frequency).VisibleState["Span"]);
            Assert.Equal("Center Frequency UI", Info(vd.Frequency).KeyMap["CenterFrequency"]);
            Assert.Equal("SemRbwShape", Info(vd.BandWidth).KeyMap["RbwFilterType"]);
            Assert.Equal("XScaleRefFreq", Info(vd.Sweep).KeyMap["XScaleRef"]);

            var setup = Assert.IsType<SemMeasSetupViewData>(vd.MeasSetup);
            Assert.Equal("OffsetFreqDefineArray", setup.ValuesInfo.KeyMap["OffsetFrequencyDefine"]);
            var method = (EnumParamValue)setup.Values["RrcFilter"];
            Assert.Equal("MeasMethod", method.Label);
            // The boolean RrcFilter is offered as a method choice: false is IntegrationBW and true
            // is RrcWeightedTitle.
            Assert.Equal(new object[] { false, true }, method.Values.Select(m => m.EnumValue).ToArray());
            Assert.Equal(new[] { "IntegrationBW", "RrcWeightedTitle" }, method.Values.Select(m => m.DisplayName).ToArray());
        }

        [Fact]
        public void Channel_settings_open_at_the_element_of_the_selected_radio_device()
        {
            var meas = new SpectrumMeasurement("SEM");
            // Device index 2 is set before the build, so both channel values open at element 2.
            meas.Data.SafeGet<IIntParameter>("RadioDeviceIndex").Value = 2;
            var setup = Setup(meas);

            Assert.Equal(2, ((Keysight.XFramework.Presentation.ParamValue)setup.Values["ChanIntegBW"]).ActiveIndex);
            Assert.Equal(2, ((Keysight.XFramework.Presentation.ParamValue)setup.Values["ChanResBW"]).ActiveIndex);
        }

        [Fact]
        public void Channel_settings_follow_a_new_radio_device()
        {
            var meas = new SpectrumMeasurement("SEM");
            var setup = Setup(meas);
            var integBw = (Keysight.XFramework.Presentation.ParamValue)setup.Values["ChanIntegBW"];

            // The index changes after the build, and ActiveIndex only reads 1 after the value is
            // re-attached.
            meas.Data.SafeGet<IIntParameter>("RadioDeviceIndex").Value = 1;
            integBw.Modifier.Attach(integBw);

            Assert.Equal(1, integBw.ActiveIndex);
        }

        [Fact]
        public void Only_the_reference_of_the_chosen_measurement_type_is_editable()
        {
            var meas = new SpectrumMeasurement("SEM");
            meas.Data["MeasType"] = new EnumParameter(typeof(RefType)) { Value = RefType.PsdRef };
            var setup = Setup(meas);
            // Each call re-attaches the value before returning it, so its read-only state reflects
            // the current MeasType.
            Keysight.XFramework.Presentation.ParamValue Attached(string key)
            {
                var value = (Keysight.XFramework.Presentation.ParamValue)setup.Values[key];
                value.Modifier.Attach(value);
                return value;
            }

            Assert.False(Attached("PSDReference").IsReadOnly);
            Assert.True(Attached("PowerReference").IsReadOnly);
            Assert.True(Attached("PeakReference").IsReadOnly);

            // After switching to PeakRef, Peak becomes editable and PSD read-only; PowerReference
            // is not rechecked.
            meas.Data.SafeGet<IEnumParameter>("MeasType").Value = RefType.PeakRef;
            Assert.False(Attached("PeakReference").IsReadOnly);
            Assert.True(Attached("PSDReference").IsReadOnly);
        }

        [Fact]
        public void Measurement_type_offers_total_psd_and_peak_references()
        {
            var measType = (EnumParamValue)Setup(new SpectrumMeasurement("SEM")).Values["MeasType"];

            // The choices are offered in the order total power, PSD, peak.
            Assert.Equal(new object[] { RefType.TotalPowerRef, RefType.PsdRef, RefType.PeakRef }, measType.Values.Select(m => m.EnumValue).ToArray());
            Assert.Equal(new[] { "TotalPowerReference", "PsdReference", "SpectrumPkReference" }, measType.Values.Select(m => m.DisplayName).ToArray());
        }
    }
}
