/*
 * Checks that the SAM measurement list and the result metrics view models build their tables from
 * the SAMManager's MeasurementInfoList in the engine DataDictionary. The list is filled after the
 * screen exists but before either view model is created. Each table is then read one row at a time
 * through Row.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using System;
    using Agilent.SA.Measurements;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>The combined GSM screen's measurement list and result metrics: the SAM manager's measurements.</summary>
    public class CgsmTests
    {
        [Fact]
        public void Meas_list_and_result_metrics_list_the_sam_managers_enabled_measurements()
        {
            var m = new EngineMeasurement("Cgsm");
            var vd = Screens.Cgsm(m);
            var measurements = m.DataDictionary.SafeGet<SAMManager>("SAMManager").MeasurementInfoList;
            measurements.Add(Measurement("Power", "PvT", true, "Pass"));
            // This entry is disabled, so neither table shows it: four entries give three rows.
            measurements.Add(Measurement("Power", "Tx Power", false, "-"));
            measurements.Add(Measurement("Power", "Peak Power", true, "-3.25 dBm"));
            measurements.Add(Measurement("Modulation", "PFER", true, "Fail"));

            var list = new SamMeasListViewModel(vd, null, new Locator(null, "MeasurementList"), new ServiceContext());
            var metrics = new SAMResultMetricsViewModel(vd, null, new Locator(null, "MetricsResult"), new ServiceContext());

            Assert.Equal(3, list.ResultTable.RowCount);
            Assert.Equal(new object[] { "Power", "PvT" }, Row(list.ResultTable, 0));
            // The category cell is blank when a row's category repeats the one above. Peak Power
            // follows PvT in Power, so it shows "", while PFER opens Modulation and shows it.
            Assert.Equal(new object[] { "", "Peak Power" }, Row(list.ResultTable, 1));
            Assert.Equal(new object[] { "Modulation", "PFER" }, Row(list.ResultTable, 2));
            Assert.Equal(3, metrics.ResultTable.RowCount);
            // The metrics table adds a third column holding whatever text UpdateResultHandler
            // returns for that row.
            Assert.Equal(new object[] { "", "Peak Power", "-3.25 dBm" }, Row(metrics.ResultTable, 1));
            Assert.Equal(new object[] { "Modulation", "PFER", "Fail" }, Row(metrics.ResultTable, 2));
        }

        /// <summary>
        /// The category is always enabled here, so only MeasEnableData decides whether a row
        /// appears. The result handler returns the fixed text it was given.
        /// </summary>
        private static MeasurementInfo Measurement(string category, string name, bool enabled, string result) => new MeasurementInfo
        {
            CategoryName = category,
            MeasName = name,
            CategoryEnableData = new BooleanParameter { Value = true },
            MeasEnableData = new BooleanParameter { Value = enabled },
            UpdateResultHandler = new Func<MeasurementInfo, string>(info => result),
        };

        /// <summary>
        /// Copies one row by asking each column for its cell, so a table with n columns gives an
        /// n-element array in column order.
        /// </summary>
        private static object[] Row(LocalDataTable table, int row)
        {
            var cells = new object[table.Columns.Count];
            for (var i = 0; i < cells.Length; i++) cells[i] = ((TableColumnBase)table.Columns[i]).GetCell(row);
            return cells;
        }
    }
}
