namespace Xsa.Presentation.Tests.ModAnalysis
{
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>5G NR modulation analysis: the setup the screen binds (carrier table, settings, bandwidth, sweep).</summary>
    public class Nr5gEvmTests
    {
        [Fact]
        public void Measurement_setup_offers_the_carrier_table_and_the_settings()
        {
            var setup = (NR5GEvm.MeasSetupViewData)ModViews.Nr().MeasSetup;

            var table = (LocalDataTableEx)setup.CcViewData.Values["ConfigCCTable"];
            Assert.Equal(16, table.RowCount);
            Assert.Equal(new[] { "RowHeader", "System BW", "Measure Carrier", "Frequency Offset", "Spectrum" },
                table.Columns.OfType<TableColumnBase>().Select(c => c.Name));
            Assert.Equal("CC3", table[3, "RowHeader"]);

            var settings = (Keysight.XFramework.ViewData)setup.SettingsViewData;
            Assert.Equal("IfGain", ModViews.Value(settings, "IFGainAuto").Label);
            Assert.Equal("PhaseNoiseOptimization", ModViews.Value(settings, "Phase Noise Opt").Label);
        }
    }
}
