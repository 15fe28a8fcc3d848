/*
 * Covers four measuring-receiver screens, TRFL, RF power, frequency counter and audio, each built
 * over a DemodMeasurement with a given name. Tests build and initialize a screen and then read
 * tabs of MeasSetup by child name or entries of the meas bar. Some also build metrics view models
 * on the screen and read their tables. The name matters: TunedRfLevel shows track range, while
 * TRFL shows IF bandwidth instead. Parameters seeded before the build make optional settings
 * appear or fill the result tables. Parameters changed afterwards update annotations directly, but
 * update read-only state only after Attach is called.
 */
namespace Xsa.Presentation.Tests.Demod
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Audio;
    using Xsa.Presentation.FreqCounter;
    using Xsa.Presentation.RfPower;
    using Xsa.Presentation.Trfl;
    using Xunit;

    /// <summary>The measuring-receiver family (TRFL, RF power, frequency counter, audio): screens, settings and meas bar annotations.</summary>
    public class MeasuringReceiverTests
    {
        /// <summary>
        /// Both the TunedRfLevel and the TRFL names go through TrflViewData, initialized before
        /// use.
        /// </summary>
        private static ViewData Trfl(DemodMeasurement meas) => new TrflViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

        /// <summary>
        /// Tabs are children of MeasSetup found by name, such as Settings, Filters, PowerMeterTab
        /// or PowerSensorTab.
        /// </summary>
        private static ViewData Tab(ViewData vd, string name) => (ViewData)((MeasSetupViewData)vd.MeasSetup).GetChild(name);

        /// <summary>
        /// This returns the value of a meas bar entry, which for annotations is text such as Auto,
        /// Man, On or Off.
        /// </summary>
        private static object Annotation(ViewData vd, string key) => ((ViewValueBase)((ViewData)vd.MeasBar)[key]).Value;

        /// <summary>
        /// Seeding writes straight into the data dictionary and is done before the screen is built.
        /// The optional-bandwidth test relies on this, since IntegBw appears only when it was
        /// seeded first.
        /// </summary>
        private static void Seed(DemodMeasurement meas, string key, object parameter) => ((DataDictionary)meas.DataDictionary)[key] = parameter;

        [Fact]
        public void Trfl_screen_offers_its_settings_tab_power_meter_tabs_and_meas_bar()
        {
            // Under the TunedRfLevel name the meas bar has TrackRange, and the frequency group has
            // no "Frequency Offset" entry.
            var vd = Trfl(new DemodMeasurement(name: "TunedRfLevel"));

            var settings = Tab(vd, "Settings");
            Assert.Equal("MeasurementMode", settings["MeasurementMode"].Label);
            Assert.Equal("RangeSwitching", settings["RangeSwitchingMode"].Label);
            Assert.Equal("CalibrateTrfl", settings["CalibrateTunedRfLvl"].Label);
            Assert.NotNull(Tab(vd, "PowerMeterTab"));
            Assert.NotNull(Tab(vd, "PowerSensorTab"));
            Assert.Equal("TrackRange", ((ViewData)vd.MeasBar)["TrackRange"].Label);
            Assert.Null(((ViewData)vd.Frequency)["Frequency Offset"]);
        }

        [Fact]
        public void Rf_power_screen_offers_the_power_meter_choice_and_its_source_annotation()
        {
            var meas = new DemodMeasurement(name: "RfPower");
            ViewData vd = new RfPowerViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            Assert.Equal("UsePowerMeter", Tab(vd, "Settings")["UsePowerMeter"].Label);
            Assert.NotNull(Tab(vd, "PowerMeterTab"));
            Assert.Equal("ResBw", ((ViewData)vd.BandWidth)["Rbw"].Label);
            // The source annotation reads Sweep until UsePowerMeter becomes true, then reads
            // PowerMeter, with no rebuild of the screen.
            Assert.Equal((string)SoftpanelResources.Sweep, Annotation(vd, "MeasSourceAnnotationKey"));

            ((IDataObject)meas.DataDictionary.SafeGet<IBooleanParameter>("UsePowerMeter")).Value = true;
            Assert.Equal((string)SoftpanelResources.PowerMeter, Annotation(vd, "MeasSourceAnnotationKey"));
        }

        [Fact]
        public void Freq_counter_screen_offers_tuning_gate_time_rbw_and_threshold()
        {
            ViewData vd = new FreqCounterViewData(new DemodMeasurement(name: "FreqCounter"), new ValuesInfo(), new ServiceContext()).GetInitialized();

            var settings = Tab(vd, "Settings");
            Assert.Equal("TuningFrequency", settings["TuningFreq"].Label);
            Assert.Equal("GateTime", settings["GateTime"].Label);
            Assert.Equal("RBW", settings["Resolution Band Width"].Label);
            Assert.Equal("Threshold", settings["Threshold"].Label);
            Assert.NotNull(settings["ThresholdMode"]);
            // The frequency counter has no frequency group at all, and its tuning frequency lives
            // in the Settings tab.
            Assert.Null(vd.Frequency);
        }

        [Fact]
        public void Audio_screen_offers_the_filters_tab_and_audio_ranging_in_the_meas_bar()
        {
            var meas = new DemodMeasurement(name: "AudioLevel");
            ViewData vd = new AudioViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var filters = Tab(vd, "Filters");
            Assert.Equal("HighpassFilter", filters["HPFilter"].Label);
            Assert.Equal("LowpassFilter", filters["LPFilter"].Label);
            Assert.Equal("BandpassFilter", filters["BPFilter"].Label);
            Assert.Equal("DeEmphasis", filters["Deemphasis"].Label);
            Assert.NotNull(Tab(vd, "Settings"));
            Assert.Equal("AudioInputRanging", ((ViewData)vd.MeasBar)["AudioInputRanging"].Label);
            // The audio meas bar shows input ranging and has no external attenuation entry.
            Assert.Null(((ViewData)vd.MeasBar)["ExternalAttenuation"]);
        }

        [Fact]
        public void Measurement_named_trfl_shows_if_bandwidth_instead_of_track_range()
        {
            // The TRFL name gives the meas bar IF bandwidth and drops both TrackRange and IntegBw.
            var vd = Trfl(new DemodMeasurement(name: "TRFL"));

            var bar = (ViewData)vd.MeasBar;
            Assert.Equal("IFBW", bar["IfBandwidth"].Label);
            Assert.Null(bar["TrackRange"]);
            Assert.Null(bar["IntegBw"]);
        }

        [Fact]
        public void Trfl_settings_offer_the_optional_bandwidths_only_when_the_measurement_has_them()
        {
            // Unseeded, the TRFL settings have no IntegBw. Once IntegBw and IfBandwidth are
            // seeded, both appear and TrackRange is absent.
            Assert.Null(Tab(Trfl(new DemodMeasurement(name: "TRFL")), "Settings")["IntegBw"]);

            var meas = new DemodMeasurement(name: "TRFL");
            Seed(meas, "IntegBw", new FrequencyParameter());
            Seed(meas, "IfBandwidth", new EnumParameter());
            var settings = Tab(Trfl(meas), "Settings");

            Assert.Equal("IntegBw", settings["IntegBw"].Label);
            Assert.Equal("IFBW", settings["IfBandwidth"].Label);
            Assert.Null(settings["TrackRange"]);
        }

        [Fact]
        public void Calibrate_is_available_only_with_manual_range_switching_and_recalibration_on()
        {
            var meas = new DemodMeasurement(name: "TRFL");
            // Calibrate is writable only with range switching at value 1 and recalibration on.
            // Turning recalibration off, or setting range switching to Auto with recalibration
            // still on, makes it read-only.
            var calibrate = (ActionValue)Tab(Trfl(meas), "Settings")["CalibrateTunedRfLvl"];
            var rangeSwitching = (IDataObject)meas.DataDictionary.SafeGet<IEnumParameter<ManualAuto>>("RangeSwitchingMode");
            var recal = (IDataObject)meas.DataDictionary.SafeGet<IBooleanParameter>("MeasRecal");

            rangeSwitching.Value = (ManualAuto)1;
            recal.Value = true;
            calibrate.Modifier.Attach(calibrate);
            Assert.False(calibrate.IsReadOnly);

            recal.Value = false;
            calibrate.Modifier.Attach(calibrate);
            Assert.True(calibrate.IsReadOnly);

            recal.Value = true;
            rangeSwitching.Value = ManualAuto.Auto;
            calibrate.Modifier.Attach(calibrate);
            Assert.True(calibrate.IsReadOnly);
        }

        [Fact]
        public void Set_reference_runs_the_engine_action_at_once()
        {
            var meas = new DemodMeasurement(name: "TRFL");
            var runs = 0;
            // SetRef is seeded as an ImmediateAction whose callback counts its runs.
            Seed(meas, "SetRef", new ImmediateAction { CallbackDelegate = new System.Action(() => runs++) });

            ((ActionValue)Tab(Trfl(meas), "Settings")["SetRef"]).Invoke();

            // One Invoke of the settings' SetRef gives exactly one callback run.
            Assert.Equal(1, runs);
        }

        [Fact]
        public void Range_switching_and_hold_annotations_follow_their_settings()
        {
            var meas = new DemodMeasurement(name: "TRFL");
            var vd = Trfl(meas);

            ((IDataObject)meas.DataDictionary.SafeGet<IEnumParameter<ManualAuto>>("RangeSwitchingMode")).Value = ManualAuto.Auto;
            ((IDataObject)meas.DataDictionary.SafeGet<IBooleanParameter>("RangeHoldState")).Value = true;
            // Auto with hold on reads Auto and On. Value 1 with hold off reads Man and Off.
            Assert.Equal(SoftpanelResources.Auto, Annotation(vd, "RangeSwitchingModeAnnotation"));
            Assert.Equal(SoftpanelResources.On, Annotation(vd, "RangeHoldStateAnnotation"));

            ((IDataObject)meas.DataDictionary.SafeGet<IEnumParameter<ManualAuto>>("RangeSwitchingMode")).Value = (ManualAuto)1;
            ((IDataObject)meas.DataDictionary.SafeGet<IBooleanParameter>("RangeHoldState")).Value = false;
            Assert.Equal((string)SoftpanelResources.Man, Annotation(vd, "RangeSwitchingModeAnnotation"));
            Assert.Equal(SoftpanelResources.Off, Annotation(vd, "RangeHoldStateAnnotation"));
        }

        [Fact]
        public void Input_ranging_annotation_reads_auto_or_man()
        {
            var meas = new DemodMeasurement(name: "FreqCounter");
            ViewData vd = new FreqCounterViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            // For the frequency counter, MmrRfInputAutoRange true shows Auto and false shows Man.
            var ranging = (IDataObject)meas.DataDictionary.SafeGet<IBooleanParameter>("MmrRfInputAutoRange");

            ranging.Value = true;
            Assert.Equal(SoftpanelResources.Auto, Annotation(vd, "MmrRfInputAutoRangeAnnotation"));
            ranging.Value = false;
            Assert.Equal((string)SoftpanelResources.Man, Annotation(vd, "MmrRfInputAutoRangeAnnotation"));
        }

        [Fact]
        public void Audio_input_ranging_annotation_follows_the_audio_ranging()
        {
            var meas = new DemodMeasurement(name: "AudioLevel");
            ViewData vd = new AudioViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            ((IDataObject)meas.DataDictionary.SafeGet<IBooleanParameter>("AudioInputRanging")).Value = false;

            // The audio screen uses the same annotation key but feeds it from AudioInputRanging,
            // so false shows Man.
            Assert.Equal((string)SoftpanelResources.Man, Annotation(vd, "MmrRfInputAutoRangeAnnotation"));
        }

        [Fact]
        public void Freq_counter_result_groups_the_digits_and_shows_three_decimals_without_rounding()
        {
            var meas = new DemodMeasurement(name: "FreqCounter");
            ViewData vd = new FreqCounterViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            var result = new FreqCounterResultViewModel(vd, null, new Locator(null, "Result"), new ServiceContext());
            var counter = (IDataObject)meas.DataDictionary.SafeGet<IFrequencyParameter>("FreqCounter");

            // 1234567.89 shows as "1 234 567.890 Hz", grouped in threes by spaces with three
            // decimals. 123456.98765 shows as ".987", not ".988", so the value is cut off rather
            // than rounded.
            counter.Value = 1234567.89;
            Assert.Contains(": 1 234 567.890 Hz", result.Values["FreqCounterResult"].Label);

            counter.Value = 123456.98765;
            Assert.Contains(": 123 456.987 Hz", result.Values["FreqCounterResult"].Label);
        }

        [Fact]
        public void Trfl_settings_table_names_the_bandwidth_row_by_measurement_and_shows_no_sensor_as_none()
        {
            var meas = new DemodMeasurement(name: "TunedRfLevel");
            // An empty sensor model shows as the NoneWithBrackets text. The table has five rows,
            // and its first row header is TrackRange here but IFBW under the TRFL name.
            Seed(meas, "PowerSensorModelNumber", new StringParameter { Value = string.Empty });
            var metrics = new TrflMetricsViewModel(Trfl(meas), null, new Locator(null, "Metrics"), new ServiceContext());

            Assert.Equal("TrackRange", (string)metrics.SettingsTable[0, "RowHeader1"]);
            Assert.Equal(5, metrics.SettingsTable.RowCount);
            Assert.Equal((string)SoftpanelResources.NoneWithBrackets, ((ViewValueBase)metrics.Values["PowerSensorModelNumber"]).Value);

            var trfl = new TrflMetricsViewModel(Trfl(new DemodMeasurement(name: "TRFL")), null, new Locator(null, "Metrics"), new ServiceContext());
            Assert.Equal("IFBW", (string)trfl.SettingsTable[0, "RowHeader1"]);
        }

        [Fact]
        public void Rf_power_settings_table_lists_meter_then_sensor_and_shows_a_missing_model_as_none()
        {
            var meas = new DemodMeasurement(name: "RfPower");
            // The meter row comes before the sensor row. The empty meter model shows the none
            // text, the sensor shows S1, and the first header of the RF and center frequency table
            // is CenterFreq.
            Seed(meas, "PowerMeterModelNumber", new StringParameter { Value = string.Empty });
            Seed(meas, "PowerSensorModelNumber", new StringParameter { Value = "S1" });
            ViewData vd = new RfPowerViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var metrics = new RfPowerMetricsViewModel(vd, null, new Locator(null, "Metrics"), new ServiceContext());

            Assert.Equal(2, metrics.SettingsTable.RowCount);
            Assert.Equal((string)SoftpanelResources.NoneWithBrackets, metrics.SettingsTable[0, "BasicCtrlInclude1"]);
            Assert.Equal("S1", metrics.SettingsTable[1, "BasicCtrlInclude1"]);
            Assert.Equal("CenterFreq", (string)metrics.RfAndCfTable[0, "RowHeader2"]);
        }

        [Fact]
        public void Audio_settings_tables_show_the_detector_filters_ranging_and_range()
        {
            var meas = new DemodMeasurement(name: "AudioLevel");
            // All audio settings are seeded before the build so that the metrics tables read fixed
            // values.
            Seed(meas, "LPFilter", new EnumParameter<LowPassFilter> { Value = LowPassFilter.LPF_3kHz });
            Seed(meas, "HPFilter", new EnumParameter<HighPassFilter> { Value = HighPassFilter.None });
            Seed(meas, "BPFilter", new EnumParameter<BandPassFilter> { Value = BandPassFilter.CCITT });
            Seed(meas, "Deemphasis", new EnumParameter<MmrDeEmphasis> { Value = MmrDeEmphasis.Deemphasis75us });
            Seed(meas, "AudioRange", new EnumParameter<AudioRange> { Value = AudioRange.Range_2 });
            Seed(meas, "AudioInputRanging", new BooleanParameter { Value = true });
            ViewData vd = new AudioViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            var metrics = new AudioMetricsViewModel(vd, null, new Locator(null, "Metrics"), new ServiceContext());

            var left = metrics.SettingsTable;
            // The left table has five rows. Row 0 reads RmsUpperCase, and rows 1, 3 and 4 show the
            // display names of the seeded low-pass, band-pass and de-emphasis values. Row 2 is not
            // checked.
            Assert.Equal(5, left.RowCount);
            Assert.Equal("RmsUpperCase", (string)left[0, "ResultColumn"]);
            Assert.Equal(EnumDisplayNames.LPF3KHz, (string)left[1, "ResultColumn"]);
            Assert.Equal((string)EnumDisplayNames.FilterCcitt, (string)left[3, "ResultColumn"]);
            Assert.Equal((string)EnumDisplayNames.Deemphasis75us, (string)left[4, "ResultColumn"]);
            var right = metrics.SettingsTableRight;
            // With ranging true, the right table reads On. The next two rows show Range_2 as
            // Range2 and as AudioRange2.
            Assert.Equal("On", (string)right[0, "ResultColumn"]);
            Assert.Equal("Range2", (string)right[1, "ResultColumn"]);
            Assert.Equal("AudioRange2", (string)right[2, "ResultColumn"]);
        }
    }
}
