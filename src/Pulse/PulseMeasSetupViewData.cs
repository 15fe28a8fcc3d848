/*
 * Builds the keyed set of view values that the pulse measurement's setup soft panels work with,
 * once, at construction. These are numeric, boolean, enum, on/off and auto/manual values over the
 * measurement's data dictionary, plus computed strings, local values and text-only heading labels.
 * The constructor calls one private builder per tab in a fixed sequence and adds the target
 * emitter and scoring tabs only when the pulse measurement reports the 2FP license. Several values
 * carry modifiers that re-run when a source parameter changes, switching units, read-only state or
 * the active array index. Shared helpers wrap the base numeric adder with time, percent or
 * free-text units, and two getters derive the FM filter bandwidth and aperture strings from the
 * sample rate and bandwidth factor.
 */
namespace Xsa.Presentation.Pulse
{
    #region Namespaces

    using System;
    using System.Collections.Generic;

    using global::Keysight.SA.Data;
    using global::Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Pulse;
    using Agilent.SA.Utils;

    using global::Keysight.XFramework.Common;
    using global::Keysight.XFramework.Controls;
    using Units = global::Keysight.XFramework.Common.Units;

    #endregion

    /// <summary>
    /// The PulseMeasSetupViewData contains the view data (ViewValues) for all the Measurement SoftPanels.
    /// </summary>
    internal class PulseMeasSetupViewData : MeasSetupViewData
    {
        #region Data Members

        /// <summary>
        /// Formats the time returned by GetFMFilterAperture with the s, ms, us and ns unit set. It
        /// is built once per instance and used nowhere else in this class.
        /// </summary>
        private ValueConverter _apertureConverter = new NumericConverter(new Units("s,ms,us,ns"), 0);
        #endregion

        #region Constructors and Initialization



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="measurement">The IMeasurement object</param>
        /// <param name="info"> object containing info about the option keys</param>
        /// <param name="serviceContext">The service context</param>
        public PulseMeasSetupViewData(IMeasurementEx measurement, ValuesInfo info, ServiceContext serviceContext)
            : base(measurement, info, serviceContext)
        {
            // Each builder registers its values under its own keys in the base collection. The
            // builders that look values up again afterwards (target emitter and advanced) only
            // look up keys they added themselves, so reordering these calls does not break
            // anyone's lookups.
            AddPanelViewValues();
            // The detection tab's threshold comes from the static CreateDetectionThresholdValue,
            // so its unit switching is set up inside that helper and not in the builder.
            AddPulseDetectionTabViewValues();
            AddPulseAnalysisTabViewValues();
            AddRippleDroopAnalysisRegionsTabViewValues();
            AddFreqPhaseAnalysisRegionsTabViewValues();
            AddTimeTabViewValues();
            // The modulation tab adds computed values that read SampleRate, which the time tab
            // registers on the line above as its own editable value.
            AddModulationTabViewValues();
            AddNonlinearFMTabViewValues();


            // When the license check returns false, none of the target emitter or scoring keys
            // exist in the collection, including SelectedEmitterId and every Scoring* entry.
            if (PulseMeasurement.Is2FpLicenseAvailable())
            {
                // Target emitter values are array parameters re-pointed by a local selector.
                // Because of that, they are only built together with the scoring values under the
                // same license gate.
                AddTargetEmitterTabViewValues();
                AddScoringTabViewValues();
            }


            // Correlation, auto group and advanced values are registered whether or not the
            // license is present.
            AddCorrelationTabViewValues();
            AddAutoGroupTabViewValues();
            AddAdvancedTabViewValues();
        }
        #endregion


        #region "MeasSetupVM" Tab View Items
        // ====================  "MeasSetupVM" Tab View Items  ====================

        /// <summary>
        /// Add View Values for the Panel, such as "IFGain", "IFGainAuto", etc.
        /// </summary>
        private void AddPanelViewValues()
        {
            // Spectrum Detector
            this.AddEnumValue("SpectrumDetectorType",
                              typeof(SpectrumDetectorType),
                              () => SoftpanelResources.Methods.SpectrumDetType);

            // Measurement Preset.
            this.AddValue(MeasSetupUtils.GetPresetValue(this.Data, "Measurement Preset Immediate Action"));

            //IFGainAuto
            var ifGainAutoValue = new BooleanParamValue(this.Data, "IFGainAuto", null)
            {
                InitLabelType = BoolLabelType.Enabled,
                LabelFunc = SoftpanelResources.Methods.IfGain
            };
            // IFGainAuto uses the Enabled label type with the IfGain resource text. The IF gain
            // value itself is built by the shared MeasSetupUtils helper on the next call, as is
            // the preset action above.
            this.AddValue(ifGainAutoValue);

            //IFGain
            this.AddValue(MeasSetupUtils.GetIFGainValue(this.Data));
        }

        /// <summary>
        /// Adds view values used in the Pulse Detection tab.
        /// </summary>
        private void AddPulseDetectionTabViewValues()
        {
            // Detection Threshold Reference.
            this.AddEnumValue("DemodPulseDetectionThreshRef",
                              typeof(DetectionThresholdReference),
                              () => SoftpanelResources.Methods.Reference);

            // Detection Threhold.
            this.AddValue(CreateDetectionThresholdValue(Data, () => SoftpanelResources.Methods.Threshold));

            // Detection Hysteresis.
            this.AddNumericValue("DemodPulseDetectionHysteresis",
                                 UnitTerminations.DbUnits,
                                 () => SoftpanelResources.Methods.Hysteresis);

            // Ignore Dropouts Less Than.
            AddTimeValue("DemodPulseIgnoreDropoutMaxTime", () => SoftpanelResources.Methods.IgnoreDropoutsLessThan);

            // Ignore Dropout (Pulse Blanking).
            this.AddBooleanValue("DemodPulseIgnoreDroputEnable");

            // Minimum Pulse Width.
            AddTimeValue("DemodPulseWidthMinTime", () => SoftpanelResources.Methods.MinPulseWidth);

            // Minimum Pulse Width Limit.
            this.AddBooleanValue("DemodPulseWidthMinLimitEnable");

            // Maxiumum Pulse Width.
            AddTimeValue("DemodPulseWidthMaxTime", () => SoftpanelResources.Methods.MaxPulseWidth);

            // Maximum Pulse Width Limit (Maximum Pulse Search Window).
            this.AddBooleanValue("DemodPulseWidthMaxLimitEnable");

            // Display Detection Threshold.
            this.AddOnOffValue("DemodPulseDetectThreshLineVisible", () => SoftpanelResources.Methods.DisplayDetectionThresholdLine);
        }

        /// <summary>
        /// Adds the view values used in the Pulse Analysis tab.
        /// </summary>
        private void AddPulseAnalysisTabViewValues()
        {
            // Rise Time Lower Threshold.
            AddPercentageValue("DemodPulseRiseLowerThresh", () => SoftpanelResources.Methods.RiseTimeLower);

            // Rise Time Upper Threshold.
            AddPercentageValue("DemodPulseRiseUpperThresh", () => SoftpanelResources.Methods.RiseTimeUpper);

            // Fall Time Lower Threshold.
            AddPercentageValue("DemodPulseFallLowerThresh", () => SoftpanelResources.Methods.FallTimeLower);

            // Fall Time Upper Threshold.
            AddPercentageValue("DemodPulseFallUpperThresh", () => SoftpanelResources.Methods.FallTimeUpper);

            // Pulse Width.
            AddPercentageValue("DemodPulseWidthThresh", () => SoftpanelResources.Methods.PulseWidth);

            // Amplitude Domain.
            this.AddEnumValue("DemodPulseAmplDomain",
                              typeof(AmplitudeDomain),
                              () => SoftpanelResources.Methods.AmplitudeDomain);

            // Top/Base Amplitude Level Calc Method.
            this.AddEnumValue("DemodPulseTopBaseCalcMethod",
                              typeof(TopBaseCalculationMethod),
                              () => SoftpanelResources.Methods.TopBaseCalcMethod);

            // Compensate Top Level Droop.
            this.AddOnOffValue("DemodPulseCompensateTopLevelDroopEnable", () => SoftpanelResources.Methods.AdjustThreshForDroop);

            // FFT Window.
            this.AddEnumValue("DemodPulseSpecWnd",
                              typeof(WindowType),
                              () => SoftpanelResources.Methods.SpectrumWindow);

            // Maximum FFT Length.
            this.AddNumericValue("DemodPulseSpecFftLenMax",
                                 Units.NoUnits,
                                 () => SoftpanelResources.Methods.MaxSpectrumFFTLength);

            // Thresholds.
            var thresholdsLabel = new LocalLabel("ThresholdsLabel") { LabelFunc = SoftpanelResources.Methods.Thresholds };
            // A LocalLabel carries only heading text from a resource method. It is registered
            // under its own key in the same collection as the five percentage thresholds and the
            // other pulse analysis values above it.
            this.AddValue(thresholdsLabel);
        }

