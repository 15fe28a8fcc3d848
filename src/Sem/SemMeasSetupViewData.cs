/*
 * Builds the softpanel values for the SEM measurement setup screen. The constructor merges shared
 * setup settings and a measurement-standard view, then swaps the generic averaging entries for
 * SEM-specific ones. It then adds entries for the measurement method, the sweep rule, per-channel
 * sweep and bandwidth settings, the detector, the reference type, the three reference values and
 * the tab labels. Per-channel entries read from parameter arrays and share one modifier that
 * points them at the element chosen by the RadioDeviceIndex parameter. The reference-value entries
 * watch MeasType and turn read-only unless it matches their type, while static helpers build
 * offset-frequency entries from a dictionary passed in.
 */
namespace Xsa.Presentation.Sem
{
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.MAC.PhysicsEnums;
    using Agilent.SA.Measurements.Sem;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using MeasurementTypeEnum = Agilent.SA.MAC.Sem.RefType;

    /// <summary>
    /// Setup view data for the SEM measurement; everything is assembled in the constructor, so the
    /// order of the Add calls there is the order entries are added to Values.
    /// </summary>
    internal class SemMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// Parameter whose value selects which element of each per-channel parameter array is
        /// shown; read once for the initial index and again by _modifier.
        /// </summary>
        protected IIntParameter _radioDeviceIndex;
        /// <summary>
        /// Single modifier shared by all per-channel entries in the constructor; it sets an entry's
        /// ActiveIndex from _radioDeviceIndex, with that parameter supplied as its dependency.
        /// </summary>
        protected ValueModifier<ParamValue> _modifier;

        public SemMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            // Merging the shared settings first means any entries it supplies are already in
            // Values before the removals and additions below.
            this.Merge(new MeasSetupSettingsViewData(meas, info, context));

