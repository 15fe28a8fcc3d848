/*
 * Builds the table-form measurement list and result metrics view models on a plain ViewData and
 * checks their column layout and names. Each view model gets a Locator with a null parent, a null
 * second argument and no measurement results, so only the initial table is seen.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Linq;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Shared result view models: the table-form measurement list and result metrics.</summary>
    public class ResultViewTests
    {
        private static Keysight.XFramework.ViewData ViewData() =>
            new Keysight.XFramework.ViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext());

        [Fact]
        public void Measurement_list_table_has_measurement_and_item_columns()
        {
            var vm = new TableFormMeasListViewModelBase(ViewData(), null, new Locator(null, "MeasList"), new ServiceContext());
            var table = vm.ResultTable;
            // The columns are compared in order: measurement first, then measurement item.
            Assert.Equal(new[] { TableFormMeasListViewModelBase.ColumnMeasurement, TableFormMeasListViewModelBase.ColumnMeasItem },
                table.Columns.OfType<TableColumnBase>().Select(c => c.Name).ToArray());
            Assert.Equal("MeasurementList", vm.Name.Value);
        }

        [Fact]
        public void Measurement_list_cells_are_empty_before_any_list_is_read()
        {
            var vm = new TableFormMeasListViewModelBase(ViewData(), null, new Locator(null, "MeasList"), new ServiceContext());
            // Even before any list is read, the table already has row 0, and its item cell is an
            // empty string.
            Assert.Equal(string.Empty, vm.ResultTable[0, TableFormMeasListViewModelBase.ColumnMeasItem]);
        }

        [Fact]
        public void Result_metrics_table_adds_a_result_column()
        {
            var vm = new TableFormResultMetricsViewModel(ViewData(), null, new Locator(null, "Metrics"), new ServiceContext());
            // The result column must be the final column of the metrics table.
            Assert.Equal(TableFormResultMetricsViewModel.ColumnResult, vm.ResultTable.Columns.OfType<TableColumnBase>().Last().Name);
            Assert.Equal("ResultMetrics", vm.Name.Value);
        }
    }
}