        /// <summary>
        /// Adds the view values used in the Ripple and Droop analysis region group.
        /// </summary>
        private void AddRippleDroopAnalysisRegionsTabViewValues()
        {
            // Ripple Estimate Reference.
            this.AddEnumValue("DemodPulseRippleMeasReference",
                              typeof(AnalysisRegionReference),
                              () => SoftpanelResources.Methods.Reference);

            // Ripple Estimate Center, Width
            AddPercentageValue("DemodPulseRippleMeasWidth", () => SoftpanelResources.Methods.CenterPercentOfPulseTop);

            // Ripple Estimate Start, Stop
            AddTimeValue("DemodPulseRippleMeasEdgeStart", () => SoftpanelResources.Methods.EdgeStartFromTop);
            // The ripple, droop and frequency-and-phase regions each consist of a reference enum,
            // a percent-of-top width and a start/stop edge pair. All three groups reuse the same
            // Reference, CenterPercentOfPulseTop and EdgeStart/StopFromTop label texts, so only
            // the data keys tell them apart.
            AddTimeValue("DemodPulseRippleMeasEdgeStop", () => SoftpanelResources.Methods.EdgeStopFromTop);

            // Droop Estimate Reference.
            this.AddEnumValue("DemodPulseDroopEstimateReference",
                              typeof(AnalysisRegionReference),
                              () => SoftpanelResources.Methods.Reference);

            // Droop Estimate Center, Width
            AddPercentageValue("DemodPulseDroopEstimateWidth", () => SoftpanelResources.Methods.CenterPercentOfPulseTop);

            // Droop Estimate Start, Stop
            AddTimeValue("DemodPulseDroopEstimateEdgeStart", () => SoftpanelResources.Methods.EdgeStartFromTop);
            // The droop edges mirror the ripple edges, with the same time units and label texts
            // but different data keys.
            AddTimeValue("DemodPulseDroopEstimateEdgeStop", () => SoftpanelResources.Methods.EdgeStopFromTop);

            // Region Analysis Region Groups.
            var rippleAnalysisLabel = new LocalLabel("RippleAnalysisLabel") { LabelFunc = SoftpanelResources.Methods.RippleAnalysis };
            // These are headings for the two region groups. Their keys RippleAnalysisLabel and
            // DroopAnalysisLabel stay distinct even though the values beneath them share label
            // text.
            this.AddValue(rippleAnalysisLabel);

            // The droop heading is added after the ripple heading. Both are plain text values with
            // no link to the data dictionary.
            var droopAnalysisLabel = new LocalLabel("DroopAnalysisLabel") { LabelFunc = SoftpanelResources.Methods.DroopAnalysis };
            this.AddValue(droopAnalysisLabel);
        }

        /// <summary>
        /// Adds the view values used in the Frequency & Phase and Pulse to Pulse analysis region groups.
        /// </summary>
        private void AddFreqPhaseAnalysisRegionsTabViewValues()
        {
            // Frequency & Phase Reference.
            this.AddEnumValue("DemodPulseFreqPhaseMeasReference",
                              typeof(AnalysisRegionReference),
                              () => SoftpanelResources.Methods.Reference);

            // Frequency & Phase Analysis Center, Width
            AddPercentageValue("DemodPulseFreqPhaseMeasWidth", () => SoftpanelResources.Methods.CenterPercentOfPulseTop);

            // Frequency & Phase Analysis Start, Stop
            AddTimeValue("DemodPulseFreqPhaseMeasEdgeStart", () => SoftpanelResources.Methods.EdgeStartFromTop);
            // The edge times go through AddTimeValue, which passes no converter of its own, unlike
            // AddPercentageValue and the free-text-unit overload, which both supply one.
            AddTimeValue("DemodPulseFreqPhaseMeasEdgeStop", () => SoftpanelResources.Methods.EdgeStopFromTop);

            // Frequency & Phase Analysis for Linear FM Width.
            AddPercentageValue("DemodPulseFreqPhaseRegionMeasWidth", () => SoftpanelResources.Methods.TriangularFMAnalysisWidth);

            // Frequency & Phase Analysis for BPSK/QPSK/Barker/Frank Width.
            AddPercentageValue("DemodPulseFreqPhaseChipMeasWidth", () => SoftpanelResources.Methods.PhaseModulationPercentOfChip);

            // Use Same Data As Frequency & Phase Analysis.
            this.AddBooleanValue("DemodPulsePulseToPulseSameAsFreqPhaseAnalPart", () => string.Empty, () => SoftpanelResources.Methods.UseSameDataAsFreqPhaseAnalysis);

            // Reference.
            this.AddEnumValue("DemodPulsePulseToPulseAnalRef",
                              typeof(PulseToPulseAnalysisReference),
                              () => SoftpanelResources.Methods.ReferenceTime);

            // Offset.
            AddTimeValue("DemodPulsePulseToPulseAnalOffset", () => SoftpanelResources.Methods.Offset);

            // Window Length.
            AddTimeValue("DemodPulsePulseToPulseAnalWndLen", () => SoftpanelResources.Methods.WindowLengthSingleLine);

            // Frequency and Phase Analysis for CW/Linear FM/No modulation.
            var freqPhaseAnalysisLabel1 = new LocalLabel("FrequencyPhaseAnalysisForCWLinearFMLabel") { LabelFunc = SoftpanelResources.Methods.FrequencyPhaseAnalysisForCWLinearFM };
            // These are section headings for the frequency-and-phase area. There are three
            // per-modulation headings, one each for CW/linear FM, triangular FM and the phase
            // codes, matching the three width values registered above.
            this.AddValue(freqPhaseAnalysisLabel1);

            // Frequency and Phase Analysis for Triangular FM.
            var freqPhaseAnalysisLabel2 = new LocalLabel("FrequencyPhaseAnalysisForTriangularFMLabel") { LabelFunc = SoftpanelResources.Methods.FrequencyPhaseAnalysisForTriangularFM };
            // The triangular FM heading pairs with DemodPulseFreqPhaseRegionMeasWidth, whose label
            // text is TriangularFMAnalysisWidth.
            this.AddValue(freqPhaseAnalysisLabel2);

            // Frequency and Phase Analysis for BPSK/QPSK/Barker/Frank/P1/P2/P3/P4 codes
            var freqPhaseAnalysisLabel3 = new LocalLabel("FrequencyPhaseAnalysisForBpskQpskBarkerFrankPCodesLabel") { LabelFunc = SoftpanelResources.Methods.FrequencyPhaseAnalysisForBpskQpskBarkerFrankPCodes };
            // The phase-code heading pairs with DemodPulseFreqPhaseChipMeasWidth, whose width is a
            // percent of a chip.
            this.AddValue(freqPhaseAnalysisLabel3);

            // Analysis Regions.
            var analysisRegionsLabel = new LocalLabel("AnalysisRegionsLabel") { LabelFunc = SoftpanelResources.Methods.AnalysisRegions };
            // This is a general heading for the analysis region group. It holds no value, only the
            // AnalysisRegions text.
            this.AddValue(analysisRegionsLabel);

            // Frequency and Phase Analysis Width.
            var freqPhaseAnalysisLabel = new LocalLabel("FrequencyPhaseAnalysisWidthLabel") { LabelFunc = SoftpanelResources.Methods.FrequencyPhaseAnalysisWidth };
            // This is a heading for the width values, kept separate from the per-modulation
            // headings above.
            this.AddValue(freqPhaseAnalysisLabel);

            // Frequency & Phase Averaging and Pulse to Pulse Analysis.
            var pulseToPulseAnalysisLabel = new LocalLabel("PulseToPulseAnalysisLabel") { LabelFunc = SoftpanelResources.Methods.FrequencyPhaseMeanAndPulseToPulseAnalysis };
            // This heading covers the pulse-to-pulse values above: the same-data flag, reference
            // time, offset and window length.
            this.AddValue(pulseToPulseAnalysisLabel);
        }

