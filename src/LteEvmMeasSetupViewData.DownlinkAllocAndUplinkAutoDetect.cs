/*
 * Builds the softpanel view values for editing downlink PDSCH allocations per user and the uplink
 * resource-block auto-detection settings. AddDownlinkPerSlotAlloc registers a per-user allocation
 * count and index, add and delete actions that call the user mapping with one-based numbers, and
 * per-allocation fields keyed by the PDSCH allocation provider. Each per-allocation field takes
 * its visibility and read-only state from CreatePdschHasAllocEanbleCoupleValueModifier, which
 * combines link direction, provider validity, the downlink user count and optional coupled and
 * enabled flags. The shared fields _direction, _dlUserCount, _rbAutoDetectEnabled and _homEnabled
 * drive these rules. The downlink method looks up several Boolean values in Values, so those must
 * be added before it runs.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace Xsa.Presentation
{
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        #region Common

        /// <summary>
        /// Returns a modifier that shows a PDSCH allocation field only for downlink and locks it
        /// when the allocation provider is invalid or no downlink users exist. Passing coupled also
        /// locks it while coupled is true, and passing enabled also locks it while enabled is
        /// false. Only three argument combinations are handled: none, coupled alone, or both;
        /// enabled without coupled returns null.
        /// </summary>
        ValueModifier<ParamValue> CreatePdschHasAllocEanbleCoupleValueModifier(BooleanParamValue coupled = null, BooleanParamValue enabled = null)
        {
            var pdschAllocProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().PdschAllocProvider;
            // No flags given: lock only on provider validity and user count. Each branch lists
            // after the lambda exactly the values that branch reads.
            if (enabled == null && coupled == null)
                return new ValueModifier<ParamValue>(pv =>
                {
                    pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                    // For example, with a valid provider and _dlUserCount at 0, the field is still
                    // read-only because 0 < 1.
                    pv.IsReadOnly = !pdschAllocProvider.IsValid || _dlUserCount.Value < 1;
                    // The exact type comparison means only a plain EnumParamValue has its Qam256
                    // entry filtered, and a derived type is left untouched; Qam256 is shown only
                    // when _homEnabled exists and is true.
                    if (pv.GetType() == typeof(EnumParamValue))
                    {
                        ((EnumParamValue)pv).GetMemberInfo(LteModFmt.Qam256).IsVisible = _homEnabled != null && (_homEnabled.Value);
                    }
                }, _direction, pdschAllocProvider, _dlUserCount, _homEnabled);
            // Coupled flag only: a true coupled value makes the field read-only even when
            // everything else allows editing.
            if (enabled == null && coupled != null)
                return new ValueModifier<ParamValue>(pv =>
                {
                    pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                    pv.IsReadOnly = !pdschAllocProvider.IsValid || coupled.Value || _dlUserCount.Value < 1;
                    if (pv.GetType() == typeof(EnumParamValue))
                    {
                        ((EnumParamValue)pv).GetMemberInfo(LteModFmt.Qam256).IsVisible = _homEnabled != null && (_homEnabled.Value);
                    }
                }, _direction, pdschAllocProvider, coupled, _dlUserCount, _homEnabled);
            // Both flags: with coupled false, enabled false and a valid provider, the field is
            // still read-only because !enabled.Value is true.
            if (enabled != null && coupled != null)
                return new ValueModifier<ParamValue>(pv =>
                {
                    pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                    pv.IsReadOnly = !pdschAllocProvider.IsValid || !enabled.Value || coupled.Value || _dlUserCount.Value < 1;
                    if (pv.GetType() == typeof(EnumParamValue))
                    {
                        ((EnumParamValue)pv).GetMemberInfo(LteModFmt.Qam256).IsVisible = _homEnabled != null && (_homEnabled.Value);
                    }
                }, _direction, pdschAllocProvider, enabled, coupled, _dlUserCount, _homEnabled);
            // Reached only when enabled is given without coupled.
            return null;
        }

        void AddDownlinkPerSlotAlloc()
        {
            var pdschAllocProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().PdschAllocProvider;
            // Allocation count of the user selected by _dlUserIndexProvider; the index, add and
            // delete controls below all key off this value.
            var dlAllocCount = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_U_Count_Array", _dlUserIndexProvider);
            AddValue(dlAllocCount);


            var dlAllocIndex = new EnumParamValue(_activeCcProvider, "DemodLTE_DL_U_Index_Array", _dlUserIndexProvider, typeof(AllocationIndex));
            dlAllocIndex.LabelFunc = SoftpanelResources.Methods.DlAllocIndexArray;
            // Hides index entries whose integer value exceeds the current count, and locks the
            // selector when the count is below 1. For example, a count of 3 hides entries with
            // values 4 and above.
            dlAllocIndex.Modifier = AddDownlinkVisible(new ValueModifier<ParamValue>(pv =>
            {
                pv.IsReadOnly = dlAllocCount.Value < 1;
                foreach (var emi in ((IEnumViewValue)pv).Values)
                {
                    emi.IsVisible = (int)emi.Value <= (int)dlAllocCount.Value;
                }
            }, dlAllocCount));

            AddValue(dlAllocIndex);

            var mappingGetter = Measurement.GetInterface<ILteAdvUserMappingGetter>();
            var addAllocation = new ActionValue("AddAllocationDL");
            addAllocation.LabelFunc = SoftpanelResources.Methods.AddAllocation;
            addAllocation.Action = () =>
            {
                // The user index is zero-based and is checked below 50 before calling the mapping,
                // which receives it as one-based (index 0 becomes user 1).
                if (_dlUserIndexProvider.IsValid && _dlUserIndexProvider.Data < 50)
                {
                    mappingGetter.GetUserMapping().DLAddAllocation(_dlUserIndexProvider.Data + 1);
                }
            };
            addAllocation.Modifier = AddDownlinkVisible(new ValueModifier<ActionValue>(pv =>
                                                                {
                                                                    // Adding is blocked while uplink RB auto-detection
                                                                    // is on, when no user is selected, or once the
                                                                    // selected user already has 250 or more allocations.
                                                                    pv.IsReadOnly = _rbAutoDetectEnabled.Value || !_dlUserIndexProvider.IsValid || (int)dlAllocCount.Value >= 250;
                                                                }, _dlUserIndexProvider, dlAllocCount, _rbAutoDetectEnabled));

            AddValue(addAllocation);

            var deleteAllocation = new ActionValue("DeleteAllocationDL");
            deleteAllocation.LabelFunc = SoftpanelResources.Methods.DeleteAllocation;
            deleteAllocation.Action = () =>
            {
                // Deletes the allocation named by the provider's current pair: Primary is the user
                // (below 50) and Secondary the allocation (below 250), both converted to
                // one-based. For example, Primary 2 and Secondary 0 delete allocation 1 of user 3.
                if (pdschAllocProvider.IsValid && pdschAllocProvider.Data.Primary < 50 && pdschAllocProvider.Data.Secondary < 250)
                {
                    mappingGetter.GetUserMapping().DLDeleteAllocation(pdschAllocProvider.Data.Primary + 1,
                        pdschAllocProvider.Data.Secondary + 1);
                }
            };
            deleteAllocation.Modifier = AddDownlinkVisible(new ValueModifier<ActionValue>(pv =>
            {
                // Deleting is blocked while auto-detection is on or when the selected user has no
                // allocations.
                pv.IsReadOnly = _rbAutoDetectEnabled.Value || dlAllocCount.Value < 1;
            }, dlAllocCount, _rbAutoDetectEnabled));

            AddValue(deleteAllocation);

            // RB start and end are limited to 0–99 and use the modifier with no coupling or enable
            // flag, so only direction, provider validity and user count decide their state.
            var dlAllocRbstart = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_RbStart_Array", pdschAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 99, DefaultValue = 0 });
            dlAllocRbstart.LabelFunc = SoftpanelResources.Methods.DlAllocRbStart;
            dlAllocRbstart.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier();
            AddValue(dlAllocRbstart);

            var dlAllocRbEnd = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_RbEnd_Array", pdschAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 99, DefaultValue = 0 });
            dlAllocRbEnd.LabelFunc = SoftpanelResources.Methods.DlAllocRbEnd;
            dlAllocRbEnd.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier();
            AddValue(dlAllocRbEnd);

            // Slot start and end are limited to 0–19, with the same uncoupled modifier as the RB
            // bounds.
            var dlAllocSlotStart = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_SlotStart_Array", pdschAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 19, DefaultValue = 0 });
            dlAllocSlotStart.LabelFunc = SoftpanelResources.Methods.DlAllocSlotStart;
            dlAllocSlotStart.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier();
            AddValue(dlAllocSlotStart);

            var dlAllocSlotEnd = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_SlotEnd_Array", pdschAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 19, DefaultValue = 0 });
            dlAllocSlotEnd.LabelFunc = SoftpanelResources.Methods.DlAllocSlotEnd;
            dlAllocSlotEnd.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier();
            AddValue(dlAllocSlotEnd);

            // The coupling Boolean is read from Values rather than created here, so it has to be
            // registered before this method is called, and the cast requires it to be a
            // BooleanParamValue.
            var dlAllocPerAntennaEpreCpl = (BooleanParamValue)Values["DemodLTE_DL_U_PerAntennaEPRECpl_Array"];
            var dlAllocPerAntennaEpre = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_PerAntennaEPRE_Array", pdschAllocProvider, new RelativeAmplitudeParameter() { MinValue = -100, MaxValue = 100, DefaultValue = 0 });
            dlAllocPerAntennaEpre.LabelFunc = SoftpanelResources.Methods.DlAllocPerAntennaEpre;
            // Coupling only, no enable flag, so the field locks whenever its coupling value is
            // true.
            dlAllocPerAntennaEpre.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier(dlAllocPerAntennaEpreCpl);
            AddValue(dlAllocPerAntennaEpre);

            // Codeword 0 enable and mod-type coupling come from Values; both go to the modifier,
            // so the mod type is editable only with codeword 0 enabled and coupling off.
            var dlAllocCw0Enabled = (BooleanParamValue)Values["DemodLTE_DL_U_CW0_Enabled_Array"];
            var dlAllocCw0ModTypeCpl = (BooleanParamValue)Values["DemodLTE_DL_U_ModTypeCpl_Array"];
            var dlAllocCw0ModType = new EnumParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_ModType_Array", pdschAllocProvider, new EnumParameter<LteModFmt>(true) { DefaultValue = LteModFmt.Qpsk }, typeof (LteModFmt));
            dlAllocCw0ModType.LabelFunc = SoftpanelResources.Methods.DlAllocCW0ModType;
            // The Qam256 entry of this enum is shown only when _homEnabled is true, through the
            // modifier's exact-type check.
            dlAllocCw0ModType.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier(dlAllocCw0ModTypeCpl, dlAllocCw0Enabled);
            AddValue(dlAllocCw0ModType);

            var dlAllocCw0PowerBoostCpl = (BooleanParamValue)Values["DemodLTE_DL_U_BoostCpl_Array"];
            // Codeword 0 power boost shares the codeword 0 enable flag but has its own coupling
            // Boolean.
            var dlAllocCw0PowerBoost = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_Boost_Array", pdschAllocProvider, new RelativeAmplitudeParameter() { MinValue = -100, MaxValue = 100, DefaultValue = 0 });
            dlAllocCw0PowerBoost.LabelFunc = SoftpanelResources.Methods.DlAllocCW0PowerBoost;
            dlAllocCw0PowerBoost.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier(dlAllocCw0PowerBoostCpl, dlAllocCw0Enabled);
            AddValue(dlAllocCw0PowerBoost);

            // Codeword 1 uses its own enable flag, so its mod type and boost can be locked while
            // codeword 0 stays editable.
            var dlAllocCw1Enabled = (BooleanParamValue)Values["DemodLTE_DL_U_CW1_Enabled_Array"];

            var dlAllocCw1ModTypeCoupled = (BooleanParamValue)Values["DemodLTE_DL_U_CW1_ModTypeCpl_Array"];
            var dlAllocCw1ModType = new EnumParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_CW1_ModType_Array", pdschAllocProvider, new EnumParameter<LteModFmt>(true) { DefaultValue = LteModFmt.Qpsk }, typeof (LteModFmt));

            dlAllocCw1ModType.LabelFunc = SoftpanelResources.Methods.DlAllocCW1ModType;
            dlAllocCw1ModType.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier(dlAllocCw1ModTypeCoupled, dlAllocCw1Enabled);
            AddValue(dlAllocCw1ModType);

            var dlAllocCw1PowerBoostCpl = (BooleanParamValue)Values["DemodLTE_DL_U_CW1_BoostCpl_Array"];
            var dlAllocCw1PowerBoost = new NumericParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_CW1_Boost_Array", pdschAllocProvider, new RelativeAmplitudeParameter() { MinValue = -100, MaxValue = 100, DefaultValue = 0 });
            dlAllocCw1PowerBoost.LabelFunc = SoftpanelResources.Methods.DlAllocCW1PowerBoost;
            dlAllocCw1PowerBoost.Modifier = CreatePdschHasAllocEanbleCoupleValueModifier(dlAllocCw1PowerBoostCpl, dlAllocCw1Enabled);
            AddValue(dlAllocCw1PowerBoost);
        }

        void AddUplinkAutoDetectionViewData()
        {
            // AddUplinkVisible wraps the rule, and the mode stays read-only until auto-detection
            // is turned on.
            var rbAutoDetectMode = new EnumParamValue(_activeCcProvider, "LteULRbAutoDetectMode");
            rbAutoDetectMode.LabelFunc = SoftpanelResources.Methods.RbAutoDetectMode;
            rbAutoDetectMode.Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv =>
                {
                    pv.IsReadOnly = !_rbAutoDetectEnabled.Value;
                }, _rbAutoDetectEnabled));
            AddValue(rbAutoDetectMode);

            // Created with TrueFalse labels, with InitLabelType then set to OffOn.
            var rbAutoDetectULPowerLevels = new BooleanParamValue(_activeCcProvider, "DemodLTEAutoDetectULPowerLevels", null, BoolLabelType.TrueFalse);
            rbAutoDetectULPowerLevels.InitLabelType = BoolLabelType.OffOn;
            rbAutoDetectULPowerLevels.LabelFunc = SoftpanelResources.Methods.RbAutoDetectULPowerLevels;
            // Unlike the mode above, uplink-only visibility is set inside this lambda, so
            // _direction is listed with the values it reads.
            rbAutoDetectULPowerLevels.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                                {
                                                                                    pv.IsReadOnly = !_rbAutoDetectEnabled.Value;
                                                                                    pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Uplink;
                                                                                }, _rbAutoDetectEnabled, _direction);
            AddValue(rbAutoDetectULPowerLevels);
        }
        #endregion
    }
}
