/*
 * Builds LTE component carrier and radio view data, initializes them and asserts on labels and on
 * the carrier table's rows and columns. The measurement's parent dictionary is named after an LTE
 * mode. That parent name alone decides whether the carrier table gets its TDD columns.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>LTE shared setup: the component carrier table and the radio tab.</summary>
    public class LteSetupTests
    {
        /// <summary>The measurement as the engine gives it under an LTE mode of the given name.</summary>
        private static EngineMeasurement Lte(string mode)
        {
            // Only the parent's name matters; it is a plain dictionary with no entries.
            var meas = new EngineMeasurement("Test");
            meas.Data().Parent = new DataDictionary(mode);
            return meas;
        }

        /// <summary>
        /// Column names in table order, for the Contains checks.
        /// </summary>
        private static string[] Columns(LocalDataTable table) => table.Columns.OfType<TableColumnBase>().Select(c => c.Name).ToArray();

        [Fact]
        public void Carrier_table_has_a_row_per_component_carrier()
        {
            var meas = Lte("LTE-Advanced FDD");
            // The carrier count is a numeric parameter set as a double, and the table gets one row
            // per carrier.
            meas.Data().SafeGet<INumericParameter>("NumComponentCarriers").Value = 3.0;
            var vd = (Keysight.XFramework.ViewData)new LteCcViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            Assert.Equal("NumComponentCarriers", vd.Value<NumericParamValue>("NumComponentCarriers").Label);
            var table = vd.Value<LocalDataTable>("ConfigCCTable");
            Assert.Equal(3, table.RowCount);
            // Row headers carry the CC prefix and a carrier number.
            Assert.Equal("CC2", table[2, "RowHeader"]);
            Assert.Contains("System BW", Columns(table));
            Assert.Contains("Frequency Offset", Columns(table));
        }

        [Fact]
        public void Carrier_table_adds_the_tdd_columns_only_under_a_tdd_mode()
        {
            var fdd = (Keysight.XFramework.ViewData)new LteCcViewData(Lte("LTE-Advanced FDD"), new ValuesInfo(), new ServiceContext()).GetInitialized();
            var tdd = (Keysight.XFramework.ViewData)new LteCcViewData(Lte("LTE-Advanced TDD"), new ValuesInfo(), new ServiceContext()).GetInitialized();
            // A mode name with TDD adds the UL/DL Config column; FDD leaves it out.
            Assert.DoesNotContain("UL/DL Config", Columns(fdd.Value<LocalDataTable>("ConfigCCTable")));
            Assert.Contains("UL/DL Config", Columns(tdd.Value<LocalDataTable>("ConfigCCTable")));
        }

        [Fact]
        public void Radio_tab_offers_the_link_direction()
        {
            // The radio tab's direction and eMTC fields appear without any LTE parent.
            var vd = (Keysight.XFramework.ViewData)new LteRadioViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).GetInitialized();
            Assert.Equal("Direction", vd.Value<EnumParamValue>("DemodLTELinkType").Label);
            Assert.Equal("EMTCAnalysisEnabled", vd.Value<BooleanParamValue>("DemodEMTCAnalysis").Label);
        }
    }
}