        /// <summary>
        /// Adds the view values used in the Time tab.
        /// </summary>
        private void AddTimeTabViewValues()
        {
            // Customize Meas Time when in Gate Mode.
            var numericParamValue = new NumericParamValue(this.Data, "DemodPulseAcqLen")
            {
                LabelFunc = SoftpanelResources.Methods.MeasTime,
                Units = UnitTerminations.TimeUnits,
                DisabledMessageFunc = () => "Determined by Gate settings when Gate is enabled.",
                Modifier = new ValueModifier<ParamValue>(this.Data, paramValue => { paramValue.IsReadOnly = this.Data.SafeGetValue<bool>("GateState"); }, "GateState")
            };
            // Meas Time becomes read-only whenever GateState reads true. The modifier is tied to
            // GateState and runs again when it changes, and the disabled message then says that
            // gate settings decide the acquisition length.
            this.AddValue(numericParamValue);

            // Extra acquisition is shown in samples. The string overload turns "samples" into a
            // Units object and a matching NumericConverter.
            AddNumericValue("DemodPulseAcqExtraSmp", "samples", () => SoftpanelResources.Methods.ExtraAcquisition);

            // SampleRate is also one of the two source parameters of the FM filter bandwidth and
            // aperture computed values in the modulation tab.
            this.AddNumericValue("SampleRate",
                                 UnitTerminations.FrequencyUnits,
                                 () => SoftpanelResources.Methods.SampleRate());

            // The maximum pulse count is shown in pulses. It pairs with the on/off enable on the
            // next line, which is registered under its own key without a label function.
            AddNumericValue("DemodPulseDetectionMaxCount", "pulses", () => SoftpanelResources.Methods.MaximumPulseCount);
            // The enable is a separate key, so the count keeps its value when the limit is
            // switched off.
            this.AddOnOffValue("DemodPulseDetectionMaxCountEnable");

            // Start Time Reference.
            this.AddEnumValue("DemodPulseTimeStartReportMode",
                              typeof(PulseTimeStartReportMode),
                              () => SoftpanelResources.Methods.TimeValuesAreRelativeTo);

            // Frequency Values Are.
            this.AddEnumValue("DemodPulseFreqReportMode",
                              typeof(FrequencyReportMode),
                              () => SoftpanelResources.Methods.FrequencyValuesAre);

            // Select All Pulses.
            this.AddOnOffValue("DemodPulseSelPulsesUseAll", () => SoftpanelResources.Methods.SelectAllPulses);

            // Starting Pulse.
            this.AddNumericValue("DemodPulseSelPulsesStart", Units.NoUnits, () => SoftpanelResources.Methods.StartingPulse);

            // Number of Pulses.
            this.AddNumericValue("DemodPulseSelPulsesCount", Units.NoUnits, () => SoftpanelResources.Methods.NumberOfPulses);

            // Sub-Part Selection.
            this.AddEnumValue("DemodPulseSelPulsesPart", typeof(SelectedPulsesPart), () => SoftpanelResources.Methods.SubPartSelection);

            // Highlight Selected Pulses on Traces.
            this.AddOnOffValue("DemodPulseSelPulsesHighlight", () => SoftpanelResources.Methods.HighlightSelectedPulsesOnTraces);

            // Include Extra Data Before and After.
            this.AddOnOffValue("DemodPulseSelPulsesIncludeExtra", () => SoftpanelResources.Methods.IncludeExtraDataBeforeAndAfter);

            // Selected Pulses Label.
            var selectedPulsesLabel = new LocalLabel("SelectedPulsesLabel") { LabelFunc = SoftpanelResources.Methods.SelectedPulses };
            // This is the heading for the selected-pulses group above: use-all, starting pulse,
            // count, sub-part, highlight and include-extra.
            this.AddValue(selectedPulsesLabel);
        }

        /// <summary>
        /// Adds the view values used in the Modulation tab.
        /// </summary>
        private void AddModulationTabViewValues()
        {
            // Assumed Pulse Modulation.
            this.AddBooleanValue("IsContinuousWaveAssumed", () => string.Empty, () => SoftpanelResources.Methods.ContinuousWave);
            // The assumed-modulation flags are separate boolean keys, one per scheme, eleven in
            // all. Each is given an empty first label function and the scheme's resource text as
            // the second.
            this.AddBooleanValue("IsLinearFMAssumed", () => string.Empty, () => SoftpanelResources.Methods.LinearFM);
            this.AddBooleanValue("IsTriangularFMAssumed", () => string.Empty, () => SoftpanelResources.Methods.TriangularFM);
            this.AddBooleanValue("IsBarkerPhaseAssumed", () => string.Empty, () => SoftpanelResources.Methods.BarkerPhase);
            this.AddBooleanValue("IsBpskAssumed", () => string.Empty, () => SoftpanelResources.Methods.Bpsk);
            this.AddBooleanValue("IsQpskAssumed", () => string.Empty, () => SoftpanelResources.Methods.Qpsk);
            this.AddBooleanValue("IsFrankCodeAssumed", () => string.Empty, () => SoftpanelResources.Methods.Frank);
            // The four P-code flags follow the Frank code flag, so all phase-code schemes sit
            // together under the Assumed Pulse Modulation heading.
            this.AddBooleanValue("IsP1CodeAssumed", () => string.Empty, () => SoftpanelResources.Methods.P1Code);
            this.AddBooleanValue("IsP2CodeAssumed", () => string.Empty, () => SoftpanelResources.Methods.P2Code);
            this.AddBooleanValue("IsP3CodeAssumed", () => string.Empty, () => SoftpanelResources.Methods.P3Code);
            this.AddBooleanValue("IsP4CodeAssumed", () => string.Empty, () => SoftpanelResources.Methods.P4Code);

            // The factor is entered as a percent of the sample rate with two decimals.
            // GetFMFilterBandwidth and GetFMFilterAperture both divide it by 100 before use.
            AddPercentageValue("DemodPulseFMFiltBWFactor", () => SoftpanelResources.Methods.BandwidthRelativeToSampleRate);

            // This is a read-only string whose source parameters are SampleRate and
            // DemodPulseFMFiltBWFactor. GetFMFilterBandwidth multiplies them, so 10 MHz at 10
            // percent yields 1 MHz.
            var fmFilterBandwidthValue = new ComputedValue<string>(this.Data, "FMFilterBandwidth", false, this.Data["SampleRate"], this.Data["DemodPulseFMFiltBWFactor"])
            {
                LabelFunc = SoftpanelResources.Methods.BandWidth2,
                GetFunction = GetFMFilterBandwidth
            };
            // The computed bandwidth is registered under FMFilterBandwidth. The heading added
            // later uses the different key FMFilterBandwidthLabel.
            this.AddValue(fmFilterBandwidthValue);

            // This uses the same two source parameters as the bandwidth. GetFMFilterAperture maps
            // the factor through a piecewise fit to a time and formats it with _apertureConverter.
            var fmFilterApertureValue = new ComputedValue<string>(this.Data, "FMFilterAperture", false, this.Data["SampleRate"], this.Data["DemodPulseFMFiltBWFactor"])
            {
                LabelFunc = SoftpanelResources.Methods.Aperture,
                GetFunction = GetFMFilterAperture
            };
            // Both computed values pass false as their third argument and the same data entries,
            // so they differ only in their getter and label.
            this.AddValue(fmFilterApertureValue);

            // Triangular FM Is Symmetrical.
            this.AddOnOffValue("DemodPulseTriangularFMSymmetrical", () => SoftpanelResources.Methods.TriangularFMIsSymmetrical);

            // Compensate Phase for Freq Calculation.
            this.AddOnOffValue("DemodPulseCompPhaseForFreq", () => SoftpanelResources.Methods.PhaseCompensation);

            // Frequency Offset.
            this.AddNumericValue("DemodPulseRefFreqOffset",
                                 UnitTerminations.FrequencyUnits,
                                 () => SoftpanelResources.Methods.CWFrequencyOffset);

            // Frequency Offset Auto / Manual.
            this.AddAutoManualValue("DemodPulseRefFreqOffsetAuto");

            // Modulation Section.
            var modulationLabel = new LocalLabel("ModulationLabel") { LabelFunc = SoftpanelResources.Methods.Modulation };
            // These are headings for the modulation tab: the overall section, the FM filter
            // bandwidth block and the assumed modulation checklist.
            this.AddValue(modulationLabel);

            // FM Filter Bandwidth Label.
            var fmFilterBandwidthLabel = new LocalLabel("FMFilterBandwidthLabel") { LabelFunc = SoftpanelResources.Methods.FMFilterBandwidth };
            this.AddValue(fmFilterBandwidthLabel);

            // Assumed Pulse Modulation Label.
            var assumedPulseModulationLabel = new LocalLabel("AssumedPulseModulationLabel") { LabelFunc = SoftpanelResources.Methods.AssumedPulseModulation };
            this.AddValue(assumedPulseModulationLabel);
        }

