/*
 * Builds the uplink PUSCH part of the LTE EVM setup view and registers each value with the base
 * class. It covers per-user array parameters read through the active carrier and uplink user
 * index, allocation add and delete actions, slot stepping, and per-slot parameters read through
 * the allocation provider. Three one-row tables then lay out coupling flags, array defaults and
 * per-slot values. Read-only rules chain from the PUSCH active flag through the auto sync,
 * hopping, channel-parameter and DCI flags. Order matters: KeyMap aliases precede their
 * transformed values, hop type and mode get converters only once both exist, and values later
 * fetched from Values by key are added first.
 */
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Lte;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <summary>
        /// Add Uplink PUSCH View Data
        /// </summary>
        private void AddUplinkPuschViewData()
        {
            // PUSCH active flag for the uplink user chosen by _ulAutoUserIndexProvider, read
            // through the active carrier. Most read-only rules below test it, so while it is false
            // the PUSCH fields of that user stay locked.
            var puschActive = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayActive, LteEvmMeasurementType.StrDemodPuschArrayActiveAuto, _ulAutoUserIndexProvider);
            base.AddValue(puschActive);
            // Shared modifier: a value is read-only when PUSCH is inactive or no valid uplink user
            // is selected, and the values passed after the lambda are exactly the ones it reads.
            // The same instance is given to auto sync, raw hopping, hop type and the
            // channel-parameter flag, so changing this rule changes all four.
            var activeArrayModifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)puschActive.Value || !_ulAutoUserIndexProvider.IsValid, puschActive, _ulAutoUserIndexProvider));
            // Auto sync flag. When true it locks the sync slot below, and it is also handed to the
            // PRB start and end coupled modifiers further down.
            var puschAutoSync = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayAutoSync, LteEvmMeasurementType.StrDemodPuschArrayAutoSyncAuto, _ulAutoUserIndexProvider, null, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.LabelAndIsChecked,
                LabelFunc = SoftpanelResources.Methods.UlUserPuschAutoSyncArray,
                Modifier = activeArrayModifier
            };
            base.AddValue(puschAutoSync);

            // Sync slot is editable only with PUSCH active, auto sync off and a valid user. For
            // example, PUSCH active with auto sync on leaves it read-only.
            var puschSyncSlot = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArraySyncSlot, LteEvmMeasurementType.StrDemodPuschArraySyncSlotAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.UlUserPuschSyncSlotArray,
                Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)puschActive.Value || (bool)puschAutoSync.Value || !_ulAutoUserIndexProvider.IsValid, _ulAutoUserIndexProvider, puschActive, puschAutoSync))
            };
            base.AddValue(puschSyncSlot);

            // Raw hopping setting stored under the hopping key as LtePUSCHFreqHopping. Hop type
            // and hop mode below are two views over this same stored value, and the offset and Nsb
            // rule reads it directly.
            var puschFreqHopping = new EnumParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayFreqHopping, LteEvmMeasurementType.StrDemodPuschArrayFreqHoppingAuto, _ulAutoUserIndexProvider, typeof(LtePUSCHFreqHopping))
            {
                LabelFunc = SoftpanelResources.Methods.UlUserPuschFreqHoppingArray,
                Modifier = activeArrayModifier,
            };
            base.AddValue(puschFreqHopping);

            // Registers the alias used as the next value's key, mapped to the raw hopping key,
            // before that value is built, because the KeyMap is handed to its constructor.
            base.ValuesInfo.KeyMap.Add("PuschFreqHopType", LteEvmMeasurementType.StrDemodPuschArrayFreqHopping);
            var puschFreqHopType = new TransformedEnumParamValue<LtePuschFreqHopType>(
                _activeCcProvider,
                "PuschFreqHopType",
                LteEvmMeasurementType.StrDemodPuschArrayFreqHoppingAuto,
                _ulAutoUserIndexProvider,
                base.ValuesInfo.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.UlUserPuschFreqHoppingArray,
                Modifier = activeArrayModifier
            };
            // Extra action driven by _activeCcBw. It filters which entries the hop type list
            // offers instead of changing its read-only state.
            puschFreqHopType.Modifier.AddAction(
            pv =>
            {
                // For BW5, BW10 and BW20 the InterSubframes and IntraAndInterSubframes entries are
                // hidden, and other entries keep their visibility. For any other bandwidth those
                // two entries are shown again, since the flag is recomputed on each run.
                var isPlus2000 = _activeCcBw.Value == LteBWType.BW5 || _activeCcBw.Value == LteBWType.BW10 || _activeCcBw.Value == LteBWType.BW20;
                foreach (var item in ((IEnumViewValue)pv).Values)
                {
                    if (item.Value.Equals(LtePuschFreqHopType.InterSubframes) || item.Value.Equals(LtePuschFreqHopType.IntraAndInterSubframes))
                    {
                        item.IsVisible = !isPlus2000;
                    }
                }
            },
            _activeCcBw);
            base.AddValue(puschFreqHopType);

            // Second alias onto the same raw hopping key, so hop type and hop mode both read and
            // write one stored setting.
            base.ValuesInfo.KeyMap.Add("PuschFreqHopMode", LteEvmMeasurementType.StrDemodPuschArrayFreqHopping);
            var puschFreqHopMode = new TransformedEnumParamValue<LtePuschFreqHopMode>(
                _activeCcProvider,
                "PuschFreqHopMode",
                LteEvmMeasurementType.StrDemodPuschArrayFreqHoppingAuto,
                _ulAutoUserIndexProvider,
                base.ValuesInfo.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.UlUserPuschFreqHoppingMode,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                    {
                        // Mode is shown only for the uplink link direction. It is locked when
                        // PUSCH is inactive, no valid user is selected, or hop type is None.
                        pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Uplink;
                        pv.IsReadOnly = !(bool)puschActive.Value || !_ulAutoUserIndexProvider.IsValid || puschFreqHopType.Value == LtePuschFreqHopType.None;
                    },
                    _direction, puschActive, puschFreqHopType, _ulAutoUserIndexProvider),
            };
            base.AddValue(puschFreqHopMode);

            // The converters are attached only here because each one reads the other value, which
            // must already exist. The shown hop type is derived from the stored hopping value, and
            // writing a type merges it with the current mode into one hopping value that is stored
            // back.
            puschFreqHopType.GetFunction = (param) => GetPuschFreqHopType((LtePUSCHFreqHopping)param.Value);
            puschFreqHopType.SetFunction = (param, newValue) => { param.Value = GetPuschFreqHopping(puschFreqHopMode.Value, newValue); };

            // Preserve the Intra/Inter mode while hopping is set to None so it is restored when hopping is re-enabled
            LtePuschFreqHopMode prevHopMode = LtePuschFreqHopMode.InterSubframesHopping;
            // Each read passes the last mode seen as a fallback to GetPuschFreqHopMode and then
            // stores the result. prevHopMode therefore lives on in this closure for the life of
            // the value, starting as InterSubframesHopping before the first read.
            puschFreqHopMode.GetFunction = (param) =>
            {
                var mode = GetPuschFreqHopMode((LtePUSCHFreqHopping)param.Value, prevHopMode);
                prevHopMode = mode;
                return mode;
            };
            // Writing a mode merges it with the current hop type, mirroring the hop type setter,
            // so either control rewrites the single stored hopping value.
            puschFreqHopMode.SetFunction = (param, newValue) => { param.Value = GetPuschFreqHopping(newValue, puschFreqHopType.Value); };

            // Offset and Nsb share this rule: read-only when PUSCH is inactive, no valid user is
            // selected, or the raw hopping value equals InterSubframes. It tests the stored
            // setting, not the hop type view.
            var puschFreqHopAndActiveArrayVisibleModifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)puschActive.Value || (LtePUSCHFreqHopping)puschFreqHopping.Value == LtePUSCHFreqHopping.InterSubframes || !_ulAutoUserIndexProvider.IsValid, _ulAutoUserIndexProvider, puschActive, puschFreqHopping));

            var puschFreqHopOffset = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayFreqHopOffset, LteEvmMeasurementType.StrDemodPuschArrayFreqHopOffsetAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.UlUserPuschFreqHopOffsetArray,
                Modifier = puschFreqHopAndActiveArrayVisibleModifier,
            };
            base.AddValue(puschFreqHopOffset);

            var puschFreqHopNsb = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayFreqHopNsb, LteEvmMeasurementType.StrDemodPuschArrayFreqHopNsbAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.UlUserPuschFreqHopNsbArray,
                Modifier = puschFreqHopAndActiveArrayVisibleModifier,
            };
            base.AddValue(puschFreqHopNsb);

            // When this flag is off, every field guarded by the DMRS modifiers below is locked,
            // including the CS-from-DCI choice itself.
            var puschUseChParams = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayUseChParams, LteEvmMeasurementType.StrDemodPuschArrayUseChParamsAuto, _ulAutoUserIndexProvider, null, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.LabelAndIsChecked,
                LabelFunc = SoftpanelResources.Methods.AutoCalcPerSlotParams,
                Modifier = activeArrayModifier
            };
            base.AddValue(puschUseChParams);

            // Modifier for NDmrs1, DeltaSS and the CS-from-DCI flag: editable only with PUSCH
            // active, the channel-parameter flag on and a valid user.
            var puschDmrsActiveVisibleModifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)puschActive.Value || !(bool)puschUseChParams.Value || !_ulAutoUserIndexProvider.IsValid, _ulAutoUserIndexProvider, puschActive, puschUseChParams));

            var puschDmrsNDmrs1 = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayNDmrs1, LteEvmMeasurementType.StrDemodPuschArrayNDmrs1Auto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.NDMRS1,
                Modifier = puschDmrsActiveVisibleModifier
            };
            base.AddValue(puschDmrsNDmrs1);

            var puschDmrsDeltaSS = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDeltaSS, LteEvmMeasurementType.StrDemodPuschArrayDeltaSSAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DeltaSS,
                Modifier = puschDmrsActiveVisibleModifier
            };
            base.AddValue(puschDmrsDeltaSS);

            var puschUseCSFromDCI = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayUseCSFromDCI, LteEvmMeasurementType.StrDemodPuschArrayUseCSFromDCIAuto, _ulAutoUserIndexProvider, null, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.LabelAndIsChecked,
                LabelFunc = SoftpanelResources.Methods.UseCSFromDCI,
                Modifier = puschDmrsActiveVisibleModifier
            };
            base.AddValue(puschUseCSFromDCI);

            // This modifier and the next split the remaining DMRS fields on the CS-from-DCI flag.
            // With PUSCH active, channel parameters on and CS from DCI on, the CS field and layer
            // index are editable while NDmrs2 and OCC are read-only. Turning CS from DCI off swaps
            // the two pairs.
            var puschDmrsVisibleNotUseCSFromDCIModifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)puschActive.Value || !(bool)puschUseChParams.Value || !(bool)puschUseCSFromDCI.Value || !_ulAutoUserIndexProvider.IsValid, _ulAutoUserIndexProvider, puschActive, puschUseChParams, puschUseCSFromDCI));

            var puschDmrsVisibleUseCSFromDCIModifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)puschActive.Value || !(bool)puschUseChParams.Value || (bool)puschUseCSFromDCI.Value || !_ulAutoUserIndexProvider.IsValid, _ulAutoUserIndexProvider, puschActive, puschUseChParams, puschUseCSFromDCI));

            var puschDmrsCSFieldFromDCI = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayCSFieldFromDCI, LteEvmMeasurementType.StrDemodPuschArrayCSFieldFromDCIAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.CSField,
                Modifier = puschDmrsVisibleNotUseCSFromDCIModifier
            };
            base.AddValue(puschDmrsCSFieldFromDCI);

            var puschDmrsLayerIndex = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayLayerIdx, LteEvmMeasurementType.StrDemodPuschArrayLayerIdxAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.LayerIndex,
                Modifier = puschDmrsVisibleNotUseCSFromDCIModifier
            };
            base.AddValue(puschDmrsLayerIndex);

            var puschDmrsNDmrs2 = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayNDmrs2, LteEvmMeasurementType.StrDemodPuschArrayNDmrs2Auto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.NDMRS2,
                Modifier = puschDmrsVisibleUseCSFromDCIModifier
            };
            base.AddValue(puschDmrsNDmrs2);

            var puschDmrsOCC = new EnumParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayOCC, LteEvmMeasurementType.StrDemodPuschArrayOCCAuto, _ulAutoUserIndexProvider, typeof(LteOcc))
            {
                LabelFunc = SoftpanelResources.Methods.OCC,
                Modifier = puschDmrsVisibleUseCSFromDCIModifier
            };
            base.AddValue(puschDmrsOCC);

            // Allocation provider whose Data.Primary and Data.Secondary select the allocation that
            // the delete action and every per-slot value below work on.
            var puschAllocProvider = base.Measurement.GetInterface<ILteAdvUserDataProviders>().PuschAllocProvider;
            // Slot count uses _ulUserIndexProvider and has no auto key. The allocation list and
            // the add, delete and step actions all take their limits from it.
            var puschSlotCount = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayCount, _ulUserIndexProvider);
            base.AddValue(puschSlotCount);
            var puschIndexArray = new EnumParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayIndex, _ulUserIndexProvider, typeof(SlotIndex))
            {
                LabelFunc = SoftpanelResources.Methods.Allocation,
                Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                    pv =>
                    {
                        // Locked when there are no slots or RB auto detect is on. Each entry whose
                        // integer value exceeds the count is hidden: with a count of 3, an entry
                        // of value 3 stays visible and one of value 4 is hidden.
                        pv.IsReadOnly = puschSlotCount.Value < 1 || (bool)_rbAutoDetectEnabled.Value;
                        foreach (var item in ((EnumParamValue)pv).Values)
                        {
                            item.IsVisible = (int)item.Value <= (int)puschSlotCount.Value;
                        }
                    },
                    puschSlotCount, _rbAutoDetectEnabled))
            };
            base.AddValue(puschIndexArray);
            // Coupling flag modifiers built from the active flag and slot count. The second also
            // depends on the channel-parameter flag and is given to the DMRS group, sequence and
            // alpha coupling flags.
            var puschSlotCouplingFlag = CreateUlSlotCouplingFlagModifier(puschActive, puschSlotCount);
            var puschSlotCouplingFlagUseChParams = CreateUlSlotCouplingFlagModifier(puschActive, puschSlotCount, puschUseChParams);
            // Both allocation actions reach the user mapping through GetUserMapping(-1) on this
            // getter.
            var mappingGetter = base.Measurement.GetInterface<ILteAdvUserMappingGetter>();
            // Its modifier mirrors the action guard: read-only with RB auto detect on, no valid
            // user, PUSCH inactive, or a slot count already at 20 or more.
            var addPuschSlot = new ActionValue("AddAllocationUL")
            {
                LabelFunc = SoftpanelResources.Methods.AddAllocation,
                Action = () =>
                {
                    if (_ulUserIndexProvider.IsValid && (int)puschSlotCount.Value < 20)
                    {
                        // Passes the user index plus one and the current slot count. For user
                        // index 0 with 2 slots the call is ULAddPuschSlot(1, 2), and the guard
                        // refuses the call once the count reaches 20.
                        mappingGetter.GetUserMapping(-1).ULAddPuschSlot(_ulUserIndexProvider.Data + 1, (int)puschSlotCount.Value);
                    }
                },
                Modifier = AddUplinkVisible(new ValueModifier<ActionValue>(pv => { pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulUserIndexProvider.IsValid || !(bool)puschActive.Value || !((int)puschSlotCount.Value < 20); }, _rbAutoDetectEnabled, _ulUserIndexProvider, puschActive, puschSlotCount))
            };
            base.AddValue(addPuschSlot);

            var deletePuschSlot = new ActionValue("DeleteAllocationUL")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteAllocation,
                Action = () =>
                {
                    // Runs only with a valid allocation selection whose Primary is below 50 and
                    // Secondary below 20, passing Primary plus one; Primary 2 and Secondary 5 give
                    // ULDeletePuschSlot(3, 5). The modifier does not test the provider, so this
                    // guard is what stops an invalid selection.
                    if (puschAllocProvider.IsValid && puschAllocProvider.Data.Primary < 50 && puschAllocProvider.Data.Secondary < 20)
                    {
                        mappingGetter.GetUserMapping(-1).ULDeletePuschSlot(puschAllocProvider.Data.Primary + 1, puschAllocProvider.Data.Secondary);
                    }
                },
                Modifier = AddUplinkVisible(new ValueModifier<ActionValue>(
                pv => { pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)puschActive.Value || (int)puschSlotCount.Value < 1; },
                _rbAutoDetectEnabled, puschAllocProvider, puschActive, puschSlotCount))
            };
            base.AddValue(deletePuschSlot);
            // The slot step buttons get only their labels here. Their actions and read-only rules
            // are attached further down, once the slot start value exists, by looking them up
            // through these keys.
            base.AddValue(new ActionValue("SlotUpUL") { LabelFunc = () => SoftpanelResources.Methods.SlotUp() });
            base.AddValue(new ActionValue("SlotDownUL") { LabelFunc = () => SoftpanelResources.Methods.SlotDown() });

            // Nine coupling flags, one per parameter column of the first table, are bound to the
            // plain user index. Six use the basic coupling modifier, while the DMRS group,
            // sequence and alpha flags use the variant that also depends on channel parameters.
            var ulPuschPRBStartCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayRbStartCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.PRBStart,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlag
            };
            base.AddValue(ulPuschPRBStartCpl);
            var ulPuschPRBEndCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayRbEndCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.PRBEnd,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlag
            };
            base.AddValue(ulPuschPRBEndCpl);
            var ulPuschModTypeCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayModTypeCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.ModType,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlag,
            };
            base.AddValue(ulPuschModTypeCpl);
            var ulPuschBoostCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayBoostCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.PowerdB,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlag,
            };
            base.AddValue(ulPuschBoostCpl);
            var ulPuschDmrsGroupCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDmrsGroupCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DMRSGroup,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlagUseChParams,
            };
            base.AddValue(ulPuschDmrsGroupCpl);
            var ulPuschDmrsSeqCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDmrsSeqCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DMRSSeq,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlagUseChParams,
            };
            base.AddValue(ulPuschDmrsSeqCpl);
            var ulPuschDmrsAlphaCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDmrsAlphaCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DMRSCS,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlagUseChParams,
            };
            base.AddValue(ulPuschDmrsAlphaCpl);
            var ulPuschDmrsPowerCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDmrsPowerCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DMRSPower,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlag,
            };
            base.AddValue(ulPuschDmrsPowerCpl);
            var ulPuschMirroringCpl = new BooleanParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayMirroringCoupled, _ulUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.Mirror,
                InitLabelType = BoolLabelType.LabelOnlyWithSymbol,
                Modifier = puschSlotCouplingFlag,
            };
            base.AddValue(ulPuschMirroringCpl);
            ///////////////////////Add Coupling Controls////////////////////////////////////////
            var ulPuschAutoSync = (BooleanParamValue)base.Values[LteEvmMeasurementType.StrDemodPuschArrayAutoSync];
            // Array defaults, one per coupling flag, each getting its modifier from
            // CreateUlSlotCoupledModifier with the matching coupling key. PRB start and end also
            // pass auto sync, mod type and boost pass true without the channel-parameter flag,
            // DMRS group, sequence and alpha pass that flag, and DMRS power and mirroring pass
            // neither.
            var ulPuschRbStart = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayRbStart, LteEvmMeasurementType.StrDemodPuschArrayRbStartAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.PRBStart,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayRbStartCoupled, null, true, ulPuschAutoSync)
            };
            base.AddValue(ulPuschRbStart);
            var ulPuschRbEnd = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayRbEnd, LteEvmMeasurementType.StrDemodPuschArrayRbEndAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.PRBEnd,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayRbEndCoupled, null, true, ulPuschAutoSync)

            };
            base.AddValue(ulPuschRbEnd);
            var ulPuschModType = new EnumParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayModType, LteEvmMeasurementType.StrDemodPuschArrayModTypeAuto, _ulAutoUserIndexProvider, typeof(LteModFmt))
            {
                LabelFunc = SoftpanelResources.Methods.ModType,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayModTypeCoupled, null, true)
            };
            base.AddValue(ulPuschModType);
            var ulPuschBoost = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayBoost, LteEvmMeasurementType.StrDemodPuschArrayBoostAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.PowerdB,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayBoostCoupled, null, true)
            };
            base.AddValue(ulPuschBoost);
            var ulPuschDmrsGroup = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDmrsGroup, LteEvmMeasurementType.StrDemodPuschArrayDmrsGroupAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DMRSGroup,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayDmrsGroupCoupled, puschUseChParams)
            };
            base.AddValue(ulPuschDmrsGroup);
            var ulPuschDmrsSeq = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDmrsSeq, LteEvmMeasurementType.StrDemodPuschArrayDmrsSeqAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DMRSSeq,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayDmrsSeqCoupled, puschUseChParams)
            };
            base.AddValue(ulPuschDmrsSeq);
            var ulPuschDmrsAlpha = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDmrsAlpha, LteEvmMeasurementType.StrDemodPuschArrayDmrsAlphaAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DMRSCS,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayDmrsAlphaCoupled, puschUseChParams)
            };
            base.AddValue(ulPuschDmrsAlpha);
            var ulPuschDmrsPower = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayDmrsPower, LteEvmMeasurementType.StrDemodPuschArrayDmrsPowerAuto, _ulAutoUserIndexProvider)
            {
                LabelFunc = SoftpanelResources.Methods.DMRSPower,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayDmrsPowerCoupled, null)
            };
            base.AddValue(ulPuschDmrsPower);
            // Unlike the other defaults, mirroring has no auto key and is bound to the plain user
            // index.
            var ulPuschMirroring = new EnumParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschArrayMirroring, _ulUserIndexProvider, typeof(LteCurrentTxNbType))
            {
                LabelFunc = SoftpanelResources.Methods.Mirror,
                Modifier = CreateUlSlotCoupledModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayMirroringCoupled, null)
            };
            base.AddValue(ulPuschMirroring);
            ////////////Per Slot Allocations //////////////////////////////////////////////////
            var ulPuschSlotRBStart = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotRbStart, puschAllocProvider, new IntParameter { MinValue = 0, MaxValue = 99, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.DlAllocRbStart,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayRbStartCoupled, puschSlotCount, null, true)
            };
            base.AddValue(ulPuschSlotRBStart);
            var ulPuschSlotRBEnd = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotRbEnd, puschAllocProvider, new IntParameter { MinValue = 0, MaxValue = 99, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.DlAllocRbEnd,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayRbEndCoupled, puschSlotCount, null, true)
            };
            base.AddValue(ulPuschSlotRBEnd);
            // Slot start is read-only and changes only through the SlotUp and SlotDown actions
            // below.
            var ulPuschSlotSlotStart = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotStart, puschAllocProvider, new IntParameter { MinValue = 0, MaxValue = 19, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.DlAllocRbStart,
                IsReadOnly = true
            };
            base.AddValue(ulPuschSlotSlotStart);
            // Looked up by key, so it is the slot count registered above, which gates both step
            // buttons.
            var ulPuschCountIndexArray = (NumericParamValue)base.Values[LteEvmMeasurementType.StrDemodPuschArrayCount];
            var ulPuschSlotInc = (ActionValue)base.Values["SlotUpUL"];
            // Increments by one. The modifier locks the button at 19 or above, so a start of 18
            // steps to 19 and stops, matching the 0 to 19 range of the value.
            ulPuschSlotInc.Action = () =>
            {
                int slotStart = (int)ulPuschSlotSlotStart.Value;
                slotStart++;
                ulPuschSlotSlotStart.Value = slotStart;
            };
            ulPuschSlotInc.Modifier.AddAction(pv => { pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)puschActive.Value || ulPuschCountIndexArray.Value < 1 || ulPuschSlotSlotStart.Value >= 19; },
                ulPuschSlotSlotStart, ulPuschCountIndexArray, _rbAutoDetectEnabled, puschActive);

            var ulPuschSlotDec = (ActionValue)base.Values["SlotDownUL"];
            // Decrements by one. The button locks at 0, so starting from 1 it reaches 0 and stops,
            // and it never goes negative through this button.
            ulPuschSlotDec.Action = () =>
            {
                int slotStart = (int)ulPuschSlotSlotStart.Value;
                slotStart--;
                ulPuschSlotSlotStart.Value = slotStart;
            };
            ulPuschSlotDec.Modifier.AddAction(pv => { pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)puschActive.Value || ulPuschCountIndexArray.Value < 1 || ulPuschSlotSlotStart.Value <= 0; },
                ulPuschSlotSlotStart, _rbAutoDetectEnabled, puschActive, ulPuschCountIndexArray);

            // Per-slot modulation defaults to QPSK, and per-slot mirroring further down defaults
            // to Transmit1.
            var ulSlotModType = new EnumParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotModType, puschAllocProvider, new EnumParameter<LteModFmt>(true) { DefaultValue = LteModFmt.LteQPSK }, typeof(LteModFmt))
            {
                LabelFunc = SoftpanelResources.Methods.ModType,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayModTypeCoupled, puschSlotCount, null, true)
            };
            base.AddValue(ulSlotModType);
            var ulPuschSlotBoost = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotBoost, puschAllocProvider, new RelativeAmplitudeParameter { MinValue = -100, MaxValue = 100, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.PowerdB,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayBoostCoupled, puschSlotCount, null, true),
            };
            base.AddValue(ulPuschSlotBoost);
            var ulPuschSlotDmrsGroup = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotDmrsGroup, puschAllocProvider, new IntParameter { MinValue = 0, MaxValue = 29, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.DMRSGroup,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayDmrsGroupCoupled, puschSlotCount, puschUseChParams, true)
            };
            base.AddValue(ulPuschSlotDmrsGroup);
            var ulPuschSlotDmrsSeq = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotDmrsSeq, puschAllocProvider, new IntParameter { MinValue = 0, MaxValue = 1, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.DMRSSeq,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayDmrsSeqCoupled, puschSlotCount, puschUseChParams, true)
            };
            base.AddValue(ulPuschSlotDmrsSeq);
            var ulPuschSlotDmrsAlpha = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotDmrsAlpha, puschAllocProvider, new IntParameter { MinValue = 0, MaxValue = 11, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.DMRSCS,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayDmrsAlphaCoupled, puschSlotCount, puschUseChParams, true)
            };
            base.AddValue(ulPuschSlotDmrsAlpha);
            var ulPuschSlotDmrsPower = new NumericParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotDmrsPower, puschAllocProvider, new RelativeAmplitudeParameter { MinValue = -100, MaxValue = 100, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.DMRSPower,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayDmrsPowerCoupled, puschSlotCount, null, true)
            };
            base.AddValue(ulPuschSlotDmrsPower);
            var ulPuschSlotMirroring = new EnumParamValue(_activeCcProvider, LteEvmMeasurementType.StrDemodPuschSlotMirroring, puschAllocProvider, new EnumParameter<LteCurrentTxNbType>(true) { DefaultValue = LteCurrentTxNbType.Transmit1 }, typeof(LteCurrentTxNbType))
            {
                LabelFunc = SoftpanelResources.Methods.Mirror,
                Modifier = CreateUlSlotModifier(puschActive, LteEvmMeasurementType.StrDemodPuschArrayMirroringCoupled, puschSlotCount, null, true)
            };
            base.AddValue(ulPuschSlotMirroring);
            //////////Create PUSCH Visual Boxes//////////////////////
            var puschTable1 = new LocalDataTable("ULPUSCHPerSlotParTable")
            {
                RowCountFunction = () => 1
            };
            base.AddValue(puschTable1);
            // Five bands labelled blank, PRB, blank, DMRS and blank group the header of this table
            // only; the other two tables add no bands.
            puschTable1.AddBand(new TableBand("BlankBand") { LabelFunction = () => string.Empty });
            puschTable1.AddBand(new TableBand("PRBBand") { LabelFunction = SoftpanelResources.Methods.PRB });
            puschTable1.AddBand(new TableBand("Blank1Band") { LabelFunction = () => string.Empty });
            puschTable1.AddBand(new TableBand("DMRSBand") { LabelFunction = SoftpanelResources.Methods.DMRS });
            puschTable1.AddBand(new TableBand("Blank2Band") { LabelFunction = () => string.Empty });
            // The first column holds fixed text naming the row: the Couple resource here, Default
            // in the second table and an empty string in the third.
            puschTable1.AddColumn(new TableResultColumn("Couple") { LabelFunction = () => string.Empty, GetFunction = i => SoftpanelResources.Couple });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("PRBStart", base.Values, LteEvmMeasurementType.StrDemodPuschArrayRbStartCoupled)
            {
                LabelFunction = SoftpanelResources.Methods.Start
            });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("PRBEnd", base.Values, LteEvmMeasurementType.StrDemodPuschArrayRbEndCoupled)
            {
                LabelFunction = SoftpanelResources.Methods.End
            });
            // Placeholder that keeps the columns aligned, since no coupling flag exists for the
            // slot. It always reads false, ignores writes and its cell is disabled.
            puschTable1.AddColumn(new TableBooleanColumn("Slot")
            {
                LabelFunction = SoftpanelResources.Methods.SlotTitle,
                GetFunction = _ => false,
                SetFunction = (_, value) => { },
                CellVisibilityFunction = _ => VisibilityType.Disabled
            });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("ModType", base.Values, LteEvmMeasurementType.StrDemodPuschArrayModTypeCoupled) { LabelFunction = SoftpanelResources.Methods.ModType });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("Power", base.Values, LteEvmMeasurementType.StrDemodPuschArrayBoostCoupled) { LabelFunction = SoftpanelResources.Methods.PowerdB });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("DMRSGroup", base.Values, LteEvmMeasurementType.StrDemodPuschArrayDmrsGroupCoupled) { LabelFunction = SoftpanelResources.Methods.Group });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("DMRSSeq", base.Values, LteEvmMeasurementType.StrDemodPuschArrayDmrsSeqCoupled) { LabelFunction = SoftpanelResources.Methods.Seq });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("DMRSCS", base.Values, LteEvmMeasurementType.StrDemodPuschArrayDmrsAlphaCoupled) { LabelFunction = SoftpanelResources.Methods.CS });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("DMRSPower", base.Values, LteEvmMeasurementType.StrDemodPuschArrayDmrsPowerCoupled) { LabelFunction = SoftpanelResources.Methods.Power });
            puschTable1.AddColumn(new EnumViewValueWrapperColumn("Mirror", base.Values, LteEvmMeasurementType.StrDemodPuschArrayMirroringCoupled) { LabelFunction = SoftpanelResources.Methods.Mirror });
            var puschTable2 = new LocalDataTable("ULPUSCHPerSlotPar1Table")
            {
                RowCountFunction = () => 1
            };
            base.AddValue(puschTable2);
            puschTable2.AddColumn(new TableResultColumn("Couple1") { LabelFunction = () => string.Empty, GetFunction = i => SoftpanelResources.Default });
            puschTable2.AddColumn(new NumericViewValueWrapperColumn("PRBStart1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayRbStart) { LabelFunction = SoftpanelResources.Methods.Start });
            puschTable2.AddColumn(new NumericViewValueWrapperColumn("PRBEnd1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayRbEnd) { LabelFunction = SoftpanelResources.Methods.End });
            // Same placeholder in the defaults table, reading 0. Only the third table shows a real
            // slot start.
            puschTable2.AddColumn(new TableNumericColumn("Slot1")
            {
                LabelFunction = SoftpanelResources.Methods.SlotTitle,
                GetFunction = _ => 0,
                SetFunction = (_, value) => { },
                CellVisibilityFunction = _ => VisibilityType.Disabled
            });
            puschTable2.AddColumn(new EnumViewValueWrapperColumn("ModType1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayModType) { LabelFunction = SoftpanelResources.Methods.ModType });
            puschTable2.AddColumn(new NumericViewValueWrapperColumn("Power1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayBoost) { LabelFunction = SoftpanelResources.Methods.PowerdB });
            puschTable2.AddColumn(new NumericViewValueWrapperColumn("DMRSGroup1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayDmrsGroup) { LabelFunction = SoftpanelResources.Methods.Group });
            puschTable2.AddColumn(new NumericViewValueWrapperColumn("DMRSSeq1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayDmrsSeq) { LabelFunction = SoftpanelResources.Methods.Seq });
            puschTable2.AddColumn(new NumericViewValueWrapperColumn("DMRSCS1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayDmrsAlpha) { LabelFunction = SoftpanelResources.Methods.CS });
            puschTable2.AddColumn(new NumericViewValueWrapperColumn("DMRSPower1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayDmrsPower) { LabelFunction = SoftpanelResources.Methods.Power });
            puschTable2.AddColumn(new EnumViewValueWrapperColumn("Mirror1", base.Values, LteEvmMeasurementType.StrDemodPuschArrayMirroring) { LabelFunction = SoftpanelResources.Methods.Mirror });
            var puschTable3 = new LocalDataTable("ULPUSCHPerSlotPar2Table")
            {
                RowCountFunction = () => 1
            };
            base.AddValue(puschTable3);
            puschTable3.AddColumn(new TableResultColumn("Couple2") { LabelFunction = () => string.Empty, GetFunction = i => string.Empty });
            puschTable3.AddColumn(new NumericViewValueWrapperColumn("PRBStart2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotRbStart) { LabelFunction = SoftpanelResources.Methods.Start });
            puschTable3.AddColumn(new NumericViewValueWrapperColumn("PRBEnd2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotRbEnd) { LabelFunction = SoftpanelResources.Methods.End });
            // The real slot start, read-only like its value and moved only by the step buttons.
            puschTable3.AddColumn(new NumericViewValueWrapperColumn("Slot2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotStart) { LabelFunction = SoftpanelResources.Methods.SlotTitle });
            puschTable3.AddColumn(new EnumViewValueWrapperColumn("ModType2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotModType) { LabelFunction = SoftpanelResources.Methods.ModType });
            puschTable3.AddColumn(new NumericViewValueWrapperColumn("Power2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotBoost) { LabelFunction = SoftpanelResources.Methods.PowerdB });
            puschTable3.AddColumn(new NumericViewValueWrapperColumn("DMRSGroup2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotDmrsGroup) { LabelFunction = SoftpanelResources.Methods.Group });
            puschTable3.AddColumn(new NumericViewValueWrapperColumn("DMRSSeq2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotDmrsSeq) { LabelFunction = SoftpanelResources.Methods.Seq });
            puschTable3.AddColumn(new NumericViewValueWrapperColumn("DMRSCS2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotDmrsAlpha) { LabelFunction = SoftpanelResources.Methods.CS });
            puschTable3.AddColumn(new NumericViewValueWrapperColumn("DMRSPower2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotDmrsPower) { LabelFunction = SoftpanelResources.Methods.Power });
            puschTable3.AddColumn(new EnumViewValueWrapperColumn("Mirror2", base.Values, LteEvmMeasurementType.StrDemodPuschSlotMirroring) { LabelFunction = SoftpanelResources.Methods.Mirror });
        }
    }
}
