/*
 * Builds the downlink user-channel section of the LTE EVM setup view and supplies factory helpers
 * for the downlink parameters' view modifiers. The view holds a user selector, a user index, add
 * and delete actions, and a channel summary table. Each element gets a ValueModifier that
 * recomputes visibility and read-only state whenever one of its listed dependency values changes.
 * The shared fields _direction, _rbAutoDetectEnabled, _rbAutoDetectMode and the user counts drive
 * all of these rules. The helpers split parameters into three downlink cases: power-based
 * auto-detect, decoded auto-detect, and manual user setup.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <summary>
        /// Registers every downlink user-channel value and then the summary table. userChannel has
        /// to exist before AddUserIndexUI, which receives it along with the limit 50, the same
        /// number the AddUser rule checks.
        /// </summary>
        private void AddDownlinkUserChanSummaryTables()
        {
            var userChannel = new EnumParamValue(_activeCcProvider, "DemodLTE_DL_Index", null)
            {
                LabelFunc = SoftpanelResources.Methods.UserChannel
            };
            // Each enum entry stays visible only while its numeric value is no greater than the
            // user count. For example, with _dlUserCount at 3, entries 0 to 3 show and 4 upward
            // are hidden. Listing _dlUserCount as the dependency re-runs this whenever users are
            // added or deleted.
            userChannel.Modifier = AddDownlinkVisible(new ValueModifier<ParamValue>(pv =>
            {
                pv.IsReadOnly = _dlUserCount.Value < 1;

                foreach (var value in pv.Values)
                {
                    value.IsVisible = (int)value.Value <= (int)_dlUserCount.Value;
                }
            }, _dlUserCount));
            AddValue(userChannel);

            // userIndex is built under its own name but receives a mapping from that name to the
            // selector's parameter name.
            var overrides = new Dictionary<string, string>()
            {
                {"DemodLTE_DL_Index_Visible", "DemodLTE_DL_Index"}
            };
            var userIndex = new EnumParamValue(_activeCcProvider, "DemodLTE_DL_Index_Visible", null, overrides)
            {
                LabelFunc = SoftpanelResources.Methods.UserIndex
            };
            userIndex.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                // Unlike userChannel, its visibility is set here: it is shown only for downlink
                // with auto-detect off, which is why _direction and _rbAutoDetectEnabled are
                // dependencies.
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink && !_rbAutoDetectEnabled.Value;

                pv.IsReadOnly = _dlUserCount.Value < 1;
                foreach (var value in pv.Values)
                {
                    value.IsVisible = (int)value.Value <= (int)_dlUserCount.Value;
                }
            }, _direction, _dlUserCount, _rbAutoDetectEnabled);
            AddValue(userIndex);

            AddUserIndexUI("DlUserIndexUI", userChannel, 50);

            // The getter is fetched once and captured. Both actions call GetUserMapping(-1) only
            // when they are invoked.
            var mappingGetter = Measurement.GetInterface<ILteAdvUserMappingGetter>();
            var addUser = new ActionValue("AddUser")
            {
                LabelFunc = SoftpanelResources.Methods.AddUser,
                Action = () => mappingGetter.GetUserMapping(-1).DLAddUser()
            };
            addUser.Modifier = new ValueModifier<ActionValue>(pv =>
            {
                // This reduces to being read-only when auto-detect is on or when more than 50
                // users exist. For example, 50 users leaves AddUser enabled, while 51 disables it.
                pv.IsReadOnly = _rbAutoDetectEnabled.Value || (!_rbAutoDetectEnabled.Value && _dlUserCount.Value > 50);
            }, _rbAutoDetectEnabled, _dlUserCount);
            AddValue(addUser);

            // The user number sent is the index provider's value plus one, so a provider value of
            // 0 deletes user 1.
            var deleteUser = new ActionValue("DeleteUser")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteUser,
                Action = () => mappingGetter.GetUserMapping(-1).DLDeleteUser(_dlUserIndexProvider.Data + 1)
            };
            deleteUser.Modifier = new ValueModifier<ActionValue>(pv =>
            {
                // Delete is blocked when the index provider has no valid selection, so Data is
                // never used in that state.
                pv.IsReadOnly = _rbAutoDetectEnabled.Value || !_dlUserIndexProvider.IsValid;
            }, _rbAutoDetectEnabled, _dlUserIndexProvider);
            AddValue(deleteUser);

            // The row count comes from one of three sources. With auto-detect off it is the manual
            // user count. With auto-detect on in Auto mode it is the auto-detected count. With any
            // other mode it is the decoded count. Every one of these five inputs is a dependency,
            // so a change to any of them recomputes the count.
            var chSummaryRowCount = new ComputedValue<int>(null, "DlUserChanSummaryRowCount", requiresSingleUpdate: false,
                                                           _rbAutoDetectEnabled, _rbAutoDetectMode, _dlUserCount, _dlAutoUserCount, _dlDecodedUserCount);
            chSummaryRowCount.GetFunction = () => !_rbAutoDetectEnabled.Value ? (int)_dlUserCount.Value :
                                                  (LteDLAutoDetectMode)_rbAutoDetectMode.Value == LteDLAutoDetectMode.Auto ? (int)_dlAutoUserCount.Value :
                                                  (int)_dlDecodedUserCount.Value;
            // summaryData is shared by the closures below. UpdateResultSource builds it on first
            // use and rebuilds it once it is dirty. The cell getters dereference summaryData[i],
            // so it must have been built before any cell is read.
            LteDownlinkChSummaryViewData summaryData = null;
            var chSummaryTable = new LocalDataTableEx("DLUserChSumTable")
            {
                RowCountFunction = () => chSummaryRowCount.Value,
                UpdateResultSource = () =>
                {
                    if (summaryData == null || summaryData.IsDirty)
                    {
                        summaryData = new LteDownlinkChSummaryViewData(_activeCcProvider, _rbAutoDetectEnabled, _rbAutoDetectMode, chSummaryRowCount);
                    }
                },
                Modifier = new ValueModifier<LocalDataTableEx>((table) =>
                {
                    // Runs when the row count changes. The table is reset only when an existing
                    // data object is already dirty, and the next UpdateResultSource call then
                    // replaces that object.
                    if(summaryData != null && summaryData.IsDirty)
                    {
                        table.Reset();
                    }
                }, chSummaryRowCount)
            };
            AddValue(chSummaryTable);

            // Both bands are added before the columns. The first band shows an empty label.
            chSummaryTable.AddBand(new TableBand("BlankBand") { LabelFunction = () => string.Empty });
            chSummaryTable.AddBand(new TableBand("UESpecificRSBand") { LabelFunction = SoftpanelResources.Methods.UESpecificRS });
            chSummaryTable.AddColumn(new EnumViewValueWrapperColumn("Include") { LabelFunction = SoftpanelResources.Methods.Include,
                CellGetter = new SimpleCellGetter<IEnumViewValue> { ViewValueGetFunc = i => summaryData[i].ChInclude } });
            chSummaryTable.AddColumn(new TableResultColumn("UserIndex") { LabelFunction = SoftpanelResources.Methods.Name,
                GetFunction = (i) => summaryData[i].ChTitle });
            chSummaryTable.AddColumn(new NumericViewValueWrapperColumn("RNTI") { LabelFunction = SoftpanelResources.Methods.RNTI,
                CellGetter = new SimpleCellGetter<INumericViewValue> { ViewValueGetFunc = i => summaryData[i].ChRnti ?? _invisibleInt } });//Provide an invisible value if null
            chSummaryTable.AddColumn(new EnumViewValueWrapperColumn("Present") { LabelFunction = SoftpanelResources.Methods.Present,
                CellGetter = new SimpleCellGetter<IEnumViewValue> { ViewValueGetFunc = i => summaryData[i].UersActive ?? _invisibleBool } });//Provide an invisible value if null
            chSummaryTable.AddColumn(new EnumViewValueWrapperColumn("SubInclude") { LabelFunction = SoftpanelResources.Methods.Include,
                CellGetter = new SimpleCellGetter<IEnumViewValue> { ViewValueGetFunc = i => summaryData[i].UersInclude ?? _invisibleBool } });//Provide an invisible value if null
            chSummaryTable.AddColumn(new NumericViewValueWrapperColumn("PowerdB") { LabelFunction = SoftpanelResources.Methods.PowerdB,
                CellGetter = new SimpleCellGetter<INumericViewValue> { ViewValueGetFunc = i => summaryData[i].UersPowerBoost ?? _invisibleInt } });//Provide an invisible value if null
            chSummaryTable.AddColumn(new EnumViewValueWrapperColumn("DemodLTE_DL_U_UERSTxPortNo_Array") { LabelFunction = SoftpanelResources.Methods.Port,
                CellGetter = new SimpleCellGetter<IEnumViewValue> { ViewValueGetFunc = i => summaryData[i].UersPort ?? _invisibleBool } });//Provide an invisible value if null
            chSummaryTable.AddColumn(new NumericViewValueWrapperColumn("NSCID") { LabelFunction = SoftpanelResources.Methods.NSCID,
                 CellGetter = new SimpleCellGetter<INumericViewValue> { ViewValueGetFunc = i => summaryData[i].UersNscid ?? _invisibleInt } });//Provide an invisible value if null
            // Refresh is called only after every band and column has been attached.
            chSummaryTable.Refresh();
        }

        /// <summary>
        /// Makes a parameter visible only for downlink with auto-detect on in Auto mode, and only
        /// while the local modulation format equals lmf. "LocalLteModFmt" must already be
        /// registered as a LocalEnumValueEx&lt;LteModFmt&gt;, otherwise the lookup or the explicit
        /// cast fails at creation time.
        /// </summary>
        private ValueModifier<ParamValue> CreateAutoPowerBasedValueModifier(LteModFmt lmf)
        {
            var localLteModFmt = (LocalEnumValueEx<LteModFmt>)Values["LocalLteModFmt"];
            return new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink
                    && localLteModFmt.Value == lmf
                    && _rbAutoDetectEnabled.Value
                    && (LteDLAutoDetectMode)_rbAutoDetectMode.Value == LteDLAutoDetectMode.Auto;
            }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode, localLteModFmt);
        }

        /// <summary>
        /// Uses the same visibility rule as the power-based modifier and adds read-only state
        /// whenever enabled is false. Listing enabled as a dependency makes a toggle re-evaluate
        /// the rule.
        /// </summary>
        private ValueModifier<ParamValue> CreateAutoPowerBasedEnabledValueModifier(LteModFmt lmf, BooleanParamValue enabled)
        {
            var localLteModFmt = (LocalEnumValueEx<LteModFmt>)Values["LocalLteModFmt"];
            return new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink
                    && localLteModFmt.Value == lmf
                    && _rbAutoDetectEnabled.Value
                    && (LteDLAutoDetectMode)_rbAutoDetectMode.Value == LteDLAutoDetectMode.Auto;

                pv.IsReadOnly = !enabled.Value;
            }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode, localLteModFmt, enabled);
        }

        /// <summary>
        /// Makes a parameter visible only for downlink with auto-detect on in Decoded mode. It
        /// becomes read-only until at least one decoded user exists.
        /// </summary>
        private ValueModifier<ParamValue> CreateAutoDecodedBasedValueModifier()
        {
            return new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink
                    && _rbAutoDetectEnabled.Value
                    && (LteDLAutoDetectMode)_rbAutoDetectMode.Value == LteDLAutoDetectMode.Decoded;

                pv.IsReadOnly = _dlDecodedUserCount.Value < 1;
            }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode, _dlDecodedUserCount);
        }

        /// <summary>
        /// Combines the decoded-mode rule with the enabled flag, so the parameter is read-only if
        /// no decoded users exist or enabled is false.
        /// </summary>
        private ValueModifier<ParamValue> CreateAutoDecodedBasedEnabledValueModifier(BooleanParamValue enabled)
        {
            return new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink
                    && _rbAutoDetectEnabled.Value
                    && (LteDLAutoDetectMode)_rbAutoDetectMode.Value == LteDLAutoDetectMode.Decoded;

                pv.IsReadOnly = _dlDecodedUserCount.Value < 1 || !enabled.Value;
            }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode, _dlDecodedUserCount, enabled);
        }

        /// <summary>
        /// Applies to manual user parameters, which are shown for downlink with auto-detect off and
        /// are read-only while the manual user count is below 1.
        /// </summary>
        private ValueModifier<ParamValue> CreateDLManUserValueModifier()
        {
            return new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink && !_rbAutoDetectEnabled.Value;

                pv.IsReadOnly = _dlUserCount.Value < 1;

            }, _direction, _rbAutoDetectEnabled, _dlUserCount);
        }

        /// <summary>
        /// Both branches share the same rules. They differ only in whether enabled is read and
        /// listed as a dependency, so passing a null enabled never dereferences it.
        /// </summary>
        private ValueModifier<ParamValue> CreateDLManUser4CoupleEnabledValueModifier(BooleanParamValue couple, BooleanParamValue enabled = null)
        {
            if (enabled == null)
            {
                return new ValueModifier<ParamValue>(pv =>
                {
                    pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink && !_rbAutoDetectEnabled.Value;

                    pv.IsReadOnly = _dlUserCount.Value < 1 || !couple.Value;
                    // The check matches EnumParamValue exactly, not subclasses. For such values
                    // the qam256 entry is shown only when _homEnabled exists and is true, and a
                    // null _homEnabled hides it.
                    if (pv.GetType() == typeof(EnumParamValue))
                    {
                        ((EnumParamValue)pv).GetMemberInfo(LteModFmt.qam256).IsVisible = _homEnabled != null ? _homEnabled.Value : false;
                    }
                }, _direction, _rbAutoDetectEnabled, _dlUserCount, _homEnabled, couple);
            }

            return new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink && !_rbAutoDetectEnabled.Value;

                // With enabled supplied, any one of these conditions makes the value read-only: no
                // manual users, couple off, or enabled off.
                pv.IsReadOnly = _dlUserCount.Value < 1 || !couple.Value || !enabled.Value;
                if (pv.GetType() == typeof(EnumParamValue))
                {
                    ((EnumParamValue)pv).GetMemberInfo(LteModFmt.qam256).IsVisible = _homEnabled != null ? _homEnabled.Value : false;
                }
            }, _direction, _rbAutoDetectEnabled, _dlUserCount, _homEnabled, couple, enabled);
        }
    }
}
