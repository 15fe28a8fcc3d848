/*
 * Builds the noise figure loss compensation view data and writes SelectLoss to choose a side.
 * NoToDUT shows the before-DUT mode, fixed value and temperature and hides the after-DUT ones;
 * DUTToNo does the reverse. The two modes are set independently: each fixed value is editable only
 * while its own side's mode is Fixed. Modified reattaches a modifier so visibility and read-only
 * state reflect the latest writes.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.NoiseFigure;
    using Xunit;
    using LossCompType = Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.LossCompType;
    using NameStrings = Agilent.SA.Measurements.NoiseFigure.NameStrings;

    /// <summary>The loss compensation panel: the side selected shows its own settings; a fixed loss is editable only in Fixed mode.</summary>
    public class NfigLossCompTests
    {
        private readonly NfigTestMeasurement _meas = new NfigTestMeasurement();
        private readonly NfigLossCompViewData _vd;

        public NfigLossCompTests()
        {
            _vd = new NfigLossCompViewData(_meas, new ValuesInfo(), new ServiceContext());
        }

        /// <summary>
        /// Writes the SelectLoss parameter that decides which side's settings are visible.
        /// </summary>
        private void Select(LossCompType side) => _meas.DataDictionary.SafeGet<IEnumParameter>(NameStrings.SelectLoss).Value = side;

        /// <summary>
        /// Attaches the modifier before returning, so IsVisible and IsReadOnly are computed from
        /// the current parameters.
        /// </summary>
        private ParamValue Modified(string key)
        {
            var value = (ParamValue)_vd[key];
            value.Modifier.Attach(value);
            return value;
        }

        [Fact]
        public void Before_dut_selection_shows_only_the_before_settings()
        {
            // NoToDUT shows the before-DUT settings and hides all three after-DUT ones.
            Select(LossCompType.NoToDUT);

            Assert.True(Modified("Loss Before DUT Mode").IsVisible);
            Assert.True(Modified(NameStrings.LossBeforeDUTFixedValue).IsVisible);
            Assert.True(Modified(NameStrings.LossBeforeDUTTemperature).IsVisible);
            Assert.False(Modified("Loss After DUT Mode").IsVisible);
            Assert.False(Modified(NameStrings.LossAfterDUTFixedValue).IsVisible);
            Assert.False(Modified(NameStrings.LossAfterDUTTemperature).IsVisible);
        }

        [Fact]
        public void After_dut_selection_shows_only_the_after_settings()
        {
            // DUTToNo shows the after-DUT settings; the before-DUT fixed value is not checked
            // here.
            Select(LossCompType.DUTToNo);

            Assert.False(Modified("Loss Before DUT Mode").IsVisible);
            Assert.False(Modified(NameStrings.LossBeforeDUTTemperature).IsVisible);
            Assert.True(Modified("Loss After DUT Mode").IsVisible);
            Assert.True(Modified(NameStrings.LossAfterDUTFixedValue).IsVisible);
            Assert.True(Modified(NameStrings.LossAfterDUTTemperature).IsVisible);
        }

        [Fact]
        public void Fixed_loss_is_editable_only_in_fixed_mode()
        {
            // Before is Off and after is Fixed, so only the after-DUT fixed value is editable.
            _meas.DataDictionary.SafeGet<IEnumParameter>("Loss Before DUT Mode").Value = LossCompMode.Off;
            _meas.DataDictionary.SafeGet<IEnumParameter>("Loss After DUT Mode").Value = LossCompMode.Fixed;

            Assert.True(Modified(NameStrings.LossBeforeDUTFixedValue).IsReadOnly);
            Assert.False(Modified(NameStrings.LossAfterDUTFixedValue).IsReadOnly);
        }
    }
}
