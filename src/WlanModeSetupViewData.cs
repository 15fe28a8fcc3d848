/*
 * Builds the WLAN mode-setup panel values from the measurement's data dictionary and keeps them
 * bound to the parameters of the selected radio standard. The constructor reads the radio-standard
 * enum, derives standard-specific parameter names from its SCPI name, and adds display values
 * whose visibility modifiers depend on that standard and on the guard-interval selection. When the
 * standard changes, the handler rebinds each value to the new standard's parameters, rebuilds the
 * two modifiers that read the guard interval, and raises change notifications. Detach unhooks the
 * handler from the radio-standard parameter.
 */
using System;
using System.Collections.Generic;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class WlanModeSetupViewData : ViewData
    {
        /// <summary>
        /// Radio-standard parameter read from the dictionary; every modifier and the rebinding
        /// handler consult its current value.
        /// </summary>
        private IEnumParameter _radioStd;

        public WlanModeSetupViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            // Measurement and Data must be set before AddModeSetupData, which looks parameters up
            // in Data.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            AddModeSetupData();

            // Subscribing only after AddModeSetupData matters because that method is what assigns
            // _radioStd.
            _radioStd.ValueChanged += RadioStd_ValueChanged;
        }

        private void AddModeSetupData()
        {
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            // Each standard-specific key is a base name plus this SCPI name, so if the name were X
            // the modulation key would be "ModFormatX".
            var radioStdName = EnumUtils.GetScpiName((WLANRadioStandard)_radioStd.Value);
            string modFormatName = "ModFormat" + radioStdName;
            // For 11b/g DSSS the spacing and guard-interval keys use the fixed AG suffix instead
            // of the standard's own name.
            string subCarrierSpacingName = Utilities.Is11bg_DSSS(_radioStd) ? "SubCarrierSpacingAG" : "SubCarrierSpacing" + radioStdName;
            string guardIntervalName = Utilities.Is11bg_DSSS(_radioStd) ? "GuardIntervalAG" : "GuardInterval" + radioStdName;
            string otherGuardIntervalName = Utilities.Is11bg_DSSS(_radioStd) ? "OtherGuardIntervalAG" : "OtherGuardInterval" + radioStdName;
            // Only 11ax gets its own HE spacing key; any other standard reuses the ordinary
            // subcarrier-spacing key.
            string heSubCarrierSpacingName = Utilities.Is11ax(_radioStd) ? "HESubCarrierSpacing" + radioStdName : subCarrierSpacingName;

            // Maps each display key to the standard-specific parameter name and is handed to the
            // value constructors; the two HE guard keys map to the same names as the ordinary
            // guard-interval keys.
            Dictionary<string, string> helpKeyDict = new Dictionary<string, string>{
                {"ModFormat",modFormatName},
                {"SubCarrierSpacing",subCarrierSpacingName},
                {"GuardInterval",guardIntervalName},
                {"OtherGuardInterval",otherGuardIntervalName},
                {"HESubCarrierSpacing",heSubCarrierSpacingName},
                {"HeGuardIntvl",guardIntervalName},
                {"HeOtherGuardInterval",otherGuardIntervalName}
            };

            // Hides a value through IsVisible for 11b/g DSSS, with _radioStd passed as the
            // dependency.
            ValueModifier<ParamValue> modifierAG = new ValueModifier<ParamValue>(paramValue =>
            {
                paramValue.IsVisible = Utilities.Is11bg_DSSS(_radioStd) ? false : true;
            }, _radioStd);

            ValueModifier<ParamValue> modifierAvailAG = new ValueModifier<ParamValue>(paramValue =>
            {
                paramValue.Visibility = Utilities.Is11bg_DSSS(_radioStd) ? VisibilityType.Gone : VisibilityType.Visible;
            }, _radioStd);

            // Gone for both 11b/g DSSS and 11ax, so the ordinary guard interval disappears
            // whenever the HE guard interval is shown instead.
            ValueModifier<ParamValue> modifierAvailAGAX = new ValueModifier<ParamValue>(paramValue =>
            {
                paramValue.Visibility = Utilities.Is11bg_DSSS(_radioStd) || Utilities.Is11ax(_radioStd) ? VisibilityType.Gone : VisibilityType.Visible;
            }, _radioStd);

            ValueModifier<ParamValue> modifierOnlyAX = new ValueModifier<ParamValue>(paramValue =>
            {
                paramValue.Visibility = Utilities.Is11ax(_radioStd) ? VisibilityType.Visible : VisibilityType.Gone;
            }, _radioStd);

            // GuardInterval       
            IEnumParameter guardInterval = Data.SafeGet<IEnumParameter>(guardIntervalName);
            // Other guard interval is shown only when the standard is neither HT20 nor 11ax and
            // the guard interval equals Other; both objects are listed as dependencies.
            var paramModifier_OtherGuardInterval = new ValueModifier<ParamValue>(paramValue =>
            {
                if (((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.Wlan80211nHT20) || Utilities.Is11ax(_radioStd))
                {
                    paramValue.Visibility = VisibilityType.Gone;
                }
                else if (((WLANGuardInterval)guardInterval.Value) == WLANGuardInterval.Other)
                {
                    paramValue.Visibility = VisibilityType.Visible;
                }
                else
                {
                    paramValue.Visibility = VisibilityType.Gone;
                }
            }, new object[] { guardInterval, _radioStd });

            // HE counterpart: shown only for 11ax with the guard interval set to Other, so 11ax
            // with any other guard interval leaves it gone.
            ValueModifier<ParamValue> modifierAvailHEGuardIntvl = new ValueModifier<ParamValue>(paramValue =>
            {
                if (!Utilities.Is11ax(_radioStd))
                {
                    paramValue.Visibility = VisibilityType.Gone;
                }
                else
                {
                    if (((WLANGuardInterval)guardInterval.Value) == WLANGuardInterval.Other)
                    {
                        paramValue.Visibility = VisibilityType.Visible;
                    }
                    else
                    {
                        paramValue.Visibility = VisibilityType.Gone;
                    }
                }
            }, new object[] { guardInterval, _radioStd });

            // No panel values are added unless this license check passes.
            if (WLANMeasUtilities.CheckWLANLicense(WLANType.WLAN))
            {
                // Adds the on/off control bound to the radio-standard auto setting.
                BooleanParamValue booleanValue = new BooleanParamValue(Data, "WLANRadioStd Auto");
                booleanValue.InitLabelType = BoolLabelType.OFF_ON;
                booleanValue.LabelFunc = SoftpanelResources.Methods.RadioStdDetection;
                AddValue(booleanValue);

                IEnumParameter modparam = Data.SafeGet<IEnumParameter>(modFormatName);
                var modMember = new List<object>();
                foreach (var memberInfo in modparam.Members.GetEnumMemberInfo())
                {
                    // Members whose Order is 999 are left out of the selectable list.
                    if (memberInfo.Order == 999)
                        continue;
                    modMember.Add(memberInfo.EnumValue);
                }
                // Uses the standard-specific modulation parameter's filtered members while the
                // display key stays "ModFormat".
                EnumParamValue pValue = new EnumParamValue(Data, "ModFormat", modMember, helpKeyDict);
                pValue.LabelFunc = SoftpanelResources.Methods.ModulationFormat;
                pValue.Modifier = modifierAG;
                AddValue(pValue);

                // The 11b/g modulation list comes from a fixed key and the same Order filter,
                // reusing the cleared member list.
                var modparam2 = Data.SafeGet<IEnumParameter>("ModFormatBG");
                modMember.Clear();
                foreach (var memberInfo in modparam2.Members.GetEnumMemberInfo())
                {
                    if (memberInfo.Order == 999)
                        continue;
                    modMember.Add(memberInfo.EnumValue);
                }
                pValue = new EnumParamValue(Data, "ModFormatBG", modMember);
                pValue.LabelFunc = SoftpanelResources.Methods.ModulationFormat;
                // Visible exactly when ModFormat is hidden, so one of the two modulation lists is
                // shown at a time.
                pValue.Modifier = new ValueModifier<ParamValue>(paramValue =>
                {
                    paramValue.IsVisible = Utilities.Is11bg_DSSS(_radioStd) ? true : false;
                }, _radioStd);
                AddValue(pValue);

                // Subcarrier spacing is gone for 11b/g DSSS and shown for every other standard.
                var param = new NumericParamValue(Data, "SubCarrierSpacing", helpKeyDict) { LabelFunc = SoftpanelResources.Methods.SubcarrierSpacing, Units = UnitTerminations.FrequencyUnits, Modifier = modifierAvailAG };
                AddValue(param);
                // The ordinary guard interval is passed a null member list.
                pValue = new EnumParamValue(Data, "GuardInterval", null, helpKeyDict) { LabelFunc = SoftpanelResources.Methods.GuardIntervalSelection, Modifier = modifierAvailAGAX };
                AddValue(pValue);
                param = new NumericParamValue(Data, "OtherGuardInterval", helpKeyDict);
                param.LabelFunc = SoftpanelResources.Methods.OtherGuardInterval;
                param.Units = Keysight.XFramework.Common.Units.NoUnits;
                param.Modifier = paramModifier_OtherGuardInterval;
                AddValue(param);
                // For 11ax, HE spacing, HE guard interval and HE LTF size are visible while the
                // ordinary guard interval is gone.
                param = new NumericParamValue(Data, "HESubCarrierSpacing", helpKeyDict) { LabelFunc = SoftpanelResources.Methods.HeSubcarrierSpacing, Units = UnitTerminations.FrequencyUnits, Modifier = modifierOnlyAX };
                AddValue(param);
                pValue = new EnumParamValue(Data, "HeGuardIntvl", null, helpKeyDict) { LabelFunc = SoftpanelResources.Methods.HeGuardIntervalSelection, Modifier = modifierOnlyAX };
                AddValue(pValue);
                param = new NumericParamValue(Data, "HeOtherGuardInterval", helpKeyDict);
                param.LabelFunc = SoftpanelResources.Methods.HeOtherGuardInterval;
                param.Units = Keysight.XFramework.Common.Units.NoUnits;
                param.Modifier = modifierAvailHEGuardIntvl;
                AddValue(param);
                // HE LTF size offers a fixed four-member list in the order Other, X1, X2, X4.
                var lstLTFsizeMember = new List<object> { Agilent.SA.Types.WlanHeLtfSize.Other, Agilent.SA.Types.WlanHeLtfSize.X1, Agilent.SA.Types.WlanHeLtfSize.X2, Agilent.SA.Types.WlanHeLtfSize.X4 };
                pValue = new EnumParamValue(Data, "HeLtfSize", lstLTFsizeMember) { LabelFunc = SoftpanelResources.Methods.HeLtfSize, Modifier = modifierOnlyAX };
                AddValue(pValue);
            }
        }

        private void RadioStd_ValueChanged(object sender, EventArgs e)
        {
            // Switching to HT20 leaves every value bound to its current parameters.
            if ((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.Wlan80211nHT20)
            {
                return;
            }
            var radioStdName = EnumUtils.GetScpiName((WLANRadioStandard)_radioStd.Value);
            // Looks up the seven values added by AddModeSetupData through their display keys.
            var modulationFormatParamValue = (EnumParamValue)Values["ModFormat"];
            var subcarrierSpacingParamValue = (NumericParamValue)Values["SubCarrierSpacing"];
            var guardIntervalParamValue = (EnumParamValue)Values["GuardInterval"];
            var otherGuardIntervalParamValue = (NumericParamValue)Values["OtherGuardInterval"];
            var heSubCarrierSpacingParamValue = (NumericParamValue)Values["HESubCarrierSpacing"];
            var heGuardIntervalParamValue = (EnumParamValue)Values["HeGuardIntvl"];
            var heOtherGuardIntervalParamValue = (NumericParamValue)Values["HeOtherGuardInterval"];
            string modulationFormatName = "ModFormat" + radioStdName;
            string subCarrierSpacingName = "SubCarrierSpacing" + radioStdName;
            // An empty name marks a non-11ax standard, so the HE spacing value keeps its current
            // parameter.
            string heSubCarrierSpacingName = Utilities.Is11ax(_radioStd) ? "HESubCarrierSpacing" + radioStdName : String.Empty;
            string guardIntervalName = "GuardInterval" + radioStdName;
            string otherGuardIntervalName = "OtherGuardInterval" + radioStdName;

            // modulationFormat and subCarrSpac
            modulationFormatParamValue.SafeSwapParam<IEnumParameter>(Data, modulationFormatName);
            // Spacing and other-guard parameters are retyped as double parameters while the
            // modulation and guard parameters stay enum parameters.
            subcarrierSpacingParamValue.SafeSwapParam<IDoubleParameter>(Data, subCarrierSpacingName);
            // guardInterval
            guardIntervalParamValue.SafeSwapParam<IEnumParameter>(Data, guardIntervalName);
            otherGuardIntervalParamValue.SafeSwapParam<IDoubleParameter>(Data, otherGuardIntervalName);
            if (heSubCarrierSpacingName != string.Empty)
            {
                heSubCarrierSpacingParamValue.SafeSwapParam<IDoubleParameter>(Data, heSubCarrierSpacingName);
            }
            // HE guard values rebind to the same guard-interval parameters as the ordinary guard
            // values.
            heGuardIntervalParamValue.SafeSwapParam<IEnumParameter>(Data, guardIntervalName);
            heOtherGuardIntervalParamValue.SafeSwapParam<IDoubleParameter>(Data, otherGuardIntervalName);

            // need to modify the modifier after swapping param
            otherGuardIntervalParamValue.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                if (((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.Wlan80211nHT20) || Utilities.Is11ax(_radioStd))
                {
                    pv.Visibility = VisibilityType.Gone;
                }
                else if (((WLANGuardInterval)guardIntervalParamValue.Value) == WLANGuardInterval.Other)
                {
                    pv.Visibility = VisibilityType.Visible;
                }
                else
                {
                    pv.Visibility = VisibilityType.Gone;
                }
            }, new object[] { guardIntervalParamValue, _radioStd });

            // Same rule as the HE modifier from AddModeSetupData, but driven by the rebound
            // guard-interval value.
            heOtherGuardIntervalParamValue.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                if (!Utilities.Is11ax(_radioStd))
                {
                    pv.Visibility = VisibilityType.Gone;
                }
                else
                {
                    if (((WLANGuardInterval)guardIntervalParamValue.Value) == WLANGuardInterval.Other) { pv.Visibility = VisibilityType.Visible; }
                    else { pv.Visibility = VisibilityType.Gone; }
                }
            }, new object[] { guardIntervalParamValue, _radioStd });

            // Every rebound value raises a change notification so the panel picks up the new
            // parameters and visibility.
            modulationFormatParamValue.NotifyChange();
            subcarrierSpacingParamValue.NotifyChange();
            guardIntervalParamValue.NotifyChange();
            otherGuardIntervalParamValue.NotifyChange();
            heSubCarrierSpacingParamValue.NotifyChange();
            heGuardIntervalParamValue.NotifyChange();
            heOtherGuardIntervalParamValue.NotifyChange();
        }

        /// <summary>
        /// Removing the handler keeps the radio-standard parameter from invoking it after the view
        /// is detached.
        /// </summary>
        public override void Detach()
        {
            base.Detach();
            _radioStd.ValueChanged -= RadioStd_ValueChanged;
        }

    }
}
