/*
 * Registers the parameter entries for the LTE EVM setup panel's advanced settings, limit and
 * synchronization sections. Each method creates labels and parameter values, most of them bound to
 * _activeCcProvider, and adds them with AddValue. Label text is supplied as lambdas, so it is
 * looked up when the label is read rather than when the value is built. Some values carry a
 * ValueModifier that sets IsReadOnly or IsVisible from other values passed to it as dependencies,
 * so each dependency is created or looked up before the value that uses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;


namespace Xsa.Presentation
{
    /// <summary>
    /// Converted ViewData class for LTE EVM Measurement
    /// </summary>
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <summary>
        /// Adds averaging, EVM reporting, phase noise optimization, antenna and UE-RS weight
        /// settings, in the order they are added.
        /// </summary>
        private void AddAdvSettingsViewData()
        {
            // These two entries are plain labels with text only and no bound parameter.
            this.AddValue(new LocalLabel("AntennaProperties") { LabelFunc = () => { return SoftpanelResources.AntennaProperties; } });
            this.AddValue(new LocalLabel("ResultFormatUERSWeights") { LabelFunc = () => { return SoftpanelResources.ResultFormatUERSWeights; } });


            EnumParamValue averageType = new EnumParamValue(_activeCcProvider, NameStringNewMeas.AvgType);
            averageType.LabelFunc = delegate () { return SoftpanelResources.AverageTypeLong; };
            this.AddValue(averageType);

            // Kept in a local because the two entries after it read its value to decide whether
            // they can be edited.
            var bpAverageFast = new BooleanParamValue(_activeCcProvider, NameStringMeas.AverageFast) { InitLabelType = BoolLabelType.Boolean, LabelFunc = () => SoftpanelResources.FastAverage, TrueLabelFunc = () => SoftpanelResources.On, FalseLabelFunc = () => SoftpanelResources.Off };
            this.AddValue(bpAverageFast);

            // The update rate is editable only while fast averaging is on. bpAverageFast is passed
            // to the modifier as the value it depends on.
            this.AddValue(new NumericParamValue(_activeCcProvider, NameStringMeas.AverageUpdate) { LabelFunc = () => SoftpanelResources.FastAverageUpdateRate, Modifier = new ValueModifier<ParamValue>(current =>
            {
                // The cast assumes the Boolean parameter's Value holds a bool. For example, Value
                // false gives IsReadOnly true.
                current.IsReadOnly = (bool)bpAverageFast.Value == false;
            }, bpAverageFast) });

            // The count flag follows the same rule as the update rate and is locked whenever fast
            // averaging is off.
            this.AddValue(new BooleanParamValue(_activeCcProvider, NameStringMeas.AverageUpdateIsCnt) { InitLabelType = BoolLabelType.On, Modifier = new ValueModifier<ParamValue>(current =>
            {
                current.IsReadOnly = (bool)bpAverageFast.Value == false;
            }, bpAverageFast) });


            // This parameter and the two after it are bound by literal parameter names rather than
            // NameString constants.
            this.AddValue(new BooleanParamValue(_activeCcProvider, "DemodLTEReportEvmInDb") { InitLabelType = BoolLabelType.Boolean, LabelFunc = delegate () { return SoftpanelResources.ReportEVMInDB; } });


            this.AddValue(new BooleanParamValue(_activeCcProvider, "DemodLTEUseRelPowerLvls") { InitLabelType = BoolLabelType.Boolean, LabelFunc = delegate () { return SoftpanelResources.ReportRelativePowerLevels; } });


            this.AddValue(new BooleanParamValue(_activeCcProvider, "DemodLTEPowerBoostNormalize") { InitLabelType = BoolLabelType.Boolean, LabelFunc = () => SoftpanelResources.PowerBoostNormalize });

            // The helper and the entry builder both take Data, and the builder returns a
            // key-to-label map of phase noise choices.
            PhaseNoiseOptimizationUtils utils = new PhaseNoiseOptimizationUtils(Data);


            Dictionary<object, LabelProvider> PhNoiseOptEntries = utils.ConstructPhaseNoiseOptimizationEntries(Data);
            // Keys are compared as boxed ints, so these two options are removed only if the
            // dictionary stores them under int keys.
            int[] itemsToRemove = { (int)UEPhaseNoiseOptimization.DFTv2, (int)UEPhaseNoiseOptimization.DFTTD };
            foreach (var item in itemsToRemove)
            {
                // Options that are not present are skipped, so the loop works whether or not the
                // builder produced them.
                if (PhNoiseOptEntries.ContainsKey(item))
                    PhNoiseOptEntries.Remove(item);
            }

            // Built from the filtered dictionary, so the menu offers only the entries left after
            // the removals above.
            EnumParamValue phNoiseOpt = new EnumParamValue(_activeCcProvider, "PhNoiseOpt", PhNoiseOptEntries);
            phNoiseOpt.LabelFunc = delegate () { return SoftpanelResources.PhaseNoiseOptimization; };
            this.AddValue(phNoiseOpt);

            this.AddValue(new NumericParamValue(_activeCcProvider, "DemodLTENumElementsPerAntennaGroup") { LabelFunc = () => SoftpanelResources.NumberOfAntennaElements });
            this.AddValue(new NumericParamValue(_activeCcProvider, "DemodLTEAntennaElementSpacing") { LabelFunc = () => SoftpanelResources.AntennaElementSpacing });

            this.AddValue(new BooleanParamValue(_activeCcProvider, "DemodLTEUERSCompChannelResp") { InitLabelType = BoolLabelType.Boolean, LabelFunc = () => SoftpanelResources.CompensateChanFreqResponse });

            this.AddValue(new BooleanParamValue(_activeCcProvider, "DemodLTEUERSWeightsInRealImag") { InitLabelType = BoolLabelType.Boolean, LabelFunc = () => SoftpanelResources.DisplayWeightsInRealImag });

            EnumParamValue uersWtsDispMode = new EnumParamValue(_activeCcProvider, "DemodLTEUERSWeightsDispMode");
            uersWtsDispMode.LabelFunc = () => SoftpanelResources.WeightDisplayMode;
            this.AddValue(uersWtsDispMode);

        }

        /// <summary>
        /// Adds the channel condition choice and three uplink frequency values: center, low and
        /// high.
        /// </summary>
        private void AddAdvLimitViewData()
        {
            EnumParamValue channelCondition = new EnumParamValue(_activeCcProvider, "DemodLTEChannelCondition");
            channelCondition.LabelFunc = delegate () { return SoftpanelResources.ChannelCondition; };
            this.AddValue(channelCondition);

            NumericParamValue centerUL = new NumericParamValue(_activeCcProvider, "DemodLTEFreqULCenter") { LabelFunc = () => SoftpanelResources.FULCENTER };
            // Each frequency value gets units parsed from the frequency terminations, and the low
            // and high values repeat this step.
            centerUL.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            this.AddValue(centerUL);

            NumericParamValue lowUL = new NumericParamValue(_activeCcProvider, "DemodLTEFreqULLow") { LabelFunc = () => SoftpanelResources.FULLOW };
            lowUL.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            this.AddValue(lowUL);

            NumericParamValue highUL = new NumericParamValue(_activeCcProvider, "DemodLTEFreqULHigh") { LabelFunc = () => SoftpanelResources.FULHIGH };
            highUL.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            this.AddValue(highUL);
        }

        /// <summary>
        /// Virtual, so a derived view data class can replace or extend the sync section.
        /// </summary>
        protected virtual void AddAdvSyncViewData()
        {

            EnumParamValue cpLengthMode = new EnumParamValue(_activeCcProvider, "DemodLTECpLengthMode");
            cpLengthMode.LabelFunc = () => SoftpanelResources.CpLengthMode;
            this.AddValue(cpLengthMode);

            // This value has no LabelFunc. It uses the On label type, unlike the Boolean type used
            // by its neighbours.
            this.AddValue(new BooleanParamValue(_activeCcProvider, "CpLengthModeAutoLocal") { InitLabelType = BoolLabelType.On });

            // Kept in a local because the narrower filter stop band entry below reads it.
            BooleanParamValue mcFilter = new BooleanParamValue(_activeCcProvider, "DemodLTEUseMulticarrierFilter") { InitLabelType = BoolLabelType.Boolean, LabelFunc = () => SoftpanelResources.MultiCarrierFilter };
            this.AddValue(mcFilter);

            // Unlike the other entries, this one is built from Data and _selectedCC with the
            // SpectrumOrderType enum instead of _activeCcProvider.
            EnumParamValue modeDemodLteMirrorSpectrumArray = new EnumParamValue(Data, "ModeDemodLTEMirrorSpectrumArray", _selectedCC, typeof(SpectrumOrderType));
            modeDemodLteMirrorSpectrumArray.LabelFunc = () => SoftpanelResources.Spectrum;
            this.AddValue(modeDemodLteMirrorSpectrumArray);

            BooleanParamValue extendFreqLockRange = new BooleanParamValue(_activeCcProvider, "DemodLTEExtendFreqLockRange") { InitLabelType = BoolLabelType.Boolean, LabelFunc = () => SoftpanelResources.ExtendFreqLockRange };
            this.AddValue(extendFreqLockRange);


            NumericParamValue timeScaleFactor = new NumericParamValue(_activeCcProvider, "DemodLTETimeScaleFactor") { LabelFunc = () => SoftpanelResources.TimeScaleFactor };
            this.AddValue(timeScaleFactor);

            // Reads an existing "DLSyncType" value from Values, so it depends on that value having
            // been added before this method runs.
            EnumParamValue syncType = this.Values.SafeGetValue<EnumParamValue>("DLSyncType");

            // Editable only when the sync type is EPDCCH. The modifier is passed through
            // AddDownlinkVisible, and its result becomes this value's Modifier.
            NumericParamValue syncSlot = new NumericParamValue(_activeCcProvider, "DemodLTEDlSyncSlot") { LabelFunc = () => SoftpanelResources.SyncSlot, Modifier = AddDownlinkVisible(new ValueModifier<ParamValue>(current =>
            {
                current.IsReadOnly = (LteSyncType)syncType.Value != LteSyncType.LteSyncTypeEPDCCH;
            }, syncType)) };
            this.AddValue(syncSlot);

            BooleanParamValue narrowFilterSB = new BooleanParamValue(_activeCcProvider, "DemodNBIoT_NarrowerFilterStopBand") { InitLabelType = BoolLabelType.Boolean, LabelFunc = () => SoftpanelResources.NarrowerFilterStopBand, Modifier = new ValueModifier<ParamValue>(current =>
            {
                // Visible only if three conditions hold: NB-IoT/eMTC is licensed (checked with a
                // TDD flag taken from whether the parent's name contains "TDD"), the direction is
                // downlink, and the carrier bandwidth is NB. For example, an uplink NB carrier
                // stays hidden.
                current.IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(Data.Parent.Name.Contains("TDD")) && (LteLinkType)_direction.Value == LteLinkType.Downlink && (LteBWType)_activeCcBw.Value == LteBWType.NB;

                // Even when visible, it is read-only while the multicarrier filter is off. That is
                // why mcFilter is passed as a dependency together with _direction and _activeCcBw.
                current.IsReadOnly = !((bool)mcFilter.Value);
            }, _direction, _activeCcBw, mcFilter) };
            this.AddValue(narrowFilterSB);
        }
    }
}