        /// <summary>
        /// Adds the view values used in the NonLinear FM tab.
        /// </summary>
        private void AddNonlinearFMTabViewValues()
        {
            // NonLinear FM.
            this.AddBooleanValue("IsNonlinearFMAnalysisEnabled", () => string.Empty, () => SoftpanelResources.Methods.NlfmAnalysis);

            // Maps the two AutoMan values to the AutoCoef and ManualCoef resource texts, so the
            // reference choice shows those labels in place of generic Auto and Manual names.
            var nonlinearFMReferenceMap = new Dictionary<object, LabelProvider>
            {
                {
                    AutoMan.Auto, new LabelProvider { LabelFunc = SoftpanelResources.Methods.AutoCoef }
                },
                {
                    AutoMan.Manual, new LabelProvider { LabelFunc = SoftpanelResources.Methods.ManualCoef }
                }
            };
            // Built directly with the label map instead of through AddEnumValue so that the
            // per-choice labels above are used. It is bound to NonlinearFMReference in Data.
            var enumParamValue = new EnumParamValue(this.Data, "NonlinearFMReference", nonlinearFMReferenceMap)
            {
                LabelFunc = SoftpanelResources.Methods.RefGeneration
            };
            this.AddValue(enumParamValue);

            // Polynomial Coefficient Order.
            this.AddNumericValue("NonlinearFMPolynomialCoefOrder", Units.NoUnits, () => SoftpanelResources.Methods.PolyCoefOrder);

            // Polynomial Fit Time Unit.
            this.AddEnumValue("NonlinearFMPolynomialFitTimeUnit",
                              typeof(PolynomialCoefFitTimeUnit),
                              () => SoftpanelResources.Methods.PolyFitTimeUnit);

            // Normalization Time.
            var nonlinearFMPolynomialNormalizationTimeValue = new NumericParamValue(this.Data, "NonlinearFMPolynomialNormalizationTime")
            {
                LabelFunc = SoftpanelResources.Methods.NormalizationTime,
                Units = PulseViewData.TimeUnits,
                DisabledMessageFunc = () => SoftpanelResources.PulseNlfmNormalizationTimeDisabledMessage,
                Modifier = new ValueModifier<ParamValue>(this.Data, value => { value.IsReadOnly = this.Data.SafeGetValue<PolynomialCoefFitTimeUnit>("NonlinearFMPolynomialFitTimeUnit") != PolynomialCoefFitTimeUnit.ReceptionTime; }, "NonlinearFMPolynomialFitTimeUnit")
            };
            // Normalization time is editable only when the fit time unit is ReceptionTime. For
            // every other unit the modifier, tied to NonlinearFMPolynomialFitTimeUnit, sets it
            // read-only and the resource disabled message applies. It uses PulseViewData.TimeUnits
            // rather than UnitTerminations.TimeUnits.
            this.AddValue(nonlinearFMPolynomialNormalizationTimeValue);

            // Manual Coefficients Label.
            var manualCoefsLabel = new LocalLabel("ManualCoefsLabel") { LabelFunc = SoftpanelResources.Methods.ManualCoefficients };
            // This is the heading for the manual coefficient area, which the Manual choice of
            // NonlinearFMReference refers to.
            this.AddValue(manualCoefsLabel);
        }

