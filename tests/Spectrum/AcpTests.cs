/*
 * Exercises the WCDMA ACP screen's view data and its measurement setup panel against an in-memory
 * SpectrumMeasurement. The helpers build a measurement whose method parameter either includes fast
 * power or lacks it. They wrap that measurement in an AcpMeasSetupViewData with a key map and read
 * the offered enum members back in order. Several tests change a measurement parameter after the
 * view value exists, then call Modifier.Attach on that value and only then read its read-only or
 * enabled state. The reference panel test sets a static flag on the panel base class and clears it
 * in finally, because a static value would otherwise carry over into later tests.
 */
namespace Xsa.Presentation.Tests.Spectrum
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Xsa.Presentation.Acp;
    using Xunit;
    using static SpectrumViews;

    public class AcpTests
    {
        /// <summary>
        /// GetInitialized runs on a WcdmaAcpViewData with an empty ValuesInfo, and the result's
        /// child panels (Frequency, MeasBar, BandWidth, Amplitude) are what the first test inspects
        /// through Info.
        /// </summary>
        private static Keysight.XFramework.ViewData Build(SpectrumMeasurement meas) =>
            new WcdmaAcpViewData(meas, new ValuesInfo(), SpectrumMeasurement.Context).GetInitialized();

        /// <summary>The meas setup key map the ACP screens hand their setup panel (AcpViewModel's common one).</summary>
        private static ValuesInfo SetupInfo()
        {
            var info = new ValuesInfo();
            // Each setup key maps to a measurement parameter of the same name. Passing an empty
            // ValuesInfo instead, as the third test does, leaves the panel with no method selector
            // and no limit test entry.
            info.KeyMap.Add("AcpMeasurementMethod", "AcpMeasurementMethod");
            info.KeyMap.Add("AcpLimitTest", "AcpLimitTest");
            info.KeyMap.Add("AcpNoiseCorrection", "AcpNoiseCorrection");
            return info;
        }

        /// <summary>The engine's method parameter: all the methods, or all but fast power.</summary>
        private static SpectrumMeasurement WithMethods(bool fastPower)
        {
            var meas = new SpectrumMeasurement("ACP");
            var method = new EnumParameter(typeof(AclrEnum.MeasurementMethod));
            // With FastPower removed, the enum keeps IntegrationBW, FilteredIBW, RBW and Fast in
            // that order, which is the exact list the second test expects.
            if (!fastPower) method.Members.Remove(AclrEnum.MeasurementMethod.FastPower);
            meas.Data["AcpMeasurementMethod"] = method;
            return meas;
        }

        /// <summary>
        /// A null info falls back to the standard three-key map, while an explicit empty ValuesInfo
        /// is kept as is; that difference is how a test drops the method key.
        /// </summary>
        private static AcpMeasSetupViewData Setup(SpectrumMeasurement meas, ValuesInfo info = null) =>
            new AcpMeasSetupViewData(meas, info ?? SetupInfo(), SpectrumMeasurement.Context);

        /// <summary>
        /// The value under the key is cast to EnumParamValue and the EnumValue of every offered
        /// member is returned in display order, so a non-enum value at that key fails the cast.
        /// </summary>
        private static object[] Choices(Keysight.XFramework.ViewData vd, string key) =>
            ((EnumParamValue)vd.Values[key]).Values.Select(m => m.EnumValue).ToArray();

        [Fact]
        public void Acp_screen_maps_its_panels_and_offers_the_methods_and_limit_test()
        {
            var vd = Build(new SpectrumMeasurement("ACP"));

            // Both the frequency panel and the meas bar route CenterFrequency to the same "Center
            // Frequency UI" parameter.
            Assert.Equal("Center Frequency UI", Info(vd.Frequency).KeyMap["CenterFrequency"]);
            Assert.Equal("Center Frequency UI", Info(vd.MeasBar).KeyMap["CenterFrequency"]);
            Assert.Equal("Resolution Band Width", Info(vd.BandWidth).KeyMap["Rbw"]);
            Assert.Equal("YRefValue", Info(vd.Amplitude).KeyMap["ReferenceLevel"]);
            Assert.False(Info(vd.MeasBar).VisibleState["GateMethod"]);

            // Labels are checked on a separately built setup panel, because the screen built above
            // has no method parameter on its measurement.
            var setup = Setup(WithMethods(fastPower: false));
            Assert.Equal("MeasMethodTitle", setup["AcpMeasurementMethod"].Label);
            Assert.Equal("LimitTest", setup["AcpLimitTest"].Label);
            Assert.Equal("NoiseCorr", setup["AcpNoiseCorrection"].Label);
        }

        [Fact]
        public void Fast_power_is_offered_only_when_the_method_parameter_has_it()
        {
            var with = Setup(WithMethods(fastPower: true));
            var without = Setup(WithMethods(fastPower: false));

            Assert.Contains(AclrEnum.MeasurementMethod.FastPower, Choices(with, "AcpMeasurementMethod"));
            // FpowRbwMode and FpowIfGainOffset are visible when FastPower is among the offered
            // methods and hidden when it was removed.
            Assert.True(with["FpowRbwMode"].IsVisible);
            Assert.True(with["FpowIfGainOffset"].IsVisible);
            Assert.Equal(
                new object[] { AclrEnum.MeasurementMethod.IntegrationBW, AclrEnum.MeasurementMethod.FilteredIBW, AclrEnum.MeasurementMethod.RBW, AclrEnum.MeasurementMethod.Fast },
                Choices(without, "AcpMeasurementMethod"));
            Assert.False(without["FpowRbwMode"].IsVisible);
            Assert.False(without["FpowIfGainOffset"].IsVisible);
        }

        [Fact]
        public void Without_a_method_key_there_is_no_method_selector_and_no_fast_power()
        {
            // The empty ValuesInfo is not null, so SetupInfo is not used. FpowRbwMode is hidden
            // here even though the parameter still offers FastPower.
            var setup = Setup(WithMethods(fastPower: true), new ValuesInfo());

            Assert.False(setup.Values.ContainsKey("AcpMeasurementMethod"));
            Assert.False(setup.Values.ContainsKey("AcpLimitTest"));
            Assert.False(setup["FpowRbwMode"].IsVisible);
        }

        [Fact]
        public void Fast_power_settings_are_editable_only_while_fast_power_is_the_method()
        {
            var meas = WithMethods(fastPower: true);
            var setup = Setup(meas);
            var rbwMode = (Keysight.XFramework.Presentation.ParamValue)setup.Values["FpowRbwMode"];
            var ifGain = (Keysight.XFramework.Presentation.ParamValue)setup.Values["FpowIfGainOffset"];

            // The method is set on the measurement first, and each view value is re-attached
            // before its read-only state is asserted.
            meas.Data.SafeGet<IEnumParameter>("AcpMeasurementMethod").Value = AclrEnum.MeasurementMethod.FastPower;
            rbwMode.Modifier.Attach(rbwMode);
            ifGain.Modifier.Attach(ifGain);
            Assert.False(rbwMode.IsReadOnly);
            Assert.False(ifGain.IsReadOnly);

            // After switching to RBW only rbwMode is re-attached and checked; it becomes
            // read-only.
            meas.Data.SafeGet<IEnumParameter>("AcpMeasurementMethod").Value = AclrEnum.MeasurementMethod.RBW;
            rbwMode.Modifier.Attach(rbwMode);
            Assert.True(rbwMode.IsReadOnly);
        }

        [Fact]
        public void Fast_method_is_enabled_only_for_the_two_wcdma_radio_standards()
        {
            var meas = WithMethods(fastPower: false);
            // The WCDMA_3GPP standard is set before the setup is built. The same parameter
            // instance is later changed to GSM to disable Fast.
            var standard = new EnumParameter(typeof(Agilent.SA.Types.RadioStandard)) { Value = Agilent.SA.Types.RadioStandard.WCDMA_3GPP };
            meas.Data[global::Xsa.Names.RadioStandard] = standard;
            // With no info argument the default key map applies, and the method parameter lacks
            // FastPower but still includes Fast.
            var method = (EnumParamValue)Setup(meas).Values["AcpMeasurementMethod"];

            method.Modifier.Attach(method);
            Assert.True(method.GetMemberInfo(AclrEnum.MeasurementMethod.Fast).IsEnabled);

            standard.Value = Agilent.SA.Types.RadioStandard.GSM;
            method.Modifier.Attach(method);
            Assert.False(method.GetMemberInfo(AclrEnum.MeasurementMethod.Fast).IsEnabled);
        }

        [Fact]
        public void Noise_corrections_show_on_the_meas_bar_only_with_adaptive_correction()
        {
            var withMeas = new SpectrumMeasurement("ACP");
            // Only the presence of a NoiseCorrectionsAdaptive parameter differs between the two
            // builds; its value is never set.
            withMeas.Data["NoiseCorrectionsAdaptive"] = new BooleanParameter();

            Assert.False(Info(Build(new SpectrumMeasurement("ACP")).MeasBar).VisibleState["NoiseCorrectionsGui"]);
            Assert.True(Info(Build(withMeas).MeasBar).VisibleState["NoiseCorrectionsGui"]);
        }
    

        [Fact]
        public void Reference_panel_makes_the_psd_or_the_total_power_reference_editable_by_the_reference_type()
        {
            var meas = new SpectrumMeasurement("ACP");
            var type = new EnumParameter(typeof(Agilent.SA.Measurements.Acpr.MeasurementType)) { Value = Agilent.SA.Measurements.Acpr.MeasurementType.TotalPowerReference };
            meas.Data["AcpMeasurementType"] = type;
            var info = new ValuesInfo();
            info.KeyMap.Add("AcpMeasurementType", "AcpMeasurementType");
            // Reference keys map to array parameter names, for example AcpPsdReference to
            // AcpPsdReferenceArray.
            info.KeyMap.Add("AcpPsdReference", "AcpPsdReferenceArray");
            info.KeyMap.Add("PSD Unit", "PSD Unit");
            info.KeyMap.Add("AcpTotalPowerReference", "AcpTotalPowerReferenceArray");

            // The static flag is set before the panel is constructed and reset in finally, so a
            // failing assertion cannot leave it set.
            AcpReferencePanelViewModelBase.SuppressAddChildCalls = true;
            try
            {
                var panel = new AcpReferencePanelViewModel(new Keysight.XFramework.ViewData(meas, info, SpectrumMeasurement.Context), null, SpectrumMeasurement.Locator("Reference"), SpectrumMeasurement.Context);
                var psd = (NumericParamValue)panel.Values["AcpPsdReference"];
                var total = (NumericParamValue)panel.Values["AcpTotalPowerReference"];

                Assert.Equal("PsdRef", psd.Label);
                // With the total power reference chosen, PSD Unit is read-only and the total power
                // reference is editable. The PSD reference is read-only once attached.
                Assert.True(((Keysight.XFramework.Presentation.ParamValue)panel.Values["PSD Unit"]).IsReadOnly);
                Assert.False(total.IsReadOnly);
                psd.Modifier.Attach(psd);
                Assert.True(psd.IsReadOnly);

                // Switching to the PSD reference and re-attaching both values swaps their roles:
                // PSD becomes editable and total power becomes read-only.
                type.Value = Agilent.SA.Measurements.Acpr.MeasurementType.PsdReference;
                psd.Modifier.Attach(psd);
                total.Modifier.Attach(total);
                Assert.False(psd.IsReadOnly);
                Assert.True(total.IsReadOnly);
            }
            finally
            {
                AcpReferencePanelViewModelBase.SuppressAddChildCalls = false;
            }
        }
    }
}
