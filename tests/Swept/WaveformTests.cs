/*
 * Each test builds I/Q waveform view data from a fresh SweptData measurement and context, then
 * checks parameter bindings, choice lists, labels and marker adapter conversions. Some tests first
 * seed measurement data or platform flags, then build the view data to show that it reacts to
 * those entries. The LoDither test writes to the platform hashtable held by the system data
 * service, which other tests also read, and resets it in a finally block. The shared collection
 * name makes xUnit run these tests one at a time rather than in parallel.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System.Collections;
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using MarkerMode = Xsa.Presentation.Graph.MarkerMode;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Graph;
    using Xsa.Presentation.Waveform;
    using Xunit;

    /// <summary>The I/Q waveform screen: its view data as the view models build it, and its result helpers.</summary>
    [Collection(SystemDataCollection.Name)]
    public class WaveformTests
    {
        /// <summary>
        /// Passes null for the second constructor argument, where the WCDMA variant takes a
        /// ValuesInfo, and returns what GetInitialized gives back. Tests therefore only see view
        /// data after initialization has run.
        /// </summary>
        private static CommonWaveformViewData Common(EngineMeasurement meas) =>
            new CommonWaveformViewData(meas, null, SweptData.Context()).GetInitialized();

        [Fact]
        public void Waveform_panels_bind_the_rf_envelope_parameters()
        {
            var vd = Common(SweptData.Meas());

            // With the default measurement, the amplitude, sweep and bandwidth entries bind the
            // RfEnv-suffixed parameter names.
            var refLevel = (NumericParamValue)vd.Amplitude["ReferenceLevel"];
            Assert.Equal("WAV_YRefLevel_RfEnv", refLevel.ParameterName);
            Assert.Equal("WAV_XRefLevel_RfEnv", ((ParamValue)vd.Sweep["XScaleRef"]).ParameterName);
            Assert.Equal("WAV_InfoBw", ((ParamValue)vd.BandWidth["DigitalIfBw"]).ParameterName);
            // MeasSetup must be cast to MeasSetupViewData to reach its named children, such as
            // "Settings" here and "Advanced" below.
            var settings = (Keysight.XFramework.ViewData)((MeasSetupViewData)vd.MeasSetup).GetChild("Settings");
            // This checks the label of the capture time entry, not its parameter name.
            Assert.Equal("MeasTime", settings["WAV_CaptureTime"].Label);
            Assert.Equal("Center Frequency", ((ParamValue)vd.MeasBar["CenterFrequency"]).ParameterName);
        }

        [Fact]
        public void Reference_positions_are_offered_bottom_top_center()
        {
            var vd = Common(SweptData.Meas());

            // Assert.Equal compares sequences in order, so this fixes the display order as well as
            // the members.
            var choices = ((ParamValue)vd.Amplitude["YRefPosition"]).Values.Select(m => m.Value).ToList();

            Assert.Equal(new object[] { YRefPosition.Bottom, YRefPosition.Top, YRefPosition.Center }, choices);
        }

        [Fact]
        public void Channel_filter_shapes_are_left_out_when_the_channel_filter_is_unavailable()
        {
            var vd = Common(SweptData.Meas());

            var choices = ((ParamValue)vd.BandWidth["RbwFilterType"]).Values.Select(m => m.Value).ToList();

            // With the default measurement only these two shapes are listed, in this order.
            Assert.Equal(new object[] { ChannelFilterType.Gaussian, ChannelFilterType.Flattop }, choices);
        }

        [Fact]
        public void Actual_acquired_points_show_without_a_suffix()
        {
            var meas = SweptData.Meas();
            // The suffix is seeded so the test can show that building the view data clears it,
            // read back from the measurement data afterwards.
            meas.Data()["WAV_ActualAcqPoints"] = new IntParameter { FormattedValueSuffix = " pts" };

            Common(meas);

            Assert.Equal(string.Empty, ((IntParameter)meas.Data()["WAV_ActualAcqPoints"]).FormattedValueSuffix);
        }

        [Fact]
        public void Common_trigger_offers_external3_only_when_the_platform_has_it()
        {
            // These are two separate measurements, and the flag is set only on the second one's
            // platform data. The first shows the default source list.
            var without = Common(SweptData.Meas());
            var meas = SweptData.Meas();
            meas.Platform()["External3 Trigger Available"] = true;
            var with = Common(meas);

            Assert.DoesNotContain(TriggerSource.External3, ((ParamValue)without.Trigger["TriggerSource"]).Values.Select(m => m.Value));
            Assert.Contains(TriggerSource.External3, ((ParamValue)with.Trigger["TriggerSource"]).Values.Select(m => m.Value));
        }

        [Fact]
        public void Phase_noise_variant_labels_the_center_frequency_as_carrier()
        {
            var meas = SweptData.Meas();
            // The same measurement feeds both variants, so only the variant decides whether the
            // label reads CarrierFreq or CenterFrequency.
            meas.Data()["Center Frequency"] = new FrequencyParameter();

            var vd = new PhaseNoiseWaveformViewData(meas, null, SweptData.Context()).GetInitialized();

            Assert.Equal("CarrierFreq", vd.Frequency["CenterFrequency"].Label);
            Assert.Equal("CenterFrequency", Common(meas).Frequency["CenterFrequency"].Label);
        }

        [Fact]
        public void Wcdma_variant_merges_the_global_settings_into_meas_setup()
        {
            var wcdma = new WcdmaWaveformViewData(SweptData.Meas(), new ValuesInfo(), SweptData.Context()).GetInitialized();

            // RestoreDefaults appears only in the WCDMA variant's MeasSetup; the common view data
            // has no such entry.
            Assert.NotNull(wcdma.MeasSetup.Values["RestoreDefaults"]);
            Assert.Null(Common(SweptData.Meas()).MeasSetup.Values["RestoreDefaults"]);
        }

        [Fact]
        public void Lo_dither_is_offered_only_with_the_auxiliary_wbdif_path()
        {
            var platform = SystemDataCollection.Platform();
            // Each call builds new view data, so the flag is read as it stands at that moment.
            bool Offered() => ((MeasSetupViewData)Common(SweptData.Meas()).MeasSetup).GetChild("Advanced").Values["LoDither"] != null;
            try
            {
                Assert.False(Offered());
                platform["AuxWBDIFAvailable"] = true;
                Assert.True(Offered());
            }
            finally
            {
                // Resets to false, the state the first assertion proves is the default, so later
                // tests read the platform as before.
                platform["AuxWBDIFAvailable"] = false;
            }
        }

        [Fact]
        public void Mixing_mode_is_left_out_while_its_parameter_is_disabled()
        {
            var meas = SweptData.Meas();
            // A disabled parameter removes the entry. The second build from a default measurement
            // shows the entry is otherwise present.
            meas.Data()["LoMixingMode"] = new EnumParameter { Enabled = false };

            var advanced = ((MeasSetupViewData)Common(meas).MeasSetup).GetChild("Advanced");

            Assert.Null(advanced.Values["LoMixingMode"]);
            Assert.NotNull(((MeasSetupViewData)Common(SweptData.Meas()).MeasSetup).GetChild("Advanced").Values["LoMixingMode"]);
        }

        [Fact]
        public void Rf_envelope_markers_sit_on_trace_zero_only()
        {
            // Passing true yields the RF envelope adapter. Trace 0 maps to 0, and trace 1 maps to
            // -1.
            var adapter = ResultsCommon.CreateMarkerAdapter(Common(SweptData.Meas()), true);

            Assert.Equal(0, adapter.TraceNumberConverter(0));
            Assert.Equal(-1, adapter.TraceNumberConverter(1));
            Assert.Equal("WAV_MarkerXValue", adapter.Keys.X);
        }

        [Fact]
        public void Iq_markers_reorder_the_traces()
        {
            var adapter = ResultsCommon.CreateMarkerAdapter(Common(SweptData.Meas()), false);

            Assert.IsType<Xsa.Presentation.Waveform.MarkerAdapterIQ>(adapter);
            // Traces 0 to 3 map to -1, 2, 0 and 1. For example, trace 1 becomes 2, and trace 0 has
            // no counterpart.
            Assert.Equal(new[] { -1, 2, 0, 1 }, Enumerable.Range(0, 4).Select(adapter.TraceNumberConverter));
        }

        [Fact]
        public void Marker_modes_and_band_functions_map_by_number()
        {
            var adapter = ResultsCommon.CreateMarkerAdapter(Common(SweptData.Meas()), true);

            // Numbers map in order: 0 is Normal, 1 is Delta, 2 is Fixed and 3 is Off. Wing types
            // follow the same pattern, with 0 as Noise through 3 as Off.
            Assert.Equal(new[] { MarkerMode.Normal, MarkerMode.Delta, MarkerMode.Fixed, MarkerMode.Off }, Enumerable.Range(0, 4).Select(adapter.ModeConverter));
            Assert.Equal(new[] { MarkerWingType.Noise, MarkerWingType.Power, MarkerWingType.Density, MarkerWingType.Off }, Enumerable.Range(0, 4).Select(adapter.WingTypeConverter));
        }

        [Fact]
        public void Meas_bar_names_log_power_and_rms_averaging()
        {
            var meas = SweptData.Meas();
            // The parameter is kept in a variable so its value can change after the bar is built.
            var averageType = new EnumParameter(typeof(AverageStateFactory.AverageType)) { Value = AverageStateFactory.AverageType.LogPwr };
            meas.Data()["Average Type"] = averageType;
            var bar = (WavMeasBarViewData)Common(meas).MeasBar;

            Assert.Equal(SoftpanelResources.LogPower, bar.GetAverageType());
            // After the change the bar reports Power. This shows that GetAverageType reads the
            // parameter when it is called, not when the bar is built.
            averageType.Value = AverageStateFactory.AverageType.RMS;
            Assert.Equal(SoftpanelResources.Power, bar.GetAverageType());
        }

        [Fact]
        public void Rf_envelope_metrics_read_the_measurement_results()
        {
            var meas = SweptData.Meas();
            meas.Data()["WAV_MeanPwr"] = new DoubleParameter { FormattedValue = "-10 dBm" };
            meas.Data()["WAV_MinCUrPwr"] = new DoubleParameter { FormattedValue = "-40 dBm" };

            // The metrics expose each result's FormattedValue as Value, with a fixed label.
            var metrics = new RfEnvelopeMetricsViewModel(Common(meas), null, new Locator(null, "Metrics"), SweptData.Context());

            Assert.Equal("-10 dBm", metrics.MeanPwr.Value);
            Assert.Equal("Mean Pwr", metrics.MeanPwr.Label);
            Assert.Equal("-40 dBm", metrics.MinCurPwr.Value);
        }
    }

    /// <summary>Tests that change the system data service's platform database (a shared stand-in) run one at a time.</summary>
    [CollectionDefinition(Name)]
    public class SystemDataCollection
    {
        /// <summary>
        /// WaveformTests names this same constant in its Collection attribute, which places those
        /// tests in this collection.
        /// </summary>
        public const string Name = "Swept system data";

        /// <summary>
        /// Writes to the returned table change the platform entries that view data built afterwards
        /// sees, as the LoDither test relies on.
        /// </summary>
        public static Hashtable Platform() =>
            (Hashtable)Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<ISystemDataService>().DataDictionary["PlatformDatabase"];
    }
}
