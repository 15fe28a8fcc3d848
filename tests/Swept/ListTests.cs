/*
 * Checks the list sweep, WCDMA list power step and power amplifier versus time screens, all built
 * from SweptData measurements and contexts. The list power step tests check which RF envelope
 * parameters its panels bind and which results its metrics view model reads. The PAvT tests
 * compare a bare measurement with one given extra parameters, showing that those setup and meas
 * bar entries exist only when the parameter is in the data. They also check the dBm-only reference
 * level and the attenuator steps.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.ListPowerStep;
    using Xsa.Presentation.ListSweep;
    using Xsa.Presentation.PAvT;
    using Xunit;

    /// <summary>The list measurements (list sweep, list power step) and the power amplifier vs time view data.</summary>
    public class ListTests
    {
        private static WcdmaListPowerStepViewData Lps(EngineMeasurement meas) =>
            new WcdmaListPowerStepViewData(meas, new ValuesInfo(), SweptData.Context()).GetInitialized();

        [Fact]
        public void List_sweep_shows_one_empty_result_and_a_blank_panel()
        {
            // The list sweep view model is built directly on the measurement, with a null second
            // argument and a "ListSweep" locator.
            var vm = new ListSweepViewModel(SweptData.Meas(), null, new Locator(null, "ListSweep"), SweptData.Context());

            // There is exactly one result view, an empty one named "Normal", and a blank hardkey
            // panel is among the children.
            var result = Assert.Single(vm.ResultViews);
            Assert.Equal("Normal", ((EmptyResultViewModel)result).ResultSetName);
            Assert.Contains(vm.ChildViewModels, child => child is BlankHardkeyPanelViewModel);
        }

        [Fact]
        public void List_power_step_panels_bind_the_rf_envelope_parameters()
        {
            var vd = Lps(SweptData.Meas());

            // The amplitude and sweep references use the LPS_ parameters ending in _RfEnv, while
            // the meas bar's center frequency uses "Center Frequency UI".
            Assert.Equal("LPS_YRefLevel_RfEnv", ((ParamValue)vd.Amplitude["ReferenceLevel"]).ParameterName);
            Assert.Equal("LPS_XRefLevel_RfEnv", ((ParamValue)vd.Sweep["XScaleRef"]).ParameterName);
            Assert.Equal("Center Frequency UI", ((ParamValue)vd.MeasBar["CenterFrequency"]).ParameterName);
            Assert.NotNull(vd.MeasSetup.Values["RestoreDefaults"]);
            Assert.Equal("Result Metrics", vd.Display.ValuesInfo.MiscItems["ResultMetricsViewName"]);
        }

        [Fact]
        public void List_power_step_attenuator_steps_are_2_and_5_db()
        {
            var vd = Lps(SweptData.Meas());

            // The attenuator step list is limited to 2 dB and 5 dB, in that order.
            Assert.Equal(new object[] { MechAttenStep.Attn2dB, MechAttenStep.Attn5dB }, vd.Amplitude.ValuesInfo.EnumTypeLists["MechanicalAttenStepEnum"]);
        }

        [Fact]
        public void List_power_step_metrics_read_the_envelope_results()
        {
            var meas = SweptData.Meas();
            // LPS_MeanPwr and LPS_MaxPwr supply MeanPower and MaxPoint as their formatted strings.
            meas.Data()["LPS_MeanPwr"] = new DoubleParameter { FormattedValue = "-12 dBm" };
            meas.Data()["LPS_MaxPwr"] = new DoubleParameter { FormattedValue = "-3 dBm" };

            var metrics = new Xsa.Presentation.ListPowerStep.RfEnvelopeMetricsViewModel(Lps(meas), null, new Locator(null, "Metrics"), SweptData.Context());

            Assert.Equal("-12 dBm", metrics.MeanPower.Value);
            Assert.Equal("-3 dBm", metrics.MaxPoint.Value);
            Assert.Equal("MeanPowerEntireTrace", metrics.MeanPowerLabel.Label);
        }

        [Fact]
        public void Pavt_setup_and_meas_bar_show_only_the_parameters_the_measurement_has()
        {
            // Both PAvT view data objects are read without calling GetInitialized.
            var bare = new PAvTViewData(SweptData.Meas(), new ValuesInfo(), SweptData.Context());
            var meas = SweptData.Meas();
            meas.Data()["PAvTPoints"] = new IntParameter();
            meas.Data()["PAvTFrequencyError"] = new FrequencyParameter();

            var vd = new PAvTViewData(meas, new ValuesInfo(), SweptData.Context());

            // Parameters missing from the bare measurement give null entries, while
            // MeasureFrequencyError exists even there.
            Assert.Null(bare.MeasSetup.Values["PAvTPoints"]);
            Assert.Null(bare.MeasBar.Values["PAvTFrequencyError"]);
            Assert.Equal("Points", vd.MeasSetup["PAvTPoints"].Label);
            Assert.Equal("FrequencyError", vd.MeasBar["PAvTFrequencyError"].Label);
            Assert.NotNull(bare.MeasSetup.Values["MeasureFrequencyError"]);
        }

        [Fact]
        public void Pavt_reference_level_is_entered_in_dbm_only_with_80_and_0_db_attenuator_steps()
        {
            var vd = new PAvTViewData(SweptData.Meas(), new ValuesInfo(), SweptData.Context());

            // Reference level units are limited to dBm, and the attenuator steps are 80 dB then 0
            // dB, in that order.
            Assert.Equal(UnitTerminations.DbmOnlyUnits, vd.Amplitude.ValuesInfo.Units["ReferenceLevel"]);
            Assert.Equal(new object[] { MechAttenStep.EightyDb, MechAttenStep.ZeroDb }, vd.Amplitude.ValuesInfo.EnumTypeLists["MechanicalAttenStepEnum"]);
        }
    }
}
