/*
 * Checks the code domain power screen's view data and two of its helpers. Most tests build the
 * view data through ModViews.Cdp. Tests that need engine values first create an EngineMeasurement,
 * set its parameters and pass it in, so the view data and the result view model read those values.
 */
namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Agilent.SA.Types;
    using Keysight.XFramework.Presentation;
    using System.Linq;
    using Keysight.XFramework.Common;
    using Xunit;

    /// <summary>Code domain power: the view data its screen binds.</summary>
    public class CdpTests
    {
        [Fact]
        public void Setup_offers_demod_and_capture_and_sweep_offers_code_span()
        {
            var vd = ModViews.Cdp();

            Assert.Equal("ChipRate", ModViews.Value(vd.MeasSetup, "ChipRate").Label);
            Assert.Equal("SchSuppress", ModViews.Value(vd.MeasSetup, "SchSuppression").Label);
            Assert.Equal("CaptureInterval", ModViews.Value(vd.MeasSetup, "CaptureIntervalScpi").Label);
            Assert.Equal("MeasInterval", ModViews.Value(vd.MeasSetup, "MeasInterval").Label);
            Assert.Equal("StartCodeNumberOneLine", ModViews.Value(vd.Sweep, "StartCodeNumber").Label);
            Assert.Equal("StopCodeNumberOneLine", ModViews.Value(vd.Sweep, "StopCodeNumber").Label);
        }
    
        [Fact]
        public void Sch_suppression_shows_only_for_a_base_device()
        {
            var meas = new EngineMeasurement("Cdp");
            var vd = ModViews.Cdp(meas);
            var sch = (ParamValue)vd.MeasSetup.Values["SchSuppression"];

            ((dynamic)meas.DataDictionary["Radio Device"]).Value = RadioDevice.Base;
            // Visibility is computed when the modifier is attached, so Attach is called again
            // after each device change before IsVisible is read.
            sch.Modifier.Attach(sch);
            Assert.True(sch.IsVisible);

            ((dynamic)meas.DataDictionary["Radio Device"]).Value = RadioDevice.MS;
            sch.Modifier.Attach(sch);
            // A mobile device hides the suppression setting.
            Assert.False(sch.IsVisible);
        }

        [Fact]
        public void Capture_interval_offers_slots_and_frames_with_short_labels_for_the_long_ones()
        {
            var interval = (EnumParamValue)ModViews.Cdp().MeasSetup.Values["CaptureIntervalScpi"];

            // Enum values and display names line up by position: 0.067 is OneSlot, 0.2 is
            // ThreeSlots, and 1.0 through 16.0 are the frame counts. The values are compared as
            // boxed objects, so each must be a double to match.
            Assert.Equal(new object[] { 0.067, 0.2, 1.0, 2.0, 3.0, 4.0, 8.0, 16.0 }, interval.Values.Select(m => m.EnumValue));
            Assert.Equal(new[] { "OneSlot", "ThreeSlots", "OneFrame", "TwoFrames", "ThreeFrames", "FourFrames", "EightFrames", "SixteenFrames" },
                interval.Values.Select(m => m.DisplayName));
        }

        [Fact]
        public void Measure_offset_and_interval_are_entered_in_slots()
        {
            var setup = ModViews.Cdp().MeasSetup;

            Assert.Equal("SlotsUnit", (string)((ParamValue)setup.Values["MeasOffset"]).Units);
            Assert.Equal("SlotsUnit", (string)((ParamValue)setup.Values["MeasInterval"]).Units);
        }

        [Fact]
        public void Meas_bar_hides_pass_fail_and_maps_the_if_path()
        {
            var info = ModViews.Cdp().MeasBar.ValuesInfo;

            // The misc item is a function, and calling it must yield false for this screen.
            Assert.False(((System.Func<bool>)info.MiscItems["PassFailVisible"])());
            // KeyMap renames the meas bar's IfGainState key to the IfPathSelectable parameter.
            Assert.Equal("IfPathSelectable", info.KeyMap["IfGainState"]);
        }

        [Fact]
        public void Y_scale_reads_the_magnitude_error_scale_and_x_scale_the_evm_scale()
        {
            var vd = ModViews.Cdp();

            // The amplitude panel's reference level key is mapped to a symbol magnitude error
            // scale parameter.
            Assert.Equal("YScaleRefMagErrorInSymbol", vd.Amplitude.ValuesInfo.KeyMap["ReferenceLevel"]);
            Assert.Equal("XScaleRefEvmInSymbol", ModViews.ParamName(vd.Sweep, "XScaleRef"));
        }
    
        [Fact]
        public void Symbol_error_metrics_pair_each_row_with_its_result_in_its_unit()
        {
            var meas = new EngineMeasurement("Cdp");
            var data = meas.DataDictionary;
            // These values are set before the view model is built. 1.234 shows as 1.23 and -10.256
            // as -10.26, so results are rounded to two decimals and followed by their unit.
            data.SafeGet<Keysight.SA.Data.IDoubleParameter>("SresSymbolEvmRms").Value = 1.234;
            data.SafeGet<Keysight.SA.Data.IDoubleParameter>("SresSymbolEvmPeak").Value = 3.0;
            data.SafeGet<Keysight.SA.Data.IDoubleParameter>("SresSymbolPhaseError").Value = 0.5;
            data.SafeGet<Keysight.SA.Data.IDoubleParameter>("SresTotalPowerByChip").Value = -10.256;
            var vm = new Cdp.CdpQuadMetricsViewModel(ModViews.Cdp(meas), null, new Locator(null, "Q"), new ServiceContext());
            var table = vm.CdpQuadResult;

            // The table has eight rows, but only rows 1, 2, 4 and 5 are checked for their headers
            // and formatted results.
            Assert.Equal(8, table.RowCount);
            Assert.Equal("RMSEVM", table[1, "RowHeader"]);
            Assert.Equal("1.23 % rms", table[1, "ResultColumn"]);
            Assert.Equal("3.00 % pk", table[2, "ResultColumn"]);
            Assert.Equal("PhaseError", table[4, "RowHeader"]);
            Assert.Equal("0.50 ° rms", table[4, "ResultColumn"]);
            Assert.Equal("TotalPower", table[5, "RowHeader"]);
            Assert.Equal("-10.26 dBm", table[5, "ResultColumn"]);
        }
    
        [Fact]
        public void Marker_modes_map_the_engine_marker_types_and_an_unknown_type_to_off()
        {
            var adapter = new Cdp.CdpMarkerAdapter(ModViews.Cdp());

            Assert.Equal(Graph.MarkerMode.Normal, adapter.ModeConverter((int)Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Normal));
            Assert.Equal(Graph.MarkerMode.Delta, adapter.ModeConverter((int)Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta));
            Assert.Equal(Graph.MarkerMode.Off, adapter.ModeConverter((int)Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Off));
            // Band has no matching marker mode, so it falls back to Off like an unknown type.
            Assert.Equal(Graph.MarkerMode.Off, adapter.ModeConverter((int)Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Band));
        }
    }
}
