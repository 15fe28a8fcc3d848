/*
 * Builds a CorrectionsViewData over a test engine measurement whose correction arrays are sized
 * first. It then asserts on the correction selector, the per-correction frequency/amplitude
 * tables, the description and comment dependencies and the shared interpolation field. The array
 * size and the description and comment lists must be set before the view data is constructed,
 * which is why Build sets them first. After another correction is selected, the test calls
 * SetAmpCorTable and refreshes both dependencies before asserting.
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

    /// <summary>Amplitude corrections editing: the correction choice, its frequency/amplitude table and the shared fields.</summary>
    public class CorrectionsTests
    {
        /// <summary>
        /// Sizes AmpcorState to the correction count and gives every correction a description and
        /// comment of "text" plus its one-based number, so 3 corrections get text1 to text3.
        /// </summary>
        private static CorrectionsViewData Build(EngineMeasurement meas, int corrections)
        {
            var data = meas.Data();
            ((IParameterArray)data.SafeGet<IBooleanParameterArray>("AmpcorState")).Size = corrections;
            var texts = Enumerable.Range(1, corrections).Select(i => "text" + i).ToArray();
            data["AmpcorDescription"] = new ListParameter { Value = new ListValue(texts) };
            data["AmpcorComment"] = new ListParameter { Value = new ListValue(texts) };
            return new CorrectionsViewData(meas, new ValuesInfo(), new ServiceContext());
        }

        [Fact]
        public void Corrections_panel_offers_each_correction_and_a_frequency_amplitude_table()
        {
            var meas = new EngineMeasurement("Test");
            var xs = meas.Data().SafeGet<IListParameterArray>("AmpcorX");
            var ys = meas.Data().SafeGet<IListParameterArray>("AmpcorY");
            // Only the second correction (index 1) gets three frequency/amplitude pairs, so its
            // table has three rows.
            xs[1].Value = new ListValue(new object[] { 1e6, 2e6, 3e6 });
            ys[1].Value = new ListValue(new object[] { 0.5, 1.5, 2.5 });
            var vd = Build(meas, 2);

            var select = vd.Value<EnumParamValue>("AmpcorSelected");
            Assert.Equal("SelectCorrection1", select.Label);
            // The selector's members are the one-based correction numbers 1 and 2.
            Assert.Equal(new object[] { 1, 2 }, select.Values.Select(m => m.Value).ToArray());

            var table = vd.Value<LocalDataTable>("FreqAmpCorTable2");
            Assert.Equal(3, table.RowCount);
            Assert.Equal(new[] { "IndexColumn", "XAxisColumn", "YAxisColumn" }, table.Columns.OfType<TableColumnBase>().Select(c => c.Name));
            // The index column is one-based: row 1 shows "2".
            Assert.Equal("2", table[1, "IndexColumn"]);
        }

        [Fact]
        public void Correction_table_rows_follow_the_shorter_of_its_lists()
        {
            var meas = new EngineMeasurement("Test");
            // Three frequencies against one amplitude give a table with only the single complete
            // pair.
            meas.Data().SafeGet<IListParameterArray>("AmpcorX")[0].Value = new ListValue(new object[] { 1.0, 2.0, 3.0 });
            meas.Data().SafeGet<IListParameterArray>("AmpcorY")[0].Value = new ListValue(new object[] { 1.0 });
            Assert.Equal(1, Build(meas, 1).Value<LocalDataTable>("FreqAmpCorTable1").RowCount);
        }

        [Fact]
        public void Selecting_a_correction_shows_its_table_and_description()
        {
            var meas = new EngineMeasurement("Test");
            var vd = Build(meas, 3);
            // Correction 1 is selected at first, so the description reads text1.
            Assert.Equal("text1", vd.Value<ViewValueBase>("AmpCorDescription").Value);

            meas.Data().SafeGet<IIntParameter>("AmpcorSelected").Value = 3;
            // The selected table and both dependencies are updated by explicit calls after
            // AmpcorSelected changes.
            vd.SetAmpCorTable(null);
            vd.Value<DependencyValue>("AmpCorDescriptionDependency").Refresh();
            vd.Value<DependencyValue>("AmpCorCommentDependency").Refresh();

            // The selected table is the very instance built for correction 3.
            Assert.Same(vd.Value<LocalDataTable>("FreqAmpCorTable3"), vd.Value<LocalValue<LocalDataTable>>("SelectedAmpCorTable").Value);
            Assert.Equal("text3", vd.Value<ViewValueBase>("AmpCorDescription").Value);
            Assert.Equal("text3", vd.Value<ViewValueBase>("AmpCorComment").Value);
        }

        [Fact]
        public void Shared_interpolation_offers_log_and_lin_names()
        {
            var vd = Build(new EngineMeasurement("Test"), 1);
            var interpolation = vd.Value<ViewValueBase>("AmpCorFreqInterpolation");
            Assert.Equal("FreqInterpolation", interpolation.Label);
            var converter = (LimitInterpolationEnumConverter)interpolation.Converter;
            // Member 0 maps to the logarithmic name and 1 to Linear; anything past them gives
            // null.
            Assert.Equal("Logarthmic", converter.ConvertToString(0));
            Assert.Equal("Linear", converter.ConvertToString(1));
            Assert.Null(converter.ConvertToString(2));
        }

        [Fact]
        public void Correction_group_controls_stay_hidden_without_correction_groups()
        {
            var vd = Build(new EngineMeasurement("Test"), 1);
            // A plain test measurement has no correction groups, so both the group label and the
            // group state stay hidden.
            Assert.False(vd.Value<LocalLabel>(CorrectionsViewData.CorrectionGroupLabel).IsVisible);
            Assert.False(vd.Value<BooleanParamValue>("AmpcorGroupState").IsVisible);
        }

        [Fact]
        public void Table_sort_keeps_frequency_amplitude_pairs_together()
        {
            // Four x values against three y values: pairs are formed up to the shorter list and
            // sorted by x, and the unmatched 9 is dropped.
            TableEditingUtilities.SortedValues(new List<double> { 5, 1, 3, 9 }, new List<double> { 50, 10, 30 }, out var xs, out var ys);
            Assert.Equal(new double[] { 1, 3, 5 }, xs);
            Assert.Equal(new double[] { 10, 30, 50 }, ys);
        }
    }
}