        /// <summary>
        /// Adds the view values used in the Target Emitter tab.
        /// </summary>
        private void AddTargetEmitterTabViewValues()
        {
            // SelectedEmitterId is a local integer parameter, not taken from Data, declared with a
            // range of 1 to 4. Its only job here is to decide which array element the emitter
            // values point at.
            var selectedEmitterIdParameter = new IntParameter { Key = "SelectedEmitterId", MinValue = 1, MaxValue = 4 };
            // The numeric view wraps the parameter object itself, so its key is the parameter's
            // own Key, SelectedEmitterId.
            var selectedEmitterNumberValue = new NumericParamValue(selectedEmitterIdParameter);
            selectedEmitterNumberValue.LabelFunc = SoftpanelResources.Methods.SelectEmitter;
            AddValue(selectedEmitterNumberValue);

            // Each target emitter setting is an array parameter. Every value is registered
            // pointing at index 0 first and is re-pointed by the modifiers attached in the loop
            // below.
            AddOnOffValue(Data.SafeGet<IParameterArray>("TargetEmitterEnable"), 0);

            AddOnOffValue(Data.SafeGet<IParameterArray>("TargetEmitterFrequencyEnable"), 0);
            // Frequency limits use the generic Upper and Lower resource texts, as do the
            // amplitude, PRI and score limits. The metric name comes from the heading labels added
            // at the end.
            AddNumericValue(Data.SafeGet<IParameterArray>("TargetEmitterUpperFrequency"),
                            0, UnitTerminations.FrequencyUnits, () => SoftpanelResources.Methods.Upper());
            AddNumericValue(Data.SafeGet<IParameterArray>("TargetEmitterLowerFrequency"),
                            0, UnitTerminations.FrequencyUnits, () => SoftpanelResources.Methods.Lower());

            AddOnOffValue(Data.SafeGet<IParameterArray>("TargetEmitterAmplitudeEnable"), 0);
            // Amplitude limits are in dBm-only units, the same unit set the detection threshold
            // switches to for non-relative references.
            AddNumericValue(Data.SafeGet<IParameterArray>("TargetEmitterUpperAmplitude"),
                            0, UnitTerminations.DbmOnlyUnits, () => SoftpanelResources.Methods.Upper());
            AddNumericValue(Data.SafeGet<IParameterArray>("TargetEmitterLowerAmplitude"),
                            0, UnitTerminations.DbmOnlyUnits, () => SoftpanelResources.Methods.Lower());

            AddOnOffValue(Data.SafeGet<IParameterArray>("TargetEmitterModulationEnable"), 0);
            // Modulation is the only metric chosen from an enum, MetricsModulationType, instead of
            // an upper/lower pair.
            AddEnumValue(Data.SafeGet<IParameterArray>("TargetEmitterModulation"),
                            0, typeof (MetricsModulationType));

            AddOnOffValue(Data.SafeGet<IParameterArray>("TargetEmitterPriEnable"), 0);
            // PRI limits are in time units.
            AddNumericValue(Data.SafeGet<IParameterArray>("TargetEmitterUpperPri"),
                            0, UnitTerminations.TimeUnits, () => SoftpanelResources.Methods.Upper());
            AddNumericValue(Data.SafeGet<IParameterArray>("TargetEmitterLowerPri"),
                            0, UnitTerminations.TimeUnits, () => SoftpanelResources.Methods.Lower());

            AddOnOffValue(Data.SafeGet<IParameterArray>("TargetEmitterScoreEnable"), 0);
            // Score limits are unitless and take no explicit converter.
            AddNumericValue(Data.SafeGet<IParameterArray>("TargetEmitterUpperScore"),
                            0, Units.NoUnits, () => SoftpanelResources.Methods.Upper());
            AddNumericValue(Data.SafeGet<IParameterArray>("TargetEmitterLowerScore"),
                            0, Units.NoUnits, () => SoftpanelResources.Methods.Lower());

            // Lists the fifteen array keys registered above. Each must already be in Values under
            // exactly this name, because the loop looks it up and casts it. An emitter array added
            // above but missing here keeps pointing at index 0 whatever emitter is selected.
            string[] targetEmitterParameterSet =
            {
                "TargetEmitterEnable", 
                "TargetEmitterFrequencyEnable", "TargetEmitterUpperFrequency", "TargetEmitterLowerFrequency",
                "TargetEmitterAmplitudeEnable", "TargetEmitterLowerAmplitude", "TargetEmitterUpperAmplitude",
                "TargetEmitterModulationEnable", "TargetEmitterModulation",
                "TargetEmitterPriEnable", "TargetEmitterLowerPri", "TargetEmitterUpperPri",
                "TargetEmitterScoreEnable", "TargetEmitterLowerScore", "TargetEmitterUpperScore"
            };

            // Example: selecting emitter 3 sets ActiveIndex to 2 on all fifteen values, so every
            // control edits the third element of its array. The modifier is tied to
            // selectedEmitterIdParameter, so it re-runs on each selection change.
            foreach (var key in targetEmitterParameterSet)
            {
                // The explicit cast throws InvalidCastException if a key maps to a value that is
                // not a ParamValue.
                var paramValue = (ParamValue)Values[key];
                paramValue.Modifier = new ValueModifier<ParamValue>(o =>
                    o.ActiveIndex = selectedEmitterIdParameter.Value - 1, selectedEmitterIdParameter);
            }

            // Captures IsPriDeinterleavingSupported once, at construction. No modifier is
            // attached, so nothing in this class updates it afterwards.
            var priDeinterleavingSupported = new LocalBoolValue("PriDeinterleavingSupported")
            {
                Value = Data.SafeGetValue<bool>("IsPriDeinterleavingSupported")
            };
            AddValue(priDeinterleavingSupported);

            {
                // These are headings for the target emitter settings: generic Metric, Enable,
                // Upper, Lower and Value texts, then one per metric group. The block braces only
                // scope the local names.
                var metricLabel = new LocalLabel("MetricLabel") { LabelFunc = SoftpanelResources.Methods.Metric };
                AddValue(metricLabel);

                var enableLabel = new LocalLabel("EnableLabel") { LabelFunc = SoftpanelResources.Methods.Enable };
                AddValue(enableLabel);

                // Upper and Lower here pass the resource methods as label functions, while the
                // limit values above wrap the same methods in lambdas that call them.
                var upperLabel = new LocalLabel("UpperLabel") { LabelFunc = SoftpanelResources.Methods.Upper };
                AddValue(upperLabel);

                var lowerLabel = new LocalLabel("LowerLabel") { LabelFunc = SoftpanelResources.Methods.Lower };
                AddValue(lowerLabel);

                var valueLabel = new LocalLabel("ValueLabel") { LabelFunc = SoftpanelResources.Methods.Value };
                AddValue(valueLabel);

                // Frequency, Amplitude and PRI headings name the metric groups whose enable and
                // limit values were registered earlier.
                var frequencyLabel = new LocalLabel("FrequencyLabel") { LabelFunc = SoftpanelResources.Methods.Frequency };
                AddValue(frequencyLabel);

                var amplitudeLabel = new LocalLabel("AmplitudeLabel") { LabelFunc = SoftpanelResources.Methods.Amplitude };
                AddValue(amplitudeLabel);

                var priLabel = new LocalLabel("PriLabel") { LabelFunc = SoftpanelResources.Methods.Pri };
                AddValue(priLabel);

                // The score heading uses the ScoreRho text, while the score limits above use the
                // generic Upper and Lower texts.
                var scoreLabel = new LocalLabel("ScoreLabel") { LabelFunc = SoftpanelResources.Methods.ScoreRho };
                AddValue(scoreLabel);
            }
        }


        /// <summary>
        /// Adds the view values used in the Auto Group tab.
        /// </summary>
        private void AddAutoGroupTabViewValues()
        {
            //  Group Frequency Metrics.

            {
                // These are the auto grouping toggles. Each BooleanParamValue names its feature
                // only through TrueLabelFunc, and no other label function is set.
                var topLevelEnabled = new BooleanParamValue(this.Data, "AutoGroupTopLevelEnable")
                                          {
                                              TrueLabelFunc = () => "Top Level"
                                          };
                AddValue(topLevelEnabled);

                // Top Level and Frequency Mean take literal English strings, while Width and
                // Modulation take their text from the resource methods.
                var frequencyMeanEnabled = new BooleanParamValue(this.Data, "AutoGroupFrequencyMeanEnable")
                                               {
                                                   TrueLabelFunc = () => "Frequency Mean"
                                               };
                AddValue(frequencyMeanEnabled);

                var widthEnabled = new BooleanParamValue(this.Data, "AutoGroupWidthEnable")
                                       {
                                           TrueLabelFunc = SoftpanelResources.Methods.Width
                                       };
                AddValue(widthEnabled);

                var modulationEnabled = new BooleanParamValue(this.Data, "AutoGroupModulationEnable")
                                            {
                                                TrueLabelFunc = SoftpanelResources.Methods.Modulation
                                            };
                AddValue(modulationEnabled);

                // These are normalization values for the numeric grouping features: dB for top
                // level, frequency units for frequency mean, and PulseViewData.TimeUnits for
                // width. Their labels are also literal strings.
                this.AddNumericValue("AutoGroupTopLevelNormalization",
                                     UnitTerminations.DbUnits,
                                     () => "Top Level Normalization");
                this.AddNumericValue("AutoGroupFrequencyMeanNormalization",
                                     UnitTerminations.FrequencyUnits,
                                     () => "Frequency Mean Normalization");
                this.AddNumericValue("AutoGroupWidthNormalization",
                                     PulseViewData.TimeUnits,
                                     () => "Width Normalization");
                // Modulation distance and the distance threshold multiplier are unitless. Each is
                // passed an explicit NumericConverter over NoUnits through the named converter
                // argument.
                this.AddNumericValue("AutoGroupModulaionDistance",
                                     Units.NoUnits,
                                     () => "Modulation Distance",
                                     converter: new NumericConverter(Units.NoUnits));
                this.AddNumericValue("AutoGroupDistanceThresholdMultiplier",
                                     Units.NoUnits,
                                     () => "Distance Threshold Multiplier",
                                     converter: new NumericConverter(Units.NoUnits));
            }
        }

