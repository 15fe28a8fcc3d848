/*
 * Builds the presentation data for a pane where the user picks a radio format and parameter set,
 * then edits parameters that belong to that set. The constructor registers the selection as an
 * enum value and as a cascading list, then creates parameter controls that start out bound to the
 * LTE FDD set 1 dictionary. Each control gets a ValueModifier whose callback, keyed on
 * "SelectedFOrmatAndPset", reads the current selection and maps it to a dictionary key through
 * GetDictionaryKey. It then either swaps in the matching parameter from that dictionary or hides
 * the control. The optional controls are created only when ValuesInfo marks them visible.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using MsrSoftPanelResource = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Presentation data class for the Measurement Format pane
    /// </summary>
    internal class MsrFormatsViewData : ViewData
    {
        /// <summary>
        /// The same string is used as the visibility key checked in ValuesInfo and as the key of
        /// the action value it enables.
        /// </summary>
        public const string DialogActionKey = "Dialog";

        public MsrFormatsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // The enum value stored under "SelectedFOrmatAndPset" is the selection that every
            // modifier and the dependency below read back from Data.
            AddEnumValue(
                "SelectedFOrmatAndPset",
                typeof(MsrRadioFormatAndPSet),
                MsrSoftPanelResource.ParameterSet,
                null,
                null);
            // The cascading list is built with its defaults, so it has a "None" entry and license
            // checks apply.
            AddValue(new LocalValue<object>("ParameterSetCascadingList") { Value = CreateParameterSetCascadingListNode() });

            // The LTE FDD set 1 dictionary only provides the initial parameters to bind. The
            // modifiers rebind them to whichever set is selected later, and the null-forgiving
            // operators assume this dictionary and its entries exist.
            var parameters = Data.SafeGet<IDataDictionary>(GetDictionaryKey(MsrRadioFormatAndPSet.LteFdd1))!;

            var param = new StringParamValue(parameters.SafeGet<IParameter>("ParamSetName")!)
            {
                LabelFunc = MsrSoftPanelResource.ParameterSetName,
                Modifier = new ValueModifier<ParamValue>(Data, ConfigureParameterSetNameParamValue, "SelectedFOrmatAndPset")
            };
            AddValue(param);

            var enumValue = new EnumParamValue(parameters.SafeGet<IEnumParameter>("DemodLTEBW")!)
            {
                LabelFunc = MsrSoftPanelResource.BandWidth2,
                Modifier = new ValueModifier<ParamValue>(Data, ConfigureDemodBandwidthParamValue, "SelectedFOrmatAndPset")
            };
            AddValue(enumValue);

            if (IsVisibleControl("ACP Measurement Noise BW"))
            {
                // Array-backed parameters hold one entry per radio-device case. Index 0 is the
                // initial choice here, and CreateBandwidthModifier picks the index afterwards.
                var numericValue = new NumericParamValue(parameters.SafeGet<IParameterArray>("ACP Measurement Noise BW")![0]!, null, true)
                {
                    LabelFunc = MsrSoftPanelResource.AcpMeasurementNoiseBW,
                    Modifier = CreateBandwidthModifier("ACP Measurement Noise BW"),
                    Units = UnitTerminations.FrequencyUnits
                };
                AddValue(numericValue);
            }

            if (IsVisibleControl("CHP Integration BW"))
            {
                // CHP Integration BW is a single parameter rather than an array, so it uses the
                // plain ConfigureParamValue path instead of the radio-device indexed modifier.
                var numericValue = new NumericParamValue(parameters.SafeGet<IParameter>("CHP Integration BW")!, null, true)
                {
                    LabelFunc = MsrSoftPanelResource.ChpIntegrationBW,
                    Modifier = new ValueModifier<ParamValue>(Data, ConfigureChpIntegrationBWParamValue, "SelectedFOrmatAndPset"),
                    Units = UnitTerminations.FrequencyUnits
                };
                AddValue(numericValue);
            }

            if (IsVisibleControl("SEM Integration BW"))
            {
                var numericValue = new NumericParamValue(parameters.SafeGet<IParameterArray>("SEM Integration BW")![0]!, null, true)
                {
                    LabelFunc = MsrSoftPanelResource.SemIntegrationBW,
                    Modifier = CreateBandwidthModifier("SEM Integration BW"),
                    Units = UnitTerminations.FrequencyUnits
                };
                AddValue(numericValue);
            }

            if (IsVisibleControl(DialogActionKey))
            {
                var actionValue = new ActionValue(DialogActionKey) { LabelFunc = MsrSoftPanelResource.ConfigureParameterSet };
                AddValue(actionValue);
                // This dependency, also keyed on the selected set, is registered only together
                // with the dialog action.
                AddValue(new DependencyValue(Data, "ParametersRefreshDependency", "SelectedFOrmatAndPset"));
            }
        }

        /// <summary>
        /// A key absent from VisibleState counts as hidden, so a control appears only when it is
        /// explicitly listed as true.
        /// </summary>
        private bool IsVisibleControl(string key) =>
            ValuesInfo.VisibleState.ContainsKey(key) && ValuesInfo.VisibleState[key];

        private void ConfigureParameterSetNameParamValue(ParamValue paramValue)
        {
            ConfigureParamValue(paramValue, "ParamSetName");
        }

        private void ConfigureDemodBandwidthParamValue(ParamValue paramValue)
        {
            var parameterSet = Data.SafeGetValue<MsrRadioFormatAndPSet>("SelectedFOrmatAndPset");
            // The range tests rely on LteFdd1..LteFdd3 and LteTdd1..LteTdd3 being contiguous in
            // the enum. For example, LteFdd2 shows the bandwidth control, while Wcdma2 or None
            // hides it without touching its bound parameter.
            if ((parameterSet >= MsrRadioFormatAndPSet.LteFdd1 && parameterSet <= MsrRadioFormatAndPSet.LteFdd3) ||
                (parameterSet >= MsrRadioFormatAndPSet.LteTdd1 && parameterSet <= MsrRadioFormatAndPSet.LteTdd3))
            {
                paramValue.IsVisible = true;
                var parameters = Data.SafeGet<IDataDictionary>(GetDictionaryKey(parameterSet))!;
                paramValue.SafeSwapParam(parameters.SafeGet<IParameter>("DemodLTEBW")!);
            }
            else
            {
                paramValue.IsVisible = false;
            }
        }

        private void ConfigureChpIntegrationBWParamValue(ParamValue paramValue)
        {
            ConfigureParamValue(paramValue, "CHP Integration BW");
        }

        /// <summary>
        /// An empty key from GetDictionaryKey, as for None, hides the control and leaves its
        /// current parameter in place. Any mapped set shows it and rebinds it to that set's
        /// parameter under the same name.
        /// </summary>
        private void ConfigureParamValue(ParamValue paramValue, string key)
        {
            var parameterSet = Data.SafeGetValue<MsrRadioFormatAndPSet>("SelectedFOrmatAndPset");
            var dict = GetDictionaryKey(parameterSet);
            if (string.IsNullOrEmpty(dict))
            {
                paramValue.IsVisible = false;
                return;
            }

            paramValue.IsVisible = true;
            var parameters = Data.SafeGet<IDataDictionary>(dict);
            paramValue.SafeSwapParam(parameters.SafeGet<IParameter>(key)!);
        }

        /// <summary>
        /// Unlike the plain modifiers, this one is also tied to "Radio Device", and it picks an
        /// element of a parameter array instead of a single parameter.
        /// </summary>
        private ValueModifier<ParamValue> CreateBandwidthModifier(string key) =>
            new ValueModifier<ParamValue>(
                Data,
                paramValue =>
                {
                    var parameterSet = Data.SafeGetValue<MsrRadioFormatAndPSet>("SelectedFOrmatAndPset");
                    var dict = GetDictionaryKey(parameterSet);
                    if (string.IsNullOrEmpty(dict))
                    {
                        paramValue.IsVisible = false;
                        return;
                    }

                    paramValue.IsVisible = true;
                    var parameters = Data.SafeGet<IDataDictionary>(dict)!;
                    var radioDevice = parameters.SafeGet<IParameter>("Radio Device")!;
                    // A radio device equal to the enum's default value selects element 0, and any
                    // other value selects element 1. This means each array is expected to have at
                    // least two entries.
                    var idx = Equals(radioDevice.Value, default(RadioDevice)) ? 0 : 1;
                    paramValue.SafeSwapParam(parameters.SafeGet<IParameterArray>(key)![idx]!);
                }, "SelectedFOrmatAndPset", "Radio Device"
            );

        /// <summary>
        /// Creates a cascading list node which contains the combinations of format and parameter set.
        /// </summary>
        /// <param name="addNone">Whether to add "None" as an option.</param>
        /// <param name="skipLicenseCheck">Set to true to skip the license check.</param>
        /// <returns>The cascading list node.</returns>
        public static XCascadingListNode CreateParameterSetCascadingListNode(bool addNone = true, bool skipLicenseCheck = false)
        {
            // The root node carries no value. Its parameters supply the two column captions,
            // format and then parameter set, for the two levels below it.
            var node = new XCascadingListNode(
                null,
                MsrSoftPanelResource.RootString,
                new XCascadingListNodeParams(new Func<string>[] { MsrSoftPanelResource.Format, MsrSoftPanelResource.ParameterSet }, null));
            if (addNone)
            {
                node.Add(new XCascadingListNode(MsrRadioFormatAndPSet.None, MsrSoftPanelResource.None));
            }

            // Setting skipLicenseCheck adds every group this method builds regardless of
            // licensing. Otherwise each format group appears only if its license check passes.
            if (MsrLicenseUtil.IsLteFddLicensed || skipLicenseCheck)
            {
                node.Add(CreateLteFddParameterSetCascadingListNode());
            }

            if (MsrLicenseUtil.IsWcdmaLicensed || skipLicenseCheck)
            {
                node.Add(CreateWcdmaParameterSetCascadingListNode());
            }

            if (MsrLicenseUtil.IsGsmLicensed || skipLicenseCheck)
            {
                node.Add(CreateGsmParameterSetCascadingListNode());
            }
            return node;
        }

        /// <summary>
        /// Each group node has no value of its own; only its three leaves carry a selectable enum
        /// member.
        /// </summary>
        private static XCascadingListNode CreateLteFddParameterSetCascadingListNode() =>
            new XCascadingListNode(null, () => "LTE FDD")
            {
                new XCascadingListNode(MsrRadioFormatAndPSet.LteFdd1, () => "Parameter Set 1"),
                new XCascadingListNode(MsrRadioFormatAndPSet.LteFdd2, () => "Parameter Set 2"),
                new XCascadingListNode(MsrRadioFormatAndPSet.LteFdd3, () => "Parameter Set 3")
            };

        private static XCascadingListNode CreateLteTddParameterSetCascadingListNode() =>
            new XCascadingListNode(null, () => "LTE TDD")
            {
                new XCascadingListNode(MsrRadioFormatAndPSet.LteTdd1, () => "Parameter Set 1"),
                new XCascadingListNode(MsrRadioFormatAndPSet.LteTdd2, () => "Parameter Set 2"),
                new XCascadingListNode(MsrRadioFormatAndPSet.LteTdd3, () => "Parameter Set 3")
            };

        private static XCascadingListNode CreateWcdmaParameterSetCascadingListNode() =>
            new XCascadingListNode(null, () => "W-CDMA")
            {
                new XCascadingListNode(MsrRadioFormatAndPSet.Wcdma1, () => "Parameter Set 1"),
                new XCascadingListNode(MsrRadioFormatAndPSet.Wcdma2, () => "Parameter Set 2"),
                new XCascadingListNode(MsrRadioFormatAndPSet.Wcdma3, () => "Parameter Set 3")
            };

        private static XCascadingListNode CreateGsmParameterSetCascadingListNode() =>
            new XCascadingListNode(null, () => "GSM/EDGE")
            {
                new XCascadingListNode(MsrRadioFormatAndPSet.Gsm1, () => "Parameter Set 1"),
                new XCascadingListNode(MsrRadioFormatAndPSet.Gsm2, () => "Parameter Set 2"),
                new XCascadingListNode(MsrRadioFormatAndPSet.Gsm3, () => "Parameter Set 3")
            };

        /// <summary>
        /// This maps each format and set to the name of its parameter dictionary, with sets 1 to 3
        /// using indices 0 to 2 of the format's key array. For example, Gsm2 returns
        /// MsrKeyStrings.GsmParamSet[1]. Members that are not listed, such as None, fall to the
        /// empty string, which the modifiers treat as "hide the control".
        /// </summary>
        private static string GetDictionaryKey(MsrRadioFormatAndPSet parameterSet)
        {
            switch (parameterSet)
            {
                case MsrRadioFormatAndPSet.LteFdd1:
                    return MsrKeyStrings.LteFddParamSet[0];
                case MsrRadioFormatAndPSet.LteFdd2:
                    return MsrKeyStrings.LteFddParamSet[1];
                case MsrRadioFormatAndPSet.LteFdd3:
                    return MsrKeyStrings.LteFddParamSet[2];
                case MsrRadioFormatAndPSet.Wcdma1:
                    return MsrKeyStrings.WcdmaParamSet[0];
                case MsrRadioFormatAndPSet.Wcdma2:
                    return MsrKeyStrings.WcdmaParamSet[1];
                case MsrRadioFormatAndPSet.Wcdma3:
                    return MsrKeyStrings.WcdmaParamSet[2];
                case MsrRadioFormatAndPSet.Gsm1:
                    return MsrKeyStrings.GsmParamSet[0];
                case MsrRadioFormatAndPSet.Gsm2:
                    return MsrKeyStrings.GsmParamSet[1];
                case MsrRadioFormatAndPSet.Gsm3:
                    return MsrKeyStrings.GsmParamSet[2];
                case MsrRadioFormatAndPSet.Cdma2k1:
                    return MsrKeyStrings.Cdma2kParamSet[0];
                case MsrRadioFormatAndPSet.Cdma2k2:
                    return MsrKeyStrings.Cdma2kParamSet[1];
                case MsrRadioFormatAndPSet.Cdma2k3:
                    return MsrKeyStrings.Cdma2kParamSet[2];
                case MsrRadioFormatAndPSet.Evdo1:
                    return MsrKeyStrings.EvdoParamSet[0];
                case MsrRadioFormatAndPSet.Evdo2:
                    return MsrKeyStrings.EvdoParamSet[1];
                case MsrRadioFormatAndPSet.Evdo3:
                    return MsrKeyStrings.EvdoParamSet[2];
                case MsrRadioFormatAndPSet.LteTdd1:
                    return MsrKeyStrings.LteTddParamSet[0];
                case MsrRadioFormatAndPSet.LteTdd2:
                    return MsrKeyStrings.LteTddParamSet[1];
                case MsrRadioFormatAndPSet.LteTdd3:
                    return MsrKeyStrings.LteTddParamSet[2];
                case MsrRadioFormatAndPSet.Tdscdma1:
                    return MsrKeyStrings.TdscdmaParamSet[0];
                case MsrRadioFormatAndPSet.Tdscdma2:
                    return MsrKeyStrings.TdscdmaParamSet[1];
                case MsrRadioFormatAndPSet.Tdscdma3:
                    return MsrKeyStrings.TdscdmaParamSet[2];
                default:
                    return string.Empty;
            }
        }
    }
}
