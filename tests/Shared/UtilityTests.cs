/*
 * Checks TableUtil's go-to-row handling between a one-based entry field and a zero-based
 * selection. Also checks the SaUtils builders for the demod type, average type and ACP enhanced
 * dynamic range values. The table tests get their rows from Lists, and the SaUtils tests read a
 * fresh engine data dictionary.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Collections.Generic;
    using System.Linq;
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Shared utilities: table go-to-row, and the shared setting values.</summary>
    public class UtilityTests
    {
        /// <summary>
        /// Builds one list parameter array whose first list holds 0 to rows - 1 as doubles, which
        /// sets the table's row count. For example, Lists(3) holds 0, 1 and 2.
        /// </summary>
        private static List<IListParameterArray> Lists(int rows)
        {
            var xs = new ListParameterArray();
            xs[0].Value = new ListValue(Enumerable.Range(0, rows).Select(i => (object)(double)i).ToArray());
            return new List<IListParameterArray> { xs };
        }

        [Fact]
        public void Go_to_row_field_shows_the_row_one_based()
        {
            var goTo = new LocalIntValue("GoToRow");
            // Zero-based row 4 shows as 5, and a negative row leaves the field unchanged at 5.
            TableUtil.SetGoToRow(4, goTo);
            Assert.Equal(5, goTo.Value);
            TableUtil.SetGoToRow(-2, goTo);
            Assert.Equal(5, goTo.Value);
        }

        [Fact]
        public void Go_to_row_selects_the_entered_row_within_the_table()
        {
            var goTo = new LocalIntValue("GoToRow");
            var selected = new LocalIntValue("Selected");
            // Entering 3 in a three-row table selects zero-based row 2, the last row.
            TableUtil.GoToRow(3, goTo, selected, new IntParameter { Value = 1 }, Lists(3));
            Assert.Equal(2, selected.Value);
        }

        [Fact]
        public void Go_to_row_past_the_end_resets_the_field_to_the_selection()
        {
            var goTo = new LocalIntValue("GoToRow") { Value = 9 };
            var selected = new LocalIntValue("Selected") { Value = 1 };
            // Row 9 lies past the three rows. So the selection stays at 1, and the field is reset
            // to that selection shown one-based, which is 2.
            TableUtil.GoToRow(9, goTo, selected, new IntParameter { Value = 1 }, Lists(3), true);
            Assert.Equal(1, selected.Value);
            Assert.Equal(2, goTo.Value);
        }

        [Fact]
        public void Demod_type_offers_the_four_listen_types()
        {
            var value = SaUtils.GetDemodTypeValue(new EngineMeasurement("Test").DataDictionary);
            Assert.Equal("DemodType", value.Label);
            // The four demod types are compared in order, starting with Off.
            Assert.Equal(new object[] { Agilent.SA.Types.DemodType.Off, Agilent.SA.Types.DemodType.AMPeak, Agilent.SA.Types.DemodType.AVGAMPM, Agilent.SA.Types.DemodType.FMWideNarrow }, value.Values.Select(m => m.Value).ToArray());
        }

        [Fact]
        public void Average_type_hides_when_the_measurement_hides_it()
        {
            var info = new ValuesInfo();
            // A VisibleState entry of false hides the average type, while the builder called
            // without a ValuesInfo leaves it visible.
            info.VisibleState.Add("Average Type", false);
            var data = new EngineMeasurement("Test").DataDictionary;
            Assert.False(SaUtils.GetAverageTypeValue(data, info).IsVisible);
            Assert.True(SaUtils.GetAverageTypeValue(data).IsVisible);
            Assert.Equal("AverageType", SaUtils.GetAverageTypeValue(data).Label);
        }

        [Fact]
        public void Enhanced_dynamic_range_exists_only_where_the_engine_has_it()
        {
            var meas = new EngineMeasurement("Test");
            // Without the engine parameter the builder returns null, not a hidden value.
            Assert.Null(SaUtils.GetACPEnhancedDynamicRange(meas.DataDictionary));
            meas.Data()["ACPEnhancedDynamicRange"] = new BooleanParameter();
            Assert.Equal("ACPEnhancedDynamicRange", SaUtils.GetACPEnhancedDynamicRange(meas.DataDictionary).Label);
        }
    }
}
