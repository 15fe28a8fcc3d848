/*
 * Builds the setup page for the WLAN EVM measurement. It registers view values bound to named
 * measurement parameters, each with a label, often units, and a modifier that sets visibility or
 * wording from the selected radio standard. MeasSetupSettingsViewData is merged in before the
 * local values and WlanModeSetupViewData after them. Add11axLimit builds two limit tables over
 * parameter arrays. The RU allocation editor keeps three parallel list parameters (size, state,
 * MCS) in step: AddRus, DeleteSelectedRu and DeleteAll rewrite all three together, and the RU
 * table caches per-row view data that it rebuilds when the RU count changes.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.SA.InstConfInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Setup view data for the EVM measurement; every visibility rule reads _radioStd, so the
    /// constructor fetches that field before it creates any modifier.
    /// </summary>
    public class EvmMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// Radio-standard enum parameter. Every visibility modifier reads it, and AddRus uses it to
        /// look up the maximum total RU size.
        /// </summary>
        readonly IEnumParameter _radioStd;
        /// <summary>
        /// The three RU lists are parallel: entry i of each describes RU i. They are looked up in
        /// AddRuAllocation and stay null until then, which GetRuCount checks for.
        /// </summary>
        ListParameter _ruSizeList;
        ListParameter _ruStateList;
        ListParameter _mcsList;

        /// <summary>
        /// RU count computed from the three lists by GetRuCount; AddRus and DeleteSelectedRu also
        /// write it directly. It gives the RU table its row count.
        /// </summary>
        ComputedValue<int> _ruCount;
        /// <summary>
        /// Set by the RU table's modifier when the cached row data no longer matches _ruCount; the
        /// table's UpdateResultSource clears it and rebuilds the cache.
        /// </summary>
        bool _isRuInfoViewDataNeedUpdate;
        /// <summary>
        /// Per-row cache for the RU table; element i wraps entry i of the three RU lists and is
        /// replaced as a whole by CreateRuInfoViewData.
        /// </summary>
        RuInfoViewData[] _ruInfoViewData;

        /// <summary>
        /// Every RU edit writes this false before replacing the state and size lists and true just
        /// before the MCS list, so the last of the three list writes happens with it set.
        /// </summary>
        readonly IBooleanParameter _isLastTimeUpdatingRu;

        /// <summary>
        /// True when _radioStd currently holds Wlan80211ag; the value is cast through object to the
        /// enum and re-read on every call, so it follows changes to the parameter.
        /// </summary>
        private bool IsWlan80211ag
        {
            get
            {
                return (WLANRadioStandard)(object)_radioStd.Value == WLANRadioStandard.Wlan80211ag;
            }
        }

        /// <summary>
        /// Same check for Wlan80211DsssOfdm, read fresh on each call.
        /// </summary>
        private bool IsWlan80211DsssOfdm
        {
            get
            {
                return (WLANRadioStandard)(object)_radioStd.Value == WLANRadioStandard.Wlan80211DsssOfdm;
            }
        }

        /// <summary>
        /// True for either jp value, Wlan80211jpDsss or Wlan80211jpOfdm.
        /// </summary>
        private bool IsWlan80211jp
        {
            get
            {
                return (WLANRadioStandard)(object)_radioStd.Value == WLANRadioStandard.Wlan80211jpDsss ||
                       (WLANRadioStandard)(object)_radioStd.Value == WLANRadioStandard.Wlan80211jpOfdm;
            }
        }

        /// <summary>
        /// Order matters here. _radioStd and ifGainState are fetched before the modifiers that
        /// close over them, the settings view data is merged before the local values are added, the
        /// RU editor and 11ax limits come next, and WlanModeSetupViewData is merged last.
        /// </summary>
        public EvmMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");

            var ifGainState = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.WlanEvm.NameStrings.IfGainLevel);
            // Fetched here so that AddRus, DeleteSelectedRu and DeleteAll can toggle it around
            // their list writes.
            _isLastTimeUpdatingRu = Data.SafeGet<IBooleanParameter>("IsLastTimeUpdatingRu");

            // Each modifier lambda sets Visibility from the current standard and is given
            // _radioStd as the parameter it depends on. One instance can be shared by several
            // values. For example, this one enables a value under 11ac or 11ax and disables it
            // under any other standard.
            var modifierRadioStd11ac = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = (Utilities.Is11ac(_radioStd) || Utilities.Is11ax(_radioStd)) ? VisibilityType.Enabled : VisibilityType.Disabled; }, _radioStd);

            var modifierRadioStd11ax = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = Utilities.Is11ax(_radioStd) ? VisibilityType.Enabled : VisibilityType.Disabled; }, _radioStd);

            var modifierSegmentNumberVisibility = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = GetSegmentNumberVisibility(); }, _radioStd);

            var modifierSyncTranningVisibility = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = GetSyncTranningVisibility(); }, _radioStd);

            var modifierFreqSyncVisibility = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = GetFreqSyncVisibility(); }, _radioStd);

            // modifierRadioStd11bg and modifierRadioStd11agDsss are exact opposites: the first
            // enables a value only under 11bg DSSS, and the second enables it under every standard
            // except 11bg DSSS.
            var modifierRadioStd11bg = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = Utilities.Is11bg_DSSS(_radioStd) ? VisibilityType.Enabled : VisibilityType.Disabled; }, _radioStd);

            var modifierRadioStd11agDsss = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = Utilities.Is11bg_DSSS(_radioStd) ? VisibilityType.Disabled : VisibilityType.Enabled; }, _radioStd);

            // Enabled unless Utilities.Is11ag_OFDM holds; the symbol timing auto switch uses it.
            var modifierRadioStdOfdm11ag = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = Utilities.Is11ag_OFDM(_radioStd) ? VisibilityType.Disabled : VisibilityType.Enabled; }, _radioStd);

            // For the excluded standards this reports NotSupported rather than Disabled, unlike
            // the neighbouring modifiers.
            var modifierRadioStdOfdm11ag11bg = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = (Utilities.Is11ag_OFDM(_radioStd) || Utilities.Is11bg_DSSS(_radioStd)) ? VisibilityType.NotSupported : VisibilityType.Enabled; }, _radioStd);

            var modifierIqEstimation = new ValueModifier<ParamValue>(
                pv =>
                { pv.Visibility = GetIqEstimationVisibility(); }, _radioStd);

            // Enabled only for Wlan80211ag or Wlan80211DsssOfdm; the eight per-rate RMS EVM limits
            // from 6M to 54M use it.
            var modifierRadioStdOfdm11agDsss = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = (IsWlan80211ag || IsWlan80211DsssOfdm) ? VisibilityType.Enabled : VisibilityType.Disabled; }, _radioStd);

            var modifierRadioStdGreen = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = Utilities.Is11ah(_radioStd) ? VisibilityType.Enabled : VisibilityType.Disabled; }, _radioStd);

            // Disabled for Wlan80211ag, Wlan80211DsssOfdm, 11bg DSSS and 11ax, and enabled for
            // every other standard; most of the modulation and coding-rate limits below use it.
            var modifierRadioStdNot11agDsss11bg11ax = new ValueModifier<ParamValue>(pv =>
            {
                pv.Visibility = (IsWlan80211ag || IsWlan80211DsssOfdm || Utilities.Is11bg_DSSS(_radioStd) || Utilities.Is11ax(_radioStd)) ? VisibilityType.Disabled : VisibilityType.Enabled;
            }, _radioStd);

            // Enables a value only when the standard is 11ah, 11ac or 11af; the two 256QAM limits
            // use it.
            var modifierRadioStdNot11ahAc11af = new ValueModifier<ParamValue>(pv =>
            {
                pv.Visibility = (Utilities.Is11ah(_radioStd) || Utilities.Is11ac(_radioStd) || Utilities.Is11af(_radioStd)) ? VisibilityType.Enabled : VisibilityType.Disabled;
            }, _radioStd);

            // Enabled only for the two jp standards; the BPSK 3/4 limit uses it.
            var modifierRadioStdJp = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = IsWlan80211jp ? VisibilityType.Enabled : VisibilityType.Disabled; }, _radioStd);

            // Disabled for jp, Wlan80211ag, Wlan80211DsssOfdm and 11bg DSSS; the 64QAM 5/6 limit
            // uses it.
            var modifierRadioStd11abgjpac = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = (IsWlan80211jp || IsWlan80211ag || IsWlan80211DsssOfdm || Utilities.Is11bg_DSSS(_radioStd)) ? VisibilityType.Disabled : VisibilityType.Enabled; }, _radioStd);

            // Changes the label instead of visibility. Under 11bg DSSS the label reads chip plus
            // clock error, and under every other standard symbol plus clock error. It is attached
            // to the clock error limit, so it replaces that value's initial label whenever it
            // runs.
            var modifierJointClockError = new ValueModifier<ParamValue>(pv =>
            {
                if (Utilities.Is11bg_DSSS(_radioStd))
                    ((ValueMetadataBase)pv).LabelFunc = () => SoftpanelResources.Chip + " "
                        + SoftpanelResources.ClockError;
                else
                    ((ValueMetadataBase)pv).LabelFunc = () => SoftpanelResources.Symbol + " "
                        + SoftpanelResources.ClockError;
            }, _radioStd);

            // Switches a numeric value between chip and symbol units. 11bg DSSS gets ChipsUnit and
            // all other standards get SymbolsUnitFull; both Units and Converter are replaced
            // before NotifyChange is called. The measurement interval, offset, result length and
            // max result length use it, so their initial symbol units become chips under DSSS.
            var modifierClockErrorUnit = new ValueModifier<ParamValue>(
                pv =>
                {
                    // The cast through object needs the value to be a NumericParamValue at run
                    // time; every value given this modifier below is a NumericParamValue.
                    NumericParamValue nv = (NumericParamValue)(object)pv;
                    if (Utilities.Is11bg_DSSS(_radioStd))
                    {
                        nv.Units = new Units(SoftpanelResources.ChipsUnit);
                        nv.Converter = new SingleUnitConverter(SoftpanelResources.ChipsUnit);
                    }
                    else
                    {
                        nv.Units = new Units(SoftpanelResources.SymbolsUnitFull);
                        nv.Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull);
                    }

                    nv.NotifyChange();
                }, _radioStd);

            // Depends on the IF gain level parameter rather than the standard. The numeric IF gain
            // value is shown only while the level is Auto, and this sets IsVisible rather than
            // Visibility.
            var modifierIfGain = new ValueModifier<ParamValue>(
                pv =>
                {
                    if ((IfGainState)(object)ifGainState.Value == IfGainState.Auto)
                        pv.IsVisible = true;
                    else
                        pv.IsVisible = false;
                }, ifGainState);

            var modifierFromSigSymbol = new ValueModifier<ParamValue>(
                pv =>
                { pv.Visibility = GetFromSigSymbolVisibility(); }, _radioStd);

            var subcarriesSelection = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.WlanEvm.NameStrings.SubCarrierSel);
            // Depends on both the subcarrier selection and the standard, so a change to either can
            // re-evaluate it. The single subcarrier number is enabled only when the selection is
            // Single and the standard is not 11bg DSSS.
            var modifierSingleSubcarrier = new ValueModifier<ParamValue>(
                pv =>
                {
                    if (!Utilities.Is11bg_DSSS(_radioStd) &&
                        (SubCarrier)(object)subcarriesSelection.Value == SubCarrier.Single)
                        pv.Visibility = VisibilityType.Enabled;
                    else
                        pv.Visibility = VisibilityType.Disabled;
                }, subcarriesSelection, _radioStd);

            // Added to info before MeasSetupSettingsViewData is built from the same info, so that
            // merged view data already holds the label function under the "Average Number" key.
            info.LabelFuncs.Add("Average Number", SoftpanelResources.Methods.AvgBurstNumber);

            //Merge it onto the page.
            Merge(new MeasSetupSettingsViewData(meas, info, context));

            // The OptimizeEVM action runs OnOptimizeEvm, and GetOptimizeEvmVisibility decides its
            // visibility.
            var actOptimizeEvm = new ActionValue("OptimizeEVM");
            actOptimizeEvm.Action = this.OnOptimizeEvm;
            actOptimizeEvm.LabelFunc = SoftpanelResources.Methods.OptimizeEvm;
            actOptimizeEvm.Modifier = new ValueModifier<ActionValue>(
                pv =>
                { pv.Visibility = GetOptimizeEvmVisibility(); }, _radioStd);
            AddValue(actOptimizeEvm);

            // The phase noise choices come from PhaseNoiseOptimizationUtils, built from Data
            // rather than from a fixed enum, and are paired with an auto/manual switch.
            var list = new PhaseNoiseOptimizationUtils(Data);
            var objValue = new EnumParamValue(Data, "Phase Noise Opt", list.ConstructPhaseNoiseOptimizationEntries(Data));
            objValue.LabelFunc = SoftpanelResources.Methods.PhaseNoiseOptimization;
            AddValue(objValue);
            AddAutoManualValue("Phase Noise Opt Auto");

            // IF gain is shown three ways: the level enum, an IFGainAuto boolean with true/false
            // labels, and a dB value that is visible only while the level is Auto.
            AddEnumValue(Agilent.SA.Measurements.WlanEvm.NameStrings.IfGainLevel, typeof(IfGainState), SoftpanelResources.Methods.IfGain);

            var objEnumValue = new BooleanParamValue(Data, "IFGainAuto", this.ValuesInfo.KeyMap);
            objEnumValue.InitLabelType = BoolLabelType.TrueFalse;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.IfGain;
            AddValue(objEnumValue);

            var objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.IfGainValue);
            objValue2.LabelFunc = SoftpanelResources.Methods.OtherIfGain;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierIfGain;
            AddValue(objValue2);

            objEnumValue = new BooleanParamValue(Data, "LoDither", BoolLabelType.OnOff);
            objEnumValue.LabelFunc = SoftpanelResources.Methods.LoDither;
            AddValue(objEnumValue);

            objEnumValue = new BooleanParamValue(Data, "UseMultiCarrierFilter");
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.MultiCarrierFilter;
            AddValue(objEnumValue);

            AddEnumValue(Agilent.SA.Measurements.WlanEvm.NameStrings.MirrorFreq, typeof(SpectrumType), SoftpanelResources.Methods.Spectrum);

            // Subcarrier selection and the equalizer and tracking values below share
            // modifierRadioStd11agDsss, so all of them are disabled together under 11bg DSSS.
            var objEnumValue2 = new EnumParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SubCarrierSel);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.SubCarriersSelection;
            objEnumValue2.Modifier = modifierRadioStd11agDsss;
            AddValue(objEnumValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SubCarrierNum);
            objValue2.LabelFunc = SoftpanelResources.Methods.SingleSubCarrier;
            objValue2.Units = Units.NoUnits;
            objValue2.Modifier = modifierSingleSubcarrier;
            AddValue(objValue2);

            // IQ estimation uses GetIqEstimationVisibility, which disables it for 11ag OFDM, 11bg
            // DSSS and 11af.
            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.CarrIQEstimation, BoolLabelType.OnOff);
            objEnumValue.LabelFunc = SoftpanelResources.Methods.SubcarrierIQEstimation;
            objEnumValue.Modifier = modifierIqEstimation;
            AddValue(objEnumValue);

            objEnumValue2 = new EnumParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.EqTraining);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.EqualizerTraining;
            objEnumValue2.Modifier = modifierRadioStd11agDsss;
            AddValue(objEnumValue2);

            // The symbol timing adjustment, in percent, is disabled under 11bg DSSS.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SymbolTimeAdjust);
            objValue2.LabelFunc = SoftpanelResources.Methods.SymbolTimingAdjustmentTitle;
            objValue2.Units = new Units("%");
            objValue2.Converter = new SingleUnitConverter("%");
            objValue2.Modifier = modifierRadioStd11agDsss;
            AddValue(objValue2);

            // Symbol timing auto follows a different rule from the adjustment above: it is
            // disabled under 11ag OFDM, while the adjustment is disabled under 11bg DSSS.
            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SymbolTimeAdjustAuto);
            objEnumValue.InitLabelType = BoolLabelType.TrueFalse;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.SymbolTimeAdjustAuto;
            objEnumValue.Modifier = modifierRadioStdOfdm11ag;
            AddValue(objEnumValue);

            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.TrkAmplitude);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.TrackAmplitude;
            objEnumValue.Modifier = modifierRadioStd11agDsss;
            AddValue(objEnumValue);

            // No modifier is assigned to track phase here.
            AddOnOffValue(Agilent.SA.Measurements.WlanEvm.NameStrings.TrkPhase, SoftpanelResources.Methods.TrackPhase);

            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.TrkTiming);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.TrackTiming;
            objEnumValue.Modifier = modifierRadioStd11agDsss;
            AddValue(objEnumValue);

            objEnumValue2 = new EnumParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.TrkMode);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.TrackMode;
            objEnumValue2.Modifier = modifierRadioStd11agDsss;
            AddValue(objEnumValue2);

            // The sync training sequence is enabled only under 11ag OFDM, through
            // GetSyncTranningVisibility.
            objEnumValue2 = new EnumParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SyncTrainingSeq);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.SyncTrainingSequence;
            objEnumValue2.Modifier = modifierSyncTranningVisibility;
            AddValue(objEnumValue2);

            // Frequency sync is enabled for 11n, 11ac and 11ax, through GetFreqSyncVisibility.
            objEnumValue2 = new EnumParamValue(Data, "ofdm11acFreqSync");
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.FrequencySync;
            objEnumValue2.Modifier = modifierFreqSyncVisibility;
            AddValue(objEnumValue2);

            AddOnOffValue(Agilent.SA.Measurements.WlanEvm.NameStrings.IQNormalize, SoftpanelResources.Methods.IqNormalize);

            // The IQ compensation switches (overall, gain imbalance, timing skew and quadrature
            // error) get no modifier here.
            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.IQCompensation);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.IqCompensation;
            AddValue(objEnumValue);

            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.IqGainImbalanceCompensation);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.IQGainImbalance;
            AddValue(objEnumValue);

            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.IqTimeSkewCompensation);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.TimingSkew;
            AddValue(objEnumValue);

            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.IqQuadratureCompensation);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.QuadratureError;
            AddValue(objEnumValue);

            // The equalizer smoothing state and length share a label and modifierRadioStd11ac, so
            // both are enabled only for 11ac and 11ax, as are the two switches after them.
            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SmoothEqFilterState);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.EqSmoothingWindow;
            objEnumValue.Modifier = modifierRadioStd11ac;
            AddValue(objEnumValue);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SmoothEqFiltLen);
            objValue2.LabelFunc = SoftpanelResources.Methods.EqSmoothingWindow;
            objValue2.Modifier = modifierRadioStd11ac;
            AddValue(objValue2);

            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SymClkErrCompState);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.SymbolClockError;
            objEnumValue.Modifier = modifierRadioStd11ac;
            AddValue(objEnumValue);

            objEnumValue = new BooleanParamValue(Data, "fofdmEqUseLLtf");
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.EqTrainingUsingLegacyLTF;
            objEnumValue.Modifier = modifierRadioStd11ac;
            AddValue(objEnumValue);

            // DSSS-only group: chip rate, descramble, equalizer length, clock adjust, reference
            // filter, its alpha/BT and the measurement filter all use modifierRadioStd11bg.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.ChipRate);
            objValue2.LabelFunc = SoftpanelResources.Methods.ChipRate;
            objValue2.Units = Units.Hz;
            objValue2.Modifier = modifierRadioStd11bg;
            AddValue(objValue2);

            objEnumValue2 = new EnumParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Descramble);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.Descramble;
            objEnumValue2.Modifier = modifierRadioStd11bg;
            AddValue(objEnumValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.EqFiltLen);
            objValue2.LabelFunc = SoftpanelResources.Methods.EqualizerTitle;
            objValue2.Units = Units.NoUnits;
            objValue2.Modifier = modifierRadioStd11bg;
            AddValue(objValue2);

            AddOnOffValue(Agilent.SA.Measurements.WlanEvm.NameStrings.EqFilterState, SoftpanelResources.Methods.EqualizerTitle);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.ClockAdjust);
            objValue2.LabelFunc = SoftpanelResources.Methods.ClockAdjust;
            objValue2.Units = new Units(SoftpanelResources.ChipsUnit);
            objValue2.Converter = new SingleUnitConverter(SoftpanelResources.ChipsUnit);
            objValue2.Modifier = modifierRadioStd11bg;
            AddValue(objValue2);

            objEnumValue2 = new EnumParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.RefFilterType);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.ReferenceFilter;
            objEnumValue2.Modifier = modifierRadioStd11bg;
            AddValue(objEnumValue2);

            var objValue4 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.EqFilterAlpha);
            // The label is rebuilt on each call, and the \r\n puts the alpha/BT part on a second
            // line.
            objValue4.LabelFunc = () => SoftpanelResources.ReferenceFilter + "\r\n"
                + SoftpanelResources.Alpha + "/" + SoftpanelResources.BT;
            objValue4.Units = Units.NoUnits;
            objValue4.Modifier = modifierRadioStd11bg;
            AddValue(objValue4);

            objEnumValue2 = new EnumParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.MeasFilterType);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.MeasurementFilter;
            objEnumValue2.Modifier = modifierRadioStd11bg;
            AddValue(objEnumValue2);

            // Search length has no modifier and takes its units from
            // UnitTerminations.TimeTerminations.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SearchLength);
            objValue2.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            objValue2.LabelFunc = SoftpanelResources.Methods.SearchLength;
            AddValue(objValue2);

            // These four values start in symbols; modifierClockErrorUnit switches them to chips
            // under 11bg DSSS.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.MeasInterval);
            objValue2.LabelFunc = SoftpanelResources.Methods.MeasInterval;
            objValue2.Units = new Units(SoftpanelResources.SymbolsUnitFull);
            objValue2.Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull);
            objValue2.Modifier = modifierClockErrorUnit;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.MeasOffset);
            objValue2.LabelFunc = SoftpanelResources.Methods.MeasOffset;
            objValue2.Units = new Units(SoftpanelResources.SymbolsUnitFull);
            objValue2.Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull);
            objValue2.Modifier = modifierClockErrorUnit;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.ResultLengthIn);
            objValue2.LabelFunc = SoftpanelResources.Methods.ResultLength;
            objValue2.Units = new Units(SoftpanelResources.SymbolsUnitFull);
            objValue2.Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull);
            objValue2.Modifier = modifierClockErrorUnit;
            AddValue(objValue2);

            // Auto/manual switch for the result length above, with its own label.
            AddAutoManualValue(Agilent.SA.Measurements.WlanEvm.NameStrings.ResultLengthInAuto, SoftpanelResources.Methods.ResultLengthAuto);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.MaxResultLength);
            objValue2.LabelFunc = SoftpanelResources.Methods.MaxResultLength;
            objValue2.Units = new Units(SoftpanelResources.SymbolsUnitFull);
            objValue2.Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull);
            objValue2.Modifier = modifierClockErrorUnit;
            AddValue(objValue2);

            // This uses the overload that takes ValuesInfo.KeyMap. Its visibility comes from
            // GetFromSigSymbolVisibility, which checks licence flags as well as the standard.
            objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.FromHtSig, ValuesInfo.KeyMap);
            objEnumValue.InitLabelType = BoolLabelType.OnOff;
            objEnumValue.LabelFunc = SoftpanelResources.Methods.FromSignalSymbols;
            objEnumValue.Modifier = modifierFromSigSymbol;
            AddValue(objEnumValue);

            // Per-rate RMS EVM limits from 6M to 54M, all in dB and all enabled only for
            // Wlan80211ag or Wlan80211DsssOfdm.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit6MRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit6MRmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdOfdm11agDsss;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit9MRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit9MRmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdOfdm11agDsss;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit12MRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit12MRmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdOfdm11agDsss;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit18MRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit18MRmsEvm1;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdOfdm11agDsss;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit24MRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit24MRmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdOfdm11agDsss;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit36MRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit36MRmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdOfdm11agDsss;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit48MRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit48MRmsEvm1;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdOfdm11agDsss;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit54MRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit54MRmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdOfdm11agDsss;
            AddValue(objValue2);

            // The frequency error limit has no modifier, and its ppm unit is fixed.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitFreqError);
            objValue2.LabelFunc = SoftpanelResources.Methods.FrequencyError;
            objValue2.Units = new Units("ppm");
            objValue2.Converter = new SingleUnitConverter("ppm");
            AddValue(objValue2);

            // Starts with the symbol clock error label; modifierJointClockError relabels it as
            // chip clock error under 11bg DSSS.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitClockError);
            objValue2.LabelFunc = SoftpanelResources.Methods.SymbolClockError;
            objValue2.Units = new Units("ppm");
            objValue2.Converter = new SingleUnitConverter("ppm");
            objValue2.Modifier = modifierJointClockError;
            AddValue(objValue2);

            // The label joins the IQ offset and CFL resources, with CFL in parentheses.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitIQOffset);
            objValue2.LabelFunc = () => SoftpanelResources.IQOffset + "(" + SoftpanelResources.CFL + ")";
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStd11agDsss;
            AddValue(objValue2);

            // Each of the following limits has its own set of standards. BpskR1B2Rep is enabled
            // only for 11ah, BPSK 3/4 only for jp, 64QAM 5/6 outside jp, Wlan80211ag,
            // Wlan80211DsssOfdm and 11bg DSSS, and 256QAM only for 11ah, 11ac and 11af. The rest
            // are enabled outside Wlan80211ag, Wlan80211DsssOfdm, 11bg DSSS and 11ax.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitBpskR1B2RepRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.LimitBpskR1B2RepRmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdGreen;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitBpskR1B2RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.LimitBpskR1B2RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11agDsss11bg11ax;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitBpskR3B4RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.LimitBpskR3B4RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdJp;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitQpskR1B2RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.LimitQpskR1B2RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11agDsss11bg11ax;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitQpskR3B4RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.LimitQpskR3B4RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11agDsss11bg11ax;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit16QamR1B2RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit16QAMR1B2RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11agDsss11bg11ax;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit16QamR3B4RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit16QAMR3B4RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11agDsss11bg11ax;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit64QamR2B3RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit64QAMR2B3RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11agDsss11bg11ax;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit64QamR3B4RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit64QAMR3B4RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11agDsss11bg11ax;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit64QamR5B6RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit64QAMR5B6RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStd11abgjpac;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit256QamR3B4RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit256QAMR3B4RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11ahAc11af;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.Limit256QamR5B6RmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.Limit256QAMR5B6RmsEvm;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStdNot11ahAc11af;
            AddValue(objValue2);

            // DSSS-only limits: RF carrier suppression in dB, then two EVM limits in percent.
            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitRfCarrSuppress);
            objValue2.LabelFunc = SoftpanelResources.Methods.RfCarrierSuppression;
            objValue2.Units = new Units("dB");
            objValue2.Converter = new SingleUnitConverter("dB");
            objValue2.Modifier = modifierRadioStd11bg;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitRmsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.RMSEVM;
            objValue2.Units = new Units("%");
            objValue2.Converter = new SingleUnitConverter("%");
            objValue2.Modifier = modifierRadioStd11bg;
            AddValue(objValue2);

            objValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.LimitChipsEvm);
            objValue2.LabelFunc = SoftpanelResources.Methods.LimitChipsEvm;
            objValue2.Units = new Units("%");
            objValue2.Converter = new SingleUnitConverter("%");
            objValue2.Modifier = modifierRadioStd11bg;
            AddValue(objValue2);

            // Section headers. The EvmLimits text is fixed, while the OtherLimits label reads
            // Limits under 11bg DSSS or 11ax and OtherLimits under any other standard.
            var label = new LocalLabelEx("EvmLimits");
            label.LabelFunc = SoftpanelResources.Methods.EvmLimits;
            AddValue(label);

            label = new LocalLabelEx("OtherLimits");
            label.LabelFunc = SoftpanelResources.Methods.OtherLimits;
            label.Modifier = new ValueModifier<LocalLabelEx>(
                pv =>
                {
                    if (Utilities.Is11bg_DSSS(_radioStd) || Utilities.Is11ax(_radioStd))
                    {
                        ((ValueMetadataBase)pv).LabelFunc = SoftpanelResources.Methods.Limits;
                    }
                    else
                    {
                        ((ValueMetadataBase)pv).LabelFunc = SoftpanelResources.Methods.OtherLimits;
                    }
                }, _radioStd);
            AddValue(label);

            // The segment number is enabled only when Utilities.IsTwo80 holds for the current
            // standard.
            objEnumValue2 = new EnumParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.SegmentNumber);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.SegmentNumber;
            objEnumValue2.Modifier = modifierSegmentNumberVisibility;
            AddValue(objEnumValue2);

            // The RU editor is added before the 11ax limits, and both come before
            // WlanModeSetupViewData is merged.
            AddRuAllocation();

            Add11axLimit();

            Merge(new WlanModeSetupViewData(meas, info, context));
        }

        /// <summary>
        /// Adds the 11ax trigger-based MCS, DCM and MCS7 max power values, then two limit tables
        /// backed by parameter arrays. Each table fixes its row count and builds its row view data
        /// once, from its common array's Size, when this method runs.
        /// </summary>
        private void Add11axLimit()
        {
            // Enables a value only under 11ax; the three trigger-based values below share it.
            var modifierRadioStd11ax = new ValueModifier<ParamValue>(pv =>
            { pv.Visibility = Utilities.Is11ax(_radioStd) ? VisibilityType.Enabled : VisibilityType.Disabled; }, _radioStd);

            var objEnumValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.AxTriggerBasedMcs);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.TriggerBasedMcs;
            objEnumValue2.Modifier = modifierRadioStd11ax;
            AddValue(objEnumValue2);

            var objEnumValue = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.AxTriggerBasedDcm, BoolLabelType.OnOff);
            objEnumValue.LabelFunc = SoftpanelResources.Methods.DcmOfTriggerbasedPpdu;
            objEnumValue.Modifier = modifierRadioStd11ax;
            AddValue(objEnumValue);

            objEnumValue2 = new NumericParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.MaxPowerofMcs7);
            objEnumValue2.LabelFunc = SoftpanelResources.Methods.MaxPowerOfMcs7;
            objEnumValue2.Units = new Units("dBm");
            objEnumValue2.Converter = new SingleUnitConverter("dBm");
            objEnumValue2.Modifier = modifierRadioStd11ax;
            AddValue(objEnumValue2);

            // Six relative-amplitude arrays feed the two tables. No-DCM rows combine commonArray,
            // triggerBasedDcmEvmArray and nonDcmEvmArray. DCM rows combine commonDcmArray,
            // dcmEvmArray and nonDcmClueArray. Each set is passed to AxLimitViewData in that
            // order.
            var nonDcmEvmArray = Data.SafeGet<IRelativeAmplitudeParameterArray>(Agilent.SA.Measurements.WlanEvm.NameStrings.LimitAxTriggerBasedMcs7RmsEvmArray);
            var triggerBasedDcmEvmArray = Data.SafeGet<IRelativeAmplitudeParameterArray>(Agilent.SA.Measurements.WlanEvm.NameStrings.LimitAxTriggerBasedRmsEvmArray);
            var commonArray = Data.SafeGet<IRelativeAmplitudeParameterArray>(Agilent.SA.Measurements.WlanEvm.NameStrings.LimitAxCommonRmsEvmArray);
            var nonDcmClueArray = Data.SafeGet<IRelativeAmplitudeParameterArray>(Agilent.SA.Measurements.WlanEvm.NameStrings.LimitAxTriggerBasedMcs7DcmRmsEvmArray);
            var dcmEvmArray = Data.SafeGet<IRelativeAmplitudeParameterArray>(Agilent.SA.Measurements.WlanEvm.NameStrings.LimitAxTriggerBasedDcmRmsEvmArray);
            var commonDcmArray = Data.SafeGet<IRelativeAmplitudeParameterArray>(Agilent.SA.Measurements.WlanEvm.NameStrings.LimitAxCommonDcmRmsEvmArray);

            // The row count comes only from commonArray.Size. The lambda returns this local, which
            // is never reassigned, so the table keeps this count.
            int noDcmEvmLimitCount = commonArray.Size;
            var noDcmEvmLimitViewData = new AxLimitViewData[noDcmEvmLimitCount];
            for (int i = 0; i < noDcmEvmLimitCount; i++)
            {
                noDcmEvmLimitViewData[i] = new AxLimitViewData(commonArray, triggerBasedDcmEvmArray, nonDcmEvmArray, i);
            }

            LocalDataTableEx noDcmEvmLimitTable = new LocalDataTableEx("AxNoDcmEvmLimitTable");
            noDcmEvmLimitTable.RowCountFunction = () => noDcmEvmLimitCount;
            AddValue(noDcmEvmLimitTable);

            // In the no-DCM table the row index is the MCS number itself; Modulation and
            // CodingRate look it up in Utilities.McsVsModFormat and Utilities.GetCodingRate.
            noDcmEvmLimitTable.AddColumn(new TableResultColumn("Mcs")
            {
                LabelFunction = SoftpanelResources.Methods.Mcs,
                GetFunction = (i) => i.ToString()
            });

            noDcmEvmLimitTable.AddColumn(new TableResultColumn("Modulation")
            {
                LabelFunction = SoftpanelResources.Methods.Modulation,
                GetFunction = (i) => Utilities.McsVsModFormat[i].ToString()
            });

            noDcmEvmLimitTable.AddColumn(new TableResultColumn("CodingRate")
            {
                LabelFunction = SoftpanelResources.Methods.CodingRate,
                GetFunction = (i) => Utilities.GetCodingRate(i)
            });

            // Each limit cell returns an INumericViewValue from the row's AxLimitViewData: the
            // common limit, the trigger-based big-power limit or the trigger-based small-power
            // limit.
            noDcmEvmLimitTable.AddColumn(new NumericViewValueWrapperColumn("CommonRmsEvmLimit")
            {
                LabelFunction = SoftpanelResources.Methods.RelativeConstellationErrorCommon,
                CellGetter = new SimpleCellGetter<INumericViewValue>()
                {
                    ViewValueGetFunc = (i) =>
                    {
                        return noDcmEvmLimitViewData[i].CommonLimit;
                    }
                }
            });

            noDcmEvmLimitTable.AddColumn(new NumericViewValueWrapperColumn("TriggerBasedBigPowerRmsEvmLimit")
            {
                LabelFunction = SoftpanelResources.Methods.RelativeConstellationErrorTriggerBased,
                CellGetter = new SimpleCellGetter<INumericViewValue>()
                {
                    ViewValueGetFunc = (i) =>
                    {
                        return noDcmEvmLimitViewData[i].TriggerBasedBigPowerLimit;
                    }
                }
            });

            noDcmEvmLimitTable.AddColumn(new NumericViewValueWrapperColumn("TriggerBasedSmallPowerRmsEvmLimit")
            {
                LabelFunction = SoftpanelResources.Methods.RelativeConstellationErrorTriggerBasedSmallPower,
                CellGetter = new SimpleCellGetter<INumericViewValue>()
                {
                    ViewValueGetFunc = (i) =>
                    {
                        return noDcmEvmLimitViewData[i].TriggerBasedSmallPowerLimit;
                    }
                }
            });


            // The DCM table is built the same way, with its rows counted from commonDcmArray.Size.
            int dcmEvmLimitCount = commonDcmArray.Size;
            var dcmEvmLimitViewData = new AxLimitViewData[dcmEvmLimitCount];
            for (int i = 0; i < dcmEvmLimitCount; i++)
            {
                dcmEvmLimitViewData[i] = new AxLimitViewData(commonDcmArray, dcmEvmArray, nonDcmClueArray, i);
            }

            LocalDataTableEx dcmEvmLimitTable = new LocalDataTableEx("AxDcmEvmLimitTable");
            dcmEvmLimitTable.RowCountFunction = () => dcmEvmLimitCount;
            AddValue(dcmEvmLimitTable);

            // DCM rows skip MCS 2: row i shows MCS i when i is below 2 and i + 1 otherwise, so
            // rows 0, 1, 2 and 3 show MCS 0, 1, 3 and 4. Modulation and CodingRate use the same
            // mapping, while the limit cells below index dcmEvmLimitViewData by the raw row
            // number.
            dcmEvmLimitTable.AddColumn(new TableResultColumn("Mcs")
            {
                LabelFunction = SoftpanelResources.Methods.Mcs,
                GetFunction = (i) => ((i < 2) ? i : i + 1).ToString()
            });

            dcmEvmLimitTable.AddColumn(new TableResultColumn("Modulation")
            {
                LabelFunction = SoftpanelResources.Methods.Modulation,
                GetFunction = (i) => Utilities.McsVsModFormat[i < 2 ? i : i + 1].ToString()
            });

            dcmEvmLimitTable.AddColumn(new TableResultColumn("CodingRate")
            {
                LabelFunction = SoftpanelResources.Methods.CodingRate,
                GetFunction = (i) => Utilities.GetCodingRate(i < 2 ? i : i + 1)
            });

            dcmEvmLimitTable.AddColumn(new NumericViewValueWrapperColumn("CommonRmsEvmLimit")
            {
                LabelFunction = SoftpanelResources.Methods.RelativeConstellationErrorCommon,
                CellGetter = new SimpleCellGetter<INumericViewValue>()
                {
                    ViewValueGetFunc = (i) =>
                    {
                        return dcmEvmLimitViewData[i].CommonLimit;
                    }
                }
            });

            dcmEvmLimitTable.AddColumn(new NumericViewValueWrapperColumn("TriggerBasedBigPowerRmsEvmLimit")
            {
                LabelFunction = SoftpanelResources.Methods.RelativeConstellationErrorTriggerBased,
                CellGetter = new SimpleCellGetter<INumericViewValue>()
                {
                    ViewValueGetFunc = (i) =>
                    {
                        return dcmEvmLimitViewData[i].TriggerBasedBigPowerLimit;
                    }
                }
            });

            dcmEvmLimitTable.AddColumn(new NumericViewValueWrapperColumn("TriggerBasedSmallPowerRmsEvmLimit")
            {
                LabelFunction = SoftpanelResources.Methods.RelativeConstellationErrorTriggerBasedSmallPower,
                CellGetter = new SimpleCellGetter<INumericViewValue>()
                {
                    ViewValueGetFunc = (i) =>
                    {
                        return dcmEvmLimitViewData[i].TriggerBasedSmallPowerLimit;
                    }
                }
            });


            // Captions for the tables without and with DCM.
            var labelAxEvmLimitsNoDcm = new LocalLabelEx("AllowedRelativeConstellationErrorNoDcm");
            labelAxEvmLimitsNoDcm.LabelFunc = SoftpanelResources.Methods.RelativeConstellationErrorWithoutDcm;
            AddValue(labelAxEvmLimitsNoDcm);

            var labelAxEvmLimitsDcm = new LocalLabelEx("AllowedRelativeConstellationErrorDcm");
            labelAxEvmLimitsDcm.LabelFunc = SoftpanelResources.Methods.RelativeconstellationErrorWithDcm;
            AddValue(labelAxEvmLimitsDcm);
        }

        /// <summary>
        /// Sets up the RU editor. The three lists must be fetched before _ruCount is created, and
        /// _ruCount must exist before AddRuInfoTable, because its first CreateRuInfoViewData call
        /// reads _ruCount.Value.
        /// </summary>
        private void AddRuAllocation()
        {
            var autoRuAllocation = new BooleanParamValue(Data, Agilent.SA.Measurements.WlanEvm.NameStrings.RuAllocationAuto);
            autoRuAllocation.InitLabelType = BoolLabelType.TrueFalse;
            autoRuAllocation.LabelFunc = SoftpanelResources.Methods.RuAllocation;
            // The auto RU allocation switch is shown only under 11ax; this sets IsVisible rather
            // than a VisibilityType.
            autoRuAllocation.Modifier = new ValueModifier<ParamValue>(pv => { pv.IsVisible = Utilities.Is11ax(_radioStd); }, _radioStd);
            AddValue(autoRuAllocation);

            // The three parallel lists are fetched by these keys; entry i of each belongs to RU i.
            _ruSizeList = Data.SafeGet<ListParameter>("Vector-RU Size");
            _ruStateList = Data.SafeGet<ListParameter>("Vector-RU State");
            _mcsList = Data.SafeGet<ListParameter>("Vector-MCS Per each user in each RU");

            // The three lists are passed as the dependencies, and GetFunction is set right after
            // construction to return GetRuCount.
            _ruCount = new ComputedValue<int>(null, "RuCount", false, _ruSizeList, _ruStateList, _mcsList);
            _ruCount.GetFunction = () => GetRuCount();

            // The arrangement index and the active RU index are registered here, before the
            // actions that read them through Values can be added or run.
            AddRuInfoTable();
            AddRuArrangeIndex();
            AddActiveRuIndex();

            // The three actions edit the RU lists through AddRus, DeleteSelectedRu and DeleteAll.
            var addRus = new ActionValue("AddRus");
            addRus.LabelFunc = SoftpanelResources.Methods.AddRus;
            addRus.Action = () => AddRus();
            AddValue(addRus);

            var deleteSel = new ActionValue("DeleteSelectedRu");
            deleteSel.LabelFunc = SoftpanelResources.Methods.DeleteSelectedRU;
            deleteSel.Action = () => DeleteSelectedRu();
            AddValue(deleteSel);

            var deleteAll = new ActionValue("DeleteAll");
            deleteAll.LabelFunc = SoftpanelResources.Methods.DeleteAll;
            deleteAll.Action = () => DeleteAll();
            AddValue(deleteAll);

            var ruDiagram = new LocalLabelEx("RuAllocationDiagram");
            ruDiagram.LabelFunc = SoftpanelResources.Methods.RuAllocationDiagram;
            AddValue(ruDiagram);
        }

        /// <summary>
        /// Returns the shortest of the three list lengths, so a row index below the count is in
        /// range for every list. For example, 4 sizes, 3 states and 5 MCS entries give 3. If any of
        /// the lists is null, it returns 0.
        /// </summary>
        private int GetRuCount()
        {
            int ruCount = 0;

            if (_ruSizeList != null && _ruStateList != null && _mcsList != null)
            {
                ruCount = Math.Min(_ruSizeList.Value.Length, _ruStateList.Value.Length);
                ruCount = Math.Min(_mcsList.Value.Length, ruCount);
            }

            return ruCount;
        }

        /// <summary>
        /// Replaces the whole cache with one RuInfoViewData per RU, sized from _ruCount.Value; a
        /// count of 0 gives an empty array, not null.
        /// </summary>
        private void CreateRuInfoViewData()
        {
            int count = (int)_ruCount.Value;
            _ruInfoViewData = new RuInfoViewData[count];
            for (int i = 0; i < count; i++)
            {
                _ruInfoViewData[i] = new RuInfoViewData(_ruSizeList, _ruStateList, _mcsList, i);
            }
        }

        /// <summary>
        /// Builds the RU table. CreateRuInfoViewData runs first so that the modifier's length check
        /// and the cell getters find a non-null cache on the first pass.
        /// </summary>
        private void AddRuInfoTable()
        {
            CreateRuInfoViewData();

            var ruInfoTable = new LocalDataTableEx("RuInfoTable");
            ruInfoTable.RowCountFunction = () => (int)_ruCount.Value;
            // Rebuilds the cache when it is missing or flagged as stale, clearing the flag before
            // rebuilding.
            ruInfoTable.UpdateResultSource = () =>
            {
                if (_ruInfoViewData == null || _isRuInfoViewDataNeedUpdate)
                {
                    _isRuInfoViewDataNeedUpdate = false;
                    CreateRuInfoViewData();
                }
            };
            // Depends on _ruCount. When the cache length differs from the count, for example 3
            // cached rows but 5 RUs after AddRus, it flags the cache and resets the table, so the
            // next UpdateResultSource call rebuilds it.
            ruInfoTable.Modifier = new ValueModifier<LocalDataTableEx>(
                (table) =>
                 {
                     if (_ruInfoViewData.Length != (int)_ruCount.Value)
                     {
                         _isRuInfoViewDataNeedUpdate = true;
                         table.Reset();
                     }
                 }, _ruCount);

            AddValue(ruInfoTable);

            // Row numbers are 1-based and padded to at least two digits: row 0 shows "01" and row
            // 9 shows "10".
            ruInfoTable.AddColumn(new TableResultColumn("No")
            {
                LabelFunction = SoftpanelResources.Methods.Ru,
                GetFunction = (i) => (i + 1).ToString("D2")
            });

            // Size is plain text from the cache, while State and MCS below are enum view values
            // from the same cache entry.
            ruInfoTable.AddColumn(new TableResultColumn("Size")
            {
                LabelFunction = SoftpanelResources.Methods.Size,
                GetFunction = (i) => _ruInfoViewData[i].RuSize
            });

            ruInfoTable.AddColumn(new EnumViewValueWrapperColumn("State")
            {
                LabelFunction = SoftpanelResources.Methods.State,
                CellGetter = new SimpleCellGetter<IEnumViewValue>()
                {
                    ViewValueGetFunc = (i) =>
                    {
                        return _ruInfoViewData[i].RuState;
                    }
                }
            });

            ruInfoTable.AddColumn(new EnumViewValueWrapperColumn("Mcs")
            {
                LabelFunction = SoftpanelResources.Methods.Mcs,
                CellGetter = new SimpleCellGetter<IEnumViewValue>()
                {
                    ViewValueGetFunc = (i) =>
                    {
                        return _ruInfoViewData[i].Mcs;
                    }
                }
            });

            // Refresh is called once every column has been added.
            ruInfoTable.Refresh();
        }

        /// <summary>
        /// Appends the RUs of the chosen arrangement. Two checks run first, and each posts a
        /// SettingsConflict message and leaves the lists unchanged if it fails: total RU size
        /// against the standard's maximum, then RU count against the size list's MaxLength. An
        /// index with no entry in Utilities.RuArrangements posts its own message.
        /// </summary>
        private void AddRus()
        {
            // The arrangement is read from the RuArrangeIndex value held in this view, not from
            // Data.
            WlanRuArrangementIndex index = (WlanRuArrangementIndex)Values["RuArrangeIndex"].Value;

            if (Utilities.RuArrangements.ContainsKey(index))
            {
                // Both totals come from Utilities.GetTotalRuSize. For example, a current total of
                // 4 plus an arrangement total of 2 gives 6, which is refused against a maximum of
                // 5; a total equal to the maximum is allowed.
                int ruTotalSize = Utilities.GetTotalRuSize(_ruSizeList.Value.ToArray());
                int newRuTotalSize = Utilities.GetTotalRuSize(Utilities.RuArrangements[index]);
                int newTotalSize = ruTotalSize + newRuTotalSize;
                int maxSize = Utilities.GetMaxRuSize((WLANRadioStandard)(object)_radioStd.Value);

                if (newTotalSize > maxSize)
                {
                    IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();
                    messageService.PostErrorMsg(Keysight.Ccl.Api.ScpiStatusNumber.SettingsConflict,
                        string.Format("Can not add new RUs, since the RU size {0} exceed the max value {1}",
                        newTotalSize, maxSize));
                    return;
                }

                // For example, 3 existing RUs plus an arrangement of 4 gives 7, which is refused
                // only if 7 is above _ruSizeList.MaxLength. Only the size list's limit is
                // compared.
                int addRuCount = Utilities.RuArrangements[index].Length;
                int ruCount = (int)_ruCount.Value;
                int newRuCount = ruCount + addRuCount;

                if (newRuCount > _ruSizeList.MaxLength)
                {
                    IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();
                    messageService.PostErrorMsg(Keysight.Ccl.Api.ScpiStatusNumber.SettingsConflict,
                        string.Format("Can not add new RUs, since the RU count {0} exceed the max value {1}",
                        newRuCount, _ruSizeList.MaxLength));
                    return;
                }

                // The new arrays have the combined length and are typed bool, WlanRuSize and Mcs
                // to match each list.
                Array ruStateArray = Array.CreateInstance(typeof(bool), newRuCount);
                Array ruSizeArray = Array.CreateInstance(typeof(WlanRuSize), newRuCount);
                Array mcsArray = Array.CreateInstance(typeof(Mcs), newRuCount);

                // copy old RUs information
                Array.Copy(_ruSizeList.Value.ToArray(), ruSizeArray, ruCount);
                // Only the first ruCount entries of each list are copied. ruCount comes from
                // _ruCount, which GetRuCount computes as the shortest list length, so any extra
                // tail entries in a longer list are not carried over.
                Array.Copy(_ruStateList.Value.ToArray(), ruStateArray, ruCount);
                Array.Copy(_mcsList.Value.ToArray(), mcsArray, ruCount);

                // copy new RUs information
                for (int i = 0; i < addRuCount; i++)
                {
                    // New RUs go after the old ones. With ruCount 2 and four RUs added, indices 2
                    // to 5 get the arrangement's sizes, state true and Mcs0.
                    ruSizeArray.SetValue((WlanRuSize)Utilities.RuArrangements[index][i], i + ruCount);
                    ruStateArray.SetValue(true, i + ruCount);
                    mcsArray.SetValue(Mcs.Mcs0, i + ruCount);
                }

                // Write order: flag false, state list, size list, flag true, then the MCS list.
                // After that the new count is written to _ruCount and the active RU index goes
                // back to 0.
                _isLastTimeUpdatingRu.Value = false;
                _ruStateList.Value = new ListValue(ruStateArray);
                _ruSizeList.Value = new ListValue(ruSizeArray);
                _isLastTimeUpdatingRu.Value = true;
                _mcsList.Value = new ListValue(mcsArray);
                _ruCount.Value = newRuCount;
                Values["ActiveRuIndex"].Value = 0;
            }
            else
            {
                IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();
                messageService.PostErrorMsg(Keysight.Ccl.Api.ScpiStatusNumber.SettingsConflict,
                    "It's not a valid RU Arrangement Index to add.");
            }
        }

        /// <summary>
        /// Removes the RU at ActiveRuIndex from all three lists. Any index outside 0 to ruCount - 1
        /// posts a SettingsConflict message and changes nothing; with no RUs, every index is
        /// outside that range.
        /// </summary>
        private void DeleteSelectedRu()
        {
            int selectRu = (int)Values["ActiveRuIndex"].Value;
            int ruCount = (int)_ruCount.Value;
            int newRuCount = ruCount - 1;

            if (selectRu >= 0 && selectRu < ruCount)
            {
                Array ruStateArray = Array.CreateInstance(typeof(bool), newRuCount);
                Array ruSizeArray = Array.CreateInstance(typeof(WlanRuSize), newRuCount);
                Array mcsArray = Array.CreateInstance(typeof(Mcs), newRuCount);

                // copy arrays expect the selected one.
                Array.Copy(_ruStateList.Value.ToArray(), ruStateArray, selectRu);
                // Two copies per list skip the selected slot. With 5 RUs and index 2, entries 0
                // and 1 are copied unchanged, then source entries 3 and 4 move to 2 and 3, a
                // length of newRuCount - selectRu = 2.
                Array.Copy(_ruStateList.Value.ToArray(), selectRu + 1, ruStateArray, selectRu, newRuCount - selectRu);
                Array.Copy(_ruSizeList.Value.ToArray(), ruSizeArray, selectRu);
                Array.Copy(_ruSizeList.Value.ToArray(), selectRu + 1, ruSizeArray, selectRu, newRuCount - selectRu);
                Array.Copy(_mcsList.Value.ToArray(), mcsArray, selectRu);
                Array.Copy(_mcsList.Value.ToArray(), selectRu + 1, mcsArray, selectRu, newRuCount - selectRu);

                // Same write order as AddRus, then the count drops by one and the active index
                // returns to 0.
                _isLastTimeUpdatingRu.Value = false;
                _ruStateList.Value = new ListValue(ruStateArray);
                _ruSizeList.Value = new ListValue(ruSizeArray);
                _isLastTimeUpdatingRu.Value = true;
                _mcsList.Value = new ListValue(mcsArray);
                _ruCount.Value = newRuCount;
                Values["ActiveRuIndex"].Value = 0;
            }
            else
            {
                IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();
                messageService.PostErrorMsg(Keysight.Ccl.Api.ScpiStatusNumber.SettingsConflict,
                    "There is no RU selected to delete.");
            }
        }

        /// <summary>
        /// Clears every RU by writing three empty lists, with the same flag order around the writes
        /// as the other edits.
        /// </summary>
        private void DeleteAll()
        {
            Array ruStateArray = Array.CreateInstance(typeof(bool), 0);
            Array ruSizeArray = Array.CreateInstance(typeof(WlanRuSize), 0);
            Array mcsArray = Array.CreateInstance(typeof(Mcs), 0);

            _isLastTimeUpdatingRu.Value = false;
            _ruStateList.Value = new ListValue(ruStateArray);
            _ruSizeList.Value = new ListValue(ruSizeArray);
            _isLastTimeUpdatingRu.Value = true;
            _mcsList.Value = new ListValue(mcsArray);
        }

        /// <summary>
        /// This parameter is created here and held only in this view, not fetched from Data. It
        /// starts at Index0, and AddRus reads it by the "RuArrangeIndex" key.
        /// </summary>
        private void AddRuArrangeIndex()
        {
            var ruArrangementIndex = new EnumParameter<WlanRuArrangementIndex>();
            ruArrangementIndex.DefaultValue = WlanRuArrangementIndex.Index0;
            ruArrangementIndex.Value = WlanRuArrangementIndex.Index0;
            ruArrangementIndex.Key = "RuArrangeIndex";
            AddValue("RuArrangeIndex", new EnumParamValue(ruArrangementIndex)
            {
                LabelFunc = SoftpanelResources.Methods.RuArrangementIndex
            });
        }

        /// <summary>
        /// An integer held only in this view, starting at 0. DeleteSelectedRu reads it, and both
        /// AddRus and DeleteSelectedRu reset it to 0 after an edit.
        /// </summary>
        private void AddActiveRuIndex()
        {
            var activeRuIndex = new IntParameter();
            activeRuIndex.Value = 0;
            activeRuIndex.Key = "ActiveRuIndex";
            AddValue("ActiveRuIndex", new NumericParamValue(activeRuIndex)
            {
                LabelFunc = SoftpanelResources.Methods.ActiveRuIndex
            });
        }

        /// <summary>
        /// Reads the licence flags from the "PlatformDatabase" Hashtable on each call. The
        /// non-short-circuit | unboxes both entries, so both keys must be present as bools. With
        /// either flag set, the value is enabled for 11n, 11ac, 11ah or 11af, and every other case
        /// is Disabled.
        /// </summary>
        private VisibilityType GetFromSigSymbolVisibility()
        {
            Hashtable platformDatabase = Data.SafeGet<Hashtable>("PlatformDatabase");
            bool enable11NSigSymbol = (bool)platformDatabase["WLAN11nLicense"]
                                      | (bool)platformDatabase["WLAN11ahLicense"];

            if (enable11NSigSymbol)
            {
                if (Utilities.Is11n(_radioStd) || Utilities.Is11ac(_radioStd) ||
                    Utilities.Is11ah(_radioStd) || Utilities.Is11af(_radioStd))
                {
                    return VisibilityType.Enabled;
                }
                else
                {
                    return VisibilityType.Disabled;
                }
            }
            else
            {
                return VisibilityType.Disabled;
            }
        }

        /// <summary>
        /// Disabled for 11ag OFDM, 11bg DSSS and 11af; enabled for every other standard.
        /// </summary>
        private VisibilityType GetIqEstimationVisibility()
        {
            if (Utilities.Is11ag_OFDM(_radioStd) || Utilities.Is11bg_DSSS(_radioStd) || Utilities.Is11af(_radioStd))
                return VisibilityType.Disabled;

            return VisibilityType.Enabled;
        }

        /// <summary>
        /// Enabled only under 11ag OFDM.
        /// </summary>
        private VisibilityType GetSyncTranningVisibility()
        {
            if (Utilities.Is11ag_OFDM(_radioStd))
            {
                return VisibilityType.Enabled;
            }
            return VisibilityType.Disabled;
        }

        /// <summary>
        /// Enabled only under 11n, 11ac or 11ax.
        /// </summary>
        private VisibilityType GetFreqSyncVisibility()
        {
            if (Utilities.Is11n(_radioStd) || Utilities.Is11ac(_radioStd) || Utilities.Is11ax(_radioStd))
            {
                return VisibilityType.Enabled;
            }
            return VisibilityType.Disabled;
        }

        /// <summary>
        /// Enabled only when Utilities.IsTwo80 holds.
        /// </summary>
        private VisibilityType GetSegmentNumberVisibility()
        {
            if (Utilities.IsTwo80(_radioStd))
            {
                return VisibilityType.Enabled;
            }
            return VisibilityType.Disabled;
        }

        /// <summary>
        /// Queries the configuration service on each call for the current product family.
        /// </summary>
        private VisibilityType GetOptimizeEvmVisibility()
        {
            IxSAConfiguration xSAConfiguration = InstrumentServiceProvider.GetService<IxSAConfiguration>();
            ProductFamilyEnum eType = xSAConfiguration.CurrentFamilyConfig.ProductFamily;

            bool flg = false;
            // The action qualifies when IFPathStateHelpers.IsIFGainOffsetAvailable is true or the
            // family is HSA, and in either case only if Data.Name is not "EVMM".
            if (Agilent.SA.Measurements.IFPathStateHelpers.IsIFGainOffsetAvailable || ProductFamilyEnum.HSA == eType)
            {
                if (this.Data.Name != "EVMM")
                {
                    flg = true;
                }
            }

            // When it qualifies, Wlan80211bg gives Disabled, IsTwo80 gives NotSupported and every
            // other standard gives Enabled; otherwise the result is Disabled.
            if (flg)
            {
                if ((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.Wlan80211bg)
                    return VisibilityType.Disabled;
                else if (Utilities.IsTwo80(_radioStd))
                    return VisibilityType.NotSupported;
                else
                    return VisibilityType.Enabled;
            }

            return VisibilityType.Disabled;
        }
    }
}
