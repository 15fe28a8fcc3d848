namespace Xsa.Presentation.Tests.Shared
{
    using System.Collections.Generic;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Graph;
    using Xunit;
    using GpsaMode = Agilent.SA.GPSA.MarkerMode;
    using MarkerMode = Xsa.Presentation.Graph.MarkerMode;

    /// <summary>Marker panels (settings factory, marker UI rules) and the marker adapter's reading of the engine's marker data.</summary>
    public class MarkerTests
    {
        private const int DeltaType = 2;
        private const int NormalType = 1;

        private static MarkerAdapter Adapter(StandInMeasurement meas) =>
            new MarkerAdapter(new Keysight.XFramework.ViewData(meas, new ValuesInfo(), new ServiceContext()));

        /// <summary>Puts one marker in the engine's arrays: its stored type, its 1-based trace, on.</summary>
        private static void Marker(DataDictionary data, int index, int type, int trace)
        {
            data.SafeGet<IEnumParameterArray>("MarkerTypeEnum")[index].Value = type;
            data.SafeGet<IEnumParameterArray>("MarkerTraceEnum")[index].Value = trace;
            data.SafeGet<IBooleanParameterArray>("MarkerState")[index].Value = true;
        }

        private static MarkerSettingsPanelFactory SettingsFactory(StandInMeasurement meas)
        {
            var factory = new MarkerSettingsPanelFactory(meas.DataDictionary);
            factory.RegisterMarkerModeKey("MarkerMode", new List<object> { GpsaMode.Normal, GpsaMode.Fixed, GpsaMode.Off }, GpsaMode.Off);
            factory.RegisterMarkerXKey("MarkerX");
            factory.RegisterMarkerYKey("MarkerY");
            return factory;
        }

        [Fact]
        public void Marker_settings_panel_shows_mode_x_and_y_for_its_marker()
        {
            var meas = new StandInMeasurement();
            var ctx = new ServiceContext();
            var parent = new ViewModelBase(null, null, new Locator(null, "Markers"), ctx);
            var vm = (ViewModelBase)SettingsFactory(meas).CreateViewModel(1, parent, ctx);

            var mode = (EnumParamValue)vm.Values["MarkerModeEnum"];
            Assert.Equal("MarkerMode", mode.Label);
            Assert.Same(meas.Data().SafeGet<IEnumParameterArray>("MarkerMode")[1], mode.Parameter);
            Assert.Equal("MarkerFrequency", vm.Values["MarkerX"].Label);
            Assert.Equal("MarkerAmplitude", vm.Values["MarkerY"].Label);
            Assert.Contains(MarkerSettingsViewModel.SettingsDiagramKey, vm.Values.Keys);
        }

        [Fact]
        public void Marker_y_is_shown_only_for_a_fixed_marker()
        {
            var meas = new StandInMeasurement();
            var ctx = new ServiceContext();
            var factory = SettingsFactory(meas);
            factory.CreateViewModel(0, new ViewModelBase(null, null, new Locator(null, "Markers"), ctx), ctx);
            MarkerUIDependencyUtilities.SetupMarkerYVisibility(GpsaMode.Fixed, 1, factory);
            var y = factory.GetMarkerYViewParameter(0);

            meas.Data().SafeGet<IEnumParameterArray>("MarkerMode")[0].Value = GpsaMode.Fixed;
            y.Modifier.Attach(y);
            Assert.True(y.IsVisible);

            meas.Data().SafeGet<IEnumParameterArray>("MarkerMode")[0].Value = GpsaMode.Normal;
            y.Modifier.Attach(y);
            Assert.False(y.IsVisible);
        }

        [Fact]
        public void Adapter_reads_a_delta_marker_on_its_trace()
        {
            var meas = new StandInMeasurement();
            Marker(meas.Data(), 0, DeltaType, 2);
            var adapter = Adapter(meas);
            Assert.Equal(MarkerMode.Delta, adapter.GetMode(0));
            Assert.Equal(1, adapter.GetTraceNumber(0));
            Assert.True(adapter.GetState(0));
            Assert.Equal(12, adapter.GetNumberOfMarkers());
        }

        [Fact]
        public void Adapter_reports_a_marker_without_a_trace_as_off()
        {
            var meas = new StandInMeasurement();
            Marker(meas.Data(), 0, NormalType, 0);
            var adapter = Adapter(meas);
            Assert.Equal(MarkerMode.Off, adapter.GetMode(0));
            Assert.False(adapter.GetState(0));
        }

        [Fact]
        public void Adapter_maps_unknown_stored_types_to_off()
        {
            var meas = new StandInMeasurement();
            Marker(meas.Data(), 0, 3, 1);
            Assert.Equal(MarkerMode.Off, Adapter(meas).GetMode(0));
        }

        [Fact]
        public void Delta_marker_x_is_stored_relative_to_its_reference_marker()
        {
            var meas = new StandInMeasurement();
            var data = meas.Data();
            Marker(data, 0, NormalType, 1);
            Marker(data, 1, DeltaType, 1);
            data.SafeGet<IDoubleParameterArray>("MarkerAbsX")[0].Value = 1.0e9;
            data.SafeGet<IIntParameterArray>("ReferenceTo")[1].Value = 1;

            Adapter(meas).SetX(1, 1.2e9);
            Assert.Equal(0.2e9, data.SafeGet<IDoubleParameterArray>("MarkerXValue")[1].Value, 3);

            Adapter(meas).SetX(0, 1.2e9);
            Assert.Equal(1.2e9, data.SafeGet<IDoubleParameterArray>("MarkerXValue")[0].Value);
        }

        [Fact]
        public void Graph_x_adds_the_frequency_offset_only_with_a_span()
        {
            var meas = new StandInMeasurement();
            var data = meas.Data();
            data.SafeGet<IDoubleParameterArray>("MarkerAbsX")[0].Value = 100.0;
            data["Frequency Offset"] = new DoubleParameter { Value = 5.0 };
            data["Span"] = new DoubleParameter { Value = 0.0 };
            Assert.Equal(100.0, Adapter(meas).GetGraphX(0));

            ((DoubleParameter)data["Span"]).Value = 1e6;
            Assert.Equal(105.0, Adapter(meas).GetGraphX(0));
        }

        [Fact]
        public void Selection_of_an_unassigned_marker_falls_back_to_the_lowest_active_one()
        {
            var meas = new StandInMeasurement();
            var data = meas.Data();
            Marker(data, 0, NormalType, 0);
            Marker(data, 1, NormalType, 0);
            Marker(data, 2, NormalType, 1);
            data["SelectedMarker"] = new IntParameter { Value = 1 };
            Assert.Equal(3, Adapter(meas).GetSelectedNumber());
        }

        [Fact]
        public void Marker_y_is_written_only_for_a_fixed_marker()
        {
            var meas = new StandInMeasurement();
            var data = meas.Data();
            data.SafeGet<IEnumParameterArray>("MarkerTypeEnum")[0].Value = MarkerMode.Fixed;
            data.SafeGet<IEnumParameterArray>("MarkerTraceEnum")[0].Value = 1;
            var adapter = Adapter(meas);
            adapter.ModeConverter = null;
            adapter.SetY(0, -20.0);
            Assert.Equal(-20.0, data.SafeGet<IDoubleParameterArray>("MarkerYValue")[0].Value);

            data.SafeGet<IEnumParameterArray>("MarkerTypeEnum")[0].Value = MarkerMode.Normal;
            adapter.SetY(0, -30.0);
            Assert.Equal(-20.0, data.SafeGet<IDoubleParameterArray>("MarkerYValue")[0].Value);
        }
    }
}
