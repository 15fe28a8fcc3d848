/*
 * Builds the uplink user-summary part of the LTE EVM setup view: a user-channel selector, Add User
 * and Delete User actions, and a table with one row per user showing cell ID, RNTI, frame number,
 * group hopping and sequence hopping. Each value carries a modifier that recomputes its read-only
 * or visible state from the user count, the resource-block auto-detect flag or the selected user
 * index. With auto-detect off, table cells bind to per-user array parameters indexed by row. With
 * it on, every row shows the same single auto-detected parameter and the editing actions are
 * locked. A helper builds modifiers that gate a value on the user count and a boolean, optionally
 * also a numeric, parameter.
 */
using System;
using System.CodeDom.Compiler;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Presentation;
using Agilent.SA.Application.ResourceCatalog;


namespace Xsa.Presentation
{
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <summary>
        /// Registers the selector, the two actions and the summary table with the view data; values
        /// are added before the table so the table's modifiers and the index UI can refer to them.
        /// </summary>
        private void AddUplinkUserSummaryTables()
        {
            var dtULUser = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_Index", null, null)
            {
                LabelFunc = SoftpanelResources.Methods.UserChannel,
                Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv =>
                {
                    // The selector is locked when there are no users or when auto-detect is on.
                    pv.IsReadOnly = _ulUserCount.Value < 1 || (bool)_rbAutoDetectEnabled.Value;
                    foreach (var item in ((IEnumViewValue)pv).Values)
                    {
                        // Entries whose value exceeds the user count are hidden; with a count of
                        // 3, entries valued 4 and up disappear.
                        item.IsVisible = (int)item.Value <= (int)_ulUserCount.Value;
                    }
                }, _ulUserCount, _rbAutoDetectEnabled))
            };
            base.AddValue(dtULUser);

            // The 50 passed here matches the user limit that locks Add User below.
            AddUserIndexUI("UlUserIndexUI", dtULUser, 50);

            // The mapping getter is fetched once here and captured by both action lambdas.
            var mappingGetter = base.Measurement.GetInterface<Agilent.SA.Measurements.LteAdvEvm.ILteAdvUserMappingGetter>();

            var addUserUl = new ActionValue("AddUserUL")
            {
                LabelFunc = SoftpanelResources.Methods.AddUser,
                Action = () =>
                {
                    // The user mapping is looked up with -1 each time the action runs, not at
                    // setup.
                    mappingGetter.GetUserMapping(-1).ULAddUser();
                },
                Modifier = new ValueModifier<ActionValue>(pv =>
                {
                    // This reduces to: read-only when auto-detect is on, or when the count has
                    // reached 50; with auto-detect off and 49 users the action stays enabled.
                    pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || (!(bool)_rbAutoDetectEnabled.Value && (_ulUserCount.Value >= 50));
                }, _rbAutoDetectEnabled,
                   _ulUserCount)
            };
            base.AddValue(addUserUl);

            var deluserUl = new ActionValue("DeleteUserUL")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteUser,
                Action = () =>
                {
                    // The index provider's data is one below the user number passed to
                    // ULDeleteUser; a selection of 0 deletes user 1, matching the "User 01" row
                    // naming.
                    mappingGetter.GetUserMapping(-1).ULDeleteUser(_ulUserIndexProvider.Data + 1);
                },
                Modifier = new ValueModifier<ActionValue>(pv =>
                {
                    // Locked when auto-detect is on, when no valid user is selected, or when no
                    // users exist.
                    pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulUserIndexProvider.IsValid || (!(bool)_rbAutoDetectEnabled.Value && (_ulUserCount.Value < 1));
                }, _rbAutoDetectEnabled,
                   _ulUserIndexProvider)
            };
            base.AddValue(deluserUl);


            // The row count is read from the effective user count, and _modUlEffectiveUserCount
            // refreshes the table when that count changes.
            var ulUserSumTable = new LocalDataTableEx("ULUserSumTable")
            {
                RowCountFunction = () => _ulEffectiveUserCount.Value,
                Modifier = _modUlEffectiveUserCount
            };
            AddValue(ulUserSumTable);

            // Each band has a matching column added below, labelled with the same resource.
            ulUserSumTable.AddBand(new TableBand("CellIDBand") { LabelFunction = SoftpanelResources.Methods.CellId });
            ulUserSumTable.AddBand(new TableBand("RNTIBand") { LabelFunction = SoftpanelResources.Methods.RNTI });
            ulUserSumTable.AddBand(new TableBand("FrameNoBand") { LabelFunction = SoftpanelResources.Methods.FrameNo });
            ulUserSumTable.AddBand(new TableBand("GroupHopBand") { LabelFunction = SoftpanelResources.Methods.GroupHop });
            ulUserSumTable.AddBand(new TableBand("SeqHopBand") { LabelFunction = SoftpanelResources.Methods.SeqHop });
            // The name is built from the zero-based row index: row 0 gives "User 01", row 11 gives
            // "User 12".
            ulUserSumTable.AddColumn(new TableResultColumn("UserName")
                    {
                        LabelFunction = SoftpanelResources.Methods.Name,
                        GetFunction = i => "User " + (i + 1).ToString("D2")
                    });
            ulUserSumTable.AddColumn(new NumericViewValueWrapperColumn("CellID")
                    {
                        LabelFunction = SoftpanelResources.Methods.CellId,
                        CellGetter = new SimpleCellGetter<INumericViewValue>
                        {
                            ViewValueGetFunc = i =>
                            {
                                // With auto-detect off, row i binds element i of the per-user
                                // array, and _modUlHasUser sets that cell's state. With it on,
                                // every row gets the same scalar auto-detected parameter. The
                                // following columns use the same scheme.
                                if (!(bool)_rbAutoDetectEnabled.Value)
                                    return new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_CellID_Array", i, null, true)
                                    {
                                        Modifier = _modUlHasUser
                                    };
                                return new NumericParamValue(_activeCcProvider, "DemodLTE_Auto_UL_U1_CellID", null, true);
                            }
                        }
                    });
            // RNTI follows the cell ID pattern: the per-user array element in manual mode, the
            // scalar auto-detected value otherwise.
            ulUserSumTable.AddColumn(new NumericViewValueWrapperColumn("RNTI")
                    {
                        LabelFunction = SoftpanelResources.Methods.RNTI,
                        CellGetter = new SimpleCellGetter<INumericViewValue>
                        {
                            ViewValueGetFunc = i =>
                            {
                                if (!(bool)_rbAutoDetectEnabled.Value)
                                    return new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_RNTI_Array", i, null, true)
                                    {
                                        Modifier = _modUlHasUser
                                    };
                                return new NumericParamValue(_activeCcProvider, "DemodLTE_Auto_UL_U1_RNTI", null, true);
                            }
                        }
                    });
            // Frame number cells use the system frame number array or its auto-detected scalar.
            ulUserSumTable.AddColumn(new NumericViewValueWrapperColumn("FrameNo")
                    {
                        LabelFunction = SoftpanelResources.Methods.FrameNo,
                        CellGetter = new SimpleCellGetter<INumericViewValue>
                        {
                            ViewValueGetFunc = i =>
                            {
                                if (!(bool)_rbAutoDetectEnabled.Value)
                                    return new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_SysFrameNo_Array", i, null, true)
                                    {
                                        Modifier = _modUlHasUser
                                    };
                                return new NumericParamValue(_activeCcProvider, "DemodLTE_Auto_UL_U1_SysFrameNo", null, true);
                            }
                        }
                    });
            // Group hopping is a boolean parameter shown as On/Off, which is why an enum column
            // wraps it.
            ulUserSumTable.AddColumn(new EnumViewValueWrapperColumn("GroupHop")
                    {
                        LabelFunction = SoftpanelResources.Methods.GroupHop,
                        CellGetter = new SimpleCellGetter<IEnumViewValue>
                        {
                            ViewValueGetFunc = i =>
                            {
                                if (!(bool)_rbAutoDetectEnabled.Value)
                                    return new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_GroupHop_Array", i, null, BoolLabelType.OnOff)
                                    {
                                        Modifier = _modUlHasUser
                                    };
                                return new BooleanParamValue(_activeCcProvider, "DemodLTE_Auto_UL_U1_GroupHop", null, BoolLabelType.OnOff);
                            }
                        }
                    });
            // Sequence hopping uses the same On/Off boolean scheme as group hopping.
            ulUserSumTable.AddColumn(new EnumViewValueWrapperColumn("SeqHop")
                    {
                        LabelFunction = SoftpanelResources.Methods.SeqHop,
                        CellGetter = new SimpleCellGetter<IEnumViewValue>
                        {
                            ViewValueGetFunc = i =>
                            {
                                if (!(bool)_rbAutoDetectEnabled.Value)
                                    return new BooleanParamValue(_activeCcProvider, "DemodLTE_UL_U_SeqHop_Array", i, null, BoolLabelType.OnOff)
                                    {
                                        Modifier = _modUlHasUser
                                    };
                                return new BooleanParamValue(_activeCcProvider, "DemodLTE_Auto_UL_U1_SeqHop", null, BoolLabelType.OnOff);
                            }
                        }
                    });
        }
        /// <summary>
        /// Returns an uplink-visibility modifier that locks a value when there are no users or the
        /// boolean parameter is false. When a numeric parameter is given, the value is also locked
        /// if that parameter is below 1.
        /// </summary>
        private ValueModifier<ParamValue> CreateUserChSumPresentIncludeValueModifier(BooleanParamValue bp, NumericParamValue np = null)
        {
            // Without np, the modifier depends only on the user count and bp, so changes to
            // anything else do not trigger it.
            if (np == null)
            return AddUplinkVisible(new ValueModifier<ParamValue>(pv =>
            {
                pv.IsReadOnly = _ulUserCount.Value < 1 || (!bp.Value.Value);
            }, _ulUserCount, bp));
            return AddUplinkVisible(new ValueModifier<ParamValue>(pv =>
            {
                // Example: 2 users, bp true, np 0 makes the value read-only; np 1 makes it
                // editable.
                pv.IsReadOnly = _ulUserCount.Value < 1 || (!bp.Value.Value) || np.Value < 1;
            }, _ulUserCount, bp, np));
        }
    }
}
