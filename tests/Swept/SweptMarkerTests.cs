/*
 * Checks how the swept SA marker adapter maps marker modes, on the trace and on the spectrogram,
 * and how it writes an entered marker X back to the data. Each test starts from a new measurement
 * in which marker 0 is on trace 1. It sets the mode, function, span and offset parameters and then
 * calls the adapter.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SweptSA;
    using Xunit;
    using MarkerMode = Xsa.Presentation.Graph.MarkerMode;

    /// <summary>The swept SA marker adapter: the marker modes of the trace and spectrogram, and marker X entry.</summary>
    public class SweptMarkerTests
    {
        /// <summary>
        /// Puts marker 0 on trace 1, which the adapter reports as trace index 0.
        /// </summary>
        private static (GpsaMarkerAdapter adapter, DataDictionary data) Adapter()
        {
            var meas = SweptData.Meas();
            var adapter = new GpsaMarkerAdapter(new MeasurementViewData(meas, new ValuesInfo(), SweptData.Context()));
            meas.Data().SafeGet<IParameterArray>("MarkerTraceNum")[0].Value = 1;
            return (adapter, meas.Data());
        }

        [Fact]
        public void Marker_modes_become_points_on_the_spectrogram()
        {
            var (adapter, _) = Adapter();

            // On the trace, mode values 0 to 3 map to Off, Normal, Delta and Fixed. With IsMarkerZ
            // set, values 1 to 3 map to Point, PointDelta and Point.
            Assert.Equal(new[] { MarkerMode.Off, MarkerMode.Normal, MarkerMode.Delta, MarkerMode.Fixed }, Enumerable.Range(0, 4).Select(adapter.ModeConverter));
            adapter.IsMarkerZ = true;
            Assert.Equal(new[] { MarkerMode.Point, MarkerMode.PointDelta, MarkerMode.Point }, Enumerable.Range(1, 3).Select(adapter.ModeConverter));
            Assert.Equal(0, adapter.TraceNumberConverter(1));
        }

        [Fact]
        public void Marker_x_entry_takes_off_the_frequency_offset_only_in_a_swept_span()
        {
            var (adapter, data) = Adapter();
            data.SafeGet<IEnumParameterArray>("MarkerMode")[0].Value = 1;
            var span = new FrequencyParameter { Value = 1e6 };
            data["Span"] = span;
            data["Frequency Offset"] = new FrequencyParameter { Value = 1e7 };
            var x = data.SafeGet<IDoubleParameterArray>("MarkerXBase")[0];

            // In a 1e6 swept span with a 1e7 frequency offset, entering 1.01e9 stores 1.01e9 - 1e7
            // = 1.0e9. In zero span the entry 0.5 is stored unchanged.
            adapter.SetX(0, 1.01e9);
            Assert.Equal(1.0e9, x.Value, 3);
            span.Value = 0;
            adapter.SetX(0, 0.5);
            Assert.Equal(0.5, x.Value, 9);
        }

        [Fact]
        public void A_fixed_marker_with_a_band_function_keeps_its_x()
        {
            var (adapter, data) = Adapter();
            // Mode 3 is Fixed and function 2 is a band function. Together they make SetX leave the
            // stored 5e8 as it is.
            data.SafeGet<IEnumParameterArray>("MarkerMode")[0].Value = 3;
            data.SafeGet<IEnumParameterArray>("MarkerFunction")[0].Value = 2;
            var x = data.SafeGet<IDoubleParameterArray>("MarkerXBase")[0];
            x.Value = 5e8;

            adapter.SetX(0, 1e9);

            Assert.Equal(5e8, x.Value);
        }
    }
}
