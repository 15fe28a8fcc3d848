/*
 * Builds the signal-path panel values: preselector center and adjust, internal preamp buttons
 * through a shared helper, microwave path control with an optional auto checkbox, and the software
 * preselection type and state pair. AddParameters returns early on an empty key map. Otherwise it
 * builds one MappedParameter, looks up the supported inputs and input port once, and hands them to
 * each helper. Preselector values appear only when preselector hardware is reported, and both
 * share the same read-only rule and disabled-message order, built from the band, bandlock,
 * microwave path, spectrogram and input flags. The order of the helper calls sets the order in
 * which values are added.
 */
using System;
using System.Windows;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class SignalPathViewData : ViewData
    {
        public SignalPathViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            this.AddParameters(info);
        }

        private void AddParameters(ValuesInfo info)
        {
            var keyMap = info.KeyMap;
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }
            
            // build the reference maps in viewdata
            MappedParameter mappedParameter = new MappedParameter(this.Data, info); 
            // The as cast gives null when the entry is of another type; the value is passed on
            // unchanged to every helper that checks the input state.
            var supportedInput = this.Data["SupportedInputs"] as SupportedInputParameter;
            var inputPort = this.Data.SafeGet<IEnumParameter>("Input Port");

            this.AddPreselectorButtonsIfNecessary(info, mappedParameter, supportedInput, inputPort);
            AmplitudePanelUtils.AddInternalPreampButtonsIfNecessary(this, this.Data, info);
            this.AddMicrowavePathControlIfNecessary(info, mappedParameter, supportedInput, inputPort);

            // MeasConfig is read through SafeGet and its property used directly, unlike the two
            // optional image-protect lookups that follow.
            var isSwPreselSupported = this.Data.SafeGet<Xsa.Measurement.Core.IMeasConfig>("MeasConfig").Support_SW_Preselection;
            var imageProtect = this.Data.SafeGetIfExists<IEnumParameter>("ImageProtect");
            var imageProtectState = this.Data.SafeGetIfExists<IBooleanParameter>("ImageProtectState");
            // The type and state values are added together, and only when the type parameter
            // exists, software preselection is supported and RF input 2 is available for this
            // measurement.
            if (imageProtect != null && isSwPreselSupported && InputOutputUtility.IsRfInput2AvailableSupportedByMeas(this.Data))
            {
                EnumParamValue imageProtectParamValue = new EnumParamValue(imageProtect);
                imageProtectParamValue.LabelFunc = () => SoftpanelResources.Methods.SWPreselectionType();
                this.AddValue(imageProtectParamValue);

                BooleanParamValue imageProtectStateParamValue = new BooleanParamValue(imageProtectState,
                    null, BoolLabelType.CheckBoxAfter);
                imageProtectStateParamValue.LabelFunc = () => SoftpanelResources.Methods.SoftwarePreselection();
                this.AddValue(imageProtectStateParamValue);
            }
        }

        private void AddPreselectorButtonsIfNecessary(ValuesInfo info, MappedParameter mappedParameter,
            SupportedInputParameter supportedInput, IEnumParameter inputPort)
        {
            var preselectorHardware = HardwareAvailabilityUtils.GetPlatformDatabase(this.Data);
            // Without preselector hardware neither preselector value is added, and the flag
            // lookups below are skipped.
            if (HardwareAvailabilityUtils.PreselHwExists(preselectorHardware))
            {
                // These as casts yield null when an entry is missing or of another type; the
                // disabled-message functions null-check the band, band-lock and spectrogram flags
                // they read.
                var isBandZero = this.Data["IsBandZero"] as IBooleanParameter;
                var bandlock = this.Data["Bandlock"] as IIntParameter;
                var isHyraxBand = this.Data["OnlyInHyraxBand"] as IBooleanParameter;
                // Stays null when the mapped parameter has no microwave path control item.
                IEnumParameter microwavePathCtrl = null;
                if (mappedParameter.ItemExists("MicrowavePathControl"))
                    microwavePathCtrl = mappedParameter.GetParameter("MicrowavePathControl") as IEnumParameter;
                var spectrogramOn = this.Data["SpectrogramResultState"] as IBooleanParameter;

                // Both helpers get the same flag objects, so center and adjust become read-only
                // under the same conditions.
                this.AddPreselectorCenter(info, mappedParameter, isBandZero, bandlock, microwavePathCtrl, spectrogramOn, supportedInput, inputPort, isHyraxBand);
                this.AddPreselectorAdjust(info, mappedParameter, isBandZero, bandlock, microwavePathCtrl, spectrogramOn, supportedInput, inputPort, isHyraxBand);
            }
        }

        private void AddPreselectorCenter(ValuesInfo info, MappedParameter mappedParameter,
            IBooleanParameter isBandZero, IIntParameter bandlock, IEnumParameter microwavePathCtrl,
            IBooleanParameter spectrogramOn, SupportedInputParameter supportedInput, IEnumParameter inputPort, IBooleanParameter isHyraxBand)
        {
            if (mappedParameter.ItemExists("PreselectorCenter"))
            {
                // A label function supplied in info.LabelFuncs replaces the default label.
                Func<string> preselectorCenterLabel = () => SoftpanelResources.Methods.PreselCenter();
                if (info.LabelFuncs.ContainsKey("PreselectorCenter"))
                {
                    preselectorCenterLabel = info.LabelFuncs["PreselectorCenter"];
                }

                // The undo manager is fetched once here and captured by the action, so a manager
                // registered later is not seen.
                IUndoRedoManager urm = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                var activationValue = new ActionValue("PreselectorCenter", null);

                // The immediate action is looked up through the key map at each press, and its
                // delegate is invoked with no arguments; nothing happens when either is null.
                Action preselectorCenterCallBack = () =>
                {
                    var immediate =
                        this.Data.SafeGet<ImmediateAction>(info.KeyMap["PreselectorCenter"]);
                    if (immediate != null && immediate.CallbackDelegate != null)
                    {
                        immediate.CallbackDelegate.DynamicInvoke();
                    }
                };

                #region activationValue.Action
                // Three paths: with an undo manager and disk access allowed, the change is
                // recorded as an undo item and run through TransactChange; in the other two cases
                // the callback runs directly and no undo record is kept.
                activationValue.Action = () =>
                {
                    if (urm != null)
                    {
                        //This should only be done when disk access is Allowed.
                        if (LicenseUtil.IsDiskAccessAllowed)
                        {
                            // Reads the PreselectorAdjust key from the key map, so pressing center
                            // needs that key present even though only the center item was checked
                            // above.
                            var adjustParameter =
                                this.Data.SafeGet<IFrequencyParameter>(info.KeyMap["PreselectorAdjust"]);
                            var undoItem = new Keysight.SA.Data.PreselectorCenterUndoRedoItem(adjustParameter
                                , SoftpanelResources.PreselCenter
                                , () => SoftpanelResources.Methods.PreselCenter()
                                , preselectorCenterCallBack);

                            urm.TransactChange(undoItem, preselectorCenterCallBack);                            
                        }
                        else
                        {
                            //if any access to Disk is not allowed 
                            preselectorCenterCallBack();
                        }
                    }
                    else
                    {
                        preselectorCenterCallBack();
                    }
                };
                #endregion
                #region activationValue.Modifier
                // Read-only when AmplitudePanelUtils reports the preselector as read-only or the
                // input check reports BBIQ active; the object array lists the parameters the
                // modifier is tied to.
                activationValue.Modifier = new ValueModifier<ActionValue>(pv =>
                {
                    pv.IsReadOnly = (AmplitudePanelUtils.IsPreselReadonly(isBandZero, bandlock, isHyraxBand, microwavePathCtrl, spectrogramOn)
                                    || HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort));
                }, new object[] { isBandZero, bandlock, microwavePathCtrl, spectrogramOn, supportedInput, inputPort, isHyraxBand });
                #endregion
                #region activationValue.DisabledMessageFunc
                // The message follows a fixed priority: BBIQ input first, then band 0 or the Hyrax
                // band, then spectrogram view, else the continuous-mode message; for example, with
                // band zero true and the spectrogram on, the band message is returned.
                activationValue.DisabledMessageFunc = () =>
                {
                    if (HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort))
                    {
                        return string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.SignalPath);
                    }

                    // Both band flags are null-checked, since OnlyInHyraxBand may not exist.
                    if ((isBandZero != null && isBandZero.Value) || (isHyraxBand != null && isHyraxBand.Value))
                    {
                        return ApplicationResourceHelper.GetMessage(files.Common.CommonResources.PreSelectorNotAvailableBand0Message);
                    }

                    if (spectrogramOn != null && spectrogramOn.Value)
                    {
                        return ApplicationResourceHelper.GetMessage(files.Common.CommonResources.PreselectorNotAvailableOnSpectrogramView);
                    }

                    return ApplicationResourceHelper.GetMessage(files.Common.CommonResources.ControlsDisabledInContinuousMeasurementModeMessage);
                };
                #endregion
                activationValue.LabelFunc = preselectorCenterLabel;
                this.AddValue(activationValue);
            }
        }

        private void AddPreselectorAdjust(ValuesInfo info, 
            MappedParameter mappedParameter, IBooleanParameter isBandZero, IIntParameter bandlock, 
            IEnumParameter microwavePathCtrl, IBooleanParameter spectrogramViewOn, SupportedInputParameter supportedInput, IEnumParameter inputPort, IBooleanParameter isHyraxBand)
        {
            if (mappedParameter.ItemExists("PreselectorAdjust"))
            {
                Func<string> preselectorAdjustLabel;
                // Same label override as for center: a supplied label function wins over the
                // default.
                if (!info.LabelFuncs.ContainsKey("PreselectorAdjust"))
                {                    
                    preselectorAdjustLabel = () => SoftpanelResources.Methods.PreselAdjust();
                }
                else
                {
                    preselectorAdjustLabel = info.LabelFuncs["PreselectorAdjust"];
                }

                // The value is bound through the key map entry and edited in frequency units.
                var prselParamValue = new NumericParamValue(this.Data, "PreselectorAdjust", info.KeyMap);
                prselParamValue.LabelFunc = preselectorAdjustLabel;
                prselParamValue.Units = UnitTerminations.FrequencyUnits;
                // Uses the same read-only rule and dependency list as the center action, so the
                // two controls lock and unlock together.
                prselParamValue.Modifier = new ValueModifier<ParamValue>(pv =>
                {
                    pv.IsReadOnly = (AmplitudePanelUtils.IsPreselReadonly(isBandZero, bandlock, isHyraxBand, microwavePathCtrl, spectrogramViewOn)
                                    || HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort));
                }, new object[] { isBandZero, bandlock, microwavePathCtrl, spectrogramViewOn, supportedInput, inputPort, isHyraxBand });
                #region prselParamValue.DisabledMessageFunc
                // Keeps the same message order as the center action; a change to one list should
                // be matched in the other.
                prselParamValue.DisabledMessageFunc = () =>
                {
                    if (HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort))
                    {
                        return string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.SignalPath);
                    }

                    if ((isBandZero != null && isBandZero.Value) || (isHyraxBand != null && isHyraxBand.Value))
                    {
                        return ApplicationResourceHelper.GetMessage(files.Common.CommonResources.PreSelectorNotAvailableBand0Message);
                    }

                    if (spectrogramViewOn != null && spectrogramViewOn.Value)
                    {
                        return ApplicationResourceHelper.GetMessage(files.Common.CommonResources.PreselectorNotAvailableOnSpectrogramView);
                    }

                    return ApplicationResourceHelper.GetMessage(files.Common.CommonResources.ControlsDisabledInContinuousMeasurementModeMessage);
                };
                #endregion
                this.AddValue(prselParamValue);
            }
        }

        private void AddMicrowavePathControlIfNecessary(ValuesInfo info, MappedParameter mappedParameter, 
            SupportedInputParameter supportedInput, IEnumParameter inputPort)
        {
            // Needs both an enum type list entry for the control and a visible microwave path
            // control on this hardware.
            if (mappedParameter.ItemExistsEnumTypeList("MicrowavePathControl") && HardwareAvailabilityUtils.IsMwPathControlVisible(this.Data))
            {
                this.AddMicrowavePathControl(info, mappedParameter, supportedInput, inputPort);
            }
        }

        private void AddMicrowavePathControl(ValuesInfo info, MappedParameter mappedParameter, SupportedInputParameter supportedInput, IEnumParameter inputPort)
        {
            var microwavePathCtrl = mappedParameter.GetParameter("MicrowavePathControl") as IEnumParameter;
            // The choices shown come from the EnumTypeLists entry under the same key.
            EnumParamValue paramValue = new EnumParamValue(microwavePathCtrl, info.EnumTypeLists["MicrowavePathControl"],
              "MicrowavePathControl");           

            paramValue.LabelFunc = () => SoftpanelResources.Methods.MicroWavePathCtrlUxa();

            paramValue.Modifier = new ValueModifier<ParamValue>(pv => 
            {
                // Read-only when AmplitudePanelUtils reports the microwave path as not enabled for
                // the current data, or when BBIQ input is active.
                pv.IsReadOnly = !AmplitudePanelUtils.IsMicrowavePathEnabled(this.Data, microwavePathCtrl) || HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort);
            }, new object[] { supportedInput, inputPort });  

            // BBIQ input takes priority; any other disabled case reports an invalid microwave path
            // control.
            paramValue.DisabledMessageFunc = () =>
            {
                if (HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort))
                {
                    return string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.SignalPath);
                }

                return ApplicationResourceHelper.GetMessage(files.Common.CommonResources.InvalidMicrowavePathControlMessage);
            };

            this.AddValue(paramValue);

            // The auto checkbox is added only when a boolean parameter exists under this name, and
            // it follows the path control because it is added after it.
            var microwavePathCntlAuto = this.Data["Microwave Path Control Auto"] as IBooleanParameter;
            if (microwavePathCntlAuto != null)
            {
                BooleanParamValue autoValue = new BooleanParamValue(microwavePathCntlAuto, null,
                    BoolLabelType.CheckBoxBefore)
                {
                    InitLabelType = BoolLabelType.ButtonBefore
                };                

                this.AddValue(autoValue);
            }
        }
    }
}
