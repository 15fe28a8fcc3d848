namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Xunit;

    /// <summary>QPSK EVM: the view data its screen binds.</summary>
    public class QpskEvmTests
    {
        [Fact]
        public void Setup_offers_limits_interval_and_filter_and_display_offers_polar_options()
        {
            var vd = ModViews.Qpsk();

            Assert.Equal("MeasInterval", ModViews.Value(vd.MeasSetup, "MeasInterval").Label);
            Assert.Equal("RMSEVM", ModViews.Value(vd.MeasSetup, "RmsEvmLimit").Label);
            Assert.Equal("FrequencyError", ModViews.Value(vd.MeasSetup, "FreqErrorLimit").Label);
            Assert.Equal("RrcFilter", ModViews.Value(vd.MeasSetup, "RRC Filter").Label);
            Assert.Equal("EvmResultIQOffset", ModViews.Value(vd.MeasSetup, "QpskEvmResultIqOffsetFp").Label);
            Assert.Equal("IqPolarVectorConstellation", ModViews.Value(vd.Display, "VecAndConstln").Label);
            Assert.Equal("XScaleRefEvm", ModViews.ParamName(vd.Sweep, "XScaleRef"));
        }
    
        [Fact]
        public void Interval_is_in_chips_evm_limit_in_percent_and_alpha_has_no_unit()
        {
            var setup = ModViews.Qpsk().MeasSetup;

            Assert.Equal("ChipsUnit", (string)((Keysight.XFramework.Presentation.ParamValue)setup.Values["MeasInterval"]).Units);
            Assert.Equal("%", (string)((Keysight.XFramework.Presentation.ParamValue)setup.Values["RmsEvmLimit"]).Units);
            Assert.Null(((Keysight.XFramework.Presentation.ParamValue)setup.Values["Alpha"]).Units);
        }

        [Fact]
        public void Polar_chip_offset_and_chips_are_shown_in_chips()
        {
            var display = ModViews.Qpsk().Display;

            Assert.Equal("ChipsUnit", (string)((Keysight.XFramework.Presentation.ParamValue)display.Values["ChipOffset"]).Units);
            Assert.Equal("ChipsUnit", (string)((Keysight.XFramework.Presentation.ParamValue)display.Values["IqChips"]).Units);
        }

        [Fact]
        public void Bandwidth_reads_the_info_bandwidth_and_its_filter_type()
        {
            var bw = ModViews.Qpsk().BandWidth;

            Assert.Equal("InfoBw", ModViews.ParamName(bw, "InformationBw"));
            Assert.Equal("FilterType", ModViews.ParamName(bw, "RbwFilterType"));
        }
    
        [Fact]
        public void Polar_marker_reads_out_the_selected_marker_to_five_places_and_dashes_for_none()
        {
            var meas = new StandInMeasurement("QpskEvm");
            var data = meas.DataDictionary;
            data.SafeGet<Keysight.SA.Data.IIntParameter>("SelectedMarker").Value = 2;
            var traces = ModViews.SizedArray<Keysight.SA.Data.IEnumParameterArray>(data, "MarkerTraceEnum", 2);
            traces[0].Value = 5;
            traces[1].Value = 5;
            var y = ModViews.SizedArray<Keysight.SA.Data.IDoubleParameterArray>(data, "MarkerXValue", 2);
            y[0].Value = 9.0;
            y[1].Value = 0.1234567;
            var adapter = new QpskEvm.QpskEvmPolarMarkerAdapter(ModViews.Qpsk(meas));
            var readout = new Keysight.XFramework.Presentation.ResultValueEx("Y");
            adapter.SetMarkerYProperties(readout);

            Assert.Equal("0.12346", (string)readout.Value);
            y[1].Value = double.NaN;
            Assert.Equal("---", (string)readout.Value);
            Assert.Equal(0, adapter.TraceNumberConverter(5));
            Assert.Equal(-1, adapter.TraceNumberConverter(4));
        }
    }
}
