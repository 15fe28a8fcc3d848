/*
 * Tests check the WLAN EVM view data from ModViews.Wlan, and that a single-segment standard shows
 * one center frequency in place of two segment frequencies. They also check that the view model
 * keeps the marker data handler its measurement supplies. That last test works through nested
 * fakes. WlanMeasurement returns its own WlanHandler from GetInterface, WlanEvm builds the view
 * model over it, and reflection reads the private field where the handler ends up.
 */
namespace Xsa.Presentation.Tests.ModAnalysis
{
    using System.Reflection;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.WlanEvm;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>WLAN modulation analysis: the view data its screen binds.</summary>
    public class WlanEvmTests
    {
        [Fact]
        public void Screen_binds_segments_carrier_x_scale_radio_annotation_and_evm_setup()
        {
            var vd = ModViews.Wlan();

            Assert.Equal("CenterFrequencySegment1", ModViews.Value(vd.Frequency, "CarrierFreqSegment1").Label);
            Assert.Equal("CenterFrequencySegment2", ModViews.Value(vd.Frequency, "CarrierFreqSegment2").Label);
            Assert.Equal("XScaleRefEvmCarrier", ModViews.ParamName(vd.Sweep, "XScaleRef"));
            Assert.Equal("RadioInfo", ModViews.Value(vd.MeasBar, "WlanRadioInfoAnnotationKey").Label);
            Assert.Equal("OptimizeEvm", ModViews.Value(vd.MeasSetup, "OptimizeEVM").Label);
            Assert.Equal("RMSEVM", ModViews.Value(vd.MeasSetup, "LimitRmsEvm").Label);
        }
    
        [Fact]
        public void Single_segment_standard_shows_the_center_frequency_and_hides_the_segments()
        {
            var freq = ModViews.Wlan().Frequency;
            var center = (ParamValue)freq.Values["CenterFrequency"];
            var seg1 = (ParamValue)freq.Values["CarrierFreqSegment1"];
            var seg2 = (ParamValue)freq.Values["CarrierFreqSegment2"];

            // Modifiers work out visibility when they are attached. With the default data
            // dictionary the standard is treated as single-segment.
            center.Modifier.Attach(center);
            seg1.Modifier.Attach(seg1);
            seg2.Modifier.Attach(seg2);

            Assert.True(center.IsVisible);
            Assert.False(seg1.IsVisible);
            Assert.False(seg2.IsVisible);
        }

        [Fact]
        public void Y_scale_reads_the_magnitude_error_scale()
        {
            var vd = ModViews.Wlan();

            // Amplitude is checked through its key map: ReferenceLevel points at the magnitude
            // error Y scale reference.
            Assert.Equal("YScaleRefMagErr", vd.Amplitude.ValuesInfo.KeyMap["ReferenceLevel"]);
            Assert.Equal("ResolutionBandwidth", ModViews.ParamName(vd.BandWidth, "InformationBw"));
        }

        [Fact]
        public void View_model_takes_the_measurements_marker_data_handler_to_hand_to_its_traces()
        {
            var meas = new WlanMeasurement();

            var vm = new WlanEvm(meas);

            // The handler is stored in a private field, so the test reads it through reflection.
            // Renaming that field makes GetField return null and the test fail.
            var handedOn = typeof(Xsa.Presentation.WlanEvm.WlanEvmViewModel)
                .GetField("_markerDataHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vm);
            // Assert.Same checks reference identity: the view model must hold the very object that
            // GetInterface returned.
            Assert.Same(meas.Handler, handedOn);
        }

        /// <summary>The view model as the host makes it, less its Initialize (which builds WPF result views).</summary>
        private sealed class WlanEvm : Xsa.Presentation.WlanEvm.WlanEvmViewModel
        {
            /// <summary>
            /// The base constructor gets null for its second argument and a Locator named after the
            /// measurement.
            /// </summary>
            public WlanEvm(IMeasurementEx m) : base(m, null, new Locator(null, "WlanEvm"), new ServiceContext()) { }
        }

        /// <summary>The engine's WLAN measurement as a test hands it over: it also gives its marker data handler.</summary>
        private sealed class WlanMeasurement : EngineMeasurement
        {
            public WlanMeasurement() : base("WlanEvm") { }

            public WlanHandler Handler { get; } = new WlanHandler();
            /// <summary>
            /// A request for any interface the handler implements returns the handler. Every other
            /// request falls back to the engine measurement.
            /// </summary>
            public override T GetInterface<T>() => Handler is T handler ? handler : base.GetInterface<T>();
        }

        /// <summary>The engine's WLAN marker data handler, which is the measurement's common marker data handler.</summary>
        private sealed class WlanHandler : WlanEVMMarkerDataHandler
        {
        }
    }
}
