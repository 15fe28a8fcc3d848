/*
 * Builds the softpanel values for the LTE measurement-standard view. These are a
 * preset-to-standard label with a system bandwidth selector, TDD preset choices, an NB-IoT
 * subcarrier spacing choice and a group of predefined parameters. Initialize derives TDD,
 * modulation-analysis and PVT flags from object names and checks the NB-IoT license. It then
 * passes them to AddPresetToStandard and AddPredefines in that order, and values appear in the
 * order AddValue is called. Several values get modifiers listed against the inherited _direction
 * and _standard values, so uplink-only items are hidden or made read-only depending on link
 * direction and standard.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Serialize;  // for ISaveRecallable

namespace Xsa.Presentation
{  
    #pragma warning disable 0618

    /// <summary>
    /// View data whose only work is in Initialize; the constructor just forwards to
    /// LteViewDataBase.
    /// </summary>
    public class LteMeasStandardViewData : LteViewDataBase
    {
        #region Constructors        
        public LteMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
        }
        
        #endregion
        
        protected override void Initialize()
        {
            // Base initialization runs before any value here is added.
            base.Initialize();

            // TDD is judged from the parent object's name, the other two flags from this data
            // object's own name; Contains is case-sensitive, and the casts throw if the objects do
            // not implement ISaveRecallable.
            bool isTdd = ((ISaveRecallable)Data.Parent).Name.Contains("TDD");
            bool isModAccuracy = ((ISaveRecallable)Data).Name.Contains("Modulation Analysis");
            bool isPvt = ((ISaveRecallable)Data).Name.Contains("PVT");
            bool isNbIotLicAvailable = LteAdvUtils.CheckEnhancedLicense(FddLteAdvType.NbIot);

            AddPresetToStandard(isTdd, isNbIotLicAvailable, isPvt);

            // Predefines appear only for these three kinds; an FDD modulation-analysis
            // measurement, for example, gets the title and the relative-to-carrier value but no
            // interval, CP length or FDD-specific values, since isTdd and isPvt are both false.
            if (isTdd || isModAccuracy || isPvt)
                AddPredefines(isTdd, isPvt);
        }

        private void AddPresetToStandard(bool isTdd, bool isNbIotLicAvailable, bool isPvt)
        {
            LocalLabelEx presetToStandard = new LocalLabelEx("PresetToStandard");
            presetToStandard.LabelFunc = SoftpanelResources.Methods.PresetToStandard;
            AddValue(presetToStandard);

            EnumParamValue presetToStandardState =
                new EnumParamValue(Data, "ModeLTEPresetToStandardState");
            presetToStandardState.LabelFunc = SoftpanelResources.Methods.SystemBW;
            presetToStandardState.Modifier = new ValueModifier<ParamValue>(delegate(ParamValue pv)
                {
                    // In case of system BW change, we have to make visible the hidden options
                    foreach (EnumMemberInfo option in ((IEnumViewValue)pv).Values)
                    {
                        // Each option's visibility is reset to match its enabled state, so enabled
                        // options that were hidden reappear and disabled ones stay hidden.
                        option.IsVisible = option.IsEnabled;
                    }
                });
            AddValue(presetToStandardState);

            if (isTdd)
            {
                // The early return means TDD measurements never get the NB-IoT subcarrier spacing
                // value.
                AddTddPresetToStandard();
                return;
            }

            #region NB-IoT Options
            // The NB-IoT spacing choice is offered only for FDD PVT with the NB-IoT license; the
            // dictionary limits the choices to 15 kHz and 3.75 kHz with their labels.
            if (isNbIotLicAvailable && isPvt)
            {
                var subcarrier = new Dictionary<Object, LabelProvider>
                {
                    { NBIoTSubCarrierSpacingMode.S15K, new LabelProvider { LabelFunc = SoftpanelResources.Methods.S15K }  },
                    { NBIoTSubCarrierSpacingMode.S3K75, new LabelProvider { LabelFunc = SoftpanelResources.Methods.S3K75 }  }
                };

                var idSubCarrier = new EnumParamValue(Data, "NbIotSubCarrierSpacing", subcarrier);
                idSubCarrier.LabelFunc = SoftpanelResources.Methods.NbIotSubcarrierSpacing;
                AddValue(idSubCarrier);

                // In case of base station, only 15 kHz is available.
                idSubCarrier.Modifier = new ValueModifier<ParamValue>(pv =>
                    {
                        // Editable only when the direction is uplink and the standard is NB-IoT; a
                        // downlink NB-IoT setup, for instance, leaves it read-only, which pins the
                        // base station case to 15 kHz.
                        pv.IsReadOnly = (LteLinkType)_direction.Value != LteLinkType.Uplink
                                        || (LteStandards)_standard.Value != LteStandards.NbIot;
                    },
                    _direction, _standard);
            }
            #endregion
        }

        private void AddTddPresetToStandard()
        {
            EnumParamValue presetToUlDlConfig =
                new EnumParamValue(Data, "PresetToUlDlConfig");
            presetToUlDlConfig.LabelFunc = SoftpanelResources.Methods.PresetToUlDlConfig;
            AddValue(presetToUlDlConfig);

            // The same variable is reused for the second preset; both values were already added
            // separately.
            presetToUlDlConfig =
                new EnumParamValue(Data, "PresetToDwGPUpLenConfig");
            presetToUlDlConfig.LabelFunc = SoftpanelResources.Methods.PresetToDwGPUpLenConfig;
            AddValue(presetToUlDlConfig);
        }

        private void AddPredefines(bool isTdd, bool isPvt)
        {
            LocalLabelEx predefinedParametersTitle = new LocalLabelEx("PredefinedParametersTitle");
            predefinedParametersTitle.LabelFunc = SoftpanelResources.Methods.PredefinedParametersTitle;
            AddValue(predefinedParametersTitle);

            EnumParamValue configRelativeTo = new EnumParamValue(Data, "TddConfigRelativeToComponentCarrier");
            configRelativeTo.LabelFunc = SoftpanelResources.Methods.TddConfigRelativeToComponentCarrier;
            AddValue(configRelativeTo);

            // For FDD PVT the title and relative-to value follow the link direction through
            // UplinkVisible and the inherited _modUlVisible modifier.
            if (!isTdd && isPvt)
            {
                predefinedParametersTitle.Modifier = new ValueModifier<LocalLabelEx>(delegate(LocalLabelEx lv)
                    {
                        UplinkVisible(lv, _direction);
                    },
                    _direction);
                configRelativeTo.Modifier = _modUlVisible;
            }

            if (isTdd || isPvt)
            {
                // The interval is shown using the inherited slot units and converter rather than
                // the parameter's raw units.
                NumericParamValue powerMeasureInterval = new NumericParamValue(Data, "LTEPowerMeasureInterval", null, true);
                powerMeasureInterval.Units = _slotIntervalUnits;
                powerMeasureInterval.Converter = _slotIntervalConverter;
                powerMeasureInterval.LabelFunc = SoftpanelResources.Methods.MeasInterval;
                AddValue(powerMeasureInterval);

                EnumParamValue predefCpLengthMode =
                    new EnumParamValue(Data, "PredefCpLengthMode");
                predefCpLengthMode.LabelFunc = SoftpanelResources.Methods.PreCpLengthMode;
                AddValue(predefCpLengthMode);

                // Only FDD PVT reaches this branch, where these values follow the
                // uplink-visibility modifier; for TDD they stay always visible.
                if (!isTdd)
                {
                    powerMeasureInterval.Modifier = _modUlVisible;
                    predefCpLengthMode.Modifier = _modUlVisible;
                }
            }

            // At most one of the two specific sets is added, TDD taking precedence over PVT.
            if (isTdd)
                AddTddPredefines();
            else if (isPvt)
                AddFddPreDefines();
        }

        void AddFddPreDefines()
        {
            EnumParamValue analysisSlot = new EnumParamValue(Data, "AnalysisSlot");
            analysisSlot.LabelFunc = SoftpanelResources.Methods.AnalysisSlot;
            // Unlike the TDD variant, the FDD analysis slot is tied to the uplink-visibility
            // modifier.
            analysisSlot.Modifier = _modUlVisible;
            AddValue(analysisSlot);

            // This list fixes the six preamble formats offered, including the NB-IoT entry that
            // the modifier below toggles.
            var formatOptions = new List<object>
            {
                PRACHPreambleFormat.Format0,
                PRACHPreambleFormat.Format1,
                PRACHPreambleFormat.Format2,
                PRACHPreambleFormat.Format3,
                PRACHPreambleFormat.Format4,
                PRACHPreambleFormat.NbIot
            };

            EnumParamValue predefPRACHFormat =
                new EnumParamValue(Data, "PredefPRACHFormat", formatOptions);
            predefPRACHFormat.Modifier = new ValueModifier<ParamValue>(delegate (ParamValue pv)
            {
                // The whole value is visible only for uplink.
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Uplink;

                // When the standard is NB-IoT, the NbIot, Format3 and Format4 members are disabled
                // and hidden; otherwise all three are re-enabled and shown, so switching standards
                // back restores them.
                var isNbIot = (LteBWType)_standard.Value == LteBWType.NbIot;
                ((EnumParamValue)(pv)).GetMemberInfo(PRACHPreambleFormat.NbIot).IsEnabled = !isNbIot;
                ((EnumParamValue)(pv)).GetMemberInfo(PRACHPreambleFormat.NbIot).IsVisible = !isNbIot;
                ((EnumParamValue)(pv)).GetMemberInfo(PRACHPreambleFormat.Format3).IsEnabled = !isNbIot;
                ((EnumParamValue)(pv)).GetMemberInfo(PRACHPreambleFormat.Format3).IsVisible = !isNbIot;
                ((EnumParamValue)(pv)).GetMemberInfo(PRACHPreambleFormat.Format4).IsEnabled = !isNbIot;
                ((EnumParamValue)(pv)).GetMemberInfo(PRACHPreambleFormat.Format4).IsVisible = !isNbIot;
                
                // The label switches between the PRACH and NPRACH preamble format texts with the
                // same standard check.
                if (!isNbIot)
                {
                    pv.LabelFunc = SoftpanelResources.Methods.PRACHPreambleFormat;
                }
                else
                {
                    pv.LabelFunc = SoftpanelResources.Methods.NPRACHPreambleFormat;
                }
            },
            _standard, _direction);
            AddValue(predefPRACHFormat);
        }

        void AddTddPredefines()
        {
            // TDD variant: the analysis slot has no modifier, so it is always shown, while the
            // PRACH format uses the uplink-visibility modifier and the parameter's full option
            // set.
            EnumParamValue analysisSlot = new EnumParamValue(Data, "AnalysisSlot");
            analysisSlot.LabelFunc = SoftpanelResources.Methods.AnalysisSlot;
            AddValue(analysisSlot);

            EnumParamValue predefPRACHFormat =
                new EnumParamValue(Data, "PredefPRACHFormat");
            predefPRACHFormat.LabelFunc = SoftpanelResources.Methods.PRACHPreambleFormat;
            predefPRACHFormat.Modifier = _modUlVisible;
            AddValue(predefPRACHFormat);
        }

        #region Disable warning "DO_NOT_USE_DEPRECATED_API"  for old style temporarily. 

        #pragma warning restore 0618
        #endregion
    }
}
