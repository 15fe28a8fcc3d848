/*
 * Checks how the log plot marker adapter turns marker parameters in a measurement's data
 * dictionary into graph positions and labels, and how the spur table view model formats spur lists
 * and passes its selection back. Each test builds a new measurement through SweptData and wraps it
 * in a MeasurementViewData. It then writes parameters into the dictionary before it calls the
 * adapter or reads the table. The adapter tests change the dictionary after the adapter exists and
 * still see those values, so the adapter reads them at call time.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.LogPlot;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.LogPlot;
    using Xunit;
    using MarkerMode = Xsa.Presentation.Graph.MarkerMode;

    /// <summary>The phase noise log plot: its marker adapter on the log offset axis, and its spur table.</summary>
    public class LogPlotTests
    {
        /// <summary>
        /// Returns the adapter together with the same dictionary it reads, so a test can set
        /// parameters on the dictionary after the adapter is built.
        /// </summary>
        private static (LogPlotMarkerAdapter adapter, DataDictionary data) Adapter()
        {
            var meas = SweptData.Meas();
            var adapter = new LogPlotMarkerAdapter(new MeasurementViewData(meas, new ValuesInfo(), SweptData.Context()));
            return (adapter, meas.Data());
        }

        /// <summary>
        /// Turns marker 0 on with trace value 1, the given type and the given function, which is
        /// Off by default. Every GetYString test calls this before it sets the Y value.
        /// </summary>
        private static void Marker(DataDictionary data, MarkerTypeEnum mode, MarkerFunctionType function = MarkerFunctionType.Off)
        {
            data.SafeGet<IEnumParameterArray>("MarkerTraceEnum")[0].Value = 1;
            data.SafeGet<IEnumParameterArray>("MarkerTypeEnum")[0].Value = mode;
            data.SafeGet<IBooleanParameterArray>("MarkerState")[0].Value = true;
            data.SafeGet<IEnumParameterArray>(NameStrings.MarkerFunctionType)[0].Value = function;
        }

        [Fact]
        public void Marker_x_is_the_log_of_the_absolute_offset_clamped_to_the_lowest_start_offset()
        {
            var (adapter, data) = Adapter();
            // Only the minimum of the start offset is set. It gives the lower clamp log10(100) =
            // 2.
            data[NameStrings.StartOffset] = new FrequencyParameter { MinValue = 100 };
            data.SafeGet<IDoubleParameterArray>("MarkerAbsX")[0].Value = 1e4;
            data.SafeGet<IDoubleParameterArray>("MarkerAbsX")[1].Value = 10;

            // Marker 0 at 1e4 gives log10 = 4. Marker 1 at 10 is below the 100 minimum, so it
            // clamps to log10(100) = 2. Both are compared to 9 decimal places.
            Assert.Equal(4, adapter.GetX(0), 9);
            Assert.Equal(2, adapter.GetX(1), 9);
        }

        [Fact]
        public void Band_edges_are_written_linear_and_read_log_clamped_to_the_offsets()
        {
            var (adapter, data) = Adapter();
            // A stop offset of 1e5 sets the upper clamp log10(1e5) = 5.
            data[NameStrings.StopOffset] = new FrequencyParameter { Value = 1e5 };

            // Widths go in as log values: a left width of 3 is stored linear as 10^3 = 1000. A
            // right width of 6 would be 1e6, above the 1e5 stop offset, so it reads back clamped
            // to 5.
            adapter.SetLeftWidth(0, 3);
            adapter.SetRightWidth(0, 6);

            Assert.Equal(1000, data.SafeGet<IDoubleParameterArray>(NameStrings.MarkerBandLeft)[0].Value, 6);
            Assert.Equal(5, adapter.GetRightWidth(0), 9);
        }

        [Fact]
        public void Marker_traces_are_one_based_and_modes_follow_the_marker_type()
        {
            var (adapter, _) = Adapter();

            // Trace numbers start at 1 in the data and at 0 in the graph. The Delta type maps to
            // the Delta mode. ResidualFM draws power wings, and Off draws none.
            Assert.Equal(0, adapter.TraceNumberConverter(1));
            Assert.Equal(MarkerMode.Delta, adapter.ModeConverter((int)MarkerTypeEnum.Delta));
            Assert.Equal(Agilent.SA.Utils.MarkerWingType.Power, adapter.WingTypeConverter((int)MarkerFunctionType.ResidualFM));
            Assert.Equal(Agilent.SA.Utils.MarkerWingType.Off, adapter.WingTypeConverter((int)MarkerFunctionType.Off));
        }

        [Fact]
        public void Normal_marker_reads_in_dbc_per_hz()
        {
            var (adapter, data) = Adapter();
            Marker(data, MarkerTypeEnum.Normal);
            ((DoubleParameter)data.SafeGet<IDoubleParameterArray>("MarkerYValue")[0]).FormattedValue = "-100.5";

            // A normal marker shows the formatted value, a space, and the dBc/Hz unit.
            Assert.Equal("-100.5 " + SoftpanelResources.Methods.DBcPerHz(), adapter.GetYString(0));
        }

        [Fact]
        public void Delta_marker_keeps_the_number_and_takes_the_delta_scale_unit()
        {
            var (adapter, data) = Adapter();
            Marker(data, MarkerTypeEnum.Delta);
            ((DoubleParameter)data.SafeGet<IDoubleParameterArray>("MarkerYValue")[0]).FormattedValue = "-3.2 dB";
            // With the delta scale set per decade, the "dB" unit in "-3.2 dB" is dropped. The
            // number is kept and the per-decade unit is appended.
            data.SafeGet<IEnumParameterArray>(NameStrings.DeltaMarkerScale)[0].Value = DeltaMarkerScale.dBPerDecade;

            Assert.Equal("-3.2 " + SoftpanelResources.DbPerDecade, adapter.GetYString(0));
        }

        [Fact]
        public void A_band_function_shows_its_result_in_its_own_unit()
        {
            var (adapter, data) = Adapter();
            Marker(data, MarkerTypeEnum.Normal, MarkerFunctionType.ResidualFM);
            ((DoubleParameter)data.SafeGet<IDoubleParameterArray>("MarkerYValue")[0]).FormattedValue = "12.5";

            // ResidualFM shows its result in Hz instead of dBc/Hz, and its function string is the
            // ResidualFM annotation.
            Assert.Equal("12.5 " + SoftpanelResources.Methods.Hz(), adapter.GetYString(0));
            Assert.Equal(SoftpanelResources.ResidualFMAnnot, adapter.GetFunctionString(0));
        }

        [Fact]
        public void Spur_table_tags_spurs_below_the_am_rejection_offset_as_pm()
        {
            var meas = SweptData.Meas();
            var data = meas.Data();
            // Two spurs are given as parallel lists of offset, power and jitter. Index i of each
            // list describes spur i + 1.
            data[NameStrings.SpuriousOffsetFrequencyList] = new ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new double[] { 1e3, 1e6 }) };
            data[NameStrings.SpuriousPowerList] = new ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new double[] { -80.123, -95.456 }) };
            data[NameStrings.SpuriousJitterList] = new ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new double[] { 1e-12, 2e-12 }) };
            // With AM rejection on at a 1e4 offset, the spur at 1e3 lies below it and is tagged
            // PM. The spur at 1e6 lies above it and is tagged USB.
            data[NameStrings.EnableAMRejection] = new BooleanParameter { Value = true };
            data[NameStrings.AmRejectionOffset] = new FrequencyParameter { Value = 1e4 };
            var spurs = new LogPlotSpurTableViewModel(new MeasurementViewData(meas, new ValuesInfo(), SweptData.Context()), null, new Locator(null, "Spurs"), SweptData.Context());

            var table = spurs.SpurTable;

            Assert.Equal(2, table.RowCount);
            Assert.Equal("1" + SoftpanelResources.Methods.PMParentheses(), table[0, "Spur"]);
            Assert.Equal("2" + SoftpanelResources.Methods.UsbParentheses(), table[1, "Spur"]);
            // The power -80.123 is shown rounded to two decimals with the dBc unit.
            Assert.Equal(-80.12 + " dBc", table[0, "Power"]);
        }

        [Fact]
        public void Spur_table_selection_goes_back_to_the_measurement()
        {
            var meas = SweptData.Meas();
            var selected = new IntParameter();
            meas.Data()[NameStrings.SpuriousTableSelectedRowIndex] = selected;
            var spurs = new LogPlotSpurTableViewModel(new MeasurementViewData(meas, new ValuesInfo(), SweptData.Context()), null, new Locator(null, "Spurs"), SweptData.Context());

            // Setting the table's selected row writes straight into the IntParameter placed in the
            // measurement data, with no extra step.
            spurs.SpurTable.SelectedRowIndex = 3;

            Assert.Equal(3, selected.Value);
        }
    }
}
