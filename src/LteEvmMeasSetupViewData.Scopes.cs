/*
 * Supplies the setup view's downlink and uplink user, allocation, precoding and hopping controls
 * with their visibility, read-only state, row counts and per-row values. Each nested scope holds
 * an owner back-reference and reads the owner's shared state, chiefly _rbAutoDetectEnabled,
 * _rbAutoDetectMode, _direction and the user counts and index providers, so owner must be assigned
 * before any member is called. Update methods take the control they govern and set IsVisible,
 * IsReadOnly or per-choice visibility. Add and delete actions go through
 * mappingGetter.GetUserMapping(-1) and turn zero-based selector indices into one-based numbers.
 * The downlink channel summary rows are served from summaryData, which RefreshSummaryData must
 * create before any row accessor runs.
 */
using System;
using System.Collections.Generic;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
    private sealed partial class DownlinkDetectModeScope {
        /// <summary>
        /// Back-reference to the enclosing view data; every member of this scope reads the
        /// auto-detect flag, counts or the active carrier provider through it.
        /// </summary>
        public LteEvmMeasSetupViewData owner;
        /// <summary>
        /// Holds the label delegate made by InitAutoDetectLabel, so initialising the label again
        /// reuses that delegate instead of creating a new one.
        /// </summary>
        public Func<string> pdschLabelFunc;
        /// <summary>
        /// Source of the detect-mode table row count; this scope only reads it, so whatever assigns
        /// it decides when it recomputes.
        /// </summary>
        public ComputedValue<int> detectModeDemodTableRowCount;

        /// <summary>
        /// Builds a new enum view on each call, bound to element i of the manual include array on
        /// the active carrier. The _modDlManualVisible modifier is attached so the owner's
        /// manual-visibility rule also governs this cell.
        /// </summary>
        public Keysight.XFramework.Common.IEnumViewValue GetManualIncludeValue(int i)
        {
            return (Keysight.XFramework.Common.IEnumViewValue)((Keysight.XFramework.Presentation.ValueMetadataBase)new EnumParamValue(this.owner._activeCcProvider, "DemodLTE_DL_U_Include_Array", i, typeof(global::Agilent.SA.Measurements.Lte.LteInclude), ((System.Collections.Generic.IDictionary<string, string>)(null)))
            {
                Modifier = this.owner._modDlManualVisible
            });
        }

        /// <summary>
        /// Same construction as GetManualIncludeValue, but bound to the auto-decode include array
        /// and gated by _modDlNonPowerBasedVisible instead.
        /// </summary>
        public Keysight.XFramework.Common.IEnumViewValue GetAutoDecodeIncludeValue(int i)
        {
            return (Keysight.XFramework.Common.IEnumViewValue)((Keysight.XFramework.Presentation.ValueMetadataBase)new EnumParamValue(this.owner._activeCcProvider, "DemodLTE_Auto_Decode_DL_U_Include_Array", i, typeof(global::Agilent.SA.Measurements.Lte.LteInclude), ((System.Collections.Generic.IDictionary<string, string>)(null)))
            {
                Modifier = this.owner._modDlNonPowerBasedVisible
            });
        }

        /// <summary>
        /// Returns zero while auto-detect is off, so a table sized by this count shows no rows;
        /// with auto-detect on it passes _dlAutoUserCount through, e.g. 4 auto users gives 4 rows.
        /// </summary>
        public int GetAutoUserCount()
        {
            return (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value ? (int)this.owner._dlAutoUserCount.Value : 0;
        }

        /// <summary>
        /// Unwraps the shared computed count so a table can read it as a plain int.
        /// </summary>
        public int GetDetectModeRowCount()
        {
            return (int)this.detectModeDemodTableRowCount.Value;
        }

        /// <summary>
        /// Table visibility follows the auto-detect flag directly: shown when on, hidden when off.
        /// </summary>
        public void UpdateAutoDetectTable(LocalDataTableEx table)
        {
            ((Keysight.XFramework.Presentation.LocalDataTable)table).IsVisible = (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
        }

        /// <summary>
        /// The ?? assignment creates the GetPdschLabel delegate on the first call and reuses it
        /// afterwards; because the label stores a function, not a string, its text is evaluated
        /// again each time it is read.
        /// </summary>
        public void InitAutoDetectLabel(LocalLabelEx label)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)label).LabelFunc = this.pdschLabelFunc ?? (this.pdschLabelFunc = this.GetPdschLabel);
        }

        /// <summary>
        /// Picks the auto-decoded resource text while auto-detect is on and the manual text
        /// otherwise; read through LabelFunc, the label follows the flag without being initialised
        /// again.
        /// </summary>
        public string GetPdschLabel()
        {
            return (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value ? global::Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AutoDecodedPDSCH() : global::Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ManPDSCH();
        }

        /// <summary>
        /// Same visibility rule as UpdateAutoDetectTable, so the label and the table appear and
        /// disappear together.
        /// </summary>
        public void UpdateAutoDetectLabel(LocalLabelEx label)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)label).IsVisible = (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
        }
    }

    /// <summary>
    /// Covers downlink user editing and the channel summary table: user add and delete go through
    /// mappingGetter, and rows are served from summaryData, which shares its row count with this
    /// scope through chSummaryRowCount.
    /// </summary>
    private sealed class DownlinkUserScope {
        public LteEvmMeasSetupViewData owner;
        public global::Agilent.SA.Measurements.LteAdvEvm.ILteAdvUserMappingGetter mappingGetter;
        /// <summary>
        /// Passed into the summary constructor, so the summary object and GetChSummaryRowCount read
        /// the same computed count.
        /// </summary>
        public ComputedValue<int> chSummaryRowCount;
        /// <summary>
        /// Null until RefreshSummaryData first runs; the row accessors below dereference it without
        /// a null check.
        /// </summary>
        public global::Xsa.Presentation.LteDownlinkChSummaryViewData summaryData;

        /// <summary>
        /// Read-only when there are no downlink users, and each choice numbered above the user
        /// count is hidden; e.g. with 3 users choices 1 to 3 stay visible and 4 onward are hidden.
        /// Choice values must be ints for the casts to succeed.
        /// </summary>
        public void UpdateUserSelector(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.owner._dlUserCount.Value < 1;
            foreach (Keysight.XFramework.Common.EnumMemberInfo d in ((Keysight.XFramework.Common.IEnumViewValue)pv).Values)
            {
                d.IsVisible = (int)d.Value <= (int)this.owner._dlUserCount.Value;
            }
        }

        /// <summary>
        /// Adds to the UpdateUserSelector rules that the manual selector shows only when measuring
        /// downlink with auto-detect off.
        /// </summary>
        public void UpdateManualUserSelector(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.owner._dlUserCount.Value < 1;
            foreach (Keysight.XFramework.Common.EnumMemberInfo d in ((Keysight.XFramework.Common.IEnumViewValue)pv).Values)
            {
                d.IsVisible = (int)d.Value <= (int)this.owner._dlUserCount.Value;
            }
        }

        /// <summary>
        /// Passes -1 to GetUserMapping, as every add and delete action in this file does, and
        /// appends a downlink user to the mapping it returns.
        /// </summary>
        public void AddUser()
        {
            this.mappingGetter.GetUserMapping(-1).DLAddUser();
        }

        /// <summary>
        /// The expression reduces to auto-detect on OR more than 50 users: with auto-detect off, 50
        /// users leaves Add enabled and 51 makes it read-only.
        /// </summary>
        public void UpdateAddUser(ActionValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value || !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value && this.owner._dlUserCount.Value > 50;
        }

        /// <summary>
        /// The selector index is zero-based while DLDeleteUser takes a one-based number, so index 0
        /// deletes user 1. Validity is not checked here; UpdateDeleteUser keeps the action
        /// read-only while the selection is invalid.
        /// </summary>
        public void DeleteUser()
        {
            this.mappingGetter.GetUserMapping(-1).DLDeleteUser(this.owner._dlUserIndexProvider.Data + 1);
        }

        /// <summary>
        /// Read-only under auto-detect or when no user is validly selected.
        /// </summary>
        public void UpdateDeleteUser(ActionValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value || !this.owner._dlUserIndexProvider.IsValid;
        }

        /// <summary>
        /// Picks the count by mode: manual uses _dlUserCount; auto with PowerBased uses
        /// _dlAutoUserCount; any other auto mode uses _dlDecodedUserCount. E.g. auto on,
        /// NonPowerBased, 3 decoded users gives 3 rows whatever the manual count is.
        /// </summary>
        public int ComputeChSummaryRowCount()
        {
            return !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value ? (int)this.owner._dlUserCount.Value : (global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode)((ParamValue)this.owner._rbAutoDetectMode).Value == global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode.PowerBased ? (int)this.owner._dlAutoUserCount.Value : (int)this.owner._dlDecodedUserCount.Value;
        }

        /// <summary>
        /// Unwraps the shared computed count for the table.
        /// </summary>
        public int GetChSummaryRowCount()
        {
            return (int)this.chSummaryRowCount.Value;
        }

        /// <summary>
        /// Builds a new summary only when none exists or the current one reports IsDirty; otherwise
        /// the existing instance and its rows are kept. The new instance gets the shared
        /// chSummaryRowCount, so its rows follow ComputeChSummaryRowCount.
        /// </summary>
        public void RefreshSummaryData()
        {
            if (this.summaryData == null || this.summaryData.IsDirty)
            {
                this.summaryData = new global::Xsa.Presentation.LteDownlinkChSummaryViewData(this.owner._activeCcProvider, this.owner._rbAutoDetectEnabled, this.owner._rbAutoDetectMode, this.chSummaryRowCount);
            }
        }

        /// <summary>
        /// Resets the table only when an existing summary is dirty; since RefreshSummaryData
        /// replaces a dirty instance, this must run before that replacement to see the dirty state.
        /// </summary>
        public void ResetSummaryTable(LocalDataTableEx table)
        {
            if (this.summaryData != null && this.summaryData.IsDirty)
            {
                ((Keysight.XFramework.Presentation.LocalDataTable)table).Reset();
            }
        }

        /// <summary>
        /// The row accessors index summaryData directly and need RefreshSummaryData to have run;
        /// with summaryData still null they throw.
        /// </summary>
        public Keysight.XFramework.Common.IEnumViewValue GetChInclude(int i)
        {
            return this.summaryData[i].ChInclude;
        }

        public object GetChTitle(int i)
        {
            return this.summaryData[i].ChTitle;
        }

        public Keysight.XFramework.Common.INumericViewValue GetChRnti(int i)
        {
            // Rows without an RNTI view get the owner's shared _invisibleInt, so the cell always
            // receives a non-null view; the user accessors below follow the same fallback pattern.
            return this.summaryData[i].ChRnti ?? this.owner._invisibleInt;
        }

        public Keysight.XFramework.Common.IEnumViewValue GetUserActive(int i)
        {
            return this.summaryData[i].UersActive ?? this.owner._invisibleBool;
        }

        public Keysight.XFramework.Common.IEnumViewValue GetUserInclude(int i)
        {
            return this.summaryData[i].UersInclude ?? this.owner._invisibleBool;
        }

        public Keysight.XFramework.Common.INumericViewValue GetUserPowerBoost(int i)
        {
            return this.summaryData[i].UersPowerBoost ?? this.owner._invisibleInt;
        }

        public Keysight.XFramework.Common.IEnumViewValue GetUserPort(int i)
        {
            // Falls back to _invisibleBool, the placeholder used for every enum-typed column here.
            return this.summaryData[i].UersPort ?? this.owner._invisibleBool;
        }

        public Keysight.XFramework.Common.INumericViewValue GetUserNscid(int i)
        {
            return this.summaryData[i].UersNscid ?? this.owner._invisibleInt;
        }
    }

    /// <summary>
    /// Drives downlink precoding cells in two parallel sets: the Auto methods read autoPrecoding
    /// and autoNumLayers and show only while auto-detect is on; the manual methods read precoding
    /// and numLayers and show only while it is off. In both sets a single transmit antenna (Ant1)
    /// makes every cell read-only.
    /// </summary>
    private sealed class DownlinkPrecodingScope {
        public LteEvmMeasSetupViewData owner;
        public EnumParamValue autoPrecoding;
        public EnumParamValue precoding;
        public NumericParamValue autoNumLayers;
        public NumericParamValue numLayers;

        /// <summary>
        /// Visible only when measuring downlink with auto-detect on in PowerBased mode; otherwise
        /// hidden.
        /// </summary>
        public void UpdateAutoModulation(LocalValueEx<global::Agilent.SA.Measurements.Lte.LteModFmt> pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value && (global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode)((ParamValue)this.owner._rbAutoDetectMode).Value == global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode.PowerBased;
        }

        /// <summary>
        /// The NonPowerBased counterpart of UpdateAutoModulation; choices above the decoded user
        /// count are hidden, e.g. 2 decoded users hides choice 3 onward.
        /// </summary>
        public void UpdateAutoDecodedUserSelector(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value && (global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode)((ParamValue)this.owner._rbAutoDetectMode).Value == global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode.NonPowerBased;
            foreach (Keysight.XFramework.Common.EnumMemberInfo d in ((Keysight.XFramework.Common.IEnumViewValue)pv).Values)
            {
                d.IsVisible = (int)d.Value <= (int)this.owner._dlDecodedUserCount.Value;
            }
        }

        /// <summary>
        /// Shown for any auto mode, but editable only in PowerBased mode with more than one
        /// antenna.
        /// </summary>
        public void UpdateAutoTxValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode)((ParamValue)this.owner._rbAutoDetectMode).Value != global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode.PowerBased || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1;
        }

        /// <summary>
        /// Manual counterpart: editable only with at least one user and more than one antenna.
        /// </summary>
        public void UpdateTxValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.owner._dlUserCount.Value < 1 || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1;
        }

        /// <summary>
        /// On top of the UpdateAutoTxValue rules, autoPrecoding must be Multiplexing for the cell
        /// to be editable.
        /// </summary>
        public void UpdateAutoMultiplexingValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode)((ParamValue)this.owner._rbAutoDetectMode).Value != global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode.PowerBased || (global::Agilent.SA.Measurements.Lte.LteUserPrecodingType)((ParamValue)this.autoPrecoding).Value != global::Agilent.SA.Measurements.Lte.LteUserPrecodingType.Multiplexing || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1;
        }

        /// <summary>
        /// Manual counterpart, checking precoding and the user count instead of the auto mode.
        /// </summary>
        public void UpdateMultiplexingValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.owner._dlUserCount.Value < 1 || (global::Agilent.SA.Measurements.Lte.LteUserPrecodingType)((ParamValue)this.precoding).Value != global::Agilent.SA.Measurements.Lte.LteUserPrecodingType.Multiplexing || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1;
        }

        /// <summary>
        /// Adds a layer check to the multiplexing rules: with autoNumLayers 1 the cell stays
        /// read-only even when PowerBased, Multiplexing and several antennas all hold; with 2 it
        /// becomes editable.
        /// </summary>
        public void UpdateAutoMultiLayerValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode)((ParamValue)this.owner._rbAutoDetectMode).Value != global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode.PowerBased || (global::Agilent.SA.Measurements.Lte.LteUserPrecodingType)((ParamValue)this.autoPrecoding).Value != global::Agilent.SA.Measurements.Lte.LteUserPrecodingType.Multiplexing || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1 || this.autoNumLayers.Value <= 1;
        }

        /// <summary>
        /// Example: auto-detect off, 2 users, precoding Multiplexing, 2 antennas and numLayers 1
        /// gives read-only; raising numLayers to 2 makes it editable.
        /// </summary>
        public void UpdateMultiLayerValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.owner._dlUserCount.Value < 1 || (global::Agilent.SA.Measurements.Lte.LteUserPrecodingType)((ParamValue)this.precoding).Value != global::Agilent.SA.Measurements.Lte.LteUserPrecodingType.Multiplexing || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1 || this.numLayers.Value <= 1;
        }

        /// <summary>
        /// Same visibility and read-only rules as UpdateAutoMultiLayerValue.
        /// </summary>
        public void UpdateAutoSecondMultiLayerValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode)((ParamValue)this.owner._rbAutoDetectMode).Value != global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode.PowerBased || (global::Agilent.SA.Measurements.Lte.LteUserPrecodingType)((ParamValue)this.autoPrecoding).Value != global::Agilent.SA.Measurements.Lte.LteUserPrecodingType.Multiplexing || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1 || this.autoNumLayers.Value <= 1;
        }

        /// <summary>
        /// Same rules as UpdateMultiLayerValue.
        /// </summary>
        public void UpdateSecondMultiLayerValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.owner._dlUserCount.Value < 1 || (global::Agilent.SA.Measurements.Lte.LteUserPrecodingType)((ParamValue)this.precoding).Value != global::Agilent.SA.Measurements.Lte.LteUserPrecodingType.Multiplexing || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1 || this.numLayers.Value <= 1;
        }

        /// <summary>
        /// Same rules as UpdateAutoMultiplexingValue, with no layer check.
        /// </summary>
        public void UpdateAutoSecondMultiplexingValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode)((ParamValue)this.owner._rbAutoDetectMode).Value != global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode.PowerBased || (global::Agilent.SA.Measurements.Lte.LteUserPrecodingType)((ParamValue)this.autoPrecoding).Value != global::Agilent.SA.Measurements.Lte.LteUserPrecodingType.Multiplexing || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1;
        }

        /// <summary>
        /// Same rules as UpdateMultiplexingValue, with no layer check.
        /// </summary>
        public void UpdateSecondMultiplexingValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureDownlink && !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.owner._dlUserCount.Value < 1 || (global::Agilent.SA.Measurements.Lte.LteUserPrecodingType)((ParamValue)this.precoding).Value != global::Agilent.SA.Measurements.Lte.LteUserPrecodingType.Multiplexing || (global::Agilent.SA.Measurements.Lte.LteNumTxAntenna)((ParamValue)this.owner._txAntennaNum).Value == global::Agilent.SA.Measurements.Lte.LteNumTxAntenna.Ant1;
        }
    }

    /// <summary>
    /// Handles downlink allocation selection and the add and delete actions; dlAllocCount bounds
    /// the selector and the add limit, and pdschAllocProvider supplies the pair deleted.
    /// </summary>
    private sealed class DownlinkAllocationScope {
        public NumericParamValue dlAllocCount;
        public LteEvmMeasSetupViewData owner;
        public global::Agilent.SA.Measurements.LteAdvEvm.ILteAdvUserMappingGetter mappingGetter;
        /// <summary>
        /// Primary and Secondary are zero-based; DeleteAllocation checks Primary against 50 and
        /// Secondary against 250, the same limits used for users and allocations in this scope.
        /// </summary>
        public global::Agilent.SA.InstInterfaces.IValidUiDataProvider<global::Agilent.SA.InstInterfaces.ITwoDimIndex> pdschAllocProvider;

        /// <summary>
        /// Read-only with no allocations; choices above the count are hidden, e.g. 2 allocations
        /// leaves choices 1 and 2 visible.
        /// </summary>
        public void UpdateAllocSelector(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.dlAllocCount.Value < 1;
            foreach (Keysight.XFramework.Common.EnumMemberInfo d in ((Keysight.XFramework.Common.IEnumViewValue)pv).Values)
            {
                d.IsVisible = (int)d.Value <= (int)this.dlAllocCount.Value;
            }
        }

        /// <summary>
        /// Runs only for a valid user index below 50, and passes it one-based: index 49 adds to
        /// user 50, while index 50 does nothing, with no error.
        /// </summary>
        public void AddAllocation()
        {
            if (this.owner._dlUserIndexProvider.IsValid && this.owner._dlUserIndexProvider.Data < 50)
            {
                this.mappingGetter.GetUserMapping(-1).DLAddAllocation(this.owner._dlUserIndexProvider.Data + 1);
            }
        }

        /// <summary>
        /// Read-only under auto-detect, without a valid user, or at 250 allocations or more: 249
        /// leaves Add enabled, 250 disables it.
        /// </summary>
        public void UpdateAddAllocation(ActionValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value || !this.owner._dlUserIndexProvider.IsValid || !((int)this.dlAllocCount.Value < 250);
        }

        /// <summary>
        /// Converts both indices to one-based numbers, e.g. Primary 2 and Secondary 0 call
        /// DLDeleteAllocation(3, 1); an invalid or out-of-range pair is skipped silently.
        /// </summary>
        public void DeleteAllocation()
        {
            if (this.pdschAllocProvider.IsValid && this.pdschAllocProvider.Data.Primary < 50 && this.pdschAllocProvider.Data.Secondary < 250)
            {
                this.mappingGetter.GetUserMapping(-1).DLDeleteAllocation(this.pdschAllocProvider.Data.Primary + 1, this.pdschAllocProvider.Data.Secondary + 1);
            }
        }

        /// <summary>
        /// Checks only auto-detect and the allocation count; selection validity is checked inside
        /// DeleteAllocation itself.
        /// </summary>
        public void UpdateDeleteAllocation(ActionValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value || this.dlAllocCount.Value < 1;
        }
    }

    /// <summary>
    /// Uplink counterpart of the user scope: user editing goes through mappingGetter, the table
    /// size comes from _ulEffectiveUserCount, and each cell getter switches between per-user array
    /// parameters when auto-detect is off and single auto parameters when it is on.
    /// </summary>
    private sealed class UplinkUserScope {
        public LteEvmMeasSetupViewData owner;
        public global::Agilent.SA.Measurements.LteAdvEvm.ILteAdvUserMappingGetter mappingGetter;

        /// <summary>
        /// Unlike the downlink selector, this one is also read-only while auto-detect is on;
        /// choices above the uplink user count are hidden.
        /// </summary>
        public void UpdateUserSelector(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = this.owner._ulUserCount.Value < 1 || (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value;
            foreach (Keysight.XFramework.Common.EnumMemberInfo d in ((Keysight.XFramework.Common.IEnumViewValue)pv).Values)
            {
                d.IsVisible = (int)d.Value <= (int)this.owner._ulUserCount.Value;
            }
        }

        /// <summary>
        /// Appends an uplink user to the mapping returned for -1.
        /// </summary>
        public void AddUser()
        {
            this.mappingGetter.GetUserMapping(-1).ULAddUser();
        }

        /// <summary>
        /// Uses &gt;= 50 here: with auto-detect off, 49 users leaves Add enabled and 50 makes it
        /// read-only.
        /// </summary>
        public void UpdateAddUser(ActionValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value || !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value && this.owner._ulUserCount.Value >= 50;
        }

        /// <summary>
        /// Zero-based selection to one-based user number, so index 0 deletes user 1;
        /// UpdateDeleteUser keeps the action read-only while the selection is invalid.
        /// </summary>
        public void DeleteUser()
        {
            this.mappingGetter.GetUserMapping(-1).ULDeleteUser(this.owner._ulUserIndexProvider.Data + 1);
        }

        /// <summary>
        /// Reduces to auto-detect on, no valid selection, or no uplink users.
        /// </summary>
        public void UpdateDeleteUser(ActionValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = (bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value || !this.owner._ulUserIndexProvider.IsValid || !(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value && this.owner._ulUserCount.Value < 1;
        }

        /// <summary>
        /// Row count comes from the owner's effective uplink count, not _ulUserCount directly.
        /// </summary>
        public int GetUserRowCount()
        {
            return (int)this.owner._ulEffectiveUserCount.Value;
        }

        /// <summary>
        /// With auto-detect off, returns element i of the per-user cell ID array with _modUlHasUser
        /// attached; with it on, returns the U1 auto parameter without a modifier. Each call builds
        /// a new view.
        /// </summary>
        public Keysight.XFramework.Common.INumericViewValue GetCellId(int i)
        {
            if (!(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value)
            {
                return (Keysight.XFramework.Common.INumericViewValue)((Keysight.XFramework.Presentation.ValueMetadataBase)new NumericParamValue(this.owner._activeCcProvider, "DemodLTE_UL_U_CellID_Array", i, ((System.Collections.Generic.IDictionary<string, string>)(null)), true)
                {
                    Modifier = this.owner._modUlHasUser
                });
            }
            return new NumericParamValue(this.owner._activeCcProvider, "DemodLTE_Auto_UL_U1_CellID", ((System.Collections.Generic.IDictionary<string, string>)(null)), true);
        }

        /// <summary>
        /// Same manual and auto split as GetCellId, for the RNTI parameters.
        /// </summary>
        public Keysight.XFramework.Common.INumericViewValue GetRnti(int i)
        {
            if (!(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value)
            {
                return (Keysight.XFramework.Common.INumericViewValue)((Keysight.XFramework.Presentation.ValueMetadataBase)new NumericParamValue(this.owner._activeCcProvider, "DemodLTE_UL_U_RNTI_Array", i, ((System.Collections.Generic.IDictionary<string, string>)(null)), true)
                {
                    Modifier = this.owner._modUlHasUser
                });
            }
            return new NumericParamValue(this.owner._activeCcProvider, "DemodLTE_Auto_UL_U1_RNTI", ((System.Collections.Generic.IDictionary<string, string>)(null)), true);
        }

        /// <summary>
        /// Same manual and auto split as GetCellId, for the system frame number parameters.
        /// </summary>
        public Keysight.XFramework.Common.INumericViewValue GetSysFrameNo(int i)
        {
            if (!(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value)
            {
                return (Keysight.XFramework.Common.INumericViewValue)((Keysight.XFramework.Presentation.ValueMetadataBase)new NumericParamValue(this.owner._activeCcProvider, "DemodLTE_UL_U_SysFrameNo_Array", i, ((System.Collections.Generic.IDictionary<string, string>)(null)), true)
                {
                    Modifier = this.owner._modUlHasUser
                });
            }
            return new NumericParamValue(this.owner._activeCcProvider, "DemodLTE_Auto_UL_U1_SysFrameNo", ((System.Collections.Generic.IDictionary<string, string>)(null)), true);
        }

        /// <summary>
        /// Boolean counterpart of GetCellId, shown with On/Off labels in both branches.
        /// </summary>
        public Keysight.XFramework.Common.IEnumViewValue GetGroupHop(int i)
        {
            if (!(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value)
            {
                return (Keysight.XFramework.Common.IEnumViewValue)((Keysight.XFramework.Presentation.ValueMetadataBase)new BooleanParamValue(this.owner._activeCcProvider, "DemodLTE_UL_U_GroupHop_Array", i, ((System.Collections.Generic.IDictionary<string, string>)(null)), BoolLabelType.OnOff)
                {
                    Modifier = this.owner._modUlHasUser
                });
            }
            return new BooleanParamValue(this.owner._activeCcProvider, "DemodLTE_Auto_UL_U1_GroupHop", ((System.Collections.Generic.IDictionary<string, string>)(null)), BoolLabelType.OnOff);
        }

        /// <summary>
        /// Same as GetGroupHop, for the sequence hopping parameters.
        /// </summary>
        public Keysight.XFramework.Common.IEnumViewValue GetSeqHop(int i)
        {
            if (!(bool)((ParamValue)this.owner._rbAutoDetectEnabled).Value)
            {
                return (Keysight.XFramework.Common.IEnumViewValue)((Keysight.XFramework.Presentation.ValueMetadataBase)new BooleanParamValue(this.owner._activeCcProvider, "DemodLTE_UL_U_SeqHop_Array", i, ((System.Collections.Generic.IDictionary<string, string>)(null)), BoolLabelType.OnOff)
                {
                    Modifier = this.owner._modUlHasUser
                });
            }
            return new BooleanParamValue(this.owner._activeCcProvider, "DemodLTE_Auto_UL_U1_SeqHop", ((System.Collections.Generic.IDictionary<string, string>)(null)), BoolLabelType.OnOff);
        }
    }

    private sealed partial class UplinkPuschScope {
        /// <summary>
        /// Gates nearly every edit in this scope: while it is off, each Update method here except
        /// UpdateFreqHopTypeChoices marks its cell read-only.
        /// </summary>
        public BooleanParamValue puschActive;
        public LteEvmMeasSetupViewData owner;
        public BooleanParamValue puschAutoSync;
        /// <summary>
        /// The hop type and hop mode views are two projections of the one combined puschFreqHopping
        /// value; their getters and setters below recombine them.
        /// </summary>
        public TransformedEnumParamValue<global::Agilent.SA.Measurements.Lte.LtePuschFreqHopType> puschFreqHopType;
        public TransformedEnumParamValue<global::Agilent.SA.Measurements.Lte.LtePuschFreqHopMode> puschFreqHopMode;
        /// <summary>
        /// Last mode returned by GetFreqHopMode and passed back in on the next read; it holds
        /// default(LtePuschFreqHopMode) until the first read.
        /// </summary>
        public global::Agilent.SA.Measurements.Lte.LtePuschFreqHopMode prevHopMode;
        public EnumParamValue puschFreqHopping;
        public BooleanParamValue puschUseChParams;
        public BooleanParamValue puschUseCSFromDCI;
        public NumericParamValue puschSlotCount;
        public global::Agilent.SA.Measurements.LteAdvEvm.ILteAdvUserMappingGetter mappingGetter;
        public global::Agilent.SA.InstInterfaces.IValidUiDataProvider<global::Agilent.SA.InstInterfaces.ITwoDimIndex> puschAllocProvider;
        public NumericParamValue ulPuschSlotSlotStart;
        public NumericParamValue ulPuschCountIndexArray;

        /// <summary>
        /// Read-only while the channel is inactive or no auto user is validly selected.
        /// </summary>
        public void UpdatePuschValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = !(bool)((ParamValue)this.puschActive).Value || !this.owner._ulAutoUserIndexProvider.IsValid;
        }

        /// <summary>
        /// As UpdatePuschValue, and also read-only while auto sync is on.
        /// </summary>
        public void UpdatePuschSyncValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = !(bool)((ParamValue)this.puschActive).Value || (bool)((ParamValue)this.puschAutoSync).Value || !this.owner._ulAutoUserIndexProvider.IsValid;
        }

        /// <summary>
        /// Only the Inter and Subband choices are touched: hidden for LteBW3, LteBW5 or LteBW10,
        /// shown for any other bandwidth; every other choice keeps its visibility.
        /// </summary>
        public void UpdateFreqHopTypeChoices(ParamValue pv)
        {
            bool hideInterAndSubband = (global::Agilent.SA.Types.LteBWType)((ParamValue)this.owner._activeCcBw).Value == global::Agilent.SA.Types.LteBWType.LteBW3 || (global::Agilent.SA.Types.LteBWType)((ParamValue)this.owner._activeCcBw).Value == global::Agilent.SA.Types.LteBWType.LteBW5 || (global::Agilent.SA.Types.LteBWType)((ParamValue)this.owner._activeCcBw).Value == global::Agilent.SA.Types.LteBWType.LteBW10;
            foreach (Keysight.XFramework.Common.EnumMemberInfo e in ((Keysight.XFramework.Common.IEnumViewValue)pv).Values)
            {
                if (e.Value.Equals(global::Agilent.SA.Measurements.Lte.LtePuschFreqHopType.Inter) || e.Value.Equals(global::Agilent.SA.Measurements.Lte.LtePuschFreqHopType.Subband))
                {
                    e.IsVisible = !hideInterAndSubband;
                }
            }
        }

        /// <summary>
        /// Visible only when measuring uplink; read-only when the channel is inactive, no auto user
        /// is valid, or the hop type is OFF.
        /// </summary>
        public void UpdateFreqHopMode(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsVisible = (global::Agilent.SA.Types.LteLinkType)((Keysight.SA.Data.IDataObject)this.owner._direction).Value == global::Agilent.SA.Types.LteLinkType.MeasureUplink;
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = !(bool)((ParamValue)this.puschActive).Value || !this.owner._ulAutoUserIndexProvider.IsValid || ((TransformedParamValue<global::Agilent.SA.Measurements.Lte.LtePuschFreqHopType>)this.puschFreqHopType).Value == global::Agilent.SA.Measurements.Lte.LtePuschFreqHopType.OFF;
        }

        /// <summary>
        /// Writes the new type combined with the current mode back to the combined parameter, so
        /// changing the type keeps the mode that is already set.
        /// </summary>
        public void SetFreqHopType(Keysight.SA.Data.IParameter param, global::Agilent.SA.Measurements.Lte.LtePuschFreqHopType newValue)
        {
            ((Keysight.SA.Data.IDataObject)param).Value = LteEvmMeasSetupViewData.GetPuschFreqHopping(((TransformedParamValue<global::Agilent.SA.Measurements.Lte.LtePuschFreqHopMode>)this.puschFreqHopMode).Value, newValue);
        }

        /// <summary>
        /// Derives the mode from the combined parameter with the previous mode as an extra input,
        /// then records the result; each read updates prevHopMode, so successive reads are not
        /// independent.
        /// </summary>
        public global::Agilent.SA.Measurements.Lte.LtePuschFreqHopMode GetFreqHopMode(Keysight.SA.Data.IParameter param)
        {
            global::Agilent.SA.Measurements.Lte.LtePuschFreqHopMode mode = LteEvmMeasSetupViewData.GetPuschFreqHopMode((global::Agilent.SA.Measurements.Lte.LtePUSCHFreqHopping)((Keysight.SA.Data.IDataObject)param).Value, this.prevHopMode);

            this.prevHopMode = mode;

            return mode;
        }

        /// <summary>
        /// Mirror of SetFreqHopType: combines the new mode with the current type, so changing the
        /// mode keeps the type.
        /// </summary>
        public void SetFreqHopMode(Keysight.SA.Data.IParameter param, global::Agilent.SA.Measurements.Lte.LtePuschFreqHopMode newValue)
        {
            ((Keysight.SA.Data.IDataObject)param).Value = LteEvmMeasSetupViewData.GetPuschFreqHopping(newValue, ((TransformedParamValue<global::Agilent.SA.Measurements.Lte.LtePuschFreqHopType>)this.puschFreqHopType).Value);
        }

        /// <summary>
        /// Read-only when the channel is inactive, when puschFreqHopping is ON, or without a valid
        /// auto user, so these values are editable only while that hopping value is not ON.
        /// </summary>
        public void UpdateHopDependentValue(ParamValue pv)
        {
            ((Keysight.XFramework.Presentation.ValueMetadataBase)pv).IsReadOnly = !(bool)((ParamValue)this.puschActive).Value || (global::Agilent.SA.Measurements.Lte.LtePUSCHFreqHopping)((ParamValue)this.puschFreqHopping).Value == global::Agilent.SA.Measurements.Lte.LtePUSCHFreqHopping.ON || !this.owner._ulAutoUserIndexProvider.IsValid;
        }
    }
    }
}
