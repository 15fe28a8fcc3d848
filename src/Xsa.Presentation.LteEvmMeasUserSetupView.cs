/*
 * Builds the NB-IoT downlink parts of the LTE EVM setup view. It adds a user selector with add and
 * delete actions, a per-user channel summary table, per-user allocation controls with a subframe
 * position, and tables of per-subframe channel types and control-channel include switches. Each
 * control is registered with AddValue and bound to parameters of the active carrier component
 * through _activeCcProvider. Read-only and visibility states come from ValueModifier callbacks,
 * and each callback names the values it depends on. Most editing is locked while
 * _rbAutoDetectEnabled is true, and all add and delete actions go through the user mapping that
 * ILteAdvUserMappingGetter returns for -1.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;

namespace Xsa.Presentation
{
    /// <summary>
    /// Base class for LTE measurement setup related to specific carrier component.
    /// </summary>
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <summary>
        /// Creates the user selector, the add and delete user actions, and a summary table with one
        /// row per user, or a single row while auto-detect is on.
        /// </summary>
        private void AddNBIoTDownlinkUserChanSummaryTables()
        {
            var dlNBIoTUserIndexUI = new EnumParamValue(_activeCcProvider, "DemodNBIoT_DL_Index")
            {
                LabelFunc = SoftpanelResources.Methods.UserChannel,
                Modifier = AddDownlinkVisible(new ValueModifier<ParamValue>(
               pv =>
               {
                   // The selector is locked while auto-detect decides the users or while no user
                   // exists. Any entry whose numeric value exceeds the user count is hidden, so
                   // with a count of 3 an entry of value 4 is hidden and an entry of value 3 stays
                   // visible.
                   pv.IsReadOnly = _rbAutoDetectEnabled.Value || _dlNBIoTUserCount.Value < 1;
                   foreach (var item in pv.Values)
                   {
                       item.IsVisible = (int)item.Value <= (int)_dlNBIoTUserCount.Value;
                   }
               },
               _dlNBIoTUserCount))
            };

            AddValue(dlNBIoTUserIndexUI);
            AddUserIndexUI("DlNBIoTUserIndexUI", dlNBIoTUserIndexUI, 50);

            // Fetched once and captured by both action lambdas below, so each click uses this same
            // getter instead of querying the measurement again.
            var mappingGetter = Measurement.GetInterface<ILteAdvUserMappingGetter>();

            var addNBIoTActionValue = new ActionValue("AddUserNBIoTDL")
            {
                LabelFunc = SoftpanelResources.Methods.AddUser,
                Action = () =>
                {
                    // The same GetUserMapping(-1) call is used by every add and delete action in
                    // this file.
                    mappingGetter.GetUserMapping(-1).DLAddUserForNBIoT();
                },
                Modifier = new ValueModifier<ActionValue>(
                pv =>
                {
                    // Under auto-detect the action is always locked. Otherwise it locks only once
                    // the count is above 50, so it is still enabled at 50 users and locks at 51.
                    pv.IsReadOnly = _rbAutoDetectEnabled.Value || !_rbAutoDetectEnabled.Value && _dlNBIoTUserCount.Value > 50;
                },
                _rbAutoDetectEnabled, _dlNBIoTUserCount)
            };
            AddValue(addNBIoTActionValue);

            var deleteNBIoTActionValue = new ActionValue("DeleteUserNBIoTDL")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteUser,
                Action = () =>
                {
                    // The selected index is shifted by one before the call, so selection 0 is
                    // passed as 1.
                    mappingGetter.GetUserMapping(-1).DLDeleteUserForNBIoT(_dlNBIoTUserIndexProvider.Data + 1);
                },
                Modifier = new ValueModifier<ActionValue>(
                pv =>
                {
                    // Deleting needs a valid selection, so the button is locked when the index
                    // provider has no data, as well as under auto-detect.
                    pv.IsReadOnly = _rbAutoDetectEnabled.Value || !_dlNBIoTUserIndexProvider.IsValid;
                },
                _rbAutoDetectEnabled, _dlNBIoTUserIndexProvider)
            };
            AddValue(deleteNBIoTActionValue);

            // Gives 1 under auto-detect, otherwise the user count cast to int, e.g. 4 users give 4
            // rows. The table below and its reset modifier depend on this value.
            ComputedValue<int> chNBIoTSummaryRowCount = new ComputedValue<int>(null, "DlNBIoTUserChanSummaryRowCount", false, _rbAutoDetectEnabled, _dlNBIoTUserCount)
            {
                GetFunction = () =>
                {
                    return _rbAutoDetectEnabled.Value == true ? 1 : (int)_dlNBIoTUserCount.Value;
                }
            };


            // local data
            NBIoTDownlinkChSummaryViewData summaryData = null;

            // Channel Summary table
            var dlNBIoTChUserSummaryTable = new LocalDataTableEx("DLNBIoTUserChSumTable")
            {
                RowCountFunction = () => { return chNBIoTSummaryRowCount.Value; },
                UpdateResultSource = () =>
                {
                    // summaryData is a captured local shared with the column getters. It is built
                    // on first use and rebuilt whenever it reports itself dirty, and the columns
                    // always read the object built last.
                    if (summaryData == null || summaryData.IsDirty)
                    {
                        summaryData = new NBIoTDownlinkChSummaryViewData(_activeCcProvider, _rbAutoDetectEnabled, _rbAutoDetectMode, chNBIoTSummaryRowCount);
                    }
                },
                Modifier = new ValueModifier<LocalDataTableEx>(
                (table) =>
                {
                    // When the row count changes and the current data is dirty, the table is reset
                    // so rows from the old data are dropped before new cells are read.
                    if (summaryData != null && summaryData.IsDirty)
                    {
                        table.Reset();
                    }
                },
                chNBIoTSummaryRowCount)
            };
            AddValue(dlNBIoTChUserSummaryTable);

            // Include
            dlNBIoTChUserSummaryTable.AddColumn(new EnumViewValueWrapperColumn("Include")
            {
                LabelFunction = SoftpanelResources.Methods.Include,
                CellGetter = new SimpleCellGetter<IEnumViewValue>()
                {
                    ViewValueGetFunc = (i) => { return summaryData[i].ChInclude; }
                }
            });
            // Name
            dlNBIoTChUserSummaryTable.AddColumn(new TableResultColumn("UserIndex")
            {
                LabelFunction = SoftpanelResources.Methods.Name,
                GetFunction = (i) => { return summaryData[i].ChTitle; }
            });
            // RNTI
            dlNBIoTChUserSummaryTable.AddColumn(new NumericViewValueWrapperColumn("RNTI")
            {
                LabelFunction = SoftpanelResources.Methods.RNTI,
                CellGetter = new SimpleCellGetter<INumericViewValue>()
                {
                    ViewValueGetFunc = (i) => { return summaryData[i].ChRnti ?? _invisibleInt; }
                },
            });
            // Refreshed only after all three columns exist. The RNTI column falls back to
            // _invisibleInt for a row whose ChRnti is null.
            dlNBIoTChUserSummaryTable.Refresh();
        }

        /// <summary>
        /// Creates the allocation controls for the user chosen in _dlNBIoTUserIndexProvider: count,
        /// allocation selector, add and delete actions, and the subframe position of the selected
        /// allocation.
        /// </summary>
        private void AddNBIoTDownlinkPerSlotAlloc()
        {
            // Its data is a pair: delete treats Primary as the user index and Secondary as the
            // allocation index, and it also keys the subframe parameter below.
            var pdschNBIoTAllocProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().PdschNBIoTAllocProvider;

            // Allocation count of the selected user. It has no label or modifier of its own and is
            // read by the modifiers and the add guard below.
            var dlNBIoTAllocCount = new NumericParamValue(_activeCcProvider, "DemodNBIoT_DL_U_Count_Array", _dlNBIoTUserIndexProvider)
            {
            };
            AddValue(dlNBIoTAllocCount);

            var dlNBIoTAllocIndex = new EnumParamValue(_activeCcProvider, "DemodNBIoT_DL_U_Index_Array", _dlNBIoTUserIndexProvider, typeof(AllocationIndex))
            {
                LabelFunc = SoftpanelResources.Methods.DlAllocIndexArray,
                Modifier = AddDownlinkVisible(new ValueModifier<ParamValue>(
               pv =>
               {
                   // Same pattern as the user selector: locked under auto-detect or with no
                   // allocations, and entries valued above the allocation count are hidden.
                   pv.IsReadOnly = _rbAutoDetectEnabled.Value || dlNBIoTAllocCount.Value < 1;
                   foreach (var item in pv.Values)
                   {
                       item.IsVisible = (int)item.Value <= (int)dlNBIoTAllocCount.Value;
                   }
               },
               dlNBIoTAllocCount))
            };
            AddValue(dlNBIoTAllocIndex);

            var mappingGetter = Measurement.GetInterface<ILteAdvUserMappingGetter>();

            var addNBIoTActionValue = new ActionValue("AddNBIoTAllocationDL")
            {
                LabelFunc = SoftpanelResources.Methods.AddAllocation,
                Action = () =>
                {
                    // Runs only for a valid selected user with index 0 to 49. The index is passed
                    // plus one, so user index 49 is sent as 50.
                    if (_dlNBIoTUserIndexProvider.IsValid && _dlNBIoTUserIndexProvider.Data < 50)
                    {
                        mappingGetter.GetUserMapping(-1).DLAddAllocationForNBIoT(_dlNBIoTUserIndexProvider.Data + 1);
                    }
                },
                Modifier = AddDownlinkVisible(new ValueModifier<ActionValue>(
                pv =>
                {
                    // Locked under auto-detect, without a valid user, or once the user has 250 or
                    // more allocations. At 249 the button is still enabled.
                    pv.IsReadOnly = _rbAutoDetectEnabled.Value || !_dlNBIoTUserIndexProvider.IsValid || !((int)dlNBIoTAllocCount.Value < 250);
                },
                _dlNBIoTUserIndexProvider, dlNBIoTAllocCount))
            };
            AddValue(addNBIoTActionValue);

            var deleteNBIoTActionValue = new ActionValue("DeleteNBIoTAllocationDL")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteAllocation,
                Action = () =>
                {
                    // Both indexes must be valid and in range (user below 50, allocation below
                    // 250), and both are passed plus one. For example, Primary 2 and Secondary 0
                    // are sent as 3 and 1.
                    if (pdschNBIoTAllocProvider.IsValid && pdschNBIoTAllocProvider.Data.Primary < 50 && pdschNBIoTAllocProvider.Data.Secondary < 250)
                    {
                        mappingGetter.GetUserMapping(-1).DLDeleteAllocationForNBIoT(pdschNBIoTAllocProvider.Data.Primary + 1, pdschNBIoTAllocProvider.Data.Secondary + 1);
                    }
                },
                Modifier = AddDownlinkVisible(new ValueModifier<ActionValue>(
                pv =>
                {
                    // This only checks auto-detect and the allocation count. The validity and
                    // range checks happen in the action body instead.
                    pv.IsReadOnly = _rbAutoDetectEnabled.Value || dlNBIoTAllocCount.Value < 1;
                },
                dlNBIoTAllocCount))
            };
            AddValue(deleteNBIoTActionValue);

            // Keyed by the allocation pair rather than the user index, limited to 0 to 19 with a
            // default of 0.
            var dlNBIoTAllocSubframe = new NumericParamValue(_activeCcProvider, "DemodNBIoT_DL_U_Alloc_Subframe_Array", pdschNBIoTAllocProvider, new IntParameter() { MinValue = 0, MaxValue = 19, DefaultValue = 0 })
            {
                LabelFunc = SoftpanelResources.Methods.SubframePosition,
                Modifier = new ValueModifier<ParamValue>(
                pv =>
                {
                    // Visibility is set here directly from _direction instead of through
                    // AddDownlinkVisible, so this control shows only when the link type is
                    // Downlink.
                    pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                    pv.IsReadOnly = _rbAutoDetectEnabled.Value || dlNBIoTAllocCount.Value < 1;
                },
                _direction, dlNBIoTAllocCount)
            };
            AddValue(dlNBIoTAllocSubframe);
        }

        /// <summary>
        /// Builds two one-row tables that split subframes 0 to 9 and 10 to 19 of the channel-type
        /// parameter, a one-row table of control-channel include switches, and the half-subcarrier
        /// shift option.
        /// </summary>
        private void AddNBIoTDownlinkOtherParameters()
        {
            // titles has 10 entries and serves as column keys in both subframe tables, while
            // labelFunc has 20 entries. The two tables therefore share column keys but show
            // different labels.
            string[] titles = new string[] { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
            Func<string>[] labelFunc = new Func<string>[]{
                SoftpanelResources.Methods.Zero, SoftpanelResources.Methods.One, SoftpanelResources.Methods.Two, SoftpanelResources.Methods.Three,
                SoftpanelResources.Methods.Four, SoftpanelResources.Methods.Five, SoftpanelResources.Methods.Six, SoftpanelResources.Methods.Seven,
                SoftpanelResources.Methods.Eight, SoftpanelResources.Methods.Nine, SoftpanelResources.Methods.Ten, SoftpanelResources.Methods.Eleven,
                SoftpanelResources.Methods.Twelve, SoftpanelResources.Methods.Thirteen, SoftpanelResources.Methods.Fourteen, SoftpanelResources.Methods.Fifteen,
                SoftpanelResources.Methods.Sixteen, SoftpanelResources.Methods.Seventeen, SoftpanelResources.Methods.Eighteen, SoftpanelResources.Methods.Nineteen};

            // Each configuration table has exactly one row; the parameters are spread across
            // columns.
            var subframeChannelTypeConfigTable1 = new LocalDataTable("SubframeChannelTypeConfigTable1") { RowCountFunction = () => 1 };
            AddValue(subframeChannelTypeConfigTable1);
            subframeChannelTypeConfigTable1.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Subframe,
                GetFunction = (i) => { return SoftpanelResources.Methods.ChannelType(); }
            });
            for(var i = 0; i < titles.Length; i++)
            {
                // The loop index is the subframe index of the parameter, so column i edits
                // subframe i.
                var value = new EnumParamValue(_activeCcProvider, "DemodNBIoTChanTypePerSubframe", i, typeof(NBIoTDLChannelType))
                {
                    LabelFunc = labelFunc[i]
                };
                subframeChannelTypeConfigTable1.AddColumn(new EnumViewValueWrapperColumn(titles[i], new IEnumViewValue[] { value }) { LabelFunction = labelFunc[i] });
            }

            var subframeChannelTypeConfigTable2 = new LocalDataTable("SubframeChannelTypeConfigTable2") { RowCountFunction = () => 1 };
            AddValue(subframeChannelTypeConfigTable2);
            subframeChannelTypeConfigTable2.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Subframe,
                GetFunction = (i) => { return SoftpanelResources.Methods.ChannelType(); }
            });
            for (var i = 0; i < titles.Length; i++)
            {
                // Offset by 10, so i = 3 binds subframe 13 and uses the label at position 13.
                var value = new EnumParamValue(_activeCcProvider, "DemodNBIoTChanTypePerSubframe", i + 10, typeof(NBIoTDLChannelType))
                {
                    LabelFunc = labelFunc[i + 10]
                };
                subframeChannelTypeConfigTable2.AddColumn(new EnumViewValueWrapperColumn(titles[i], new IEnumViewValue[] { value }) { LabelFunction = labelFunc[i + 10] });
            }

            var controlChannelsConfigTable = new LocalDataTable("ControlChannelsConfigTable") { RowCountFunction = () => 1 };
            AddValue(controlChannelsConfigTable);
            controlChannelsConfigTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Channel,
                GetFunction = (i) => { return SoftpanelResources.Methods.Include(); }
            });

            // Each include switch is a separate parameter on the active carrier. It lives only
            // inside its column and is not passed to AddValue, and its column key differs from its
            // parameter name and label.
            var npssInclude = new EnumParamValue(_activeCcProvider, "NPSSInclude");
            controlChannelsConfigTable.AddColumn(new EnumViewValueWrapperColumn("P-SS", new IEnumViewValue[] { npssInclude })
            {
                LabelFunction = SoftpanelResources.Methods.NPSS
            });
            var nsssInclude = new EnumParamValue(_activeCcProvider, "NSSSInclude");
            controlChannelsConfigTable.AddColumn(new EnumViewValueWrapperColumn("S-SS", new IEnumViewValue[] { nsssInclude })
            {
                LabelFunction = SoftpanelResources.Methods.NSSS
            });
            var npbchInclude = new EnumParamValue(_activeCcProvider, "NPBCHInclude");
            controlChannelsConfigTable.AddColumn(new EnumViewValueWrapperColumn("PBCH", new IEnumViewValue[] { npbchInclude })
            {
                LabelFunction = SoftpanelResources.Methods.NPBCH
            });
            var npdcchInclude = new EnumParamValue(_activeCcProvider, "NPDCCHInclude");
            controlChannelsConfigTable.AddColumn(new EnumViewValueWrapperColumn("PDCCH", new IEnumViewValue[] { npdcchInclude })
            {
                LabelFunction = SoftpanelResources.Methods.NPDCCH
            });
            var nrsInclude = new EnumParamValue(_activeCcProvider, "NRSInclude");
            controlChannelsConfigTable.AddColumn(new EnumViewValueWrapperColumn("C-RS", new IEnumViewValue[] { nrsInclude })
            {
                LabelFunction = SoftpanelResources.Methods.NRS
            });

            // Half-subcarrier shift
            var halfScShift = new BooleanParamValue(_activeCcProvider, "DemodNBIoTHalfSubCarrierShift", null, BoolLabelType.CheckboxAndLabel)
            {
                InitLabelType = BoolLabelType.LabelOnly,
                LabelFunc = SoftpanelResources.Methods.ULHalfSubcarShift,
                Modifier = _modDlVisible
            };
            // Visibility follows the shared _modDlVisible modifier. It is shown as a checkbox with
            // a label, while its initial label type is label-only.
            AddValue(halfScShift);
        }
    }
}
