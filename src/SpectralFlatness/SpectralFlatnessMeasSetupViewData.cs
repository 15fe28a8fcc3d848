/*
 * Collects the values behind the spectral flatness Meas Setup panels. It first merges the common
 * setup settings, then adds search length, symbol timing adjustment, sync training sequence, four
 * section limits, phase noise optimization, LO dither, IF gain and mirror spectrum. Last, it
 * merges the WLAN mode setup values. The panel view models and the summary table select these
 * values by name. The radio standard parameter is kept so the sync training sequence is shown only
 * for certain standards.
 */
using Agilent.SA.Measurements.SpectralFlatness;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;

namespace Xsa.Presentation.SpectralFlatness
{
    public class SpectralFlatnessMeasSetupViewData : ViewData
    {
        /// <summary>
        /// Radio standard parameter, read once in the constructor; the visibility check casts its
        /// Value to WLANRadioStandard each time it runs.
        /// </summary>
        private IEnumParameter _radioStd;

        public SpectralFlatnessMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            _radioStd = Data.SafeGet<IEnumParameter>(WLANNameStrings.RadioStd);

            Merge(new MeasSetupSettingsViewData(meas, info, context));

            AddNumericValue(NameStrings.TimeSearchLength, UnitTerminations.TimeUnits, SoftpanelResources.Methods.SearchLength);
            AddNumericValue(NameStrings.TimeAdj, UnitTerminations.PercentUnits, SoftpanelResources.Methods.SymbolTimingAdjustmentTitle);
            var syncTrainingSequence = new EnumParamValue(this.Data, NameStrings.SycnSequence);
            syncTrainingSequence.LabelFunc = SoftpanelResources.Methods.SyncTrainingSequence;
            syncTrainingSequence.DisabledMessageFunc = SoftpanelResources.Methods.SyncTrainingNotAvailable;
            // The modifier sets IsVisible from the radio standard each time it runs, and _radioStd
            // is passed as the parameter it depends on.
            syncTrainingSequence.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = GetSyncTrainingSequenceVisibleState(), this._radioStd);
            AddValue(syncTrainingSequence);
            // The limits come as two upper/lower pairs, section 1 (A) and section 2 (B), all in
            // dB.
            AddNumericValue(NameStrings.UpperLimitA, UnitTerminations.DbUnits, SoftpanelResources.Methods.UpperLimitSection1);
            AddNumericValue(NameStrings.LowerLimitA, UnitTerminations.DbUnits, SoftpanelResources.Methods.LowerLimitSection1);
            AddNumericValue(NameStrings.UpperLimitB, UnitTerminations.DbUnits, SoftpanelResources.Methods.UpperLimitSection2);
            AddNumericValue(NameStrings.LowerLimitB, UnitTerminations.DbUnits, SoftpanelResources.Methods.LowerLimitSection2);

            var phaseNoiseOptVal = new PhaseNoiseOptimizationUtils(Data);
            // The choice entries come from the helper built on Data, not straight from an enum
            // type.
            var phaseNoiseOpt = new EnumParamValue(Data, SANameStrings.PhaseNoiseOpt, phaseNoiseOptVal.ConstructPhaseNoiseOptimizationEntries(Data));
            phaseNoiseOpt.LabelFunc = SoftpanelResources.Methods.PhaseNoiseOptimization;

            AddValue(phaseNoiseOpt);

            AddAutoManualValue(SANameStrings.PhaseNoiseOptAuto);

            // Add LO Dither field
            var dith = new BooleanParamValue(Data, NameStrings.LoDither, BoolLabelType.OnOffValue);
            dith.LabelFunc = SoftpanelResources.Methods.LoDither;
            AddValue(dith);

            // Add IF Gain
            AddValue(MeasSetupUtils.GetIFGainValue(this.Data));
            // IF gain is split in two: the IF gain value added just above, and this Auto boolean,
            // which uses the ValuesInfo key map and an auto-style label.
            var ifgainAuto = new BooleanParamValue(this.Data, NameStrings.IFGainAuto, ValuesInfo.KeyMap, BoolLabelType.AutoValue);
            ifgainAuto.InitLabelType = BoolLabelType.ValueRequiresState;
            ifgainAuto.LabelFunc = SoftpanelResources.Methods.IfGain;
            AddValue(ifgainAuto);

            AddEnumValue(NameStrings.MirrorSpectrum, typeof(MirrorSpectrum), SoftpanelResources.Methods.Spectrum);

            Merge(new WlanModeSetupViewData(meas, info, context));
        }
        /// <summary>
        /// The value of true represents you should show the sync training sequence value.
        /// Otherwise you shouldn't show it.
        /// </summary>
        /// <returns></returns>
        private bool GetSyncTrainingSequenceVisibleState()
        {
            // Returns true only for dot11a, dot11g, dot11j, dot11p20M and dot11p10M. For example,
            // with dot11a the value is shown; with any other standard the method returns false and
            // the modifier hides it.
            if ((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.dot11a 
                || (WLANRadioStandard)_radioStd.Value == WLANRadioStandard.dot11g 
                || (WLANRadioStandard)_radioStd.Value == WLANRadioStandard.dot11j
                || (WLANRadioStandard)_radioStd.Value == WLANRadioStandard.dot11p20M
                || (WLANRadioStandard)_radioStd.Value == WLANRadioStandard.dot11p10M)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