        /// <summary>
        /// Adds the view values used in the Correlation tab.
        /// </summary>
        private void AddCorrelationTabViewValues()
        {
            // Manual Correlation Mode.
            this.AddBooleanValue("CorrelationEnable", () => string.Empty, () => SoftpanelResources.Methods.Correlation);

            // The correlation pulse number is a plain count with no units.
            this.AddNumericValue("CorrelationPulseNumber", Units.NoUnits, () => SoftpanelResources.Methods.PulseNumber);

            // The start and end offsets are times measured from the pulse top start and top end
            // respectively, per their label texts.
            this.AddNumericValue("CorrelationStartOffset",
                                 UnitTerminations.TimeUnits,
                                 () => SoftpanelResources.Methods.StartOffsetFromTopStart);

            this.AddNumericValue("CorrelationEndOffset",
                                 UnitTerminations.TimeUnits,
                                 () => SoftpanelResources.Methods.EndOffsetFromTopEnd);

            // The reference window type reuses the WindowType enum that the pulse analysis tab
            // uses for its spectrum window.
            this.AddEnumValue("CorrelationWindowType",
                              typeof(WindowType),
                              () => SoftpanelResources.Methods.RefWindowType);

            // This is an immediate-action value labelled with the CopyFromMeasuredIQ text, not a
            // stored setting.
            this.AddImmediateActionValue("CorrelationCopyFromMeas", () => SoftpanelResources.Methods.CopyFromMeasuredIQ);

            // The sidelobe search range is a percentage and goes through AddPercentageValue with
            // two-decimal formatting.
            AddPercentageValue("SidelobeSearchRangeRatio", () => SoftpanelResources.Methods.SidelobeSearchRangeRatio);

            this.AddEnumValue("SidelobeKeepOutMode",
                              typeof(SidelobeKeepOutMode),
                              () => SoftpanelResources.Methods.SidelobeKeepOutMode);

            // The keep-out time sits next to its mode enum. Both are independent keys with no
            // modifier linking them here.
            this.AddNumericValue("SidelobeKeepOutTime",
                                 UnitTerminations.TimeUnits,
                                 () => SoftpanelResources.Methods.SidelobeKeepOutTime);

            // Minimum rho is unitless and gets an explicit NumericConverter over NoUnits, like the
            // auto group distance values.
            this.AddNumericValue("SidelobeMinRhoLimit",
                                 Units.NoUnits,
                                 () => SoftpanelResources.Methods.MinimumRho,
                                 converter: new NumericConverter(Units.NoUnits));

            // Reference IQ.
            var referenceIQLabel = new LocalLabel("ReferenceIQLabel") { LabelFunc = SoftpanelResources.Methods.ReferenceIQ };
            // These are headings for the two correlation areas, reference IQ and time sidelobe
            // suppression.
            this.AddValue(referenceIQLabel);

            // Time Sidelobe Suppression.
            var timeSidelobeLabel = new LocalLabel("TimeSidelobeLabel") { LabelFunc = SoftpanelResources.Methods.TimeSidelobe };
            this.AddValue(timeSidelobeLabel);
        }

        /// <summary>
        /// Adds the view values used in the Scoring tab.
        /// </summary>
        private void AddScoringTabViewValues()
        {
            // Reference Pulses section.
            var referencePulsesLabel = new LocalLabel("ReferencePulsesLabel") { LabelFunc = SoftpanelResources.Methods.ReferencePulses };
            // This is the heading for the reference-pulse controls that follow: the enable, start
            // and stop pulse numbers and the copy action.
            this.AddValue(referencePulsesLabel);

            this.AddBooleanValue("ScoringEnable", () => string.Empty, () => SoftpanelResources.Methods.Scoring);

            // The StartPulseNumber and StopPulseNumber resources are methods called inside the
            // lambdas, so the text is fetched each time a label is requested.
            this.AddNumericValue("ScoringStartPulseNumber",
                                 Units.NoUnits,
                                 () => SoftpanelResources.Methods.StartPulseNumber());

            this.AddNumericValue("ScoringStopPulseNumber",
                                 Units.NoUnits,
                                 () => SoftpanelResources.Methods.StopPulseNumber());

            // This is an immediate action labelled CopyNow, in the same way as the correlation
            // copy.
            this.AddImmediateActionValue("ScoringCopyFromMeas", () => SoftpanelResources.Methods.CopyNow);

            // The sequence offset is counted in pulses, with its auto/manual companion key
            // ScoringSequenceOffsetAuto registered right after.
            AddNumericValue("ScoringSequenceOffset", "pulses", () => SoftpanelResources.Methods.SequenceOffset);
            this.AddAutoManualValue("ScoringSequenceOffsetAuto");

            // Metrics and Standard Inclusion Errors section.
            var metricsAndStandardIncErrorLabel = new LocalLabel("ScoringMetricsAndStandardIncErrorLabel")
                                                      {
                                                          LabelFunc = SoftpanelResources.Methods
                                                                                        .ScoringMetricsAndStandardIncErrorLabel
                                                      };
            // These are headings for the metric and inclusion error section and the recalled PDW
            // setup section.
            this.AddValue(metricsAndStandardIncErrorLabel);

            // Recalled PDW Setup section.
            var recalledPdwSetupLabel = new LocalLabel("ScoringRecalledPdwSetupLabel") { LabelFunc = SoftpanelResources.Methods.RecalledPdwSetup };
            this.AddValue(recalledPdwSetupLabel);

            // Top Level.
            this.AddNumericValue("ScoringTopLevelBaseError",
                                 UnitTerminations.DbUnits,
                                 () => SoftpanelResources.Methods.TopLevel);
            // Each scoring metric is a base-error value in its own units followed by an on/off
            // enable: dB for top level, time for width and PRI, frequency for frequency mean and
            // FM slope.
            this.AddOnOffValue("ScoringTopLevelEnable");

            // Width.
            this.AddNumericValue("ScoringWidthBaseError",
                                 UnitTerminations.TimeUnits,
                                 () => SoftpanelResources.Methods.Width());
            // The width and PRI label resources are called as methods, unlike TopLevel,
            // FrequencyMean and FMSlope, which are passed as properties.
            this.AddOnOffValue("ScoringWidthEnable");

            // Pri.
            this.AddNumericValue("ScoringPriBaseError",
                                 UnitTerminations.TimeUnits,
                                 () => SoftpanelResources.Methods.Pri());
            this.AddOnOffValue("ScoringPriEnable");

            // Frequency Mean.
            this.AddNumericValue("ScoringFreqMeanBaseError",
                                 UnitTerminations.FrequencyUnits,
                                 () => SoftpanelResources.Methods.FrequencyMean);
            this.AddOnOffValue("ScoringFreqMeanEnable");

            // FM Slope.
            this.AddNumericValue("ScoringFMSlopeBaseError",
                                 UnitTerminations.FrequencyUnits,
                                 () => SoftpanelResources.Methods.FMSlope);
            this.AddOnOffValue("ScoringFMSlopeEnable");

            // The PDW reference power is in dBm-only units and has no enable of its own.
            this.AddNumericValue("ScoringPdwReferencePower", UnitTerminations.DbmOnlyUnits, () => SoftpanelResources.Methods.PdwReferencePower);
        }

