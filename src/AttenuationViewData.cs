/*
 * Builds the attenuation panel's view values for one measurement. The constructor passes its
 * arguments to ViewData and then runs AddParameters, which caches the supported-inputs, input-port
 * and second-RF-port parameters and a second-RF-input support flag. It then calls a fixed sequence
 * of Add* helpers, so values are added in that order, and most helpers add a value only when its
 * key is mapped or a hardware check passes. Several values share the cached input parameters
 * through modifiers that set read-only state, mostly when baseband I/Q is active, and each pairs
 * this with a disabled message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Keysight.XFramework;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    using Xsa.Presentation.Utils;
    
    class AttenuationViewData : ViewData
    {
        /// <summary>
        /// Obtained with an as-cast in AddParameters, so it is null when the SupportedInputs entry
        /// is missing or of another type; the baseband I/Q checks receive it as it is.
        /// </summary>
        SupportedInputParameter _supportedInput;
        IEnumParameter _inputPort;
        IEnumParameter _rf2InputPort;
        /// <summary>
        /// Set once in AddParameters and read only by AddSecondInputAtten, which needs it true
        /// before adding the second-input values.
        /// </summary>
        bool _rf2mmWaveSupported;

        public AttenuationViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The cached fields are filled here, during construction, so they hold their defaults
            // until this call returns.
            AddParameters(info);
        }

        private void AddParameters(ValuesInfo info)
        {
            IDictionary<string, string> keys = info.KeyMap;
            // A missing or empty key map adds no values and leaves every cached field at its
            // default, because none of the helpers below run.
            if (keys == null || keys.Count == 0)
            {
                return;
            }
            // Helpers use this wrapper to test whether a UI name is mapped and to look up mapped
            // parameters and arrays.
            MappedParameter mappedParameter = new MappedParameter(this.Data, info);
            // These fields are cached before any helper runs because the modifiers and
            // disabled-message lambdas built below read them whenever they are evaluated.
            _supportedInput = this.Data["SupportedInputs"] as SupportedInputParameter;
            _inputPort = this.Data.SafeGet<IEnumParameter>("Input Port");
            _rf2InputPort = this.Data.SafeGetIfExists<IEnumParameter>("RF Input Port");
            _rf2mmWaveSupported = InputOutputUtility.IsRfInput2AvailableSupportedByMeas(this.Data);
            // The call order below is the order in which values are added to the panel.
            AddMechAtten(info, mappedParameter);
            AddMechAttenAuto(info, mappedParameter);
            AddMechAttenWithoutAuto(info, mappedParameter);
            AddElecAttensIfNecessary(info, mappedParameter);
            AddAdjustAttenMinClip(info);
            AddAdjustAttenTypeIfNecessary(info, mappedParameter);
            AddPreAdjustAttenIfNecessary(info, mappedParameter);
            AddMechAttenStepIfNecessary(info, mappedParameter);
            AddMaxMixerLevel(info, mappedParameter);
            AddAttenScan(info, mappedParameter); 
            // Unlike the other helpers, this one checks no key map; it depends only on the two
            // parameters existing in Data and on the cached support flag.
            AddSecondInputAtten();
        }

        private void AddSecondInputAtten()
        {
            IRelativeAmplitudeParameter secondAmplitude = this.Data.SafeGetIfExists<IRelativeAmplitudeParameter>("SecondInputAtten");
            IRelativeAmplitudeParameter totalAmplitude = this.Data.SafeGetIfExists<IRelativeAmplitudeParameter>("TotalAttenTo50");

            // Both the summary and the second-input value are added only together, and only when
            // both parameters exist and the flag from AddParameters is true.
            if (secondAmplitude != null && totalAmplitude != null && _rf2mmWaveSupported)
            {
                AddValue(AmplitudeViewValueUtil.GetSecondInputAtten(Data, secondAmplitude, _inputPort, _rf2InputPort));
                AddValue(AmplitudeViewValueUtil.GetAttenSummary(Data, secondAmplitude, totalAmplitude, _inputPort, _rf2InputPort));
            }
        }

        private void AddMechAtten(ValuesInfo info, MappedParameter mappedParameter)
        {
            AddMechAttenElement(info, mappedParameter, "MechanicalAtten");
        }

        private void AddMechAttenAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("MechanicalAttenAuto"))
            {
                this.AddValue(AmplitudeViewValueUtil.GetMechAttenAutoManParamValue(this.Data, info));
            }
        }

        private void AddMechAttenWithoutAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            AddMechAttenElement(info, mappedParameter, "MechanicalAttenWithoutAuto");
        }

        /// <summary>
        /// Shared by the mechanical-attenuation and without-auto entries, which differ only in the
        /// UI name passed to the value builder.
        /// </summary>
        private void AddMechAttenElement(ValuesInfo info, MappedParameter mappedParameter, string uiName)
        {
            if (mappedParameter.ItemExists(uiName))
            {
                this.AddValue(AmplitudeViewValueUtil.GetMechAttenParamValue(this.Data, info, uiName));
            }
        }

        private void AddElecAttensIfNecessary(ValuesInfo info, MappedParameter mappedParameter)
        {
            // When electrical attenuation is not visible on this hardware, neither the value nor
            // its state is added, even if both are mapped.
            if (HardwareAvailabilityUtils.IsElecAttenVisible(Data))
            {
                AddElecAtten(info, mappedParameter);
                AddElecAttenState(info, mappedParameter);
            }
        }

        private void AddElecAtten(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("ElectricalAtten"))
            {
                // The state parameter is passed with the mapping so the value builder can use
                // both.
                IParameter elecAttenState = mappedParameter.GetParameter("ElectricalAttenState");
                this.AddValue(AmplitudeViewValueUtil.GetElecAttenViewValue(this.Data, info, elecAttenState, mappedParameter));
            }
        }

        private void AddElecAttenState(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("ElectricalAttenState"))
            {
                IParameter elecAttenState = mappedParameter.GetParameter("ElectricalAttenState");
                this.AddValue(AmplitudeViewValueUtil.GetElecAttenState(this.Data, info, elecAttenState, mappedParameter));
            }
        }

        private void AddAdjustAttenMinClip(ValuesInfo info)
        {
            // Checked against the raw key map rather than MappedParameter because this entry is a
            // button with no backing parameter, hence the null passed to ActionValue.
            if (info.KeyMap.ContainsKey("AdjustAttenMinClip"))
            {
                ActionValue actionValue = new ActionValue("AdjustAttenMinClip", null);
                actionValue.Action = OnAdjustAttenMinClip;
                actionValue.LabelFunc = SoftpanelResources.Methods.AdjustAttenuationForMinClipUL;
                // The action locks when the measurement supports the second RF input and it is
                // selected, or baseband I/Q is active; the modifier is re-run when an input
                // parameter changes.
                actionValue.Modifier = new ValueModifier<ActionValue>(pv =>
                {
                    bool ro = InputOutputUtility.IsRfInput2SupportedByMeas(Data) && IoUtils.RF2Selected;
                    ro |= HardwareAvailabilityUtils.BbiqActive(_supportedInput, _inputPort);
                    pv.IsReadOnly = ro;
                }, _supportedInput, _inputPort, _rf2InputPort);
                // The message follows the lock cause: with baseband I/Q inactive the lock can only
                // come from the second RF input, so that message is shown; otherwise the baseband
                // I/Q message names attenuation.
                actionValue.DisabledMessageFunc = () =>
                {
                    return !HardwareAvailabilityUtils.BbiqActive(_supportedInput, _inputPort)
                        ? SoftpanelResources.UnavailableWhenRFInputPortIsRFInput2
                        : string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation);
                };
                AddValue(actionValue);
            }
        }

        private void OnAdjustAttenMinClip()
        {
            // Pressing the button only delegates to AttenuationUtils; this class keeps no state
            // for it.
            AttenuationUtils.AdjustAttenForMinClip();
        }

        private void AddAdjustAttenTypeIfNecessary(ValuesInfo info, MappedParameter mappedParameter)
        {
            // Requires both electrical-attenuation visibility and a mapping, so a mapped entry is
            // still hidden on hardware without electrical attenuation.
            if (HardwareAvailabilityUtils.IsElecAttenVisible(this.Data) && mappedParameter.ItemExists("AdjustAttenType"))
            {
                AddValue(AmplitudeViewValueUtil.GetAdjustAttenType(this.Data, info, mappedParameter));
            }
        }

        private void AddPreAdjustAttenIfNecessary(ValuesInfo info, MappedParameter mappedParameter)
        {
            // The enum dictionary entry checked here is the one AddPreAdjustAtten reads, so it is
            // tested before that method indexes it.
            if (mappedParameter.ItemExistsEnumTypeDictionary("PreAdjustAtten") && HardwareAvailabilityUtils.IsPreAdjustAttenVisible(Data))
            {
                AddPreAdjustAtten(info);
            }
        }

        private void AddPreAdjustAtten(ValuesInfo info)
        {
            // The as-cast yields null when the parameter is missing or of another type; the
            // modifier below treats null as disabled.
            IRelativeAmplitudeParameter elecAtten = this.Data["Electrical Atten"] as IRelativeAmplitudeParameter;
            var preAdjustParam = new EnumParamValue(this.Data, "PreAdjustAtten",
                info.EnumTypeDictionary["PreAdjustAtten"], info.KeyMap);
            preAdjustParam.LabelFunc = SoftpanelResources.Methods.PreAdjustForMinClipping;
            preAdjustParam.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                var ro = false;
                // On single-attenuator platforms electrical attenuator state is ignored and only
                // baseband I/Q locks the value. Example: on a multi-attenuator platform with
                // electrical attenuation disabled and baseband I/Q off, ro becomes true from this
                // branch alone.
                if (!HardwareAvailabilityUtils.IsSingleAtten(HardwareAvailabilityUtils.GetPlatformDatabase(Data)))
                {
                    ro = elecAtten == null || !elecAtten.Enabled;
                }

                ro |= HardwareAvailabilityUtils.BbiqActive(_supportedInput, _inputPort);
                pv.IsReadOnly = ro;
            }, elecAtten, _supportedInput, _inputPort);
            preAdjustParam.DisabledMessageFunc = () =>
            {
                // Without baseband I/Q the only remaining lock cause is a disabled electrical
                // attenuator, so that message is returned; otherwise the baseband I/Q message is
                // used.
                return !HardwareAvailabilityUtils.BbiqActive(_supportedInput, _inputPort)
                    ? SoftpanelResources.UnavailableUnlessEattenEnableMessage
                    : string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation);
            };
            AddValue(preAdjustParam);
        }

        private void AddMechAttenStepIfNecessary(ValuesInfo info, MappedParameter mappedParameter)
        {
            // Requires both the enum type list entry that AddMechAttenStep reads and visibility of
            // the step setting on this hardware.
            if (mappedParameter.ItemExistsEnumTypeList("MechanicalAttenStepEnum") && HardwareAvailabilityUtils.IsMechAttenStepVisible(Data))
            {
                AddMechAttenStep(info);
            }
        }

        private void AddMechAttenStep(ValuesInfo info)
        {
            bool isSingleAtten = HardwareAvailabilityUtils.IsSingleAtten(HardwareAvailabilityUtils.GetPlatformDatabase(Data));
            // The two branches build the same enum value with the same baseband I/Q lock and
            // message; only the label differs between single-attenuator and mechanical-attenuator
            // platforms.
            if (isSingleAtten)
            {
                var singleMechAttenStepParam = new EnumParamValue(this.Data, "MechanicalAttenStepEnum",
                info.EnumTypeLists["MechanicalAttenStepEnum"], info.KeyMap);
                singleMechAttenStepParam.LabelFunc = SoftpanelResources.Methods.SingleAttenuationStep;
                singleMechAttenStepParam.Modifier = AmplitudePanelUtils.GenerateBbiqActiveModifier(_supportedInput, _inputPort);
                singleMechAttenStepParam.DisabledMessageFunc = () =>
                {
                    return string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation);
                };
                AddValue(singleMechAttenStepParam);
            }
            else
            {
                var mechAttenStepParam = new EnumParamValue(this.Data, "MechanicalAttenStepEnum",
                info.EnumTypeLists["MechanicalAttenStepEnum"], info.KeyMap);
                mechAttenStepParam.LabelFunc = SoftpanelResources.Methods.MechanicalAttenunationStep;
                mechAttenStepParam.Modifier = AmplitudePanelUtils.GenerateBbiqActiveModifier(_supportedInput, _inputPort);
                mechAttenStepParam.DisabledMessageFunc = () =>
                {
                    return string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation);
                };
                AddValue(mechAttenStepParam);
            }
        }

        private void AddMaxMixerLevel(ValuesInfo info, MappedParameter mappedParameter)
        {
            // The level and its rule are checked independently, so either, both or neither may be
            // added.
            if (mappedParameter.ItemExists("MaxMixerLevel"))
            {
                // The level takes amplitude units, and like the rule below it locks while baseband
                // I/Q is active.
                var maxMixerParam = new NumericParamValue(this.Data, "MaxMixerLevel", info.KeyMap, true);
                maxMixerParam.LabelFunc = SoftpanelResources.Methods.MaxMixerLevelUxa;
                maxMixerParam.Units = UnitTerminations.AmplitudeUnits;
                maxMixerParam.Modifier = AmplitudePanelUtils.GenerateBbiqActiveModifier(_supportedInput, _inputPort);
                maxMixerParam.DisabledMessageFunc = () =>
                {
                    return string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation);
                };
                AddValue(maxMixerParam);
            }
            if (mappedParameter.ItemExists("MaxMixerLevelRule"))
            {
                var maxMixerParam = new EnumParamValue(this.Data, "MaxMixerLevelRule",
                info.EnumTypeDictionary["MaxMixerLevelRule"], info.KeyMap);
                maxMixerParam.LabelFunc = SoftpanelResources.Methods.MaxMixerLevelRule;
                maxMixerParam.Modifier = AmplitudePanelUtils.GenerateBbiqActiveModifier(_supportedInput, _inputPort);
                maxMixerParam.DisabledMessageFunc = () =>
                {
                    return string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation);
                };
                AddValue(maxMixerParam);
            }
        }

        private void AddAttenScan(ValuesInfo info, MappedParameter mappedParameter)
        {
            // The display text is computed from the scan range parameter, for example the
            // current-scan-range label, a line break, then the range label followed by 3 when the
            // range is 3.
            if (mappedParameter.ItemExists("Current Scan Range"))
            {
                var scanRange = this.Data.SafeGet<IIntParameter>(info.KeyMap["Current Scan Range"]);
                AddValue(new ComputedValue<string>(this.Data, "Current Scan Range", true, scanRange)
                {
                    GetFunction = () => string.Format("{0}:\n{1} {2}", SoftpanelResources.CurrentScanRange, SoftpanelResources.Range, scanRange.Value),
                });
            }
            if (mappedParameter.ItemExists("AttenScan"))
            {
                var scanRange = this.Data.SafeGet<IIntParameter>(info.KeyMap["Current Scan Range"]);
                // The scan range is 1-based while the array index is 0-based, so range 1 edits
                // element 0; the modifier moves the value to the range selected later.
                var attenScanParam = new NumericParamValue(mappedParameter.GetParameterArray("AttenScan"), scanRange.Value - 1, "AttenScan", true);
                attenScanParam.LabelFunc = SoftpanelResources.Methods.AttenScan;
                // Scan attenuation is entered in dB, unlike the max mixer level, which uses
                // amplitude units.
                attenScanParam.Units = UnitTerminations.DbUnits;
                // Re-run when the scan range changes, so range 2 switches editing to element 1 of
                // the array.
                attenScanParam.Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = scanRange.Value - 1, scanRange);
                AddValue(attenScanParam);
            }
        }
    }
}
