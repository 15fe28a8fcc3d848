/*
 * Builds the soft-panel values for the advanced settings of a digital demodulation measurement,
 * each bound to a named entry in the measurement's data dictionary. The constructor stores the
 * measurement and its dictionary, then calls a fixed series of Add methods. Each method returns
 * early when its key is in ValuesInfo.ExcludeKeys; otherwise it creates a value with a label,
 * units and a converter, then registers it through AddValue. Values that depend on the modulation
 * format get an initial visibility plus a ValueModifier that recomputes it. That modifier lists
 * the ModulationFormat parameter as its trigger, and the FSK reference deviation also lists its
 * auto flag. Two visibility predicates are virtual, so a derived view can change which formats
 * show the transmit offset and the reference deviation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Relies on members of ViewData: Measurement, Data, ValuesInfo, AddValue and AddOnOffValue.
    /// </summary>
    class AdvancedViewData : ViewData
    {
        /// <summary>
        /// Shared by the equalizer filter length and the clock adjust values, so both display in
        /// symbols.
        /// </summary>
        private NumericConverter symbolConverter = new NumericConverter(new Units("symbols"));
        /// <summary>
        /// Shared by the R2R1Ratio and R3R1Ratio values, which carry no units.
        /// </summary>
        private NumericConverter noUnitConverter = new NumericConverter(Units.NoUnits, 4);
        /// <summary>
        /// Data is assigned from the measurement's dictionary before any Add call, because every
        /// Add method that binds a parameter by key reads Data.
        /// </summary>
        public AdvancedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;
           
            // The call order below is the order in which values reach AddValue.
            AddLabelStrings();
            AddEqOnOffState();
            AddEqFilterLength();
            AddEqConvergence();
            AddEqHoldState();
            AddResetFilterCoeffs();
            AddFftWindowType();
            AddPhaseNoiseOpt();
            AddGainImbQuadSkewCouple();
            AddClockAdjust();
            AddIqRotation();
            AddIqNormalize();
            AddApskR2R1Ratio();
            AddApskR3R1Ratio();
            AddLowSnrEnhancement();
            AddEvmNormalizationRef();
            AddCpmIndexAuto();
            AddCpmIndex();
            AddTxFreqOffset();
            AddFskRefDeviation();
            AddUseClientCodeWordBits();
            AddAntiAliasFilter();
            AddMultiCarrierFilter();
            AddCompesateIqOffset();
            AddArbitrarySampleRate();
        }

        /// <summary>
        /// Adds heading-only string values that are bound to no parameter and are added without any
        /// ExcludeKeys check.
        /// </summary>
        private void AddLabelStrings()
        {
            LocalStringValue eqSettings = new LocalStringValue("EqualizerSettings");
            eqSettings.LabelFunc = SoftpanelResources.Methods.EqualizerTitle;
            AddValue(eqSettings);
                    
            //to handle "FFT"
            LocalStringValue fftSettings = new LocalStringValue("FftSettings");
            fftSettings.LabelFunc = SoftpanelResources.Methods.FFT;
            AddValue(fftSettings);

            // to handle "Burst Search"
            LocalStringValue burstSettings = new LocalStringValue("BurstSearchSettings");
            burstSettings.LabelFunc = SoftpanelResources.Methods.BurstSearch;
            // The burst search heading is still registered under its key, but it starts hidden.
            burstSettings.IsVisible = false;
            AddValue(burstSettings);

            // to handle "Advanced"
            LocalStringValue adv = new LocalStringValue("AdvancedLabel");
            adv.LabelFunc = SoftpanelResources.Methods.Advanced;
            AddValue(adv);
        }

        private void AddEqOnOffState()
        {
            // Every Add method opens with a guard like this one. A listed key means no value and
            // no modifier is created for that setting.
            if (ValuesInfo.ExcludeKeys.Contains("EqualizerState"))
                return;

            AddOnOffValue("EqualizerState", SoftpanelResources.Methods.EqualizerTitle, null, null);
        }

        private void AddEqFilterLength()
        {
            if (ValuesInfo.ExcludeKeys.Contains("EqualizerLength"))
                return;

            // Binds by key to Data and uses the shared symbol converter, like the clock adjust
            // value.
            NumericParamValue npv = new NumericParamValue(Data, "EqualizerLength");
            npv.LabelFunc = SoftpanelResources.Methods.FilterLength;
            npv.Units = UnitTerminations.SymbolsUnits;
            npv.Converter = symbolConverter;

            AddValue(npv);
        }

        private void AddEqConvergence()
        {
            if (ValuesInfo.ExcludeKeys.Contains("EqualizerConvergence"))
                return;

            // Unitless, and unlike the ring ratios it sets no converter.
            NumericParamValue npv = new NumericParamValue(Data, "EqualizerConvergence");
            npv.LabelFunc = SoftpanelResources.Methods.Convergence;
            npv.Units = Units.NoUnits;

            AddValue(npv);
        }

        private void AddEqHoldState()
        {
            if (ValuesInfo.ExcludeKeys.Contains("EqualizerHoldState"))
                return;

            AddOnOffValue("EqualizerHoldState", SoftpanelResources.Methods.Hold, null, null);
        }

        private void AddResetFilterCoeffs()
        {
            if (ValuesInfo.ExcludeKeys.Contains("DoResetFilterCoeffsImmediateAction"))
                return;

            // An action rather than a parameter: it holds no state and only runs DoReset when
            // triggered.
            ActionValue actionVal = new ActionValue("DoResetFilterCoeffsImmediateAction");
            actionVal.LabelFunc = SoftpanelResources.Methods.Reset;
            actionVal.Action = DoReset;

            AddValue(actionVal);
        }

        private void DoReset()
        {
            // Looks up the info provider on every invocation, then asks it to reset the equalizer
            // coefficients.
            IDDemodMeasInfoProvider infoProvider = Measurement.GetInterface<IDDemodMeasInfoProvider>();
            infoProvider.DoResetEqualizerCoeffs();
        }


        private void AddFftWindowType()
        {
            if (ValuesInfo.ExcludeKeys.Contains("FftWindowType"))
                return;

            // Supplies display-name functions for four window types. The uniform entry uses an
            // FFT-specific name, while the other three reuse filter-type names.
            Dictionary<object, LabelProvider> labels = new Dictionary<object, LabelProvider>();
            labels.Add(FftWindowType.Flattop, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeFlattop });
            labels.Add(FftWindowType.Gaussian, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeGaussian });
            labels.Add(FftWindowType.Hanning, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeHanning });
            labels.Add(FftWindowType.Uniform, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FftWindowTypeUniform });

            EnumParamValue enumValue = new EnumParamValue(Data, "FftWindowType", labels);
            enumValue.LabelFunc = SoftpanelResources.Methods.FftWindowTitle;

            AddValue(enumValue);
        }

        private void AddPhaseNoiseOpt()
        {
            // This key contains spaces, unlike the others, and must match the dictionary entry
            // exactly for both the exclusion check and the binding.
            if (ValuesInfo.ExcludeKeys.Contains("Phase Noise Opt"))
                return;


            PhaseNoiseOptimizationUtils utils = new PhaseNoiseOptimizationUtils(Data);

            // The entries are built by a helper from the current dictionary. The cast gives the
            // pair sequence that this EnumParamValue constructor takes.
            EnumParamValue enumValue = new EnumParamValue(Data, "Phase Noise Opt", (IEnumerable<KeyValuePair<object, LabelProvider>>)utils.ConstructPhaseNoiseOptimizationEntries(Data));
            enumValue.LabelFunc = SoftpanelResources.Methods.PhaseNoiseOptimization;

            AddValue(enumValue);
        }

        private void AddGainImbQuadSkewCouple()
        {
            if (ValuesInfo.ExcludeKeys.Contains("GainImbQuadSkewCouple"))
                return;

            AddOnOffValue("GainImbQuadSkewCouple", SoftpanelResources.Methods.GainImbQuadSkewCoupling, null, null);

        }

        private void AddClockAdjust()
        {
            if (ValuesInfo.ExcludeKeys.Contains("ClockAdjustInSymbol"))
                return;

            NumericParamValue npv = new NumericParamValue(Data, "ClockAdjustInSymbol");
            npv.LabelFunc = SoftpanelResources.Methods.ClockAdjust;
            npv.Units = UnitTerminations.SymbolsUnits;
            npv.Converter = symbolConverter;

            AddValue(npv);

        }

        private void AddIqRotation()
        {
            if (ValuesInfo.ExcludeKeys.Contains("IqRotation"))
                return;

            // modFormat is fetched only to be listed as the modifier's trigger. The visibility
            // test itself reads Data.
            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");

            NumericParamValue npv = new NumericParamValue(Data, "IqRotation");
            npv.LabelFunc = SoftpanelResources.Methods.IqRotation;
            npv.Units = new Units("°");


            // The F0 format shows the rotation with no decimal places; for example, 12.6 would
            // render as 13.
            npv.Converter = new SingleUnitConverter("°", "{0:F0}");
            // Visibility is computed once here for the current format. The modifier below
            // recomputes it whenever ModulationFormat is signalled.
            npv.IsVisible = DDemodMeasUtils.IsIqModulation(Data);
            npv.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = DDemodMeasUtils.IsIqModulation(Data), new object[] { modFormat });
            AddValue(npv);
        }

        private void AddIqNormalize()
        {
            if (ValuesInfo.ExcludeKeys.Contains("IqNormalizeState"))
                return;

            AddOnOffValue("IqNormalizeState", SoftpanelResources.Methods.IqNormalize, null, null);
        }

        private void AddApskR2R1Ratio()
        {
            if (ValuesInfo.ExcludeKeys.Contains("R2R1Ratio"))
                return;

            // Same pattern as the IQ rotation: shown only for APSK formats, with ModulationFormat
            // as the trigger.
            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");

            NumericParamValue npv = new NumericParamValue(Data, "R2R1Ratio");
            npv.LabelFunc = SoftpanelResources.Methods.ApskR2R1Ration;
            npv.Units = Units.NoUnits;
            npv.Converter = noUnitConverter;
            npv.IsVisible = DDemodMeasUtils.IsApskFormat(Data); // SA-20843
            npv.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = DDemodMeasUtils.IsApskFormat(Data), new object[] { modFormat });
            AddValue(npv);
        }

        private void AddApskR3R1Ratio()
        {
            if (ValuesInfo.ExcludeKeys.Contains("R3R1Ratio"))
                return;

            // Mirrors AddApskR2R1Ratio for the second ring ratio, with the same converter and the
            // same visibility rule.
            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");

            NumericParamValue npv = new NumericParamValue(Data, "R3R1Ratio");
            npv.LabelFunc = SoftpanelResources.Methods.ApskR3R1Ration;
            npv.Units = Units.NoUnits;
            npv.Converter = noUnitConverter;
            npv.IsVisible = DDemodMeasUtils.IsApskFormat(Data); // SA-20843
            npv.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = DDemodMeasUtils.IsApskFormat(Data), new object[] { modFormat });
            AddValue(npv);
        }

        private void AddLowSnrEnhancement()
        {
            if (ValuesInfo.ExcludeKeys.Contains("LowSNRFlag"))
                return;

            AddOnOffValue("LowSNRFlag", SoftpanelResources.Methods.LowSnrEnhancement, null, null);

        }

        
        private void AddCpmIndexAuto()
        {
            if (ValuesInfo.ExcludeKeys.Contains("CpmIndexAuto"))
                return;

            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");
            // A boolean bound by key, displayed with on/off labels.
            BooleanParamValue bpv = new BooleanParamValue(Data, "CpmIndexAuto", BoolLabelType.OnOff);
            bpv.LabelFunc = SoftpanelResources.Methods.CpmAutoH1H2;
            // The format value is cast to ModulationFormat and compared with Cpm, so this toggle
            // appears only for CPM.
            bpv.IsVisible = (ModulationFormat)modFormat.Value == ModulationFormat.Cpm;
            bpv.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = (ModulationFormat)modFormat.Value == ModulationFormat.Cpm, new object[] { modFormat });
            AddValue(bpv);
        }

        
       
        private void AddCpmIndex()
        {
            if (ValuesInfo.ExcludeKeys.Contains("CpmIndex"))
                return;

            // Fixed literal labels rather than resource lookups. Each lambda ignores its enum
            // argument and returns a constant text.
            Dictionary<object, LabelProvider> labels = new Dictionary<object, LabelProvider>();
            labels.Add(CpmIndex.Index0, new LabelProvider { EnumToLabelFunc = (ev) => "12/16, 13/16" });
            labels.Add(CpmIndex.Index1, new LabelProvider { EnumToLabelFunc = (ev) => "7/16, 10/16" });
            labels.Add(CpmIndex.Index2, new LabelProvider { EnumToLabelFunc = (ev) => "6/16, 7/16" });
            labels.Add(CpmIndex.Index3, new LabelProvider { EnumToLabelFunc = (ev) => "5/16, 6/16" });
            labels.Add(CpmIndex.Index4, new LabelProvider { EnumToLabelFunc = (ev) => "4/16, 5/16" });
            labels.Add(CpmIndex.Msk, new LabelProvider { EnumToLabelFunc = (ev) => "1/2 (MSK)" });
            labels.Add(CpmIndex.HalfCpm, new LabelProvider { EnumToLabelFunc = (ev) => "1/3 (HCPM)" });

            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");
            EnumParamValue enumValue = new EnumParamValue(Data, "CpmIndex", labels);
            enumValue.LabelFunc = SoftpanelResources.Methods.CpmIndex;
            // Uses the same CPM-only visibility rule and trigger as the auto toggle above.
            enumValue.IsVisible = (ModulationFormat)modFormat.Value == ModulationFormat.Cpm;
            enumValue.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = (ModulationFormat)modFormat.Value == ModulationFormat.Cpm, new object[] { modFormat });
            AddValue(enumValue);
        }

        private void AddTxFreqOffset()
        {
            if (ValuesInfo.ExcludeKeys.Contains("TxFreqOffset"))
                return;

            // The entry is cast with as, so if it is not an IFrequencyParameter, fp is null and
            // nothing is added.
            IFrequencyParameter fp = Data["TxFreqOffset"] as IFrequencyParameter;
            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");
            if (fp != null)
            {
                // Built from the parameter object instead of a key, which is why the null check
                // must come first.
                NumericParamValue fpv = new NumericParamValue(fp);
                fpv.LabelFunc = SoftpanelResources.Methods.TxFreqOffset;
                fpv.Units = UnitTerminations.FrequencyUnits;
                fpv.IsVisible = IsTxFreqOffsetVisible(Data);
                // Calls the virtual predicate, so an override changes both the initial and the
                // later visibility.
                fpv.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = IsTxFreqOffsetVisible(Data), new object[] { modFormat });
                AddValue(fpv);
            }
        }
        // SA-14343, dependent on modulation type rather than point, currently applicable to FM
        protected virtual bool IsTxFreqOffsetVisible(IDataDictionary dict)
        {
            return (DDemodMeasUtils.IsFskFormat(dict) || DDemodMeasUtils.IsCpmFmFormat(dict));
        }

        private void AddFskRefDeviation()
        {
            // Either key being excluded drops both the deviation value and its auto toggle, since
            // they are added as a pair.
            if (ValuesInfo.ExcludeKeys.Contains("FskDeviationRef") || ValuesInfo.ExcludeKeys.Contains("FskDeviationRefAuto"))
                return;

            IFrequencyParameter frqReferenceDeviation = Data["FskDeviationRef"] as IFrequencyParameter;
            IBooleanParameter devRefAuto = Data["FskDeviationRefAuto"] as IBooleanParameter;
            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");
            
            // Both entries must have the expected types, or neither value is added.
            if ((frqReferenceDeviation != null) && (devRefAuto != null))
            {
                NumericParamValue refDevN = new NumericParamValue(frqReferenceDeviation);
                refDevN.LabelFunc = SoftpanelResources.Methods.FskDeviationReference;
                refDevN.Units = UnitTerminations.FrequencyUnits;
                refDevN.IsVisible = IsFskRefDeviationVisible(Data);
                // The value is read-only while the auto flag is true. For example, with auto on
                // the deviation can be seen but not edited; with auto off it becomes editable.
                refDevN.IsReadOnly = devRefAuto.Value;
                refDevN.Modifier = new ValueModifier<ParamValue>(pv => 
                {
                    pv.IsVisible = IsFskRefDeviationVisible(Data);
                    pv.IsReadOnly = devRefAuto.Value;
                }, new object[] { modFormat, devRefAuto });

                AddValue(refDevN);

                // Uses auto/manual labels. Its modifier tracks only the format, because its own
                // value never hides it.
                BooleanParamValue refDevAuto = new BooleanParamValue(devRefAuto, BoolLabelType.AutoMan);
                refDevAuto.IsVisible = IsFskRefDeviationVisible(Data);
                refDevAuto.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = IsFskRefDeviationVisible(Data), new object[] { modFormat });
                AddValue(refDevAuto);
            }
        }
        // SA-14263, dependent on modulation type rather than point, applicable to both FSK and FM
        protected virtual bool IsFskRefDeviationVisible(IDataDictionary dict)
        {
            return (DDemodMeasUtils.IsFskFormat(dict) || DDemodMeasUtils.IsCpmFmFormat(dict));
        }

        private void AddEvmNormalizationRef()
        {
            if (ValuesInfo.ExcludeKeys.Contains("EvmNormalizationReference"))
                return;

            // Bound by key with no label map, so the displayed choices come from the parameter
            // itself.
            EnumParamValue evp = new EnumParamValue(Data, "EvmNormalizationReference");
            evp.LabelFunc = SoftpanelResources.Methods.EvmNormalizationRef;
            // Attaches a message to the MagnitudeError choice, to be used while that choice is
            // disabled.
            evp.GetMemberInfo(NormalizationReference.MagnitudeError).DisabledErrorMsg = SoftpanelResources.AvailableForFormatWithMultiMagLevel;
            AddValue(evp);
        }

        private void AddUseClientCodeWordBits()
        {
            if (ValuesInfo.ExcludeKeys.Contains("UseClientCodeWords"))
                return;

            AddOnOffValue("UseClientCodeWords", SoftpanelResources.Methods.UseClientCodeWords, null, null);

        }

        private void AddAntiAliasFilter()
        {
            if (ValuesInfo.ExcludeKeys.Contains("AntiAliasingFilterState"))
                return;

            AddOnOffValue("AntiAliasingFilterState", SoftpanelResources.Methods.AntiAliasFilter, null, null);
        }

        private void AddMultiCarrierFilter()
        {
            // Excluding either the state or the bandwidth key suppresses the whole group,
            // including its heading.
            if (ValuesInfo.ExcludeKeys.Contains("IfFilterState") || ValuesInfo.ExcludeKeys.Contains("IfFilterBandwidth"))
                return;

            // The heading is added before the parameter type checks, so it is registered even when
            // the two entries below are missing or have other types.
            LocalStringValue mcfTitle = new LocalStringValue("MultiCarrierFilterSettings");
            mcfTitle.LabelFunc = SoftpanelResources.Methods.MultiCarrierFilter;
            AddValue(mcfTitle);

            IFrequencyParameter bandwidth = Data["IfFilterBandwidth"] as IFrequencyParameter;
            IBooleanParameter state = Data["IfFilterState"] as IBooleanParameter;
            // The bandwidth value is bound to the cast object, while the on/off state is added by
            // key. The cast state is used only in this null check.
            if ((state != null) && (bandwidth != null))
            {
                // bandwidth
                NumericParamValue npv = new NumericParamValue(bandwidth);
                // Both the bandwidth and the state reuse the multi-carrier filter label.
                npv.LabelFunc = SoftpanelResources.Methods.MultiCarrierFilter;
                npv.Units = UnitTerminations.FrequencyUnits;
                AddValue(npv);

                // state
                AddOnOffValue("IfFilterState", SoftpanelResources.Methods.MultiCarrierFilter, null, null);
            }
        }

        private void AddArbitrarySampleRate()
        {
            if (ValuesInfo.ExcludeKeys.Contains("EnableArbitrarySampleRate"))
                return;

            // An on/off value whose label comes from the ArbitraryIFFreq resource, even though its
            // key names the arbitrary sample rate.
            AddOnOffValue("EnableArbitrarySampleRate", SoftpanelResources.Methods.ArbitraryIFFreq, null, null);
        }

        private void AddBurstSearchThreshold()
        {
            if (ValuesInfo.ExcludeKeys.Contains("BurstSearchThreshold"))
                return;

            NumericParamValue npv = new NumericParamValue(Data, "BurstSearchThreshold");
            npv.LabelFunc = SoftpanelResources.Methods.BurstSearchThreshold;
            npv.Converter = new NumericConverter(new Units("dB"), 2);
            npv.Units = UnitTerminations.DbUnits;
            AddValue(npv);
        }

        private void AddCompesateIqOffset()
        {
            if (ValuesInfo.ExcludeKeys.Contains("IsCompensateIqOffset"))
                return;

            IEnumParameter modFormat = Data.SafeGet<IEnumParameter>("ModulationFormat");
            // The value is constructed with literal true/false labels, and InitLabelType then sets
            // it to on/off labels.
            BooleanParamValue bpv = new BooleanParamValue(Data, "IsCompensateIqOffset", null, BoolLabelType.LiteralTrueFalse);
            bpv.InitLabelType = BoolLabelType.OnOff;
            bpv.LabelFunc = SoftpanelResources.Methods.IQOffsetCompensation;
            
            // Shown only for IQ modulation formats, with ModulationFormat as the trigger, in the
            // same way as the IQ rotation.
            bpv.IsVisible = DDemodMeasUtils.IsIqModulation(Data);
            bpv.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = DDemodMeasUtils.IsIqModulation(Data), new object[] { modFormat });
            AddValue(bpv);
        }
    }

}
