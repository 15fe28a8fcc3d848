/*
 * Builds the DUT setup view data over an NfigTestMeasurement and gives the two sideband parameters
 * different values. This lets the annotation's text show which of the two it came from. The DUT
 * parameter decides: DownConv shows the downconverter sideband and UpConv the upconverter one,
 * while Amplifier hides the annotation. The two sideband settings' visibility follows the same
 * choice. LO power is read-only with DUT None.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.NoiseFigure;
    using Xunit;

    /// <summary>The DUT setup: the sideband shown follows the converter kind; LO power needs a DUT.</summary>
    public class NfigDutSetupTests
    {
        private readonly NfigTestMeasurement _meas = new NfigTestMeasurement();
        private readonly DutSetupViewData _vd;

        public NfigDutSetupTests()
        {
            _vd = new DutSetupViewData(_meas, new ValuesInfo(), new ServiceContext());
            // Different values for the two parameters, so the annotation text identifies its
            // source.
            Param("DownconvSideband").Value = "LSB";
            Param("UpConvSideband").Value = "USB";
        }

        private IEnumParameter Param(string key) => _meas.DataDictionary.SafeGet<IEnumParameter>(key);

        /// <summary>
        /// Attaches the modifier, then returns the value if visible and null otherwise, so a hidden
        /// annotation reads as null.
        /// </summary>
        private string SidebandAnnotation()
        {
            var annot = (ComputedValue<string>)_vd["DutSidebandAnnot"];
            annot.Modifier.Attach(annot);
            return annot.IsVisible ? (string)annot.Value : null;
        }

        [Fact]
        public void The_annotation_shows_the_sideband_of_the_converter_kind()
        {
            Param("DUT").Value = DUTTypes.DownConv;
            Assert.Equal("LSB", SidebandAnnotation());

            Param("DUT").Value = DUTTypes.UpConv;
            Assert.Equal("USB", SidebandAnnotation());

            // An amplifier has no sideband, so the annotation is hidden.
            Param("DUT").Value = DUTTypes.Amplifier;
            Assert.Null(SidebandAnnotation());
        }

        [Fact]
        public void The_sideband_setting_of_the_converter_kind_is_the_one_shown()
        {
            Param("DUT").Value = DUTTypes.UpConv;
            // These visibility reads come straight after the DUT write, without attaching a
            // modifier.
            Assert.True(_vd["UpConvSideband"].IsVisible);
            Assert.False(_vd["DownconvSideband"].IsVisible);

            Param("DUT").Value = DUTTypes.DownConv;
            Assert.False(_vd["UpConvSideband"].IsVisible);
            Assert.True(_vd["DownconvSideband"].IsVisible);
        }

        [Fact]
        public void Lo_power_is_read_only_without_a_dut()
        {
            var loPower = (ParamValue)_vd[Agilent.SA.Measurements.NoiseFigure.NameStrings.LOPower];
            // With no DUT, LO power is read-only; any converter kind makes it editable.
            Param("DUT").Value = DUTTypes.None;
            loPower.Modifier.Attach(loPower);
            Assert.True(loPower.IsReadOnly);

            Param("DUT").Value = DUTTypes.DownConv;
            loPower.Modifier.Attach(loPower);
            Assert.False(loPower.IsReadOnly);
        }
    }
}
