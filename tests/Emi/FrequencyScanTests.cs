/*
 * Checks the frequency scan's meas bar against the engine parameters a test sets. For each test
 * xUnit creates a new instance, so the constructor builds a new FscTestMeasurement, fills its data
 * dictionary with averaging, scan and attenuation parameters, and only then builds and initializes
 * FreqScanViewData over it. The tests change those parameters through Param and read the bar's
 * values back through Text. Values that depend on the selected scan range or scan sequence are
 * re-read by attaching their modifier again, while the preamp annotation is only watched through
 * its Changed event.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using FscNames = Agilent.SA.Measurements.FrequencyScan.NameStrings;

    /// <summary>The frequency scan's meas bar: the number-of-scans count, the scan range's attenuation and preamp, scan type and scan sequence annotations.</summary>
    public class FrequencyScanTests
    {
        /// <summary>
        /// A new measurement per test, because xUnit makes a new class instance for each fact; no
        /// count or range choice carries over from one test to another.
        /// </summary>
        private readonly FscTestMeasurement _meas = new FscTestMeasurement();
        private readonly ViewData _bar;

        /// <summary>
        /// Every parameter below is put in place before FreqScanViewData is created, so the view
        /// data is built over these exact parameter objects.
        /// </summary>
        public FrequencyScanTests()
        {
            // The engine's averaging and scan settings of a frequency scan.
            var data = (DataDictionary)((Agilent.SA.InstInterfaces.IMeasurementEx)_meas).DataDictionary;
            data["Average Counter"] = new IntParameter();
            data["Average Number"] = new IntParameter();
            data["Average State"] = new BooleanParameter { Value = true };
            data["CounterSurpassed"] = new BooleanParameter();
            // Five is the total in every expected count text, for example "--/5" and "3/5".
            data[FscNames.NumberOfScans] = new IntParameter { Value = 5 };
            // "Scan" is the view whose counter the bar shows;
            // Scans_counted_in_another_view_are_not_shown switches this to "Meters" and expects
            // dashes even with a counter of 3.
            data["ActiveViewName"] = new StringParameter { Value = "Scan" };
            data[FscNames.ScanType] = new EnumParameter(typeof(ScanType));
            data[FscNames.ScanSequence] = new EnumParameter(typeof(ScanSequence));
            data[FscNames.RemeasureType] = new EnumParameter();
            // Three scan ranges. Scan_attenuation_follows_a_new_current_scan_range writes element
            // 2 and selects display range 3, and expects that element's 20.0, so range numbers are
            // one more than array indexes.
            data[FscNames.RangeAtten] = new RelativeAmplitudeParameterArray { Size = 3 };
            data[FscNames.UIAttenuation] = new RelativeAmplitudeParameter();
            ViewData vd = new Xsa.Presentation.Emi.FrequencyScan.FreqScanViewData(_meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            // The tests read only the meas bar part of the initialized view data.
            _bar = (ViewData)vd.MeasBar;
        }

        /// <summary>
        /// Reads the parameter from the same dictionary the view data was built on, so a value
        /// written here is what the bar sees.
        /// </summary>
        private T Param<T>(string key) => ((Agilent.SA.InstInterfaces.IMeasurementEx)_meas).DataDictionary.SafeGet<T>(key);

        /// <summary>
        /// Annotation values hold their text in Value; the cast fails if a key names a value that
        /// is not text.
        /// </summary>
        private string Text(string key) => (string)((ViewValueBase)_bar[key]).Value;

        private string Scans => Text("AverageHoldAnnotation");

        [Fact]
        public void Before_a_scan_the_count_reads_dashes()
        {
            // With no counter written yet, the count shows "--" in place of a number.
            Assert.Equal("NumberOfScans: --/5", Scans);
        }

        [Fact]
        public void A_scan_in_the_scan_view_is_counted_and_marked_when_surpassed()
        {
            // A counter of 3 with five scans set reads "3/5".
            Param<IIntParameter>("Average Counter").Value = 3;
            Assert.Equal("NumberOfScans: 3/5", Scans);

            // Once the measurement reports the counter as surpassed, a counter of 5 reads ">5/5"
            // and not "5/5".
            _meas.IsCounterSurpassed = true;
            Param<IIntParameter>("Average Counter").Value = 5;
            Assert.Equal("NumberOfScans: >5/5", Scans);
        }

        [Fact]
        public void Scans_counted_in_another_view_are_not_shown()
        {
            Param<IStringParameter>("ActiveViewName").Value = "Meters";
            Param<IIntParameter>("Average Counter").Value = 3;
            Assert.Equal("NumberOfScans: --/5", Scans);
        }

        [Fact]
        public void A_new_number_of_scans_restarts_the_count()
        {
            Param<IIntParameter>("Average Counter").Value = 3;
            // The counter was 3, but after the number of scans changes to 8 the text is "--/8" and
            // not "3/8": the count restarts.
            Param<IIntParameter>(FscNames.NumberOfScans).Value = 8;
            Assert.Equal("NumberOfScans: --/8", Scans);
        }

        [Fact]
        public void Scan_attenuation_follows_a_new_current_scan_range()
        {
            Param<IRelativeAmplitudeParameterArray>(FscNames.RangeAtten)[2].Value = 20.0;
            var atten = (ParamValue)_bar["AttenScan"];

            // Selecting range 3 picks array element 2, which holds 20.0.
            Param<IIntParameter>(FscNames.SelectedDisplayRange).Value = 3;
            // Attaching the modifier again makes the value re-read its parameter under the new
            // range selection before the assertion.
            atten.Modifier.Attach(atten);

            Assert.Equal(20.0, (double)atten.Value);
        }

        [Fact]
        public void Preamp_annotation_changes_with_the_current_scan_range()
        {
            var changed = false;
            ((ViewValueBase)_bar["PreampScanAnnotation"]).Changed += (s, e) => changed = true;

            Param<IIntParameter>(FscNames.SelectedDisplayRange).Value = 2;

            Assert.True(changed);
        }

        [Fact]
        public void Scan_type_annotation_names_discrete_time_domain_or_smooth()
        {
            // Each scan type shows as its enum name, as the three assertions below show.
            Param<IEnumParameter>(FscNames.ScanType).Value = ScanType.DiscreteOriginal;
            Assert.Equal("DiscreteOriginal", Text("ScanTypeAnnotation"));
            Param<IEnumParameter>(FscNames.ScanType).Value = ScanType.TimeDomain;
            Assert.Equal("TimeDomain", Text("ScanTypeAnnotation"));
            Param<IEnumParameter>(FscNames.ScanType).Value = ScanType.SmoothOriginal;
            Assert.Equal("SmoothOriginal", Text("ScanTypeAnnotation"));
        }

        [Fact]
        public void Scan_sequence_annotation_names_the_sequence()
        {
            Param<IEnumParameter>(FscNames.ScanSequence).Value = ScanSequence.ScanSearchMeasure;
            Assert.Equal("ScanSearchMeasure", Text("ScanSeqAnnotation"));
            Param<IEnumParameter>(FscNames.ScanSequence).Value = ScanSequence.Search;
            Assert.Equal("Search", Text("ScanSeqAnnotation"));
        }

        [Fact]
        public void Remeasure_type_shows_only_for_the_remeasure_sequence()
        {
            var remeasure = (ParamValue)_bar[FscNames.RemeasureType];
            Param<IEnumParameter>(FscNames.ScanSequence).Value = ScanSequence.RemeasureType;
            // The visibility is re-evaluated only when the modifier is attached again, so Attach
            // follows each sequence change.
            remeasure.Modifier.Attach(remeasure);
            Assert.True(remeasure.IsVisible);

            Param<IEnumParameter>(FscNames.ScanSequence).Value = ScanSequence.Scan;
            remeasure.Modifier.Attach(remeasure);
            // Any sequence other than the remeasure one, Scan here, hides the remeasure type.
            Assert.False(remeasure.IsVisible);
        }
    }
}
