/*
 * Builds the downlink PDSCH part of the LTE EVM setup view by creating view values and registering
 * each one with AddValue. Nearly all of them are bound to a parameter key through
 * _activeCcProvider. Settings come in an auto-detect set and a manual set. The auto set uses fixed
 * per-user keys (U1 to U4) or an array indexed by _dlAutoUserIndexProvider, and the manual set
 * uses arrays indexed by _dlUserIndexProvider. Each value's Modifier lambda sets IsVisible and
 * IsReadOnly from shared fields such as _direction, _rbAutoDetectEnabled, _rbAutoDetectMode,
 * _txAntennaNum and _dlUserCount, and from locals built earlier in the method. Since later lambdas
 * capture those locals, a value must be declared before any value whose rule reads it.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        #region Extra Graph Setup methods

        /// <summary>
        /// Creates and registers every downlink PDSCH value in a fixed order and returns nothing.
        /// The declaration order is needed because the Modifier lambdas capture earlier locals such
        /// as autoPrecoding, precoding, autoNumLayers and numLayers. C# only allows that capture
        /// once those locals are declared and assigned.
        /// </summary>
        private void AddDownlinkPdschViewData()
        {
            // Modulation format
            var localLteModFmt = new LocalEnumValueEx<LteModFmt>("LocalLteModFmt")
            {
                LabelFunc = SoftpanelResources.Methods.ModulationFormat,
                Value = LteModFmt.Qpsk,
                Modifier = new ValueModifier<LocalValueEx<LteModFmt>>
                (pv =>
                {
                    // Visible only for downlink, with auto-detect on and the auto-detect mode set
                    // to Manual; any other combination hides it. The three values listed after the
                    // lambda are exactly the inputs this rule reads.
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        _rbAutoDetectEnabled.Value && 
                        _rbAutoDetectMode.Value == LteDLAutoDetectMode.Manual;
                }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode)
            };
            // Unlike the other values, this one is built without _activeCcProvider or a parameter
            // key; it is a local enum value that starts at Qpsk.
            base.AddValue(localLteModFmt);

            // User Index
            var localIndex = new EnumParamValue(_activeCcProvider, "DemodLTE_DL_Auto_Index", typeof(UserChannelIndex))
            {
                LabelFunc = SoftpanelResources.Methods.UserIndex,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    // Shown only in UserIndex mode, while the modulation format above needs Manual
                    // mode, so at most one of the two is visible at any time.
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        _rbAutoDetectEnabled.Value && 
                        (_rbAutoDetectMode.Value == LteDLAutoDetectMode.UserIndex);

                    // Besides hiding the whole value, each enum choice gets its own visibility, so
                    // the list on offer follows the decoded user count.
                    foreach (var val in pv.Values)
                    {                        
                        // Compares the integer value of the choice with the decoded user count.
                        // For example, with a count of 2, choices whose integer value is 0, 1 or 2
                        // stay visible and 3 or higher are hidden. _dlDecodedUserCount is listed
                        // after the lambda for that reason.
                        val.IsVisible = ((int)val.Value <= (int)_dlDecodedUserCount.Value);
                    }
                }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode, _dlDecodedUserCount)
            };
            base.AddValue(localIndex);

            // Auto detect DL precoding
            var autoPrecoding = new EnumParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U1_Precoding", 
                typeof(LteUserPrecodingType))
            {
                LabelFunc = SoftpanelResources.Methods.DlUserPrecodingTypeArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    // Auto-detect values are visible for downlink whenever auto-detect is on, in
                    // any mode; the mode only decides whether they can be edited.
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        _rbAutoDetectEnabled.Value;
                    // Editable only in Manual mode with an antenna setting other than Tx1. For
                    // example, UserIndex mode, or Manual mode with Tx1, leaves it read-only.
                    pv.IsReadOnly = (_rbAutoDetectMode.Value != LteDLAutoDetectMode.Manual) || 
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _rbAutoDetectMode, _txAntennaNum)
            };
            // autoPrecoding is kept in a local because the auto layer, codeword, cyclic delay and
            // codebook rules below read its value.
            base.AddValue(autoPrecoding);

            // Manual DL precoding
            var precoding = new EnumParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_Precoding_Array", 
                _dlUserIndexProvider, 
                typeof(LteUserPrecodingType))
            {
                LabelFunc = SoftpanelResources.Methods.DlUserPrecodingTypeArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    // Mirror image of the auto value: visible for downlink only when auto-detect
                    // is off, so in any one state just one of the two precoding values shows.
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        !_rbAutoDetectEnabled.Value;
                    // Read-only when _dlUserCount is below 1 (for example 0 users) or the antenna
                    // setting is Tx1. The extra _dlUserIndexProvider argument is what separates
                    // these manual array keys from the fixed U1 auto keys.
                    pv.IsReadOnly = (_dlUserCount.Value < 1) || 
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _rbAutoDetectMode, _txAntennaNum)
            };
            // precoding is kept for the manual layer, codeword, cyclic delay and codebook rules,
            // which all unlock only for Spatial precoding.
            base.AddValue(precoding);

            // Auto detect DL number of layers
            var autoNumLayers = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U1_NumLayers", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserNumLayersArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    // Same visibility rule as the auto precoding value.
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        _rbAutoDetectEnabled.Value;
                    // Editable only when all three hold: Manual mode, auto precoding equal to
                    // Spatial, and an antenna setting other than Tx1. Example: Manual, Spatial and
                    // a non-Tx1 setting is editable; switching precoding to any other type makes
                    // it read-only again. autoPrecoding is added to the inputs because this rule
                    // reads it.
                    pv.IsReadOnly = (_rbAutoDetectMode.Value != LteDLAutoDetectMode.Manual) ||
                        (autoPrecoding.Value != LteUserPrecodingType.Spatial) ||
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _rbAutoDetectMode, _txAntennaNum, autoPrecoding)
            };
            // autoNumLayers is kept because the auto codeword and cyclic delay rules need the
            // layer count.
            base.AddValue(autoNumLayers);

            // Manual DL number of layers
            var numLayers = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_NumLayers_Array", 
                _dlUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserNumLayersArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        !_rbAutoDetectEnabled.Value;
                    // Same three-way lock as the auto layer count, but driven by the manual
                    // precoding and the user count. Zero users, non-Spatial precoding or Tx1 each
                    // make it read-only.
                    pv.IsReadOnly = (_dlUserCount.Value < 1) || 
                        (precoding.Value != LteUserPrecodingType.Spatial) ||
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _txAntennaNum, precoding)
            };
            // numLayers feeds the manual codeword and cyclic delay rules below.
            base.AddValue(numLayers);

            // Auto detect DL number of codewords
            base.AddValue(new NumericParamValue(
                _activeCcProvider,
                "DemodLTE_Auto_DL_U1_NumCodewords", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserNumCodeWordsArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        _rbAutoDetectEnabled.Value;
                    // Adds a fourth lock to the layer rule: a layer count of 1 or less keeps the
                    // codeword count read-only. Example: Manual, Spatial and a non-Tx1 setting
                    // with 1 layer is read-only; raising the layers to 2 unlocks it.
                    pv.IsReadOnly = (_rbAutoDetectMode.Value != LteDLAutoDetectMode.Manual) ||
                        (autoPrecoding.Value != LteUserPrecodingType.Spatial) ||
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1) || (autoNumLayers.Value <= 1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _rbAutoDetectMode, _txAntennaNum, autoPrecoding, autoNumLayers)
            });

            // Manual DL number of codewords
            base.AddValue(new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_NumCodewords_Array",
                _dlUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserNumCodeWordsArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        !_rbAutoDetectEnabled.Value;
                    // Manual counterpart: read-only when there are no users, precoding is not
                    // Spatial, the antenna setting is Tx1, or numLayers is at most 1. numLayers is
                    // listed as an input for that reason.
                    pv.IsReadOnly = (_dlUserCount.Value < 1) || 
                        (precoding.Value != LteUserPrecodingType.Spatial) ||
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1) || (numLayers.Value <= 1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _txAntennaNum, precoding, numLayers)
            });

            // Auto detect DL cyclic delay
            base.AddValue(new EnumParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U1_CDD", 
                typeof(LteCyclicDelayDiversity))
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCDDArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        _rbAutoDetectEnabled.Value;
                    // Uses the same read-only conditions as the auto codeword count, so cyclic
                    // delay and codeword count lock and unlock together.
                    pv.IsReadOnly = (_rbAutoDetectMode.Value != LteDLAutoDetectMode.Manual) ||
                        (autoPrecoding.Value != LteUserPrecodingType.Spatial) ||
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1) || (autoNumLayers.Value <= 1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _rbAutoDetectMode, _txAntennaNum, autoPrecoding, autoNumLayers)
            });

            // Manual DL cyclic delay
            base.AddValue(new EnumParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_CDD_Array", 
                _dlUserIndexProvider, 
                typeof(LteCyclicDelayDiversity))
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCDDArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        !_rbAutoDetectEnabled.Value;
                    // Same conditions as the manual codeword count; both unlock only once the
                    // manual layer count goes above 1.
                    pv.IsReadOnly = (_dlUserCount.Value < 1) || 
                        (precoding.Value != LteUserPrecodingType.Spatial) ||
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1) || (numLayers.Value <= 1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _txAntennaNum, precoding, numLayers)
            });

            // Auto detect DL codeook index
            base.AddValue(new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U1_CodebookIdx", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCodeBookIndexArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        _rbAutoDetectEnabled.Value;
                    // Unlike codewords and cyclic delay, this has no layer check. Manual mode,
                    // Spatial auto precoding and a non-Tx1 setting are enough to edit it, even
                    // with a single layer.
                    pv.IsReadOnly = (_rbAutoDetectMode.Value != LteDLAutoDetectMode.Manual) ||
                        (autoPrecoding.Value != LteUserPrecodingType.Spatial) ||
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _rbAutoDetectMode, _txAntennaNum, autoPrecoding)
            });

            // Manual DL codeook index
            base.AddValue(new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_CodebookIdx_Array",
                _dlUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCodeBookIndexArray,
                Modifier = new ValueModifier<ParamValue>
                (pv =>
                {
                    pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink) && 
                        !_rbAutoDetectEnabled.Value;
                    // Same rule as the manual codeword count but without the numLayers check, so a
                    // single layer does not lock it as long as there are users, Spatial precoding
                    // and a non-Tx1 setting.
                    pv.IsReadOnly = (_dlUserCount.Value < 1) || 
                        (precoding.Value != LteUserPrecodingType.Spatial) ||
                        (_txAntennaNum.Value == LteNumTxAntenna.Tx1);
                }, _direction, _dlUserCount, _rbAutoDetectEnabled, _txAntennaNum, precoding)
            });

            // DL per antenna power
            var autoPerAntennaU1 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U1_PerAntennaEPRE", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserPerAntennaEpreArray,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qpsk)
            };
            // From here the auto values come as four fixed per-user keys, U1 to U4. Each is given
            // one modulation format through CreateAutoPowerBasedValueModifier: U1 Qpsk, U2 Qam16,
            // U3 Qam64, U4 Qam256. The same pairing repeats in every per-user group below.
            base.AddValue(autoPerAntennaU1);

            // Second user key, paired with Qam16.
            var autoPerAntennaU2 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U2_PerAntennaEPRE", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserPerAntennaEpreArray,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam16)
            };
            base.AddValue(autoPerAntennaU2);

            var autoPerAntennaU3 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U3_PerAntennaEPRE", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserPerAntennaEpreArray,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam64)
            };
            base.AddValue(autoPerAntennaU3);

            var autoPerAntennaU4 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U4_PerAntennaEPRE", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserPerAntennaEpreArray,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam256)
            };
            base.AddValue(autoPerAntennaU4);

            // The decoded per-antenna array is indexed by _dlAutoUserIndexProvider rather than the
            // manual provider. Its rules come from CreateAutoDecodedBasedValueModifier, which
            // takes no modulation format.
            var autoPerAntenna = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_Decode_DL_U_PerAntennaEPRE_Array", 
                _dlAutoUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserPerAntennaEpreArray,
                Modifier = CreateAutoDecodedBasedValueModifier()
            };
            base.AddValue(autoPerAntenna);

            // Couple flag for the manual per-antenna power, indexed per user like the value it
            // governs. It is declared first so it can be passed to that value's modifier.
            var allPerAntennaCpl = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_PerAntennaEPRECpl_Array", 
                _dlUserIndexProvider, 
                null)
            {
                TrueLabelFunc = SoftpanelResources.Methods.Couple,
                Modifier = CreateDLManUserValueModifier()
            }; 
            base.AddValue(allPerAntennaCpl);

            // Receives the couple flag as the first argument and null as the second, so unlike
            // modulation type and boost, no codeword enable is passed for this value.
            var manPerAntenna = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_PerAntennaEPRE_Array", 
                _dlUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserPerAntennaEpreArray,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(allPerAntennaCpl, null)
            };
            base.AddValue(manPerAntenna);

            // DL enable CW0
            var autoCw0Enabled1 = new BooleanParamValue(
                _activeCcProvider,                 
                "DemodLTE_Auto_DL_U1_CW0_Enabled",                
                 null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW0,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qpsk)
            };
            // The U1 to U4 CW0 enables are kept in locals because each one is passed to the boost
            // value of the same user and format below; for example, this Qpsk enable goes to the
            // U1 boost.
            base.AddValue(autoCw0Enabled1);

            var autoCw0Enabled2 = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U2_CW0_Enabled",                  
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW0,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam16)
            };
            base.AddValue(autoCw0Enabled2);

            var autoCw0Enabled3 = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U3_CW0_Enabled",                  
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW0,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam64)
            };
            base.AddValue(autoCw0Enabled3);

            var autoCw0Enabled4 = new BooleanParamValue(
                _activeCcProvider,
                "DemodLTE_Auto_DL_U4_CW0_Enabled", 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW0,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam256)
            };
            base.AddValue(autoCw0Enabled4);

            // Decoded-array CW0 enable on _dlAutoUserIndexProvider. It is later handed to the
            // decoded boost array's modifier.
            var autoCw0Enabled = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_Decode_DL_U_CW0_Enabled_Array", 
                _dlAutoUserIndexProvider, 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW0,
                Modifier = CreateAutoDecodedBasedValueModifier()
            };
            base.AddValue(autoCw0Enabled);

            // This is the manual CW0 enable array. It is passed as the
            // second argument to the CW0 modulation type and boost modifiers, and as the first
            // argument to their couple flags.
            var manCw0Enabled = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_CW0_Enabled_Array", 
                _dlUserIndexProvider, 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW0,
                Modifier = CreateDLManUserValueModifier()
            }; 
            base.AddValue(manCw0Enabled);

            // DL modulation type
            var allModTypeCpl = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_ModTypeCpl_Array", 
                _dlUserIndexProvider, 
                null)
            {
                TrueLabelFunc = SoftpanelResources.Methods.Couple,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(manCw0Enabled, null)
            }; 
            base.AddValue(allModTypeCpl);

            // Per-user manual array over LteModFmt, the same enum as the local modulation format
            // at the top, with its own key and index provider.
            base.AddValue(new EnumParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_ModType_Array", 
                _dlUserIndexProvider, 
                typeof(LteModFmt))
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW0ModTypeArray,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(allModTypeCpl, manCw0Enabled)
            });

            // DL powerboost
            var autoPowerBoostU1 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U1_Boost", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW0PowerBoostArray,
                Modifier = CreateAutoPowerBasedEnabledValueModifier(LteModFmt.Qpsk, autoCw0Enabled1)
            };
            // Each auto CW0 boost uses CreateAutoPowerBasedEnabledValueModifier with its user's
            // format and that same user's CW0 enable, for example Qpsk with autoCw0Enabled1.
            // Mixing up the pairing would tie a boost to another user's enable.
            base.AddValue(autoPowerBoostU1);

            var autoPowerBoostU2 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U2_Boost", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW0PowerBoostArray,
                Modifier = CreateAutoPowerBasedEnabledValueModifier(LteModFmt.Qam16, autoCw0Enabled2)
            };
            base.AddValue(autoPowerBoostU2);

            var autoPowerBoostU3 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U3_Boost", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW0PowerBoostArray,
                Modifier = CreateAutoPowerBasedEnabledValueModifier(LteModFmt.Qam64, autoCw0Enabled3)
            };
            base.AddValue(autoPowerBoostU3);

            var autoPowerBoostU4 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U4_Boost", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW0PowerBoostArray,
                Modifier = CreateAutoPowerBasedEnabledValueModifier(LteModFmt.Qam256, autoCw0Enabled4)
            };
            base.AddValue(autoPowerBoostU4);

            // The decoded boost array is given autoCw0Enabled, the decoded CW0 enable; both use
            // the same _dlAutoUserIndexProvider.
            var autoPowerBoost = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_Decode_DL_U_Boost_Array", 
                _dlAutoUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW0PowerBoostArray,
                Modifier = CreateAutoDecodedBasedEnabledValueModifier(autoCw0Enabled)
            }; 
            base.AddValue(autoPowerBoost);

            var allPowerBoostCpl = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_BoostCpl_Array", 
                _dlUserIndexProvider, 
                null)
            {
                TrueLabelFunc = SoftpanelResources.Methods.Couple,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(manCw0Enabled, null)
            }; 
            base.AddValue(allPowerBoostCpl);

            // Manual boost follows the same couple-then-enable argument order as the CW0
            // modulation type array.
            var manPowerBoost = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_Boost_Array", 
                _dlUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW0PowerBoostArray,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(allPowerBoostCpl, manCw0Enabled)
            };
            base.AddValue(manPowerBoost);

            // CW1
            var autoCw1Enabled1 = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U1_CW1_Enabled", 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW1,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qpsk)
            };
            // CW1 repeats the CW0 layout value for value. It has U1 to U4 enables with the same
            // format pairing, a decoded array, and a manual enable that gates couple flags and
            // values; only the keys, labels and enable locals differ.
            base.AddValue(autoCw1Enabled1);

            var autoCw1Enabled2 = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U2_CW1_Enabled", 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW1,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam16)
            };
            base.AddValue(autoCw1Enabled2);

            var autoCw1Enabled3 = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U3_CW1_Enabled", 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW1,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam64)
            };
            base.AddValue(autoCw1Enabled3);

            var autoCw1Enabled4 = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U4_CW1_Enabled", 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW1,
                Modifier = CreateAutoPowerBasedValueModifier(LteModFmt.Qam256)
            };
            base.AddValue(autoCw1Enabled4);

            var autoCw1Enabled = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_Decode_DL_U_CW1_Enabled_Array", 
                _dlAutoUserIndexProvider, 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW1,
                Modifier = CreateAutoDecodedBasedValueModifier()
            };
            base.AddValue(autoCw1Enabled);

            // Plays the role for CW1 that manCw0Enabled plays for CW0. It is the first argument to
            // both CW1 couple flags and the second argument to the CW1 modulation type and boost
            // modifiers.
            var manCw1Enabled = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_CW1_Enabled_Array", 
                _dlUserIndexProvider, 
                null, 
                BoolLabelType.EnableDisable)
            {
                InitLabelType = BoolLabelType.OneZero,
                LabelFunc = SoftpanelResources.Methods.CW1,
                Modifier = CreateDLManUserValueModifier()
            }; 
            base.AddValue(manCw1Enabled);

            // DL modulation type
            var cw1AllModTypeCpl = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_CW1_ModTypeCpl_Array", 
                _dlUserIndexProvider, 
                null)
            {
                TrueLabelFunc = SoftpanelResources.Methods.Couple,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(manCw1Enabled, null)
            }; 
            base.AddValue(cw1AllModTypeCpl);

            // Reads cw1AllModTypeCpl and manCw1Enabled. Pointing it at the CW0 locals instead
            // would make the CW1 modulation type follow the CW0 enable.
            base.AddValue(new EnumParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_CW1_ModType_Array", 
                _dlUserIndexProvider, 
                typeof(LteModFmt))
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW1ModTypeArray,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(cw1AllModTypeCpl, manCw1Enabled)
            });

            // DL powerboost
            var cw1AutoPowerBoostU1 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U1_CW1_Boost", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW1PowerBoostArray,
                Modifier = CreateAutoPowerBasedEnabledValueModifier(LteModFmt.Qpsk, autoCw1Enabled1)
            };
            // Each CW1 boost takes the CW1 enable of the same user (autoCw1Enabled1 to
            // autoCw1Enabled4), not the CW0 one.
            base.AddValue(cw1AutoPowerBoostU1);

            var cw1AutoPowerBoostU2 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U2_CW1_Boost", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW1PowerBoostArray,
                Modifier = CreateAutoPowerBasedEnabledValueModifier(LteModFmt.Qam16, autoCw1Enabled2)
            };
            base.AddValue(cw1AutoPowerBoostU2);

            var cw1AutoPowerBoostU3 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U3_CW1_Boost", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW1PowerBoostArray,
                Modifier = CreateAutoPowerBasedEnabledValueModifier(LteModFmt.Qam64, autoCw1Enabled3)
            };
            base.AddValue(cw1AutoPowerBoostU3);

            var cw1AutoPowerBoostU4 = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_Auto_DL_U4_CW1_Boost", 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW1PowerBoostArray,
                Modifier = CreateAutoPowerBasedEnabledValueModifier(LteModFmt.Qam256, autoCw1Enabled4)
            };
            base.AddValue(cw1AutoPowerBoostU4);

            // Decoded CW1 boost array, paired with autoCw1Enabled on the auto-decode index
            // provider.
            var cw1AutoPowerBoost = new NumericParamValue(
                _activeCcProvider,
                "DemodLTE_Auto_Decode_DL_U_CW1_Boost_Array", 
                _dlAutoUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW1PowerBoostArray,
                Modifier = CreateAutoDecodedBasedEnabledValueModifier(autoCw1Enabled)
            }; 
            base.AddValue(cw1AutoPowerBoost);

            // Created before cw1ManPowerBoost because that value's modifier receives it as its
            // first argument.
            var cw1AllPowerBoostCpl = new BooleanParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_CW1_BoostCpl_Array", 
                _dlUserIndexProvider, 
                null)
            {
                TrueLabelFunc = SoftpanelResources.Methods.Couple,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(manCw1Enabled, null)
            }; 
            base.AddValue(cw1AllPowerBoostCpl);

            var cw1ManPowerBoost = new NumericParamValue(
                _activeCcProvider, 
                "DemodLTE_DL_U_CW1_Boost_Array", 
                _dlUserIndexProvider, 
                null, 
                true)
            {
                LabelFunc = SoftpanelResources.Methods.DlUserCW1PowerBoostArray,
                Modifier = CreateDLManUser4CoupleEnabledValueModifier(cw1AllPowerBoostCpl, manCw1Enabled)
            };
            // Last registration. The method's only effect is the series of AddValue calls; nothing
            // is returned.
            base.AddValue(cw1ManPowerBoost);
        }
        #endregion

    } // public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase

} // namespace Xsa.Presentation
