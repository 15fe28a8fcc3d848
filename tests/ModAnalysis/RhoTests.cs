/*
 * Tests check the Rho modulation accuracy view data from ModViews.Rho: setup labels, the frame
 * capture interval choices, units, meas bar items, and how visibility and result tables follow the
 * radio device. The device-dependent tests set the Radio Device entry in the measurement's data
 * dictionary. They then re-attach the modifiers or refresh the dependency value before asserting,
 * so the new device is read at that point. The marker test fills marker and trace arrays so that
 * the adapter's nearest-code lookup can be traced by hand.
 */
namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Agilent.SA.Types;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using System.Linq;
    using Xunit;

    /// <summary>Modulation accuracy (Rho): the view data its screen binds.</summary>
    public class RhoTests
    {
        [Fact]
        public void Setup_offers_limits_capture_and_filter_and_sweep_offers_code_span()
        {
            var vd = ModViews.Rho();

            Assert.Equal("RMSEVM (Composite)", ModViews.Value(vd.MeasSetup, "RMS EVM Limit").Label);
            Assert.Equal("Peak CodeDomainError", ModViews.Value(vd.MeasSetup, "Peak CDE Limit").Label);
            Assert.Equal("CaptureInterval", ModViews.Value(vd.MeasSetup, "Frame Capture Interval").Label);
            Assert.Equal("RrcFilterAlpha", ModViews.Value(vd.MeasSetup, "Alpha").Label);
            Assert.Equal("Code Span Start Code Number", ModViews.ParamName(vd.Sweep, "StartCodeNumber"));
            Assert.Equal("XScaleRefEvm", ModViews.ParamName(vd.Sweep, "XScaleRef"));
        }
    
        [Fact]
        public void Cpich_values_show_only_for_a_bts_and_transient_period_only_otherwise()
        {
            // The view data is built over this measurement so that the test can change its data
            // dictionary afterwards.
            var meas = new EngineMeasurement("Rho");
            var vd = ModViews.Rho(meas);
            var cpich = (ParamValue)vd.MeasSetup.Values["CPICH Reference Power"];
            var tolerance = (ParamValue)vd.MeasSetup.Values["CPICH Tolerance"];
            var transient = (ParamValue)vd.MeasSetup.Values["Transient Period Exclude"];

            ((dynamic)meas.DataDictionary["Radio Device"]).Value = RadioDevice.BTS;
            // Attaching a modifier works out visibility against the current device. It is attached
            // again after each device change so that the value follows.
            cpich.Modifier.Attach(cpich);
            tolerance.Modifier.Attach(tolerance);
            transient.Modifier.Attach(transient);
            Assert.True(cpich.IsVisible);
            Assert.True(tolerance.IsVisible);
            // For a BTS the CPICH settings show and the transient period exclusion is hidden.
            Assert.False(transient.IsVisible);

            ((dynamic)meas.DataDictionary["Radio Device"]).Value = RadioDevice.MS;
            cpich.Modifier.Attach(cpich);
            transient.Modifier.Attach(transient);
            Assert.False(cpich.IsVisible);
            // For an MS the rule flips: CPICH reference power hides and the transient exclusion
            // shows.
            Assert.True(transient.IsVisible);
        }

        [Fact]
        public void Iq_imbalance_frequency_compensation_is_hidden_without_the_enhanced_licence()
        {
            // The value is built over a default measurement with nothing set, and the compensation
            // setting is expected to be hidden there.
            Assert.False(ModViews.Value(ModViews.Rho().MeasSetup, "IQ Imbalance Freq Comp").IsVisible);
        }

        [Fact]
        public void Frame_capture_interval_offers_one_slot_three_slots_and_one_frame()
        {
            var interval = (EnumParamValue)ModViews.Rho().MeasSetup.Values["Frame Capture Interval"];

            // Values and display names pair by position: 0.067 with OneSlot, 0.2 with ThreeSlots
            // and 1 with OneFrame, in that order.
            Assert.Equal(new object[] { 0.067, 0.2, 1d }, interval.Values.Select(m => m.EnumValue));
            Assert.Equal(new[] { "OneSlot", "ThreeSlots", "OneFrame" }, interval.Values.Select(m => m.DisplayName));
        }

        [Fact]
        public void Offsets_are_in_slots_and_cpich_power_in_db()
        {
            var setup = ModViews.Rho().MeasSetup;

            Assert.Equal("SlotsUnit", (string)((ParamValue)setup.Values["Meas Offset"]).Units);
            Assert.Equal("SlotsUnit", (string)((ParamValue)setup.Values["Capture Buffer Offset"]).Units);
            Assert.Equal("Cpich Reference", ModViews.Value(setup, "CPICH Reference Power").Label);
        }

        [Fact]
        public void Meas_bar_shows_pass_fail_and_drops_the_noise_floor_annotation()
        {
            var info = ModViews.Rho().MeasBar.ValuesInfo;

            // PassFailVisible is stored as a Func<bool>, so it is called here to get its result,
            // which is expected to be true.
            Assert.True(((System.Func<bool>)info.MiscItems["PassFailVisible"])());
            Assert.Contains("NfeAnnotation", info.ExcludeKeys);
        }
    
        [Fact]
        public void Cdp_metrics_add_psch_and_ssch_rows_for_a_base_device_and_show_the_offset_slot()
        {
            var meas = new EngineMeasurement("Rho");
            // First Slot Number 3 and Meas Offset 2 give the slot 3 + 2 = 5 that the right table's
            // first row is expected to show.
            meas.DataDictionary.SafeGet<Keysight.SA.Data.IIntParameter>("First Slot Number").Value = 3;
            meas.DataDictionary.SafeGet<Keysight.SA.Data.IIntParameter>("Meas Offset").Value = 2;
            var vm = new Rho.RhoCdpMetricsViewModel(ModViews.Rho(meas), null, new Locator(null, "C"), new ServiceContext());
            var left = (LocalDataTable)vm.Values["TopLeftResult"];
            var right = (LocalDataTable)vm.Values["TopRightResult"];

            ((dynamic)meas.DataDictionary["Radio Device"]).Value = RadioDevice.Base;
            ((DependencyValue)vm.Values["DeviceSelectionDependency"]).Refresh();
            // The device change reaches the tables only after DeviceSelectionDependency is
            // refreshed. A Base device adds the Psch row between total power and active channels.
            Assert.Equal(new object[] { "TotalPower", "Psch", "ActiveChannels" }, Enumerable.Range(0, left.RowCount).Select(i => left[i, "LeftResultTableRowHeader"]));
            // For a Base device the right table also gains an Ssch row after the slot row.
            Assert.Equal(new object[] { "SlotSharp", "Ssch" }, Enumerable.Range(0, right.RowCount).Select(i => right[i, "RightResultTableRowHeader"]));
            Assert.Equal("5", right[0, "RightResultTableColumn"]);

            ((dynamic)meas.DataDictionary["Radio Device"]).Value = RadioDevice.MS;
            ((DependencyValue)vm.Values["DeviceSelectionDependency"]).Refresh();
            // After the switch to MS and a refresh, the Psch and Ssch rows are gone, and only the
            // slot row is left on the right.
            Assert.Equal(new object[] { "TotalPower", "ActiveChannels" }, Enumerable.Range(0, left.RowCount).Select(i => left[i, "LeftResultTableRowHeader"]));
            Assert.Equal(1, right.RowCount);
        }
    
        [Fact]
        public void Delta_marker_reads_its_trace_at_the_nearest_code_and_nothing_outside_the_trace()
        {
            var meas = new EngineMeasurement("Rho");
            var data = meas.DataDictionary;
            // Marker 1 is a delta marker on trace 2, a one-based number. Trace index 0 stays
            // empty, so a read from the wrong trace could not return a number.
            ModViews.SizedArray<Keysight.SA.Data.IEnumParameterArray>(data, "MarkerTypeEnum", 1)[0].Value = Keysight.XFramework.Presentation.MarkerDepInfos.MarkerType.Delta;
            ModViews.SizedArray<Keysight.SA.Data.IIntParameterArray>(data, "FakeMarkerTrace", 1)[0].Value = 2;
            var traces = ModViews.SizedArray<Keysight.SA.Data.IListParameterArray>(data, "TraceArray", 2);
            traces[0].Value = new Keysight.Ccl.Api.UI.ListValue(new double[0]);
            traces[1].Value = new Keysight.Ccl.Api.UI.ListValue(new[] { 10.0, 20.0, 30.0 });
            var x = ModViews.SizedArray<Keysight.SA.Data.IDoubleParameterArray>(data, "MarkerXValue", 1);
            var adapter = new Rho.RhoMarkerAdapter(ModViews.Rho(meas));

            // X 1.6 rounds to the nearest code, 2, which reads 30.0 from the second trace's list
            // [10, 20, 30].
            x[0].Value = 1.6;
            Assert.Equal(30.0, adapter.GetGraphY(0));
            x[0].Value = 2.6;
            // X 2.6 rounds to code 3, one past the last index of a three-point trace, so the
            // result is NaN.
            Assert.True(double.IsNaN(adapter.GetGraphY(0)));
            x[0].Value = 3.0;
            // A code of exactly 3.0 is also past the end of the trace.
            Assert.True(double.IsNaN(adapter.GetGraphY(0)));
            x[0].Value = -0.5;
            // A negative position is expected to give NaN as well, not the first point of the
            // trace.
            Assert.True(double.IsNaN(adapter.GetGraphY(0)));
        }
    }
}