        /// <summary>
        /// Adds the view values used in the Advanced tab.
        /// </summary>
        private void AddAdvancedTabViewValues()
        {
            // Remove mean from data.
            this.AddOnOffValue("DemodPulseTrendRemoveMean", () => SoftpanelResources.Methods.RemoveMean);

            // Remove slope.
            this.AddOnOffValue("DemodPulseTrendRemoveSlope", () => SoftpanelResources.Methods.RemoveSlope);

            // Remove second order.
            this.AddOnOffValue("DemodPulseTrendRemove2Order", () => SoftpanelResources.Methods.RemoveSecondOrder);

            // Display Length.
            AddNumericValue("DemodTrendDispLen", "points", () => SoftpanelResources.Methods.DisplayLength);

            // Trendline Length.
            AddNumericValue("DemodTrendBufLen", "points", () => SoftpanelResources.Methods.TrendlineLength);

            // Histogram Range.
            this.AddEnumValue("DemodPulseHistRangeSel",
                              typeof(HistogramRangeSelection),
                              () => SoftpanelResources.Methods.HistogramRange);

            // Measurement Pause Enable.
            this.AddBooleanValue("DemodMeasPauseEnable", () => string.Empty, () => SoftpanelResources.Methods.MeasurementPauseEnable);

            // Metric.
            this.AddEnumValue("DemodMeasPauseMetric",
                              typeof(TableMetric),
                              () => SoftpanelResources.Methods.Metric);

            // The metric picker tree is stored as a plain local value next to DemodMeasPauseMetric
            // and holds TableMetric values on its leaves. The two threshold modifiers attached
            // after the next values call UpdateMeasurementPauseThreshold1State and
            // UpdateMeasurementPauseThreshold2State and are tied to DemodMeasPauseOper. They look
            // the thresholds up in Values, so they must stay after those AddNumericValue calls.
            this.AddValue(new LocalValue<object>("MeasurementPauseMetricCascadingList") { Value = CreateMeasurementPauseMetricCascadingListNode() });

            // Operator.
            this.AddEnumValue("DemodMeasPauseOper",
                              typeof(MeasurementPauseOperator),
                              () => SoftpanelResources.Methods.Operator);

            // Threshold.
            this.AddNumericValue("DemodMeasPauseThresh",
                                 Units.NoUnits,
                                 () => SoftpanelResources.Methods.Threshold);

            // Threshold 2.
            this.AddNumericValue("DemodMeasPauseThresh2",
                                 Units.NoUnits,
                                 () => SoftpanelResources.Methods.Threshold2);
            ((ParamValue)Values["DemodMeasPauseThresh"]).Modifier = new ValueModifier<ParamValue>(UpdateMeasurementPauseThreshold1State, this.Data["DemodMeasPauseOper"]);
            ((ParamValue)Values["DemodMeasPauseThresh2"]).Modifier = new ValueModifier<ParamValue>(UpdateMeasurementPauseThreshold2State, this.Data["DemodMeasPauseOper"]);
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Helper to add a Time parameter.
        /// </summary>
        private void AddTimeValue(string key, Func<string> labelFunc)
        {
            // Time values pass no converter, so they use whatever the three-argument base
            // AddNumericValue supplies, together with UnitTerminations.TimeUnits.
            this.AddNumericValue(key, UnitTerminations.TimeUnits, labelFunc);
        }

        /// <summary>
        /// Helper to add a Percentage parameter.
        /// </summary>
        private void AddPercentageValue(string key, Func<string> labelFunc)
        {
            // The PercentConverter uses the standard .NET fixed-point format {0:f2}, so a value of
            // 12.5 is shown as 12.50 with the percent units.
            this.AddNumericValue(key,
                                 UnitTerminations.PercentUnits,
                                 labelFunc,
                                 converter: new PercentConverter("{0:f2}"));
        }

        /// <summary>
        /// Helper to add a parameter with arbitrary units string. 
        /// </summary>
        private void AddNumericValue(string key, string unitString, Func<string> labelFunc)
        {
            // Used for counts with plain text units such as samples, pulses and points. The same
            // Units object goes to both the value and its converter, so shown and entered text use
            // one unit set.
            var units = new Units(unitString);
            // The two nulls fill the base overload's positional arguments between the label
            // function and the converter.
            AddNumericValue(key, units, labelFunc, null , null,
                new NumericConverter(units));
        }


        /// <summary>
        /// Public and static, it takes the data dictionary as an argument and needs no instance of
        /// this class. It starts in dB with a converter of default precision, and the modifier
        /// below replaces both according to the current reference.
        /// </summary>
        public static NumericParamValue CreateDetectionThresholdValue(IDataDictionary data, Func<string> labelFunc)
        {
            // Binds to DemodPulseDetectionThreshold in the supplied dictionary, not in this
            // instance's Data.
            var value = new NumericParamValue(data, "DemodPulseDetectionThreshold")
                            {
                                LabelFunc = labelFunc,
                                Units = UnitTerminations.DbUnits,
                                Converter = new NumericConverter(UnitTerminations.DbUnits)
                            };

            // SafeGet fetches the reference parameter once. The closure below captures that
            // object, so the modifier reads its current value each time it runs.
            var referenceParameter = data.SafeGet<IParameter>("DemodPulseDetectionThreshRef");
            // The modifier re-runs whenever the reference parameter changes. It switches the units
            // and converter between dB, used when the reference is relative to FFT average power,
            // and dBm for every other reference. RefreshMetadata has to follow the unit change so
            // the control picks up the new units. The threshold is read-only when the reference is
            // Manual.
            value.Modifier = new ValueModifier<ParamValue>(v =>
                    {
                        // Example: RelativeToFftAvgPower selects dB. Any other reference, Manual
                        // included, selects dBm only.
                        var units = ((DetectionThresholdReference)referenceParameter.Value == DetectionThresholdReference.RelativeToFftAvgPower)
                                        ? UnitTerminations.DbUnits
                                        : UnitTerminations.DbmOnlyUnits;
                        var npv = (NumericParamValue)v;
                        npv.Units = units;
                        // The replacement converter is given precision argument 2, which the
                        // initial converter did not have.
                        npv.Converter = new NumericConverter(units, 2);
                        npv.RefreshMetadata();
                        // Example: a Manual reference produces a read-only field shown in dBm,
                        // while RelativeToFftAvgPower produces an editable field in dB.
                        npv.IsReadOnly = ((DetectionThresholdReference)referenceParameter.Value == DetectionThresholdReference.Manual);
                    }, referenceParameter);

            // The caller registers the returned value, as AddPulseDetectionTabViewValues does with
            // AddValue.
            return value;
        }

        /// <summary>
        /// Method to get the FM Filter Bandwidth.
        /// </summary>
        private string GetFMFilterBandwidth()
        {
            // Both inputs are read fresh on every call, so the string follows the current
            // SampleRate and factor.
            var sampleRate = Data.SafeGet<IDoubleParameter>("SampleRate").Value;
            var fmFiltBWFactor = Data.SafeGet<IDoubleParameter>("DemodPulseFMFiltBWFactor").Value;

            // Convert from percent to factor.
            var fmFilterBandwidth = sampleRate * fmFiltBWFactor / 100.0;

            // Example: 10 MHz with a factor of 10 percent gives 10e6 × 10 / 100 = 1e6, which is
            // then formatted as a frequency string.
            return NumericStringFormatter.ToFrequencyDigitsString(fmFilterBandwidth);
        }

        /// <summary>
        /// Method to get the FM Filter Aperture.
        /// </summary>
        private string GetFMFilterAperture()
        {
            // These are the same two inputs as GetFMFilterBandwidth, read on each call.
            var sampleRate = Data.SafeGet<IDoubleParameter>("SampleRate").Value;
            var fmFiltBWFactor = Data.SafeGet<IDoubleParameter>("DemodPulseFMFiltBWFactor").Value;

            // Convert from percent to factor.
            var fmFilterBandwidthFactor = fmFiltBWFactor / 100.0;

            // Fit the compensation poly.
            double phaseCompFact;
            // Below 0.005 the segment is (0.558 + f × 0.0086 / 0.005) × f, so its slope rises from
            // 0.558 to 0.5666 and meets the next segment at f = 0.005, because 0.558 + 0.0086 =
            // 0.5666.
            const double linecor = 0.558;
            const double x1 = 0.005;
            const double y1 = 0.0086;
            const double x2 = 0.1324;
            const double x3 = 0.4150;
            // Example at f = 0.1 (10 percent): f is not below 0.005 but is below 0.1324, so
            // phaseCompFact = 0.5666 × 0.1 = 0.05666. Between 0.1324 and 0.415 the slope is 0.562,
            // and from 0.415 up the line is 2.8f − 0.9.
            if (fmFilterBandwidthFactor < x1)
                phaseCompFact = (linecor + fmFilterBandwidthFactor * y1 / x1) * fmFilterBandwidthFactor;

            else if (fmFilterBandwidthFactor < x2)
                phaseCompFact = 0.5666 * fmFilterBandwidthFactor;

            else if (fmFilterBandwidthFactor < x3)
                phaseCompFact = 0.562 * fmFilterBandwidthFactor;
            else
                phaseCompFact = ((2.8 * fmFilterBandwidthFactor) - .9);

            // Doubling gives 0.11332 in the example, and the result is then capped at 0.5. The cap
            // only takes effect in the last segment: 2.8f − 0.9 exceeds 0.25 for every f ≥ 0.415,
            // so any factor of 41.5 percent or more ends at 0.5.
            double phaseCompensation = (phaseCompFact * 2);
            const double minPhaseCompensation = 0.5;
            if (phaseCompensation > minPhaseCompensation)
                phaseCompensation = minPhaseCompensation;

            // The constant is divided by 2π times the compensation. For 0.11332 that is 8.9868 /
            // 0.71201 ≈ 12.62, and at the 0.5 cap it is 8.9868 / π ≈ 2.861.
            const double cblusQ = 8.9868189158181278;
            var filterApertureInSecs = cblusQ / (2.0 * Math.PI * phaseCompensation);
            // Multiplying by the sample period, one over the rate, turns the quotient into
            // seconds. For example, 12.62 at 10 MHz (period 1e-7 s) gives about 1.262e-6 s.
            var filterAperturePts = 1.0 / sampleRate;
            var filterAperture = filterAperturePts * filterApertureInSecs;
            // The result goes through _apertureConverter, with its s, ms, us and ns unit set, not
            // through the frequency formatter used for the bandwidth.
            return _apertureConverter.ConvertToString(filterAperture);
        }

        /// <summary>
        /// Builds the two-level picker for the measurement pause metric. It is a root with two
        /// column headers, GroupWithoutSymbol and Metric, followed by ten group nodes, each holding
        /// TableMetric leaves in the order listed. Group nodes pass null where leaves pass their
        /// TableMetric.
        /// </summary>
        private static XCascadingListNode CreateMeasurementPauseMetricCascadingListNode()
        {
            var createParams = new XCascadingListNodeParams(new Func<string>[]
                                                                {
                                                                    SoftpanelResources.Methods.GroupWithoutSymbol,
                                                                    SoftpanelResources.Methods.Metric
                                                                });

            // The root node takes the RootString text and the column header parameters, and the
            // groups are added to it in display order.
            var root = new XCascadingListNode(null, SoftpanelResources.Methods.RootString, createParams);
            // The Decode group holds the done, pulse, repetition interval and missing counters and
            // the missing rate.
            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Decode,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.PulseDataDoneCounter),
                             CreateCascadingListNode(TableMetric.PulseCounter),
                             CreateCascadingListNode(TableMetric.RepetitionIntervalCounter),
                             CreateCascadingListNode(TableMetric.MissingCounter),
                             CreateCascadingListNode(TableMetric.MissingRate)
                         });

