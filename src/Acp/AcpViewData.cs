/*
 * Supplies the soft-panel view data for the ACP measurement. It has two parts: tables of parameter
 * key names for offset and carrier settings, and view-data classes that publish measurement
 * parameters as labelled values that can be enabled, hidden or read-only. AcpKeyNames and
 * AcpInnerOffsetKeyNames hold one static instance per variant, and the instances differ only in
 * the key strings their properties return. AcpMeasSetupViewData builds all its values in a fixed
 * order inside its constructor, adding its own values and merging the settings, advanced, global
 * and measurement-standard view data. Subclasses change the standard section by overriding
 * AddMeasStandard, or append more merged view data once the base constructor has finished.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Agilent.SA;
using Keysight.XFramework;

namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// Groups the key strings under which one variant's per-offset and per-carrier array parameters
    /// are stored, so callers read one set of properties whatever the variant. The four static
    /// instances below pick the variant.
    /// </summary>
    public class AcpKeyNames
    {
        internal string OffsetMethod { get; set; }
        internal string OffsetFreqState { get; set; }
        internal string OffsetFreq { get; set; }

        internal string OffsetRbwState { get; set; }
        internal string OffsetVbwState { get; set; }
        internal string OffsetRbw { get; set; }
        internal string OffsetVbw { get; set; }
        internal string OffsetIntegBw { get; set; }
        internal string OffsetSide { get; set; }
        internal string OffsetFilterType { get; set; }
        internal string OffsetFilterBw { get; set; }
        internal string OffsetAbsLimit { get; set; }
        internal string OffsetRelLimitCar { get; set; }
        internal string OffsetRelLimitPsd { get; set; }
        internal string OffsetFailCondition { get; set; }
        internal string OffsetFilterAlpha { get; set; }
        /// <summary>
        /// Only the two inner-offset tables assign this and OffsetPowerRefType; in NamesForBts and
        /// NamesForMs both stay null.
        /// </summary>
        internal string OffsetPowerRefTypeState { get; set; }
        internal string OffsetPowerRefType { get; set; }

        /// <summary>
        /// The carrier keys are assigned only in NamesForBts and NamesForMs; the two inner-offset
        /// tables leave all six null.
        /// </summary>
        internal string CarrierCoupling { get; set; }
        internal string CarrierPowerPresent { get; set; }
        internal string CarrierSpacing { get; set; }
        internal string CarrierNoiseBw { get; set; }
        internal string CarrierMethod { get; set; }
        internal string CarrierFilterAlpha { get; set; }

        /// <summary>
        /// None of the four tables assigns this key, so it reads as null from each of them.
        /// </summary>
        internal string CarrierFreqOffset { get; set; }

        /// <summary>
        /// Keys for the BTS variant, told apart from the MS set by their BS suffix. Each instance
        /// is a shared static with internal setters, so assigning a property anywhere in the
        /// assembly changes it for every user of the table.
        /// </summary>
        internal static readonly AcpKeyNames NamesForBts = new AcpKeyNames()
        {
            OffsetMethod = "AcpOffsetMethodArrayBS_UI",
            OffsetRbwState = "AcpOffsetResolutionBandwidthModeArrayBS",
            OffsetVbwState = "AcpOffsetVideoBandwidthStateArrayBS",
            OffsetFreqState = "AcpOffsetFrequencyStateArrayBS",
            OffsetRbw = "AcpOffsetResolutionBandwidthArrayUI_BS",
            OffsetVbw = "AcpOffsetVideoBandwidthArray_BS",
            OffsetFreq = "AcpOffsetFrequencyArray_BS",
            OffsetFilterType = "AcpOffsetFilterTypeArrayBS",
            OffsetFilterBw = "AcpOffsetFilterBandwidthArrayBS",
            OffsetAbsLimit = "AcpOffsetAbsoluteLimitArrayBS",
            OffsetRelLimitCar = "AcpOffsetCarrierRelativeLimitArrayBS",
            OffsetRelLimitPsd = "AcpOffsetPsdRelativeLimitArrayBS",
            OffsetFailCondition = "AcpOffsetFailConditionArrayBS",
            OffsetIntegBw = "AcpOffsetIntegrationBandwidthArray_BS",
            OffsetSide = "AcpOffsetSideArrayBS",
            OffsetFilterAlpha = "AcpOffsetFilterAlphaArrayBS",

            CarrierCoupling = "AcpCarrierCouplingArrayBS",
            CarrierPowerPresent = "AcpCarrierPowerPresentArrayBS",
            CarrierSpacing = "AcpCarrierSpacingArray_BS",
            CarrierNoiseBw = "AcpCarrierMeasurementNoiseBandwidthArray_BS",
            CarrierMethod = "AcpCarrierMethodArray_BS",
            CarrierFilterAlpha = "AcpCarrierFilterAlphaArray_BS",
        };

        internal static readonly AcpKeyNames NamesForMs = new AcpKeyNames()
        {
            OffsetMethod = "AcpOffsetMethodArrayMS_UI",
            OffsetRbwState = "AcpOffsetResolutionBandwidthModeArrayMS",
            OffsetVbwState = "AcpOffsetVideoBandwidthStateArrayMS",
            OffsetFreqState = "AcpOffsetFrequencyStateArrayMS",
            OffsetRbw = "AcpOffsetResolutionBandwidthArrayUI_MS",
            OffsetVbw = "AcpOffsetVideoBandwidthArray_MS",
            OffsetFreq = "AcpOffsetFrequencyArray_MS",
            OffsetFilterType = "AcpOffsetFilterTypeArrayMS",
            OffsetFilterBw = "AcpOffsetFilterBandwidthArrayMS",
            OffsetAbsLimit = "AcpOffsetAbsoluteLimitArrayMS",
            OffsetRelLimitCar = "AcpOffsetCarrierRelativeLimitArrayMS",
            OffsetRelLimitPsd = "AcpOffsetPsdRelativeLimitArrayMS",
            OffsetFailCondition = "AcpOffsetFailConditionArrayMS",
            OffsetIntegBw = "AcpOffsetIntegrationBandwidthArray_MS",
            OffsetSide = "AcpOffsetSideArrayMS",
            OffsetFilterAlpha = "AcpOffsetFilterAlphaArrayMS",

            CarrierCoupling = "AcpCarrierCouplingArrayMS",
            CarrierPowerPresent = "AcpCarrierPowerPresentArrayMS",
            CarrierSpacing = "AcpCarrierSpacingArray_MS",
            CarrierNoiseBw = "AcpCarrierMeasurementNoiseBandwidthArray_MS",
            CarrierMethod = "AcpCarrierMethodArray_MS",
            CarrierFilterAlpha = "AcpCarrierFilterAlphaArray_MS",
        };

        /// <summary>
        /// Inner-offset keys have the same offset properties as the outer tables, plus the power
        /// reference type and its auto state, but no carrier keys.
        /// </summary>
        internal static readonly AcpKeyNames NamesForBtsInnerOffset = new AcpKeyNames()
        {
            OffsetMethod = "AcpInnerOffsetMethodArrayBS_UI",
            OffsetRbwState = "AcpInnerOffsetResolutionBandwidthModeArrayBS",
            OffsetVbwState = "AcpInnerOffsetVideoBandwidthStateArrayBS",
            OffsetFreqState = "AcpInnerOffsetFrequencyStateArrayBS",
            OffsetRbw = "AcpInnerOffsetResolutionBandwidthArrayUI_BS",
            OffsetVbw = "AcpInnerOffsetVideoBandwidthArray_BS",
            OffsetFreq = "AcpInnerOffsetFrequencyArray_BS",
            OffsetFilterType = "AcpInnerOffsetFilterTypeArrayBS",
            OffsetFilterBw = "AcpInnerOffsetFilterBandwidthArrayBS",
            OffsetAbsLimit = "AcpInnerOffsetAbsoluteLimitArrayBS",
            OffsetRelLimitCar = "AcpInnerOffsetCarrierRelativeLimitArrayBS",
            OffsetRelLimitPsd = "AcpInnerOffsetPsdRelativeLimitArrayBS",
            OffsetFailCondition = "AcpInnerOffsetFailConditionArrayBS",
            OffsetIntegBw = "AcpInnerOffsetIntegrationBandwidthArray_BS",
            OffsetSide = "AcpInnerOffsetSideArrayBS",
            OffsetFilterAlpha = "AcpInnerOffsetFilterAlphaArrayBS",
            OffsetPowerRefType = "AcpInnerOffsetPowerRefTypeArrayBS",
            OffsetPowerRefTypeState = "AcpInnerOffsetAutoPowerRefTypeArrayBS",
        };

        /// <summary>
        /// MS counterpart of NamesForBtsInnerOffset, with the MS suffix on every key.
        /// </summary>
        internal static readonly AcpKeyNames NamesForMsInnerOffset = new AcpKeyNames()
        {
            OffsetMethod = "AcpInnerOffsetMethodArrayMS_UI",
            OffsetRbwState = "AcpInnerOffsetResolutionBandwidthModeArrayMS",
            OffsetVbwState = "AcpInnerOffsetVideoBandwidthStateArrayMS",
            OffsetFreqState = "AcpInnerOffsetFrequencyStateArrayMS",
            OffsetRbw = "AcpInnerOffsetResolutionBandwidthArrayUI_MS",
            OffsetVbw = "AcpInnerOffsetVideoBandwidthArray_MS",
            OffsetFreq = "AcpInnerOffsetFrequencyArray_MS",
            OffsetFilterType = "AcpInnerOffsetFilterTypeArrayMS",
            OffsetFilterBw = "AcpInnerOffsetFilterBandwidthArrayMS",
            OffsetAbsLimit = "AcpInnerOffsetAbsoluteLimitArrayMS",
            OffsetRelLimitCar = "AcpInnerOffsetCarrierRelativeLimitArrayMS",
            OffsetRelLimitPsd = "AcpInnerOffsetPsdRelativeLimitArrayMS",
            OffsetFailCondition = "AcpInnerOffsetFailConditionArrayMS",
            OffsetIntegBw = "AcpInnerOffsetIntegrationBandwidthArray_MS",
            OffsetSide = "AcpInnerOffsetSideArrayMS",
            OffsetFilterAlpha = "AcpInnerOffsetFilterAlphaArrayMS",
            OffsetPowerRefType = "AcpInnerOffsetPowerRefTypeArrayMS",
            OffsetPowerRefTypeState = "AcpInnerOffsetAutoPowerRefTypeArrayMS",
        };
    }

    /// <summary>
    /// Holds the same inner-offset key strings as AcpKeyNames.NamesForBtsInnerOffset and
    /// NamesForMsInnerOffset, without the power reference or carrier properties, for code that
    /// needs only the offset set.
    /// </summary>
    public class AcpInnerOffsetKeyNames
    {
        internal string OffsetMethod { get; set; }
        internal string OffsetFreqState { get; set; }
        internal string OffsetFreq { get; set; }
        internal string OffsetRbwState { get; set; }
        internal string OffsetVbwState { get; set; }
        internal string OffsetRbw { get; set; }
        internal string OffsetVbw { get; set; }
        internal string OffsetIntegBw { get; set; }
        internal string OffsetSide { get; set; }
        internal string OffsetFilterType { get; set; }
        internal string OffsetFilterBw { get; set; }
        internal string OffsetAbsLimit { get; set; }
        internal string OffsetRelLimitCar { get; set; }
        internal string OffsetRelLimitPsd { get; set; }
        internal string OffsetFailCondition { get; set; }
        internal string OffsetFilterAlpha { get; set; }

        internal static readonly AcpInnerOffsetKeyNames NamesForBts = new AcpInnerOffsetKeyNames()
        {
            OffsetMethod = "AcpInnerOffsetMethodArrayBS_UI",
            OffsetRbwState = "AcpInnerOffsetResolutionBandwidthModeArrayBS",
            OffsetVbwState = "AcpInnerOffsetVideoBandwidthStateArrayBS",
            OffsetFreqState = "AcpInnerOffsetFrequencyStateArrayBS",
            OffsetRbw = "AcpInnerOffsetResolutionBandwidthArrayUI_BS",
            OffsetVbw = "AcpInnerOffsetVideoBandwidthArray_BS",
            OffsetFreq = "AcpInnerOffsetFrequencyArray_BS",
            OffsetFilterType = "AcpInnerOffsetFilterTypeArrayBS",
            OffsetFilterBw = "AcpInnerOffsetFilterBandwidthArrayBS",
            OffsetAbsLimit = "AcpInnerOffsetAbsoluteLimitArrayBS",
            OffsetRelLimitCar = "AcpInnerOffsetCarrierRelativeLimitArrayBS",
            OffsetRelLimitPsd = "AcpInnerOffsetPsdRelativeLimitArrayBS",
            OffsetFailCondition = "AcpInnerOffsetFailConditionArrayBS",
            OffsetIntegBw = "AcpInnerOffsetIntegrationBandwidthArray_BS",
            OffsetSide = "AcpInnerOffsetSideArrayBS",
            OffsetFilterAlpha = "AcpInnerOffsetFilterAlphaArrayBS",
        };

        internal static readonly AcpInnerOffsetKeyNames NamesForMs = new AcpInnerOffsetKeyNames()
        {
            OffsetMethod = "AcpInnerOffsetMethodArrayMS_UI",
            OffsetRbwState = "AcpInnerOffsetResolutionBandwidthModeArrayMS",
            OffsetVbwState = "AcpInnerOffsetVideoBandwidthStateArrayMS",
            OffsetFreqState = "AcpInnerOffsetFrequencyStateArrayMS",
            OffsetRbw = "AcpInnerOffsetResolutionBandwidthArrayUI_MS",
            OffsetVbw = "AcpInnerOffsetVideoBandwidthArray_MS",
            OffsetFreq = "AcpInnerOffsetFrequencyArray_MS",
            OffsetFilterType = "AcpInnerOffsetFilterTypeArrayMS",
            OffsetFilterBw = "AcpInnerOffsetFilterBandwidthArrayMS",
            OffsetAbsLimit = "AcpInnerOffsetAbsoluteLimitArrayMS",
            OffsetRelLimitCar = "AcpInnerOffsetCarrierRelativeLimitArrayMS",
            OffsetRelLimitPsd = "AcpInnerOffsetPsdRelativeLimitArrayMS",
            OffsetFailCondition = "AcpInnerOffsetFailConditionArrayMS",
            OffsetIntegBw = "AcpInnerOffsetIntegrationBandwidthArray_MS",
            OffsetSide = "AcpInnerOffsetSideArrayMS",
            OffsetFilterAlpha = "AcpInnerOffsetFilterAlphaArrayMS",
        };
    }

    /// <summary>
    /// Setup view data for the ACP measurement. Which values it contains depends on which
    /// parameters exist in the measurement's data.
    /// </summary>
    public class AcpMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// Order matters here, because values added or merged earlier come first in this view data.
        /// AddMeasStandard is virtual and runs inside this constructor, so an override executes
        /// before the subclass constructor body and cannot rely on anything that body sets.
        /// </summary>
        public AcpMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            // Wraps Data with the key map so each Add method can check that its parameter exists
            // before creating a value for it. A value whose parameter is missing is simply not
            // added.
            MappedParameter mappedParameter = new MappedParameter(Data, info.KeyMap);

            // Labels go in first so the section titles exist before the parameter values and
            // merged sections that follow.
            AddLocalLabels();

            AddMeasurementMethod(info, mappedParameter);
            AddLimitTest(info, mappedParameter);
            // The merged view data are built from Measurement, info and ServiceContext, which the
            // base constructor has already set up.
            Merge(new MeasSetupSettingsViewData(Measurement, info, ServiceContext));
            AddMeasStandard(Measurement, info, ServiceContext);
            Merge(new MeasSetupAdvancedViewData(Measurement, info, ServiceContext));
            Merge(new GlobalViewData(Measurement, info, ServiceContext));
            AddPhaseNoiseOptimization(info, mappedParameter);
            AddPhaseNoiseOptimizationAuto(info, mappedParameter);
            AddAcpNoiseCorrection(info, mappedParameter);
            // Unlike most Add methods here, the two Fpow values are added whether or not FastPower
            // exists; IsFastPowerAvailable only decides whether they are visible.
            AddFpowRbwMode(mappedParameter);
            AddFpowIfGainOffset(mappedParameter);
        }

        /// <summary>
        /// Adds section labels and a touch-setting string that are not tied to any parameter. Each
        /// label is given a function rather than fixed text, while the touch-setting text is taken
        /// once, here.
        /// </summary>
        private void AddLocalLabels()
        {
            LocalLabel localLabel = new LocalLabel("Averaging");
            localLabel.LabelFunc = SoftpanelResources.Methods.Averaging;
            AddValue(localLabel);

            localLabel = new LocalLabel("MeasSettings");
            localLabel.LabelFunc = SoftpanelResources.Methods.MeasSettings;
            AddValue(localLabel);

            LocalStringValue touchSettingsLocalValue = new LocalStringValue("TouchSetting");
            touchSettingsLocalValue.Value = SoftpanelResources.Methods.TouchSetting();
            AddValue(touchSettingsLocalValue);

            localLabel = new LocalLabel("GlobalSettings");
            localLabel.LabelFunc = SoftpanelResources.Methods.GlobalSettingsTitle;
            AddValue(localLabel);

            localLabel = new LocalLabel(AdvancedTab);
            localLabel.LabelFunc = SoftpanelResources.Methods.Advanced;
            AddValue(localLabel);
        }

        /// <summary>
        /// Publishes the measurement method as an enum value whose entries are built here rather
        /// than taken from the parameter. The Fast entry's enabled state is recomputed by a
        /// modifier.
        /// </summary>
        private void AddMeasurementMethod(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpMeasurementMethod"))
            {
                // dictionary: used since we want to allow some entries to be disabled
                Dictionary<object, LabelProvider> measMethods = new Dictionary<object, LabelProvider>();
                // The four basic methods are always listed; only FastPower depends on the
                // parameter's own members.
                measMethods.Add(AclrEnum.MeasurementMethod.IntegrationBW, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.IntegrationBW });
                measMethods.Add(AclrEnum.MeasurementMethod.FilteredIBW, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.FilteredIbw });
                measMethods.Add(AclrEnum.MeasurementMethod.RBW, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.RBW });
                measMethods.Add(AclrEnum.MeasurementMethod.Fast, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Fast });
                // FastPower is offered only when the parameter's member set contains it; see
                // IsFastPowerAvailable.
                if (IsFastPowerAvailable(mappedParameter))
                {
                    measMethods.Add(AclrEnum.MeasurementMethod.FastPower, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.FastPower });
                }
                // wcdma fast is accessible only when radio standard is 3gpp or 3gpp2
                IParameter radioStandardParameter = Data.Contains(Names.RadioStandard) ? Data.SafeGet<IParameter>(Names.RadioStandard) : null;
                // The modifier is registered with radioStandardParameter as its dependency, so the
                // Fast entry is re-evaluated against the radio standard. That variable is null
                // when Data has no radio standard, and the modifier then falls back to the
                // parent's name.
                EnumParamValue measMethodValue = new EnumParamValue(Data, "AcpMeasurementMethod", measMethods, valuesInfo.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.MeasMethodTitle,
                    UseParamEnabled = false,
                    Modifier = new ValueModifier<ParamValue>((ParamValue paramValue) =>
                    {
                        // Only the Fast entry is toggled; if the value has no member info for
                        // Fast, the modifier changes nothing.
                        EnumMemberInfo memberInfo = ((EnumParamValue)paramValue).GetMemberInfo(AclrEnum.MeasurementMethod.Fast);
                        if (memberInfo != null)
                        {
                            if (radioStandardParameter != null)
                            {
                                RadioStandard radioStandard = (RadioStandard)radioStandardParameter.Value;
                                // For example, WCDMA_3GPP or WCDMA_3GPP2 enables Fast, and any
                                // other standard disables it.
                                memberInfo.IsEnabled = radioStandard == RadioStandard.WCDMA_3GPP2 || radioStandard == RadioStandard.WCDMA_3GPP;
                            }
                            else
                            {
                                // With no radio standard parameter, the decision rests on the name
                                // of the parent save/recall object. Exactly "WCDMA" or "Cdma2k"
                                // enables Fast; any other name, even one differing only in case,
                                // disables it.
                                string mStrRadStd = ((ISaveRecallable)Data.Parent).Name;
                                memberInfo.IsEnabled = (mStrRadStd == "WCDMA" || mStrRadStd == "Cdma2k");
                            }
                        }
                    }, radioStandardParameter)
                };
                // The value is added even when the Fast entry ends up disabled, so the other
                // methods stay selectable.
                AddValue(measMethodValue);
            }
        }


        /// <summary>
        /// Add FpowRbwMode parameter
        /// </summary>
        private void AddFpowRbwMode(MappedParameter mappedParameter)
        {
            // dependent parameters to evaluate ReadOnly state
            IEnumParameter measMethod = Data.SafeGet<IEnumParameter>("AcpMeasurementMethod");

            // Visibility is fixed when this value is built. Read-only state follows the
            // measurement method through the modifier, which is registered with measMethod as its
            // dependency.
            EnumParamValue rbwModeValue = new EnumParamValue(Data, "FpowRbwMode", (IEnumerable<object>)null, (IDictionary<string, string>)null)
            {
                LabelFunc = SoftpanelResources.Methods.FpowRbwMode,
                IsVisible = IsFastPowerAvailable(mappedParameter),
                Modifier = new ValueModifier<ParamValue>((ParamValue paramValue) =>
                {
                    // Editable only while the method is FastPower; for example, IntegrationBW or
                    // RBW makes it read-only.
                    paramValue.IsReadOnly = ((AclrEnum.MeasurementMethod)measMethod.Value == AclrEnum.MeasurementMethod.FastPower) ? false : true;
                }, measMethod)
            };
            AddValue(rbwModeValue);
        }


        /// <summary>
        /// Add FpowIfGainOffset parameter
        /// </summary>
        private void AddFpowIfGainOffset(MappedParameter mappedParameter)
        {
            // dependent parameters to evaluate ReadOnly state
            IEnumParameter measMethod = Data.SafeGet<IEnumParameter>("AcpMeasurementMethod");

            // Same pattern as FpowRbwMode: visible when FastPower exists and editable only while
            // FastPower is selected, with the value shown in dB units.
            NumericParamValue ifGainOffsetValue = new NumericParamValue(Data, "FpowIfGainOffset", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.FpowIfGainOffset,
                Units = UnitTerminations.DbUnits,
                IsVisible = IsFastPowerAvailable(mappedParameter),
                Modifier = new ValueModifier<ParamValue>((ParamValue paramValue) =>
                {
                    paramValue.IsReadOnly = ((AclrEnum.MeasurementMethod)measMethod.Value == AclrEnum.MeasurementMethod.FastPower) ? false : true;
                }, measMethod)
            };
            AddValue(ifGainOffsetValue);
        }


        /// <summary>
        /// Check, if fast power is available or not
        /// </summary>
        /// <param name="mappedParameter">Mapped parameter for parameter search</param>
        /// <returns>True, if available</returns>
        private bool IsFastPowerAvailable(MappedParameter mappedParameter)
        {
            // Without the method parameter there is nothing to inspect, and returning here keeps
            // the cast below from running on a parameter that is not there.
            if (!mappedParameter.ItemExists("AcpMeasurementMethod"))
            {
                return false;
            }

            bool none = false;

            // The result depends on whether the enum parameter's member set has a FastPower entry,
            // not on the method currently selected.
            IEnumParameter enumParameter = (IEnumParameter)mappedParameter.GetParameter("AcpMeasurementMethod");
            if (enumParameter.Members[AclrEnum.MeasurementMethod.FastPower] != null)
            {
                none = true;
            }
            // True only when a FastPower member was found; otherwise the initial false is
            // returned.
            return none;

        }


        /// <summary>
        /// Adds the limit test switch only when its parameter exists. Pass is the label style given
        /// to the constructor and Generic is set as the initial label type.
        /// </summary>
        private void AddLimitTest(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpLimitTest"))
            {
                BooleanParamValue limitTestParamValue = new BooleanParamValue(Data, "AcpLimitTest", valuesInfo.KeyMap, BoolLabelType.Pass)
                {
                    InitLabelType = BoolLabelType.Generic,
                    LabelFunc = SoftpanelResources.Methods.LimitTest
                };
                AddValue(limitTestParamValue);
            }
        }

        /// <summary>
        /// The default standard section merges the WCDMA standard view data before the general one.
        /// The ZigBee and VMA subclasses replace both with their own, while the LTE subclass keeps
        /// them and adds its sections afterwards.
        /// </summary>
        protected virtual void AddMeasStandard(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
        {
            Merge(new WcdmaMeasStandardViewData(Measurement, info, ServiceContext));
            Merge(new MeasStandardViewData(Measurement, info, ServiceContext));
        }

        /// <summary>
        /// Adds Phase Noise Optimization parameter
        /// </summary>
        /// <param name="valuesInfo">Values info</param>
        /// <param name="mappedParameter">Mapped parameter aggregator</param>
        private void AddPhaseNoiseOptimization(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            // The option entries come from PhaseNoiseOptimizationUtils built over the same Data,
            // so the listed choices depend on that data rather than on a fixed list.
            if (mappedParameter.ItemExists("Phase Noise Opt"))
            {
                PhaseNoiseOptimizationUtils utils = new PhaseNoiseOptimizationUtils(Data);
                var paramValue = new EnumParamValue(Data, "Phase Noise Opt", utils.ConstructPhaseNoiseOptimizationEntries(Data), valuesInfo.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.PhaseNoiseOpt,
                };
                AddValue(paramValue);
            }
        }

        /// <summary>
        /// Adds Phase Noise Optimization Auto parameter
        /// </summary>
        /// <param name="valuesInfo">Values info</param>
        /// <param name="mappedParameter">Mapped parameter aggregator</param>
        private void AddPhaseNoiseOptimizationAuto(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            // A plain on/off switch with no label function of its own, added only when its
            // parameter is present.
            if (mappedParameter.ItemExists("Phase Noise Opt Auto"))
            {
                var paramValue = new BooleanParamValue(Data, "Phase Noise Opt Auto", valuesInfo.KeyMap, BoolLabelType.OnOff);
                AddValue(paramValue);
            }
        }

        /// <summary>
        /// Follows the same pattern as AddLimitTest: added only if the parameter exists, with the
        /// Pass label style and a Generic initial label.
        /// </summary>
        private void AddAcpNoiseCorrection(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpNoiseCorrection"))
            {
                BooleanParamValue noiseCorrectionParamValue = new BooleanParamValue(Data, "AcpNoiseCorrection", valuesInfo.KeyMap,
                                                                                        BoolLabelType.Pass)
                {
                    InitLabelType = BoolLabelType.Generic,
                    LabelFunc = SoftpanelResources.Methods.NoiseCorr
                };
                AddValue(noiseCorrectionParamValue);
            }
        }
    }

    /// <summary>
    /// Runs the full base setup first, so the LteRadio, LteCc and LteMeasStandard view data are
    /// merged after every base value, including the Fpow values and the default standard section.
    /// </summary>
    public class LTEAAcpMeasSetupViewData : AcpMeasSetupViewData
    {
        public LTEAAcpMeasSetupViewData(IMeasurementEx meas,
                                        ValuesInfo info,
                                        Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            Merge(new LteRadioViewData(Measurement, info, ServiceContext));
            Merge(new LteCcViewData(Measurement, info, ServiceContext));
            Merge(new LteMeasStandardViewData(Measurement, info, ServiceContext));
        }
    }

    /// <summary>
    /// Changes only the standard section; every other base value is built as usual.
    /// </summary>
    public class ZigBeeAcpMeasSetupViewData : AcpMeasSetupViewData
    {
        public ZigBeeAcpMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
        }

        /// <summary>
        /// Replaces the default WCDMA and general standard sections with the ZigBee one. Like every
        /// override here, it runs from the base constructor.
        /// </summary>
        protected override void AddMeasStandard(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
        {
            Merge(new ZigBeeMeasStandardViewData(Measurement, info, ServiceContext));
        }
    }


    /// <summary>
    /// Changes only the standard section; every other base value is built as usual.
    /// </summary>
    public class VmaAcpMeasSetupViewData : AcpMeasSetupViewData
    {
        public VmaAcpMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
        }

        /// <summary>
        /// Replaces the default WCDMA and general standard sections with the VMA one.
        /// </summary>
        protected override void AddMeasStandard(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
        {
            Merge(new VmaMeasStandardViewData(Measurement, info, ServiceContext));
        }
    }


    /// <summary>
    /// Configuration view data that binds to the measurement's data dictionary and holds only a
    /// local selected-index integer, which is not backed by any measurement parameter.
    /// </summary>
    public class AcpConfigViewData : ViewData
    {
        public AcpConfigViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
           : base(meas, info, context)
        {
            // Measurement and Data are assigned after the base constructor so that the local value
            // and any later readers use this measurement's own data dictionary.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // SelectedIndex lives only in this view data; nothing here reads or writes a
            // measurement parameter for it.
            LocalIntValue localValue = new LocalIntValue("SelectedIndex");
            AddValue(localValue);
        }
    }

}
