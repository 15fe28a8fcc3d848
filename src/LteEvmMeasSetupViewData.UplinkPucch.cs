/*
 * Builds the PUCCH part of the uplink setup view for the LTE EVM measurement. It registers
 * parameter-bound values, attaches read-only and visibility rules to them, and lays them out in
 * three single-row tables. The values fall into three tiers. Per-user settings (active, sync,
 * channel parameters and the coupled values) are indexed by the auto user index provider. The
 * allocation count and the coupling flags are indexed by the uplink user index provider. Per-slot
 * values are indexed by the PUCCH allocation provider. Creation order matters because later
 * values, actions and table columns either capture earlier values or look them up by key in
 * Values.
 */
using System;
using System.ComponentModel;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Measurements.LteAdvEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
    using System;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Lte;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Keysight.SA.Data;
    using Keysight.XFramework.Presentation;

    public abstract partial class LteEvmMeasSetupViewData
    {
        /// <summary>
        /// Registers every PUCCH uplink value, action and table in one pass. Each modifier receives
        /// the values its rule reads, so a value must be created before any modifier that depends
        /// on it.
        /// </summary>
        private void AddUplinkPucchViewData()
        {
            // Binds both an array parameter name and a single auto parameter name to the auto user
            // index. Almost every read-only rule below reads this flag, so it has to exist first.
            var pucchActive = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Active_Array", "DemodLTE_Auto_UL_U1_PUCCH_Active", _ulAutoUserIndexProvider);
            AddValue(pucchActive);

            // Shared rule: read-only whenever PUCCH is inactive or the auto user index is invalid.
            // It is used by auto sync, auto detect and use-channel-parameters.
            var pucchModifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)((ParamValue)pucchActive).Value || !_ulAutoUserIndexProvider.IsValid, _ulAutoUserIndexProvider, pucchActive));

            // Reuses the PUSCH auto-sync label text but is bound to the PUCCH auto-sync
            // parameters.
            var pucchAutoSync = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_AutoSync_Array", "DemodLTE_Auto_UL_U1_PUCCH_AutoSync", _ulAutoUserIndexProvider) { InitLabelType = BoolLabelType.Checkbox, LabelFunc = SoftpanelResources.Methods.UlUserPuschAutoSyncArray, Modifier = pucchModifier };
            AddValue(pucchAutoSync);

            // Adds one condition to the shared rule: the sync slot is also read-only while auto
            // sync is checked. Example: active true, index valid, auto sync true gives read-only.
            // Clearing auto sync makes the slot editable.
            var pucchSyncSlot = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_SyncSlot_Array", "DemodLTE_Auto_UL_U1_PUCCH_SyncSlot", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.UlUserPuschSyncSlotArray, Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)((ParamValue)pucchActive).Value || (bool)((ParamValue)pucchAutoSync).Value || !_ulAutoUserIndexProvider.IsValid, _ulAutoUserIndexProvider, pucchActive, pucchAutoSync)) };
            AddValue(pucchSyncSlot);

            // Unlike its neighbours, this binds only the single auto parameter and has no index
            // provider, so it is not per user.
            var pucchAutoDetectParams = new BooleanParamValue(_activeCcProvider, "DemodLTE_Auto_UL_U1_PUCCH_AutoDetectParams") { InitLabelType = BoolLabelType.Checkbox, LabelFunc = SoftpanelResources.Methods.UlAutoPucchAutoDetect, Modifier = pucchModifier };
            AddValue(pucchAutoDetectParams);

            // Gates the four channel parameters below. It is also passed to most coupling and slot
            // modifiers, so clearing it changes the read-only state across all three tables.
            var pucchUseChParams = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_UseChParams_Array", "DemodLTE_Auto_UL_U1_PUCCH_UseChParams", _ulAutoUserIndexProvider) { InitLabelType = BoolLabelType.Checkbox, LabelFunc = SoftpanelResources.Methods.AutoCalcPerSlotParams, Modifier = pucchModifier };
            AddValue(pucchUseChParams);

            // Editable only when all three hold: PUCCH active, use-channel-parameters checked, and
            // auto user index valid. Any one failing makes the value read-only.
            var pucchChParamsModifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)((ParamValue)pucchActive).Value || !(bool)((ParamValue)pucchUseChParams).Value || !_ulAutoUserIndexProvider.IsValid, _ulAutoUserIndexProvider, pucchActive, pucchUseChParams));

            // This value and the next three share the channel-parameter rule, so they lock and
            // unlock together.
            var pucchUlRB2Array = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_N_RB2_Array", "DemodLTE_Auto_UL_U1_PUCCH_N_RB2", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.UlUserPucchNRB2Array, Modifier = pucchChParamsModifier };
            AddValue(pucchUlRB2Array);

            var pucchUlCS1Array = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_N_CS1_Array", "DemodLTE_Auto_UL_U1_PUCCH_N_CS1", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.UlUserPucchNCS1Array, Modifier = pucchChParamsModifier };
            AddValue(pucchUlCS1Array);

            var pucchUlN2Array = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_N2_Array", "DemodLTE_Auto_UL_U1_PUCCH_N2", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.UlUserPucchN2Array, Modifier = pucchChParamsModifier };
            AddValue(pucchUlN2Array);

            var pucchUlDeltaShiftArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Delta_shift_Array", "DemodLTE_Auto_UL_U1_PUCCH_Delta_shift", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.UlUserPucchDeltaShiftArray, Modifier = pucchChParamsModifier };
            AddValue(pucchUlDeltaShiftArray);

            // Supplies the index for every per-slot value below. Its Data carries a Primary and a
            // Secondary index, which the delete action reads.
            var pucchAllocProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().PucchAllocProvider;
            // The allocation count is indexed by the plain uplink user index, not the auto one. It
            // has no modifier of its own, but it drives the index list, add and delete, slot
            // stepping and all coupling modifiers.
            var pucchSlotCount = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Count_Array", _ulUserIndexProvider);
            AddValue(pucchSlotCount);

            // Read-only when the count is below 1. Otherwise each enum entry stays visible only if
            // its underlying integer is at most the count. Example: with a count of 3, entries
            // with values 4 and up are hidden. The (int)(object) cast assumes an int-backed enum.
            var pucchIndexArray = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Index_Array", _ulUserIndexProvider, typeof(Agilent.SA.Measurements.SlotIndex)) { LabelFunc = SoftpanelResources.Methods.Allocation, Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => { pv.IsReadOnly = pucchSlotCount.Value < 1; foreach (var slot in ((EnumParamValue)pv).Values) { slot.IsVisible = (int)(object)slot.Value <= (int)pucchSlotCount.Value; } }, pucchSlotCount)) };
            AddValue(pucchIndexArray);

            // Three variants share out the nine coupling flags. The first (active, count) serves
            // Format, Power and DMRS Power. The second adds use-channel-parameters and serves
            // First RB, CS, OS and DMRS Group. The third passes false as well and serves N1 and
            // N3.
            var pucchFormatColumn = CreateUlSlotCouplingFlagModifier(pucchActive, pucchSlotCount);
            var pucchPowerColumn = CreateUlSlotCouplingFlagModifier(pucchActive, pucchSlotCount, pucchUseChParams);
            var pucchDMRSColumn = CreateUlSlotCouplingFlagModifier(pucchActive, pucchSlotCount, pucchUseChParams, false);
            // Fetched once. Both allocation actions call GetUserMapping(-1) on it at click time.
            var mappingGetter = Measurement.GetInterface<ILteAdvUserMappingGetter>();
            // The action checks the user index and the 20-slot cap again itself, so it does
            // nothing when invoked while those fail. The user index is passed offset by one, along
            // with the current count. Example: user index 0 with 5 slots calls ULAddPucchSlot(1,
            // 5). The button is also read-only while RB auto detect is on or PUCCH is inactive.
            var addAllocation = new ActionValue("AddAllocationUL1") { LabelFunc = SoftpanelResources.Methods.AddAllocation, Action = () => { if (_ulUserIndexProvider.IsValid && (int)pucchSlotCount.Value < 20) { mappingGetter.GetUserMapping(-1).ULAddPucchSlot(_ulUserIndexProvider.Data + 1, (int)pucchSlotCount.Value); } }, Modifier = AddUplinkVisible(new ValueModifier<ActionValue>(pv => pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulUserIndexProvider.IsValid || !(bool)pucchActive.Value || !((int)pucchSlotCount.Value < 20), _rbAutoDetectEnabled, _ulUserIndexProvider, pucchActive, pucchSlotCount)) };
            AddValue(addAllocation);

            // The action is guarded by the allocation provider: Primary below 50 and Secondary
            // below 20, with Primary passed offset by one. The read-only rule instead checks the
            // user index and requires at least one slot. Example: Primary 2, Secondary 4 calls
            // ULDeletePucchSlot(3, 4).
            var deleteAllocation = new ActionValue("DeleteAllocationUL1") { LabelFunc = SoftpanelResources.Methods.DeleteAllocation, Action = () => { if (pucchAllocProvider.IsValid && pucchAllocProvider.Data.Primary < 50 && pucchAllocProvider.Data.Secondary < 20) { mappingGetter.GetUserMapping(-1).ULDeletePucchSlot(pucchAllocProvider.Data.Primary + 1, pucchAllocProvider.Data.Secondary); } }, Modifier = AddUplinkVisible(new ValueModifier<ActionValue>(pv => pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulUserIndexProvider.IsValid || !(bool)pucchActive.Value || pucchSlotCount.Value < 1, _rbAutoDetectEnabled, _ulUserIndexProvider, pucchActive, pucchSlotCount)) };
            AddValue(deleteAllocation);

            // Only labels are set here. The step actions and their read-only rules are attached
            // after the slot-start value exists, because their lambdas capture it.
            AddValue(new ActionValue("SlotUpUL1") { LabelFunc = () => SoftpanelResources.Methods.SubframeUp() });
            AddValue(new ActionValue("SlotDownUL1") { LabelFunc = () => SoftpanelResources.Methods.SubframeDown() });

            // Per-user coupling flags, shown as check boxes. Each key string is used again by the
            // matching coupled modifier and by a column of the first table, so renaming one key
            // means renaming all of its uses.
            var pucchStartFlag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_RbStartCpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.FirstRB, InitLabelType = BoolLabelType.Check, Modifier = pucchPowerColumn };
            AddValue(pucchStartFlag);

            var pucchFormatFlag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_PucchFormatCpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.Format, InitLabelType = BoolLabelType.Check, Modifier = pucchFormatColumn };
            AddValue(pucchFormatFlag);

            var pucchCsFlag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_AlphaCpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.CS, InitLabelType = BoolLabelType.Check, Modifier = pucchPowerColumn };
            AddValue(pucchCsFlag);

            var pucchOsFlag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_OsCpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.OS, InitLabelType = BoolLabelType.Check, Modifier = pucchPowerColumn };
            AddValue(pucchOsFlag);

            var pucchBoostFlag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_BoostCpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.PowerdB, InitLabelType = BoolLabelType.Check, Modifier = pucchFormatColumn };
            AddValue(pucchBoostFlag);

            var pucchDMRSGroupFlag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_DmrsGroupCpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.Group, InitLabelType = BoolLabelType.Check, Modifier = pucchPowerColumn };
            AddValue(pucchDMRSGroupFlag);

            var pucchDMRSPowerFlag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_DmrsPowerCpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.Power, InitLabelType = BoolLabelType.Check, Modifier = pucchFormatColumn };
            AddValue(pucchDMRSPowerFlag);

            var pucchN1Flag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_N1Cpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.N1, InitLabelType = BoolLabelType.Check, Modifier = pucchDMRSColumn };
            AddValue(pucchN1Flag);

            var pucchN3Flag = new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_N3Cpl_Array", _ulUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.N3, InitLabelType = BoolLabelType.Check, Modifier = pucchDMRSColumn };
            AddValue(pucchN3Flag);

            // Coupled per-user values name their own coupling flag by key when building the
            // modifier. The trailing true or false follows the same split as the coupling-flag
            // modifiers.
            var pucchStartArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_RbStart_Array", "DemodLTE_Auto_UL_U1_PUCCH_RbStart", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.FirstRB, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_RbStartCpl_Array", pucchUseChParams, true) };
            AddValue(pucchStartArray);

            // Format, like Power and DMRS Power below, passes no use-channel-parameters value.
            // These three are therefore not locked by that checkbox.
            var pucchFormatArray = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_PucchFormat_Array", "DemodLTE_Auto_UL_U1_PUCCH_PucchFormat", _ulAutoUserIndexProvider, typeof(LteAFormatType)) { LabelFunc = SoftpanelResources.Methods.Format, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_PucchFormatCpl_Array") };
            AddValue(pucchFormatArray);

            var pucchCsArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Alpha_Array", "DemodLTE_Auto_UL_U1_PUCCH_Alpha", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.CS, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_AlphaCpl_Array", pucchUseChParams, true) };
            AddValue(pucchCsArray);

            var pucchOsArray = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Os_Array", "DemodLTE_Auto_UL_U1_PUCCH_Os", _ulAutoUserIndexProvider, typeof(LteOsIndexType)) { LabelFunc = SoftpanelResources.Methods.OS, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_OsCpl_Array", pucchUseChParams, true) };
            AddValue(pucchOsArray);

            var pucchBoostArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Boost_Array", "DemodLTE_Auto_UL_U1_PUCCH_Boost", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.PowerdB, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_BoostCpl_Array") };
            AddValue(pucchBoostArray);

            var pucchDMRSGroupArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_DmrsGroup_Array", "DemodLTE_Auto_UL_U1_PUCCH_DmrsGroup", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.Group, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_DmrsGroupCpl_Array", pucchUseChParams, true) };
            AddValue(pucchDMRSGroupArray);

            var pucchDMRSPowerArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_DmrsPower_Array", "DemodLTE_Auto_UL_U1_PUCCH_DmrsPower", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.Power, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_DmrsPowerCpl_Array") };
            AddValue(pucchDMRSPowerArray);

            // N1 and N3 pass false where First RB, CS, OS and DMRS Group pass true, matching the
            // third coupling-flag modifier.
            var pucchN1Array = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_N1_Array", "DemodLTE_Auto_UL_U1_PUCCH_N1", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.N1, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_N1Cpl_Array", pucchUseChParams, false) };
            AddValue(pucchN1Array);

            var pucchN3Array = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_N3_Array", "DemodLTE_Auto_UL_U1_PUCCH_N3", _ulAutoUserIndexProvider) { LabelFunc = SoftpanelResources.Methods.N3, Modifier = CreateUlSlotCoupledModifier(pucchActive, "DemodLTE_UL_U_PUCCH_N3Cpl_Array", pucchUseChParams, false) };
            AddValue(pucchN3Array);

            // Per-slot values are indexed by the allocation provider and carry explicit ranges.
            // First RB here is limited to 0 through 99.
            var pucchSlotStartArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_RbStart_Array", pucchAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 99, DefaultValue = 0 }) { LabelFunc = SoftpanelResources.Methods.FirstRB, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_RbStartCpl_Array", pucchSlotCount, pucchUseChParams, power:true) };
            AddValue(pucchSlotStartArray);

            // Slot start is always read-only in the table. It changes only through the step
            // actions, whose limits of 0 and 19 match this parameter's range.
            var pucchSlotSlotStart = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_SlotStart_Array", pucchAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 19, DefaultValue = 0 }) { LabelFunc = SoftpanelResources.Methods.SlotTitle, IsReadOnly = true };
            AddValue(pucchSlotSlotStart);

            // Looks up the same key that registered the allocation count, so it relies on that
            // value having been added already.
            var pucchCountIndexArray = (NumericParamValue)this.Values["DemodLTE_UL_U_PUCCH_Count_Array"];
            var slotUpUL1 = (ActionValue)this.Values["SlotUpUL1"];
            // Increments by one with no bound check of its own. The read-only rule stops it at 19.
            // Example: from 18, one press gives 19, and the button then turns read-only.
            slotUpUL1.Action = () => { var v = (int)pucchSlotSlotStart.Value; v++; pucchSlotSlotStart.Value = v; };
            // Also read-only while RB auto detect is on, PUCCH is inactive, or there are no slots.
            // The listed values are the ones this rule reads.
            slotUpUL1.Modifier.AddAction(pv => pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)pucchActive.Value || pucchCountIndexArray.Value < 1 || pucchSlotSlotStart.Value >= 19, pucchSlotSlotStart, pucchCountIndexArray, _rbAutoDetectEnabled, pucchActive);
            var slotDownUL1 = (ActionValue)this.Values["SlotDownUL1"];
            // Decrements by one. The matching rule turns read-only at 0, so the value stays within
            // 0 through 19 when changed through these buttons.
            slotDownUL1.Action = () => { var v = (int)pucchSlotSlotStart.Value; v--; pucchSlotSlotStart.Value = v; };
            slotDownUL1.Modifier.AddAction(pv => pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)pucchActive.Value || pucchCountIndexArray.Value < 1 || pucchSlotSlotStart.Value <= 0, pucchSlotSlotStart, _rbAutoDetectEnabled, pucchActive, pucchCountIndexArray);

            // Per-slot Format defaults to F1. Like per-slot Power and DMRS Power, it passes no
            // use-channel-parameters value.
            var pucchFormatSlotArray = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_PucchFormat_Array", pucchAllocProvider, new EnumParameter<LteAFormatType>() { DefaultValue = LteAFormatType.F1 }, typeof(LteAFormatType)) { LabelFunc = SoftpanelResources.Methods.Format, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_PucchFormatCpl_Array", pucchSlotCount, power: true) };
            AddValue(pucchFormatSlotArray);

            // Per-slot CS accepts 0 through 11, defaulting to 0.
            var pucchCsSlotArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_Alpha_Array", pucchAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 11, DefaultValue = 0 }) { LabelFunc = SoftpanelResources.Methods.CS, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_AlphaCpl_Array", pucchSlotCount, pucchUseChParams, power: true) };
            AddValue(pucchCsSlotArray);

            // Per-slot OS defaults to OS6.
            var pucchOsSlotArray = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_Os_Array", pucchAllocProvider, new EnumParameter<LteOsIndexType>() { DefaultValue = LteOsIndexType.OS6 }, typeof(LteOsIndexType)) { LabelFunc = SoftpanelResources.Methods.OS, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_OsCpl_Array", pucchSlotCount, pucchUseChParams, power: true) };
            AddValue(pucchOsSlotArray);

            // Per-slot Power and DMRS Power use a relative amplitude parameter from -100 to 100,
            // defaulting to 0.
            var pucchBoostSlotArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_Boost_Array", pucchAllocProvider, new RelativeAmplitudeParameter() { MinValue = -100, MaxValue = 100, DefaultValue = 0 }) { LabelFunc = SoftpanelResources.Methods.PowerdB, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_BoostCpl_Array", pucchSlotCount, power: true) };
            AddValue(pucchBoostSlotArray);

            // Per-slot DMRS Group accepts 0 through 29.
            var pucchDMRSGroupSlotArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_DmrsGroup_Array", pucchAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 29, DefaultValue = 0 }) { LabelFunc = SoftpanelResources.Methods.Group, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_DmrsGroupCpl_Array", pucchSlotCount, pucchUseChParams, power: true) };
            AddValue(pucchDMRSGroupSlotArray);

            var pucchDMRSPowerSlotArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_DmrsPower_Array", pucchAllocProvider, new RelativeAmplitudeParameter() { MinValue = -100, MaxValue = 100, DefaultValue = 0 }) { LabelFunc = SoftpanelResources.Methods.Power, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_DmrsPowerCpl_Array", pucchSlotCount, power: true) };
            AddValue(pucchDMRSPowerSlotArray);

            // N1 accepts 0 through 3599 and N3 accepts 0 through 459. Both pass false, as their
            // per-user counterparts do.
            var pucchN1SlotArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_N1_Array", pucchAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 3599, DefaultValue = 0 }) { LabelFunc = SoftpanelResources.Methods.N1, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_N1Cpl_Array", pucchSlotCount, pucchUseChParams, false, power: true) };
            AddValue(pucchN1SlotArray);

            var pucchN3SlotArray = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_Slot_PUCCH_N3_Array", pucchAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 459, DefaultValue = 0 }) { LabelFunc = SoftpanelResources.Methods.N3, Modifier = CreateUlSlotModifier(pucchActive, "DemodLTE_UL_U_PUCCH_N3Cpl_Array", pucchSlotCount, pucchUseChParams, false, power: true) };
            AddValue(pucchN3SlotArray);

            // First table: a single row of coupling flags. Its columns wrap the flag values by
            // key, so the keys must match the ones registered above exactly.
            var ulPUCCHPerSlotPar = new LocalDataTable("ULPUCCHPerSlotParTable")
            {
                RowCountFunction = () => 1
            };
            AddValue(ulPUCCHPerSlotPar);
            // Three header bands are added, one with an empty label.
            ulPUCCHPerSlotPar.AddBand(new TableBand("BlankBand") { LabelFunction = () => string.Empty });
            ulPUCCHPerSlotPar.AddBand(new TableBand("DMRSBand") { LabelFunction = () => SoftpanelResources.Methods.DMRS() });
            ulPUCCHPerSlotPar.AddBand(new TableBand("NPUCCHBand") { LabelFunction = () => SoftpanelResources.Methods.NPUCCH() });
            // The leading column shows fixed Couple text in its only cell and has an empty header.
            ulPUCCHPerSlotPar.AddColumn(new TableResultColumn("Couple") { LabelFunction = () => string.Empty, GetFunction = i => (object)SoftpanelResources.Couple });
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("FirstRB", Values, "DemodLTE_UL_U_PUCCH_RbStartCpl_Array") { LabelFunction = () => SoftpanelResources.Methods.FirstRB() });
            // Placeholder Slot column: it always returns false, ignores writes and collapses its
            // cell. It keeps the first two tables' columns in the same order as the third, which
            // has a live Slot column.
            ulPUCCHPerSlotPar.AddColumn(new TableBooleanColumn("Slot") { LabelFunction = () => SoftpanelResources.Methods.SlotTitle() , GetFunction = i=>false, SetFunction = (i,value)=>{}, CellVisibilityFunction = i=>VisibilityType.Collapsed});
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("Format", Values, "DemodLTE_UL_U_PUCCH_PucchFormatCpl_Array") { LabelFunction = () => SoftpanelResources.Methods.Format() });
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("CS", Values, "DemodLTE_UL_U_PUCCH_AlphaCpl_Array") { LabelFunction = () => SoftpanelResources.Methods.CS() });
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("OS", Values, "DemodLTE_UL_U_PUCCH_OsCpl_Array") { LabelFunction = () => SoftpanelResources.Methods.OS() });
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("Power", Values, "DemodLTE_UL_U_PUCCH_BoostCpl_Array") { LabelFunction = () => SoftpanelResources.Methods.PowerdB() });
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("DMRSGroup", Values, "DemodLTE_UL_U_PUCCH_DmrsGroupCpl_Array") { LabelFunction = () => SoftpanelResources.Methods.Group() });
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("DMRSPower", Values, "DemodLTE_UL_U_PUCCH_DmrsPowerCpl_Array") { LabelFunction = () => SoftpanelResources.Methods.Power() });
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("N1", Values, "DemodLTE_UL_U_PUCCH_N1Cpl_Array") { LabelFunction = () => SoftpanelResources.Methods.N1() });
            ulPUCCHPerSlotPar.AddColumn(new EnumViewValueWrapperColumn("N3", Values, "DemodLTE_UL_U_PUCCH_N3Cpl_Array") { LabelFunction = () => SoftpanelResources.Methods.N3() });
        
            // Second table: a single row of the per-user coupled values, bound by the same keys as
            // the coupled arrays.
            var ulPUCCHPerSlotPar1 = new LocalDataTable("ULPUCCHPerSlotPar1Table")
            {
                RowCountFunction = () => 1
            };
            AddValue(ulPUCCHPerSlotPar1);
            // The leading cell shows the fixed Default text.
            ulPUCCHPerSlotPar1.AddColumn(new TableResultColumn("Couple1") { LabelFunction = () => string.Empty, GetFunction = i => (object)SoftpanelResources.Default });
            ulPUCCHPerSlotPar1.AddColumn(new NumericViewValueWrapperColumn("FirstRB1", Values, "DemodLTE_UL_U_PUCCH_RbStart_Array") { LabelFunction = () => SoftpanelResources.Methods.FirstRB() });
            // Numeric placeholder for the Slot position. It returns 0, ignores writes and
            // collapses its cell.
            ulPUCCHPerSlotPar1.AddColumn(new TableNumericColumn("Slot1") { LabelFunction = () => SoftpanelResources.Methods.SlotTitle(), GetFunction = i => (double)0, SetFunction = (i, value) => { }, CellVisibilityFunction = i => VisibilityType.Collapsed });
            ulPUCCHPerSlotPar1.AddColumn(new EnumViewValueWrapperColumn("Format1", Values, "DemodLTE_UL_U_PUCCH_PucchFormat_Array") { LabelFunction = () => SoftpanelResources.Methods.Format() });
            ulPUCCHPerSlotPar1.AddColumn(new NumericViewValueWrapperColumn("CS1", Values, "DemodLTE_UL_U_PUCCH_Alpha_Array") { LabelFunction = () => SoftpanelResources.Methods.CS() });
            ulPUCCHPerSlotPar1.AddColumn(new EnumViewValueWrapperColumn("OS1", Values, "DemodLTE_UL_U_PUCCH_Os_Array") { LabelFunction = () => SoftpanelResources.Methods.OS() });
            ulPUCCHPerSlotPar1.AddColumn(new NumericViewValueWrapperColumn("Power1", Values, "DemodLTE_UL_U_PUCCH_Boost_Array") { LabelFunction = () => SoftpanelResources.Methods.PowerdB() });
            ulPUCCHPerSlotPar1.AddColumn(new NumericViewValueWrapperColumn("DMRSGroup1", Values, "DemodLTE_UL_U_PUCCH_DmrsGroup_Array") { LabelFunction = () => SoftpanelResources.Methods.Group() });
            ulPUCCHPerSlotPar1.AddColumn(new NumericViewValueWrapperColumn("DMRSPower1", Values, "DemodLTE_UL_U_PUCCH_DmrsPower_Array") { LabelFunction = () => SoftpanelResources.Methods.Power() });
            ulPUCCHPerSlotPar1.AddColumn(new NumericViewValueWrapperColumn("N11", Values, "DemodLTE_UL_U_PUCCH_N1_Array") { LabelFunction = () => SoftpanelResources.Methods.N1() });
            ulPUCCHPerSlotPar1.AddColumn(new NumericViewValueWrapperColumn("N31", Values, "DemodLTE_UL_U_PUCCH_N3_Array") { LabelFunction = () => SoftpanelResources.Methods.N3() });
        
            // Third table: a single row of per-slot values indexed by the allocation provider.
            var ulPUCCHPerSlotPar2 = new LocalDataTable("ULPUCCHPerSlotPar2Table")
            {
                RowCountFunction = () => 1
            };
            AddValue(ulPUCCHPerSlotPar2);
            // The leading cell is an empty string.
            ulPUCCHPerSlotPar2.AddColumn(new TableResultColumn("Couple2") { LabelFunction = () => string.Empty, GetFunction = i => (object)string.Empty });
            ulPUCCHPerSlotPar2.AddColumn(new NumericViewValueWrapperColumn("FirstRB2", Values, "DemodLTE_UL_U_Slot_PUCCH_RbStart_Array") { LabelFunction = () => SoftpanelResources.Methods.FirstRB() });
            // The only live Slot column. It displays slot start, which stays read-only and moves
            // only through the step actions.
            ulPUCCHPerSlotPar2.AddColumn(new NumericViewValueWrapperColumn("Slot2", Values, "DemodLTE_UL_U_Slot_PUCCH_SlotStart_Array") { LabelFunction = () => SoftpanelResources.Methods.SlotTitle() });
            ulPUCCHPerSlotPar2.AddColumn(new EnumViewValueWrapperColumn("Format2", Values, "DemodLTE_UL_U_Slot_PUCCH_PucchFormat_Array") { LabelFunction = () => SoftpanelResources.Methods.Format() });
            ulPUCCHPerSlotPar2.AddColumn(new NumericViewValueWrapperColumn("CS2", Values, "DemodLTE_UL_U_Slot_PUCCH_Alpha_Array") { LabelFunction = () => SoftpanelResources.Methods.CS() });
            ulPUCCHPerSlotPar2.AddColumn(new EnumViewValueWrapperColumn("OS2", Values, "DemodLTE_UL_U_Slot_PUCCH_Os_Array") { LabelFunction = () => SoftpanelResources.Methods.OS() });
            ulPUCCHPerSlotPar2.AddColumn(new NumericViewValueWrapperColumn("Power2", Values, "DemodLTE_UL_U_Slot_PUCCH_Boost_Array") { LabelFunction = () => SoftpanelResources.Methods.PowerdB() });
            ulPUCCHPerSlotPar2.AddColumn(new NumericViewValueWrapperColumn("DMRSGroup2", Values, "DemodLTE_UL_U_Slot_PUCCH_DmrsGroup_Array") { LabelFunction = () => SoftpanelResources.Methods.Group() });
            ulPUCCHPerSlotPar2.AddColumn(new NumericViewValueWrapperColumn("DMRSPower2", Values, "DemodLTE_UL_U_Slot_PUCCH_DmrsPower_Array") { LabelFunction = () => SoftpanelResources.Methods.Power() });
            ulPUCCHPerSlotPar2.AddColumn(new NumericViewValueWrapperColumn("N12", Values, "DemodLTE_UL_U_Slot_PUCCH_N1_Array") { LabelFunction = () => SoftpanelResources.Methods.N1() });
            ulPUCCHPerSlotPar2.AddColumn(new NumericViewValueWrapperColumn("N32", Values, "DemodLTE_UL_U_Slot_PUCCH_N3_Array") { LabelFunction = () => SoftpanelResources.Methods.N3() });
        }
    }
}
