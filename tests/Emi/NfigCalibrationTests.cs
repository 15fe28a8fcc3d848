/*
 * Builds the noise figure calibration or noise source view data over an NfigTestMeasurement. Each
 * check writes engine parameters, then reattaches a modifier through Modified and reads
 * IsReadOnly. CalibrateNow can be pressed only with NoiseSourceState Off and MeasValid true.
 * UpdateTColdFromSns is editable with SNS attached, SNSTColdMode off, NoiseSource preference and
 * TColdMode User; the test breaks three of these in turn. The TCold entry follows the Enabled
 * state of SNSTColdMode, not its value alone.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.NoiseFigure;
    using Xunit;
    using NameStrings = Agilent.SA.Measurements.NoiseFigure.NameStrings;
    using NfigEnums = Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums;

    /// <summary>Calibration and noise source setup: when Calibrate Now and the SNS cold temperature copy are offered.</summary>
    public class NfigCalibrationTests
    {
        /// <summary>
        /// The test measurement, whose Calibrations count must be 1 after one press of
        /// CalibrateNow.
        /// </summary>
        private readonly NfigTestMeasurement _meas = new NfigTestMeasurement();

        private T Param<T>(string key) => _meas.DataDictionary.SafeGet<T>(key);

        /// <summary>
        /// Attaches the modifier before returning, so IsReadOnly reflects the parameters written
        /// just before.
        /// </summary>
        private static ActionValue Modified(Keysight.XFramework.ViewData vd, string key)
        {
            var value = (ActionValue)vd[key];
            value.Modifier.Attach(value);
            return value;
        }

        [Fact]
        public void Calibrate_now_runs_the_engine_calibration()
        {
            var vd = new NfigCalSetupViewData(_meas, new ValuesInfo(), new ServiceContext());
            ((ActionValue)vd["CalibrateNow"]).Invoke();
            Assert.Equal(1, _meas.Calibrations);
        }

        [Fact]
        public void Calibrate_now_needs_the_noise_source_off_and_a_valid_measurement()
        {
            var vd = new NfigCalSetupViewData(_meas, new ValuesInfo(), new ServiceContext());

            // Baseline: source Off and measurement valid, so CalibrateNow is pressable.
            Param<IEnumParameter>(NameStrings.NoiseSourceState).Value = NfigEnums.NoiseSourceState.Off;
            Param<IBooleanParameter>(NameStrings.MeasValid).Value = true;
            Assert.False(Modified(vd, "CalibrateNow").IsReadOnly);

            // An invalid measurement alone makes it read-only.
            Param<IBooleanParameter>(NameStrings.MeasValid).Value = false;
            Assert.True(Modified(vd, "CalibrateNow").IsReadOnly);

            Param<IBooleanParameter>(NameStrings.MeasValid).Value = true;
            // Moving NoiseSourceState away from Off, with MeasValid true, makes it read-only
            // again.
            Param<IEnumParameter>(NameStrings.NoiseSourceState).Value = (NfigEnums.NoiseSourceState)1;
            Assert.True(Modified(vd, "CalibrateNow").IsReadOnly);
        }

        [Fact]
        public void Cold_temperature_copies_from_the_sns_only_when_all_four_conditions_hold()
        {
            var vd = new NfigNoiseSourceViewData(_meas, new ValuesInfo(), new ServiceContext());
            // Baseline: all four conditions hold, so the copy is offered.
            Param<IBooleanParameter>("SNS Attached").Value = true;
            Param<IBooleanParameter>(NameStrings.SNSTColdMode).Value = false;
            Param<IEnumParameter>(NameStrings.NoiseSourcePreference).Value = NfigEnums.NFNoiseSourceType.NoiseSource;
            Param<IEnumParameter>(NameStrings.TColdMode).Value = NfigEnums.TColdMode.User;
            Assert.False(Modified(vd, "UpdateTColdFromSns").IsReadOnly);

            // Each of the next three checks breaks one condition and restores the one before it.
            Param<IEnumParameter>(NameStrings.TColdMode).Value = NfigEnums.TColdMode.Default;
            Assert.True(Modified(vd, "UpdateTColdFromSns").IsReadOnly);

            Param<IEnumParameter>(NameStrings.TColdMode).Value = NfigEnums.TColdMode.User;
            Param<IEnumParameter>(NameStrings.NoiseSourcePreference).Value = NfigEnums.NFNoiseSourceType.Auto;
            Assert.True(Modified(vd, "UpdateTColdFromSns").IsReadOnly);

            Param<IEnumParameter>(NameStrings.NoiseSourcePreference).Value = NfigEnums.NFNoiseSourceType.NoiseSource;
            Param<IBooleanParameter>(NameStrings.SNSTColdMode).Value = true;
            Assert.True(Modified(vd, "UpdateTColdFromSns").IsReadOnly);
        }

        [Fact]
        public void User_cold_temperature_is_read_only_while_the_sns_supplies_it()
        {
            var vd = new NfigNoiseSourceViewData(_meas, new ValuesInfo(), new ServiceContext());
            // SNSTColdMode keeps the value true throughout; only its Enabled state changes.
            var snsMode = Param<IBooleanParameter>(NameStrings.SNSTColdMode);
            var tCold = (ParamValue)vd[NameStrings.TCold];

            snsMode.Enabled = true;
            snsMode.Value = true;
            tCold.Modifier.Attach(tCold);
            Assert.True(tCold.IsReadOnly);

            // With SNSTColdMode disabled, the user value becomes editable even though the mode's
            // value is still true.
            snsMode.Enabled = false;
            tCold.Modifier.Attach(tCold);
            Assert.False(tCold.IsReadOnly);
        }
    }
}