            // The Level group holds seven power metrics, including both on/off ratio directions.
            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Level,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.TopPower),
                             CreateCascadingListNode(TableMetric.BasePower),
                             CreateCascadingListNode(TableMetric.AveragePower),
                             CreateCascadingListNode(TableMetric.OnPower),
                             CreateCascadingListNode(TableMetric.OffPower),
                             CreateCascadingListNode(TableMetric.OnOffPowerRatio),
                             CreateCascadingListNode(TableMetric.OffOnPowerRatio)
                         });

            // The Droop group holds top-level statistics: max, min, mean, standard deviation and
            // delta.
            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Droop,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.Max_Top),
                             CreateCascadingListNode(TableMetric.Min_Top),
                             CreateCascadingListNode(TableMetric.Mean_Top),
                             CreateCascadingListNode(TableMetric.StandardDeviation_Top),
                             CreateCascadingListNode(TableMetric.Delta_Top)
                         });

            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Overshoot,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.BeforeMax),
                             CreateCascadingListNode(TableMetric.AfterMax)
                         });

            // The Ripple group holds only two metrics: peak-to-peak maximum and standard deviation
            // of the top ripple.
            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Ripple,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.Max_Top_Ripple_pp),
                             CreateCascadingListNode(TableMetric.StandardDeviation_Top_Ripple)
                         });

            // The Time group holds nine metrics: rise, fall, width, interval and five PRI
            // variants.
            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Time,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.RiseTime),
                             CreateCascadingListNode(TableMetric.FallTime),
                             CreateCascadingListNode(TableMetric.PulseWidth),
                             CreateCascadingListNode(TableMetric.IntervalTime),
                             CreateCascadingListNode(TableMetric.PRI),
                             CreateCascadingListNode(TableMetric.PRI_Slope),
                             CreateCascadingListNode(TableMetric.PRI_Deviation),
                             CreateCascadingListNode(TableMetric.PRI_MaxDeviation),
                             CreateCascadingListNode(TableMetric.PRI_Violation)
                         });

            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Freq,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.Freq_Top),
                             CreateCascadingListNode(TableMetric.Freq_Base),
                             CreateCascadingListNode(TableMetric.Freq_Chirp),
                             CreateCascadingListNode(TableMetric.FrequencyMean),
                             CreateCascadingListNode(TableMetric.FrequencyDeviation),
                             CreateCascadingListNode(TableMetric.Freq_MaxDeviation)
                         });

            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Phase,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.Phase_Max),
                             CreateCascadingListNode(TableMetric.Phase_Min),
                             CreateCascadingListNode(TableMetric.Phase_Mean),
                             CreateCascadingListNode(TableMetric.Phase_StandardDeviation),
                             CreateCascadingListNode(TableMetric.Phase_Slope),
                             CreateCascadingListNode(TableMetric.Phase_FirstDerivative)
                         });

            // The BestFitFM group is the largest, with twelve metrics.
            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.BestFitFM,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.BestFitFM_Mean),
                             CreateCascadingListNode(TableMetric.BestFitFM_SlopeStart),
                             CreateCascadingListNode(TableMetric.BestFitFM_SlopeStop),
                             CreateCascadingListNode(TableMetric.BestFitFM_Chirp),
                             CreateCascadingListNode(TableMetric.BestFitFM_ChirpStart),
                             CreateCascadingListNode(TableMetric.BestFitFM_ChirpStop),
                             CreateCascadingListNode(TableMetric.BestFitFM_StartDeviation),
                             CreateCascadingListNode(TableMetric.BestFitFM_StopDeviation),
                             CreateCascadingListNode(TableMetric.BestFitFM_MaxAbsoluteDeviation),
                             CreateCascadingListNode(TableMetric.BestFitFM_RMS),
                             CreateCascadingListNode(TableMetric.BestFitFM_Rho),
                             CreateCascadingListNode(TableMetric.BestFitFM_EVM)
                         });

            // The Correlation group holds rho plus phase, frequency and amplitude errors. A
            // TableMetric not listed in any group has no leaf in this tree.
            root.Add(new XCascadingListNode(null,
                                            SoftpanelResources.Methods.Correlation,
                                            null)
                         {
                             CreateCascadingListNode(TableMetric.Correlation_rho),
                             CreateCascadingListNode(TableMetric.Correlation_PhaseError),
                             CreateCascadingListNode(TableMetric.Correlation_FreqError),
                             CreateCascadingListNode(TableMetric.Correlation_AmplitudeError)
                         });

            // Each call returns a new tree, and the constructor calls it once per view data
            // object.
            return root;
        }

        private static XCascadingListNode CreateCascadingListNode(TableMetric tableMetric)
        {
            // The lambda captures tableMetric, so EnumUtils.GetGuiName runs whenever the label
            // text is requested, not while the tree is built.
            return new XCascadingListNode(tableMetric, () => EnumUtils.GetGuiName(tableMetric));
        }

        /// <summary>
        /// Update the active state of the Measurement Pause Thresholds.
        /// </summary>
        private void UpdateMeasurementPauseThreshold1State(ParamValue paramValue)
        {
            // Starts editable, and only IsTrue or IsFalse makes the first threshold read-only. Any
            // operator not named in the switch leaves it editable.
            bool readOnly = false;
            MeasurementPauseOperator measurementPauseOperator =
                Data.SafeGetValue<MeasurementPauseOperator>("DemodMeasPauseOper");
            switch (measurementPauseOperator)
            {
                case MeasurementPauseOperator.IsTrue:
                case MeasurementPauseOperator.IsFalse:
                    readOnly = true;
                    break;
            }

            // The modifier receives the ParamValue it is attached to and sets the flag on it
            // directly. It runs whenever DemodMeasPauseOper changes.
            paramValue.IsReadOnly = readOnly;
        }

        /// <summary>
        /// Update the active state of the Measurement Pause Thresholds.
        /// </summary>
        private void UpdateMeasurementPauseThreshold2State(ParamValue paramValue)
        {
            // Starts from the opposite default: the second threshold is read-only unless the
            // operator is one of the four ordered comparisons. Example: GreaterThan leaves both
            // thresholds editable, while IsTrue makes both read-only.
            bool readOnly = true;
            MeasurementPauseOperator measurementPauseOperator =
                Data.SafeGetValue<MeasurementPauseOperator>("DemodMeasPauseOper");
            switch (measurementPauseOperator)
            {
                case MeasurementPauseOperator.GreaterThanOrEqual:
                case MeasurementPauseOperator.GreaterThan:
                case MeasurementPauseOperator.LessThanOrEqual:
                case MeasurementPauseOperator.LessThan:
                    readOnly = false;
                    break;
            }

            // An operator outside both switches leaves the first threshold editable and this one
            // read-only.
            paramValue.IsReadOnly = readOnly;
        }
        #endregion

    }
}
