/*
 * Checks the complex spectrum screen. It covers which data parameters the ComplexSpectrumViewData
 * panels bind to, the order, read-only and label rules of the meas setup entries, the reference
 * positions and the meas bar annotation. It also checks the marker adapters that ResultsCommon
 * creates for the spectrum and IQ windows. Tests that put parameters into meas.Data() do so before
 * Spectrum builds the view data. Tests that change a parameter after the build call
 * Modifier.Attach on the value again before reading IsReadOnly or the label. The class belongs to
 * the SystemDataCollection xUnit collection, so it does not run in parallel with other classes in
 * that collection.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.ComplexSpectrum;
    using Xsa.Presentation.Graph;
    using Xunit;
    using MarkerMode = Xsa.Presentation.Graph.MarkerMode;

    /// <summary>The complex spectrum screen: its view data as the view model builds it, and its marker adapters.</summary>
    [Collection(SystemDataCollection.Name)]
    public class ComplexSpectrumTests
    {
        /// <summary>
        /// Builds the view data with empty panel settings and a fresh context from SweptData.
        /// </summary>
        private static ComplexSpectrumViewData Spectrum(EngineMeasurement meas) =>
            new ComplexSpectrumViewData(meas, new ValuesInfo(), SweptData.Context()).GetInitialized();

        [Fact]
        public void Complex_spectrum_panels_bind_the_spectrum_parameters()
        {
            var vd = Spectrum(SweptData.Meas());

            // Each panel key is checked against the ParameterName it binds: the reference level
            // binds YRefValue, and most other entries bind SPEC_ prefixed parameters.
            Assert.Equal("YRefValue", ((ParamValue)vd.Amplitude["ReferenceLevel"]).ParameterName);
            Assert.Equal("SPEC_YAutoScale", ((ParamValue)vd.Amplitude["YAutoScaling"]).ParameterName);
            Assert.Equal("SPEC_ResBw", ((ParamValue)vd.BandWidth["Rbw"]).ParameterName);
            Assert.Equal("SPEC_XRefLevelIQ", ((ParamValue)vd.Sweep["XScaleRef"]).ParameterName);
            Assert.Equal("SpectrumTraceDisplay", vd.Trace["SPEC_SpectrumTraceOnOff"].Label);
            Assert.Equal("DigitalIFBw", vd.MeasSetup["SPEC_Pre-FFT BW"].Label);
            Assert.Equal("FftWindow", vd.MeasSetup["SPEC_FftWindowType"].Label);
        }

        [Fact]
        public void Meas_setup_lists_general_then_filter_then_fft_then_advanced()
        {
            var keys = Spectrum(SweptData.Meas()).MeasSetup.Values.Keys.ToList();

            // Gives a key's position in the setup's value order. Comparing one key from each side
            // of a group boundary checks the order general, filter, FFT, advanced.
            int At(string key) => keys.IndexOf(key);

            Assert.True(At("Average Type") < At("SPEC_Pre-FFT BW"));
            Assert.True(At("SPEC_Pre-FFT BW") < At("SPEC_IFFilterShape"));
            Assert.True(At("FilterAlpha") < At("SPEC_FftWindowType"));
            Assert.True(At("SPEC_FftLengthInPoints") < At("SPEC_AdcDitherState"));
            Assert.True(At("SPEC_AdcDitherState") < At("SPEC_IFGainState"));
        }

        [Fact]
        public void Fft_lengths_are_read_only_while_the_length_is_automatic()
        {
            var meas = SweptData.Meas();
            // The test keeps this BooleanParameter so it can flip the value after the view data is
            // built.
            var auto = new BooleanParameter { Value = true };
            meas.Data()["SPEC_FftLengthAuto"] = auto;
            var length = (ParamValue)Spectrum(meas).MeasSetup["SPEC_FftWindowLength"];

            // With auto true, Attach leaves the length read-only. After auto becomes false, a
            // second Attach makes it editable.
            length.Modifier.Attach(length);
            Assert.True(length.IsReadOnly);
            auto.Value = false;
            length.Modifier.Attach(length);
            Assert.False(length.IsReadOnly);
        }

        [Fact]
        public void Adc_dither_states_carry_their_notes()
        {
            var dither = (BooleanParamValue)Spectrum(SweptData.Meas()).MeasSetup["SPEC_AdcDitherState"];

            // Each label is the on or off word, a space, then the note.
            Assert.Equal(SoftpanelResources.Methods.On() + " " + SoftpanelResources.Methods.BestLogAccy(), dither.TrueLabelFunc());
            Assert.Equal(SoftpanelResources.Methods.Off() + " " + SoftpanelResources.Methods.BestNoise(), dither.FalseLabelFunc());
        }

        [Fact]
        public void Reference_positions_are_offered_top_center_bottom()
        {
            // The order is checked as well: top, center, bottom.
            var choices = ((ParamValue)Spectrum(SweptData.Meas()).Amplitude["YRefPosition"]).Values.Select(m => m.Value);

            Assert.Equal(new object[] { YRefPositionEnum.Top, YRefPositionEnum.Center, YRefPositionEnum.Bottom }, choices);
        }

        [Fact]
        public void Spectrum_markers_sit_on_traces_zero_and_one()
        {
            var adapter = Xsa.Presentation.ComplexSpectrum.ResultsCommon.CreateMarkerAdapter(Spectrum(SweptData.Meas()), true);

            // The converter maps indexes 0, 1 and 2 to traces 0, 1 and -1.
            Assert.Equal(new[] { 0, 1, -1 }, Enumerable.Range(0, 3).Select(adapter.TraceNumberConverter));
            Assert.Equal("SPEC_MarkerXValueDisplay", adapter.Keys.X);
            Assert.Equal("ContinuousPeak", adapter.Keys.ContinuousPeak);
            // The DrawCrossLine key is empty for the spectrum adapter.
            Assert.Equal(string.Empty, adapter.Keys.DrawCrossLine);
        }

        [Fact]
        public void Iq_markers_take_traces_two_to_four()
        {
            var adapter = Xsa.Presentation.ComplexSpectrum.ResultsCommon.CreateMarkerAdapter(Spectrum(SweptData.Meas()), false);

            Assert.IsType<Xsa.Presentation.ComplexSpectrum.MarkerAdapterIQ>(adapter);
            // Indexes 2, 3 and 4 map to traces 0, 1 and 2, while indexes 0, 1 and 5 give -1.
            Assert.Equal(new[] { -1, -1, 0, 1, 2, -1 }, Enumerable.Range(0, 6).Select(adapter.TraceNumberConverter));
            // Mode code 7 converts to Off, and wing type 0 converts to Noise.
            Assert.Equal(MarkerMode.Off, adapter.ModeConverter(7));
            Assert.Equal(MarkerWingType.Noise, adapter.WingTypeConverter(0));
        }

        [Fact]
        public void Meas_bar_marks_a_manual_average_type()
        {
            var meas = SweptData.Meas();
            // A log average with Average Type Auto false is the manual case that the annotation
            // marks.
            meas.Data()["Average Type"] = new EnumParameter(typeof(AverageStateFactory.AverageType)) { Value = AverageStateFactory.AverageType.LogAverage };
            var typeAuto = new BooleanParameter { Value = false };
            meas.Data()["Average Type Auto"] = typeAuto;
            var bar = Spectrum(meas).MeasBar;
            var annotation = (ComputedValue<string>)bar.Values[Xsa.Presentation.MeasBarViewData.AverageTypeAnnotationKey];

            annotation.Modifier.Attach(annotation);
            // In manual mode the label is the hash form of the average type text and the value is
            // the log power average name. Setting auto to true and attaching again switches to the
            // plain label.
            Assert.Equal(SoftpanelResources.Methods.AnnotBar_AvgTypeHash(), annotation.LabelFunc());
            Assert.Equal(SoftpanelResources.LogPwrAvg, annotation.Value);
            typeAuto.Value = true;
            annotation.Modifier.Attach(annotation);
            Assert.Equal(SoftpanelResources.Methods.AnnotBar_AvgType(), annotation.LabelFunc());
        }
    }
}
