/*
 * Builds the list of settings for this mode's measurement setup, each bound to a named entry of
 * the measurement's data dictionary. The constructor adds them one after another: legacy emulation
 * model, advisories, attenuation offset, sweep time and frequency limit rules, command log,
 * storage location and user path, key click tolerance, preset states, terminator check, and two
 * dialog actions. Order matters where one entry reads another from Values, as the user path does
 * with the storage option.
 */
namespace Xsa.Presentation.Rlbc {
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.GPSA;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// View Data for Soft Panel Settings
    /// </summary>
    [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2101:MethodMustNotContainMoreLinesThan", Justification = "People need to stop owning methods.")]
    internal class RlbcSettingsViewData : MeasSetupSettingsViewData {
        /// <summary>
        /// Initializes a new instance of the <see cref="RlbcSettingsViewData"/> class.
        /// </summary>
        /// <param name="meas">The meas.</param>
        /// <param name="info">The info.</param>
        /// <param name="serviceContext">The service context.</param>
        public RlbcSettingsViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) {
            // The emulation mode entry reads the dictionary from the meas argument, while the
            // entries below use the base class's Data.
            Agilent.SA.InstInterfaces.IDataDictionary data = meas.DataDictionary;
            // Only the ten listed emulation modes are offered, each keyed by its enum value and
            // paired with its own resource label.
            EnumParamValue enumValue = new EnumParamValue(data, "LegacyEmuMode", new Dictionary<object, LabelProvider> {
              { LegacyEmulationMode.HP8560E                , new LabelProvider(SoftpanelResources.Methods.HP8560E) },
              { LegacyEmulationMode.HP8561E                , new LabelProvider(SoftpanelResources.Methods.HP8561E) },
              { LegacyEmulationMode.HP8562E                , new LabelProvider(SoftpanelResources.Methods.HP8562E) },
              { LegacyEmulationMode.HP8563E                , new LabelProvider(SoftpanelResources.Methods.HP8563E) },
              { LegacyEmulationMode.HP8564E                , new LabelProvider(SoftpanelResources.Methods.HP8564E) },
              { LegacyEmulationMode.HP8565E                , new LabelProvider(SoftpanelResources.Methods.HP8565E) },
              { LegacyEmulationMode.HP8566A                , new LabelProvider(SoftpanelResources.Methods.HP8566A) },
              { LegacyEmulationMode.HP8566B                , new LabelProvider(SoftpanelResources.Methods.HP8566B) },
              { LegacyEmulationMode.HP8568A                , new LabelProvider(SoftpanelResources.Methods.HP8568A) },
              { LegacyEmulationMode.HP8568B                , new LabelProvider(SoftpanelResources.Methods.HP8568B) }
            }) {
                LabelFunc = SoftpanelResources.Methods.RlbcEmulationMode
            };
            AddValue(enumValue);

            // Is the Legacy Hardware Advisories enabled?
            enumValue = new EnumParamValue(Data, "LegacyAdvisories") {
                LabelFunc = SoftpanelResources.Methods.RlbcAdvisoriesEnabled
            };
            AddValue(enumValue);

            // Legacy Attenuation Offset and amount
            AddNumericValue("LegacyAttOffset", new Units("dB"), SoftpanelResources.Methods.RlbcAttenuationOffset);

            // Legacy Attenuation Offset behavior is enabled?
            AddEnumValue("LeagcyAttOffsetEnabled", typeof(LegacyAttenuationOffset));

            // Legacy Sweep Time Rules enabled?
            AddEnumValue("LegacySweepTime", typeof(LegacySweepTimeRule), SoftpanelResources.Methods.RlbcSweepTimeRules);

            // Legacy Frequency Limit Rules
            AddEnumValue("LegacyFreqLimits", typeof(LegacyRBWVBWLimit), SoftpanelResources.Methods.RlbcLimitFrequencyRules);

            // RLBC: Legacy XL Sweep Time Limit
            AddEnumValue("RlbcLimitSwpTime", typeof(LegacySwpTimeLimit), SoftpanelResources.Methods.RlbcLimitSwpTime);

            // Legacy Command Log enabled?
            AddEnumValue("LegacyCommandLogEnabled", typeof(LegacyCommandLogMode), SoftpanelResources.Methods.RlbcCommandLogEnabled);

            // Legacy syscfg Storage Options
            BooleanParamValue boolValue = new BooleanParamValue(Data, "RLCSystemOpt") {
                LabelFunc = SoftpanelResources.Methods.RLCSystemOpt,
                TrueLabelFunc = SoftpanelResources.Methods.System,
                FalseLabelFunc = SoftpanelResources.Methods.User,                
            };
            
            // True stands for the system location and false for the user location, going by the
            // true and false labels.
            AddValue(boolValue);

            // Legacy User File Path
            StringParamValue strValue = new StringParamValue(Data.SafeGet<StringParameter>("RLCUserOpt")) {
                LabelFunc = SoftpanelResources.Methods.RLCUserOpt,
                Modifier = new ValueModifier<ParamValue>(p => p.IsReadOnly = (bool)((BooleanParamValue)Values["RLCSystemOpt"]).Value,
                                                         new object[] { Values["RLCSystemOpt"] })
            };

            // The modifier makes the user path read-only while the storage option is true. It
            // looks up Values["RLCSystemOpt"] when it is constructed, so the boolean entry must
            // already be added.
            AddValue(strValue);

            //Add the KeyClickTolerance
            AddOnOffValue("KSKToleranceState");
            // The tolerance amount is in dB, and its on/off state is added just before it as a
            // separate entry.
            AddNumericValue("KSKTolerance", new Units("dB"), SoftpanelResources.Methods.KSKTolerance);

            // Preset State
            EnumParamValue presetStateValue = new EnumParamValue(Data, 
                "ACPresetState", 
                new List<object> { ACDCPresetState.Legacy, ACDCPresetState.Factory, ACDCPresetState.User }) {
                LabelFunc = SoftpanelResources.Methods.ACPresetState
            };
            // The preset state offers only Legacy, Factory and User, listed explicitly instead of
            // taken from the whole enum type.
            AddValue(presetStateValue);

            // Analog Out Preset State
            AddEnumValue("AnalogOutPresetState", typeof(AnalogOutPresetState), SoftpanelResources.Methods.AnalogOutPresetState);

            // Check for missing line terminators
            AddOnOffValue("NoTerminatorCommandsState", SoftpanelResources.Methods.NoTerminatorCommandsState);

            // Current logging settings
            ActionValue logActionValue = new ActionValue("LoggingDialog") {
                LabelFunc = SoftpanelResources.Methods.Logging
            };
            // Action entries are built from a name and a label alone, with no data dictionary
            // binding.
            AddValue(logActionValue);

            // Label formatting preferences                        
            logActionValue = new ActionValue("PreferencesDialog") {
                LabelFunc = SoftpanelResources.Methods.Preferences
            };
            // Registered under PreferencesDialog, reusing the logActionValue variable for the
            // second action.
            AddValue(logActionValue);
        }
    }
}