            // Virtual hook so a derived view can merge a different standard view; it runs from
            // this constructor before any derived constructor body.
            this.AddMeasStandard(meas, info, context);
            // Drops any generic "Average State" and "Average Number" entries present at this point
            // so the SemAverageState and SemAverageNumber entries added next are the averaging
            // controls shown.
            this.Values.Remove("Average State");
            this.Values.Remove("Average Number");
            this.AddAverageState();
            this.AddAverageNumber();
            this.AddMeasurementMethod();
            this.AddRrcFilterAlpha();
            this.AddSweepTypeRule();
            // Must be fetched before _modifier is built and before the per-channel Add calls,
            // because all of them read its Value.
            _radioDeviceIndex = this.Data.SafeGet<IIntParameter>("RadioDeviceIndex");
            // The lambda reads _radioDeviceIndex.Value when it runs, not the value at
            // construction, so later index changes are picked up by the entries it is attached to.
            _modifier = new ValueModifier<ParamValue>(rv => rv.ActiveIndex = _radioDeviceIndex.Value, _radioDeviceIndex);
            // Each per-channel entry gets the current index as its starting element, e.g. with
            // RadioDeviceIndex at 2 every array entry below starts on element 2; the shared
            // modifier handles later changes.
            this.AddIntegBW(_radioDeviceIndex.Value, _modifier);
            this.AddSpan(_radioDeviceIndex.Value, _modifier);
            this.AddSweepTime(_radioDeviceIndex.Value, _modifier);
            this.AddSweepTimeAuto(_radioDeviceIndex.Value, _modifier);
            this.AddSweepType(_radioDeviceIndex.Value, _modifier);
            this.AddSweepTypeAuto(_radioDeviceIndex.Value, _modifier);
            this.AddResBW(_radioDeviceIndex.Value, _modifier);
            this.AddResBWAuto(_radioDeviceIndex.Value, _modifier);
            this.AddVideoBW(_radioDeviceIndex.Value, _modifier);
            this.AddVideoBWAuto(_radioDeviceIndex.Value, _modifier);
            this.AddVbwRbwRatio(_radioDeviceIndex.Value, _modifier);
            this.AddVbwRbwRatioAuto(_radioDeviceIndex.Value, _modifier);
            this.AddChannelDetector();
            this.AddChannelDetectorState();
            this.AddMeasType();
            this.AddPowerRef();
            this.AddTotalPowerRef();
            this.AddPsdRef();
            this.AddPeakReference();
            this.AddLocalLabels();
        }

        /// <summary>
        /// Default standard is WCDMA; override to merge another standard's view data instead.
        /// </summary>
        protected virtual void AddMeasStandard(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
        {
            this.Merge(new WcdmaMeasStandardViewData(meas, info, context));
        }

        private void AddAverageState()
        {
            // SEM-specific averaging on/off, standing in for the removed "Average State" entry.
            this.AddOnOffValue("SemAverageState", SoftpanelResources.Methods.Averaging, null);
        }

        private void AddAverageNumber()
        {
            // SEM-specific unitless average count, standing in for the removed "Average Number"
            // entry.
            this.AddNumericValue("SemAverageNumber", Units.NoUnits, SoftpanelResources.Methods.AverageHoldNumberPipe, null);
        }

        private void AddMeasurementMethod()
        {
            // The boolean RrcFilter parameter is shown as a two-way choice: false reads as
            // integration bandwidth, true as RRC weighted.
            var keyValuePairs = new Dictionary<object, LabelProvider>
            {
                { false, new LabelProvider { LabelFunc = SoftpanelResources.Methods.IntegrationBW } },
                { true, new LabelProvider { LabelFunc = SoftpanelResources.Methods.RrcWeightedTitle } }
            };
            var measMethodEntry = new EnumParamValue(this.Data, "RrcFilter", keyValuePairs)
            {
                LabelFunc = SoftpanelResources.Methods.MeasMethod
            };
            this.AddValue(measMethodEntry);
        }

        private void AddRrcFilterAlpha()
        {
            // Unitless alpha of the RRC filter used by the RRC-weighted method.
            this.AddNumericValue("FilterAlpha", Units.NoUnits, SoftpanelResources.Methods.RrcFilterAlpha, null);
        }

        private void AddSweepTypeRule()
        {
            // Only GainCompression and Sweeping are passed as enabled values for the sweep type
            // rule.
            var enabledValues = new List<object> { SemSweepTypeRule.GainCompression, SemSweepTypeRule.Sweeping };
            var entry = new EnumParamValue(this.Data.SafeGet<IEnumParameter>("SweepTypeRule"), enabledValues)
            {
                LabelFunc = SoftpanelResources.Methods.SweepTypeRulesTitleUxa
            };
            this.AddValue(entry);
        }

        private void AddIntegBW(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel integration bandwidth read from element radioDeviceIndex of ChanIntegBW,
            // entered with frequency units.
            var entry = new NumericParamValue(this.Data.SafeGet<IFrequencyParameterArray>("ChanIntegBW"),
                radioDeviceIndex)
            {
                LabelFunc = SoftpanelResources.Methods.IntegBw,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddSpan(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel span from ChanSpan, using the same index and modifier pattern as the
            // other array entries.
            var entry = new NumericParamValue(this.Data.SafeGet<IFrequencyParameterArray>("ChanSpan"),
                radioDeviceIndex)
            {
                LabelFunc = SoftpanelResources.Methods.Span,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddSweepTime(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel sweep time from ChanSweepTime, entered with time units rather than
            // frequency units.
            var entry = new NumericParamValue(this.Data.SafeGet<ITimeParameterArray>("ChanSweepTime"),
                radioDeviceIndex)
            {
                LabelFunc = SoftpanelResources.Methods.SweepTime,
                Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations),
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddSweepTimeAuto(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel sweep time coupling flag, labeled Auto/Off.
            var entry = new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>("ChanSweepTimeAuto"), radioDeviceIndex)
            {
                InitLabelType = BoolLabelType.AutoOff,
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddSweepType(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Key contains a space, unlike the Chan-prefixed keys around it; it must match the
            // data dictionary exactly.
            var dataEntry = this.Data.SafeGet<IEnumParameterArray>("Sweep Type");
            // Choices come from the SemSweepType enum type rather than an explicit label
            // dictionary.
            var entry = new EnumParamValue(dataEntry, radioDeviceIndex, typeof(SemSweepType))
            {
                LabelFunc = SoftpanelResources.Methods.SweepType,
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddSweepTypeAuto(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel sweep type coupling flag, labeled Auto/Off.
            var entry = new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>("ChanSweepTypeAuto"), radioDeviceIndex)
            {
                InitLabelType = BoolLabelType.AutoOff,
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddResBW(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel resolution bandwidth from ChanResBW, in frequency units.
            var entry = new NumericParamValue(this.Data.SafeGet<IFrequencyParameterArray>("ChanResBW"), radioDeviceIndex)
            {
                LabelFunc = SoftpanelResources.Methods.ResBw,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddResBWAuto(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel resolution bandwidth coupling flag, labeled Auto/Off.
            var entry = new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>("ChanResBWAuto"), radioDeviceIndex)
            {
                InitLabelType = BoolLabelType.AutoOff,
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddVideoBW(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel video bandwidth from ChanVideoBW, in frequency units.
            var entry = new NumericParamValue(this.Data.SafeGet<IFrequencyParameterArray>("ChanVideoBW"),
                radioDeviceIndex)
            {
                LabelFunc = SoftpanelResources.Methods.VideoBw,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddVideoBWAuto(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel video bandwidth coupling flag, labeled Auto/Off.
            var entry = new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>("ChanVideoBWAuto"), radioDeviceIndex)
            {
                InitLabelType = BoolLabelType.AutoOff,
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddVbwRbwRatio(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel VBW/RBW ratio; a plain double array, so it has no units.
            var entry = new NumericParamValue(this.Data.SafeGet<IDoubleParameterArray>("ChanVbwRbwRatio"), radioDeviceIndex)
            {
                LabelFunc = SoftpanelResources.Methods.VbwRbwRatio,
                Units = Units.NoUnits,
                Modifier = modifier
            };
            this.AddValue(entry);
        }

        private void AddVbwRbwRatioAuto(int radioDeviceIndex, ValueModifier<ParamValue> modifier)
        {
            // Per-channel ratio coupling flag, labeled Auto/Off.
            var entry =
                new BooleanParamValue(this.Data.SafeGet<IBooleanParameterArray>("ChanVbwRbwRatioAuto"), radioDeviceIndex)
                {
                    InitLabelType = BoolLabelType.AutoOff,
                    Modifier = modifier
                };
            this.AddValue(entry);
        }

        private void AddChannelDetector()
        {
            // Scalar detector parameter, not an array, so this entry takes no radio device index
            // or modifier.
            var param = this.Data.SafeGet<IEnumParameter>("ChannelDetector");
            var entry = new EnumParamValue(param, GenerateDetectorEnumEntries())
            {
                LabelFunc = SoftpanelResources.Methods.ChannelDetector
            };
            this.AddValue(entry);
        }

        /// <summary>
        /// Returns labels for five detector modes; isMeasBar changes only the AverageRms and
        /// NegPeak labels, and Normal, Peak and Sample read the same either way. Internal and
        /// static so other views can reuse it.
        /// </summary>
        internal static Dictionary<object, LabelProvider> GenerateDetectorEnumEntries(bool isMeasBar = false)
        {
            var keyValuePairs = new Dictionary<object, LabelProvider>
            {
                { DetectorMode.Normal, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorNormal } },
                {
                    DetectorMode.AverageRms,
                    isMeasBar
                        ? new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorAverage }
                        : new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorRmsAverage }
                },
                { DetectorMode.Peak, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorPeak } },
                { DetectorMode.Sample, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorSample } },
                {
                    DetectorMode.NegPeak,
                    isMeasBar
                        ? new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorNegPeakMeasBar }
                        : new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorNegPeak }
                }
            };
            return keyValuePairs;
        }

        private void AddChannelDetectorState()
        {
            var param = this.Data.SafeGet<IBooleanParameter>("ChannelDetectorState");
            // Scalar detector auto state, labeled Auto/Off.
            var entry = new BooleanParamValue(param, BoolLabelType.AutoOff);
            this.AddValue(entry);
        }

        private void AddMeasType()
        {
            // Key taken from the interface member name with nameof, so it follows any rename of
            // ISemDataDictionary.MeasType.
            var measTypeEnum = this.Data.SafeGet<IEnumParameter>(nameof(ISemDataDictionary.MeasType));
            // Three reference types, each with a full label for the menu and a short label for
            // compact display.
            var keyValuePairs = new Dictionary<object, LabelProvider>
            {
                {
                    MeasurementTypeEnum.TotalPowerRef,
                    new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.TotalPowerReference,
                        ShortLabelFunc = SoftpanelResources.Methods.TotalPowerRef
                    }
                },
                {
                    MeasurementTypeEnum.PsdRef,
                    new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.PsdReference,
                        ShortLabelFunc = SoftpanelResources.Methods.PsdRef
                    }
                },
                {
                    MeasurementTypeEnum.PeakRef,
                    new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.SpectrumPkReference,
                        ShortLabelFunc = SoftpanelResources.Methods.SpectrumPkRef
                    }
                }
            };
            var entry = new EnumParamValue(measTypeEnum, keyValuePairs) { LabelFunc = SoftpanelResources.Methods.MeasurementType };
            this.AddValue(entry);
        }

        private void AddPowerRef()
        {
            // The boolean picks how the reference power is obtained: true is labeled measured
            // power, false manual power.
            var param = this.Data.SafeGet<IBooleanParameter>("ChanPwrRefAuto");
            var entry = new BooleanParamValue(param)
            {
                LabelFunc = SoftpanelResources.Methods.ReferencePower,
                TrueLabelFunc = SoftpanelResources.Methods.MeasuredPower,
                FalseLabelFunc = SoftpanelResources.Methods.ManualPower
            };
            this.AddValue(entry);
        }

        private void AddTotalPowerRef()
        {
            // MeasType is fetched here as well so the modifier below can react to it.
            var measTypeEnum = this.Data.SafeGet<IEnumParameter>(nameof(ISemDataDictionary.MeasType));
            var param = this.Data.SafeGet<IAmplitudeParameter>("PowerReference");
            var entry = new NumericParamValue(param)
            {
                LabelFunc = SoftpanelResources.Methods.TotalPowerRef,
                Units = UnitTerminations.DbmOnlyUnits,
                DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMeasType,
                Modifier = new ValueModifier<ParamValue>(
                    pv => pv.IsReadOnly = (int)(MeasurementTypeEnum)measTypeEnum.Value != (int)MeasurementTypeEnum.TotalPowerRef,
                    measTypeEnum)
            };
            this.AddValue(entry);
        }

        private void AddPsdRef()
        {
            IEnumParameter measTypeEnum = this.Data.SafeGet<IEnumParameter>(nameof(ISemDataDictionary.MeasType));
            var param = this.Data.SafeGet<IAmplitudeParameter>("PSDReference");

            // Power spectral density reference, entered only in dBm/Hz.
            var entry = new NumericParamValue(param, null, false)
            {
                LabelFunc = SoftpanelResources.Methods.PsdRef,
                Units = Units.ParseWithoutSemantics("dBm/Hz"),
                Converter = new SingleUnitConverter("dBm/Hz", "{0:f2}"),
                DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMeasType,
                Modifier = new ValueModifier<ParamValue>(
                    pv => pv.IsReadOnly = (MeasurementTypeEnum)measTypeEnum.Value != MeasurementTypeEnum.PsdRef,
                    measTypeEnum)
            };
            this.AddValue(entry);
        }

        private void AddPeakReference()
        {
            // MeasType is fetched again so this entry's modifier can react to it on its own.
            IEnumParameter measTypeEnum = this.Data.SafeGet<IEnumParameter>(nameof(ISemDataDictionary.MeasType));
            var param = this.Data.SafeGet<IAmplitudeParameter>("PeakReference");
            var entry = new NumericParamValue(param)
            {
                LabelFunc = SoftpanelResources.Methods.SpectrumPkRef,
                Units = UnitTerminations.DbmOnlyUnits,
                DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMeasType,
                Modifier = new ValueModifier<ParamValue>(
                    pv => pv.IsReadOnly = (MeasurementTypeEnum)measTypeEnum.Value != MeasurementTypeEnum.PeakRef,
                    measTypeEnum)
            };

            this.AddValue(entry);
        }

        private void AddLocalLabels()
        {
            // Tab captions: the AveragingTab, MeasSettingsTab, GlobalSettingsTab, AdvancedTab and
            // TouchSettingTab names come from the base class, and each is given a label here.
            LocalLabel localLabel = new LocalLabel(AveragingTab) { LabelFunc = SoftpanelResources.Methods.Averaging };
            this.AddValue(localLabel);
            localLabel = new LocalLabel(MeasSettingsTab) { LabelFunc = SoftpanelResources.Methods.MeasSettings };
            this.AddValue(localLabel);
            localLabel = new LocalLabel(GlobalSettingsTab) { LabelFunc = SoftpanelResources.Methods.GlobalSettingsTitle };
            this.AddValue(localLabel);
            localLabel = new LocalLabel(AdvancedTab) { LabelFunc = SoftpanelResources.Methods.Advanced };
            this.AddValue(localLabel);
            // Touch setting is a string value set once from resources, not a label function.
            LocalStringValue jumpSettingEntry = new LocalStringValue(TouchSettingTab)
            {
                Value = SoftpanelResources.Methods.TouchSetting()
            };
            this.AddValue(jumpSettingEntry);
        }

        /// <summary>
        /// Builds the offset-frequency definition entry from a caller-supplied dictionary; there
        /// are four center/edge choices, or six when rfbwOffsetFreqTypeSupported adds the two RFBW
        /// ones.
        /// </summary>
        internal static EnumParamValue GetOffsetFrequencyDefineParamValue(ValuesInfo valuesInfo, IDataDictionary data, bool rfbwOffsetFreqTypeSupported)
        {
            var KeyValuePairs = new Dictionary<object, LabelProvider>
            {
                { OffsetFreqDefineType.CtrToCtr, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeCtrToCtr } },
                { OffsetFreqDefineType.CtrToEdge, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeCtrToEdge } },
                { OffsetFreqDefineType.EdgeToCtr, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeEdgeToCtr } },
                { OffsetFreqDefineType.EdgeToEdge, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeEdgeToEdge } }
            };

            // Adding the RFBW types after the base four places them last in the choice list.
            if (rfbwOffsetFreqTypeSupported)
            {
                KeyValuePairs.Add(OffsetFreqDefineType.RFBWEdgeToCenter, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeRFBWEdgeToCenter });
                KeyValuePairs.Add(OffsetFreqDefineType.RFBWEdgeToEdge, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeRFBWEdgeToEdge });
            }

            // Fetched from the passed data rather than this.Data, since the method is static.
            var radioDeviceIndex = data.SafeGet<IIntParameter>(nameof(IMeasDataDictionary.RadioDeviceIndex));
            // Starts at element 0 whatever the current RadioDeviceIndex; the modifier is what sets
            // ActiveIndex from RadioDeviceIndex.Value.
            var entry = new EnumParamValue(
                data.SafeGet<IEnumParameterArray>(nameof(ISemDataDictionary.OffsetFreqDefineArray)),
                radioDeviceIndex: 0,
                type: typeof(OffsetFreqDefineType),
                enumEntries: KeyValuePairs,
                sharedValueName: "OffsetFrequencyDefine")
            {
                // The sharedValueName passed above gives the entry the name
                // "OffsetFrequencyDefine".
                LabelFunc = SoftpanelResources.Methods.OffsetFreqDefineSingleLine,
                Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = radioDeviceIndex.Value, radioDeviceIndex)
            };
            return entry;
        }

        /// <summary>
        /// Inner-offset version with six fixed choices, the two subblock types included, and no
        /// flag to hide them.
        /// </summary>
        internal static EnumParamValue GetInnerOffsetFrequencyDefineParamValue(ValuesInfo valuesInfo, IDataDictionary data)
        {
            var KeyValuePairs = new Dictionary<object, LabelProvider>
            {
                { InnerOffsetFreqDefineType.CtrToCtr, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeCtrToCtr } },
                { InnerOffsetFreqDefineType.CtrToEdge, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeCtrToEdge } },
                { InnerOffsetFreqDefineType.EdgeToCtr, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeEdgeToCtr } },
                { InnerOffsetFreqDefineType.EdgeToEdge, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeEdgeToEdge } },
                { InnerOffsetFreqDefineType.SubblockEdgeTtoCenter, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeSubblockEdgeTtoCenter } },
                { InnerOffsetFreqDefineType.SubblockEdgeToEdge, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeSubblockEdgeToEdge } },
            };

            var radioDeviceIndex = data.SafeGet<IIntParameter>(nameof(IMeasDataDictionary.RadioDeviceIndex));
            // Same pattern as the outer define entry: starts at element 0 and relies on the
            // modifier to follow RadioDeviceIndex.
            var entry = new EnumParamValue(
                data.SafeGet<IEnumParameterArray>(nameof(ISemDataDictionary.InnerOffsetFreqDefineArray)),
                radioDeviceIndex: 0,
                type: typeof(InnerOffsetFreqDefineType),
                enumEntries: KeyValuePairs,
                sharedValueName: "InnerOffsetFrequencyDefine")
            {
                LabelFunc = SoftpanelResources.Methods.OffsetFreqDefineSingleLine,
                Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = radioDeviceIndex.Value, radioDeviceIndex)
            };
            return entry;
        }

        /// <summary>
        /// Per-channel cumulative mask stop frequency for inner offsets, in frequency units.
        /// </summary>
        internal static NumericParamValue GetInnerOffsetCumulateMaskStopFreqParamValue(IDataDictionary data)
        {
            var radioDeviceIndex = data.SafeGet<IIntParameter>(nameof(IMeasDataDictionary.RadioDeviceIndex));
            var inntoffsetMaskStopFreqArray = data.SafeGet<IFrequencyParameterArray>("InnerCumulateMaskStopFreq");
            // Unlike the define entries, this one starts at the current RadioDeviceIndex value,
            // and the modifier also sets ActiveIndex from it.
            var entry = new NumericParamValue(
                data.SafeGet<IFrequencyParameterArray>("InnerCumulateMaskStopFreq"),
                radioDeviceIndex.Value)
            {
                LabelFunc = SoftpanelResources.Methods.CumulateMaskStopFreq,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
                Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = radioDeviceIndex.Value, radioDeviceIndex)
            };

            return entry;
        }

        /// <summary>
        /// Per-channel on/off flag for the inner-offset cumulative mask.
        /// </summary>
        internal static BooleanParamValue GetInnerOffsetCumulateMaskStateParamValue(IDataDictionary data)
        {
            var radioDeviceIndex = data.SafeGet<IIntParameter>(nameof(IMeasDataDictionary.RadioDeviceIndex));
            var innerOffsetCumulateMaskEnableArray = data.SafeGet<IBooleanParameterArray>("InnerCumulateMaskEnable");
            // Starts at the current RadioDeviceIndex element, with explicit On/Off labels rather
            // than Auto/Off.
            var entry = new BooleanParamValue(
                data.SafeGet<IBooleanParameterArray>("InnerCumulateMaskEnable"),
                radioDeviceIndex.Value)
            {
                LabelFunc = SoftpanelResources.Methods.CumulateMask,
                TrueLabelFunc = SoftpanelResources.Methods.On,
                FalseLabelFunc = SoftpanelResources.Methods.Off,
                Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = radioDeviceIndex.Value, radioDeviceIndex)
            };

            return entry;
        }
    }
}
