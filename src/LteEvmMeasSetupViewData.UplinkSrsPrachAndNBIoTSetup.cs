/*
 * Builds the setup-panel entries for the uplink SRS and PRACH channels and for the NB-IoT section
 * of the LTE EVM measurement. Each SRS and PRACH field is bound to the active component-carrier
 * provider with two parameter names, an array form and an auto-user form, selected through
 * _ulAutoUserIndexProvider, and is then registered with AddValue. Editability comes from
 * ValueModifier lambdas built over the values listed as their dependencies. Most fields in a
 * section share one modifier, so they lock and unlock together. The NB-IoT method creates the user
 * counts and effective counts first and fetches the user index providers before building the
 * summary tables and channel fields, which rely on those counts.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using System;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
	public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
	{	
		#region Common Tab members

		#region Sub-Frame members

		/// <summary>
		/// Builds the SRS fields for the selected uplink user. The Active flag is created first
		/// because both SRS modifiers read its value. Apart from the sync slot, every later field
		/// takes the shared _modUlSrsActive.
		/// </summary>
		private void AddUplinkSrsViewData()
		{
			// SrsActive
			var ulSrsActive = new BooleanParamValue(
					_activeCcProvider,
					"DemodLTE_UL_U_SRS_Active_Array",
					"DemodLTE_Auto_UL_U1_SRS_Active",
					_ulAutoUserIndexProvider);
			AddValue(ulSrsActive);

			// Sets read-only when SRS is inactive or the user index is invalid, so an inactive SRS
			// freezes every field that shares this modifier. For example, with Active true and a
			// valid index, !true || !true gives false and the fields are editable. Turning Active
			// off makes them read-only. The result is kept in a field so one instance serves all
			// of these fields.
			_modUlSrsActive = AddUplinkVisible(
					new ValueModifier<ParamValue>(pv => { (pv as ParamValue).IsReadOnly = !(bool)ulSrsActive.Value || !_ulAutoUserIndexProvider.IsValid; },
						_ulAutoUserIndexProvider, ulSrsActive));

			// Auto-sync uses the shared modifier, so it is locked whenever SRS is off, but it is
			// not locked by its own state.
			var ulSrsAutoSync = new BooleanParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_AutoSync_Array",
				"DemodLTE_Auto_UL_U1_SRS_AutoSync",
				_ulAutoUserIndexProvider)
			{
				InitLabelType = BoolLabelType.HorizontalWithBoolName,
				LabelFunc = SoftpanelResources.Methods.UlUserPuschAutoSyncArray,
				Modifier = _modUlSrsActive,
			};
			AddValue(ulSrsAutoSync);

			// The sync slot gets its own modifier because it adds a third condition: it is also
			// read-only while auto-sync is on. For example, Active true, AutoSync false and a
			// valid index give false || false || false, so the slot is editable. Setting AutoSync
			// true makes it read-only. Auto-sync is listed as a dependency here because the lambda
			// reads it.
			var ulSrsSyncSlot = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_SyncSlot_Array",
				"DemodLTE_Auto_UL_U1_SRS_SyncSlot",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.UlUserPuschSyncSlotArray,
				Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
					pv => { (pv as ParamValue).IsReadOnly = !(bool)ulSrsActive.Value || (bool)ulSrsAutoSync.Value || !_ulAutoUserIndexProvider.IsValid; },
					_ulAutoUserIndexProvider, ulSrsActive, ulSrsAutoSync))
			};
			AddValue(ulSrsSyncSlot);

			var srsCyclicShift = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_CyclicShift_Array",
				"DemodLTE_Auto_UL_U1_SRS_CyclicShift",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.CyclicShift,
				Modifier = _modUlSrsActive
			};
			AddValue(srsCyclicShift);

			var srsBwCfg = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_BWConfig_Array",
				"DemodLTE_Auto_UL_U1_SRS_BWConfig",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.SRSBWConfig,
				Modifier = _modUlSrsActive
			};
			AddValue(srsBwCfg);

			var srsBw = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_BW_Array",
				"DemodLTE_Auto_UL_U1_SRS_BW",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.SRSBandwidth,
				Modifier = _modUlSrsActive
			};
			AddValue(srsBw);

			var srsSubcarOffset = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_SubcarOffset_Array",
				"DemodLTE_Auto_UL_U1_SRS_SubcarOffset",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.TxComb,
				Modifier = _modUlSrsActive
			};
			AddValue(srsSubcarOffset);

			var srsHoppingBw = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_HoppingBW_Array",
				"DemodLTE_Auto_UL_U1_SRS_HoppingBW",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.SRSHoppingBW,
				Modifier = _modUlSrsActive
			};
			AddValue(srsHoppingBw);

			var srsFreqDomainPos = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_FreqDomainPos_Array",
				"DemodLTE_Auto_UL_U1_SRS_FreqDomainPos",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.FreqDomainPosition,
				Modifier = _modUlSrsActive
			};
			AddValue(srsFreqDomainPos);

			var srsSubframeConfig = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_SubframeConfig_Array",
				"DemodLTE_Auto_UL_U1_SRS_SubframeConfig",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.SubframeConfig,
				Modifier = _modUlSrsActive
			};
			AddValue(srsSubframeConfig);

			// Boost is the only SRS field given dB units and a converter. It shares the PowerdB
			// label with the PRACH boost.
			var srsBoost = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_Boost_Array",
				"DemodLTE_Auto_UL_U1_SRS_Boost",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.PowerdB,
				Units = _dbUnits,
				Converter = _dbConverter,
				Modifier = _modUlSrsActive
			};
			AddValue(srsBoost);

			var srsConfigIdx = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_SRS_ConfigIdx_Array",
				"DemodLTE_Auto_UL_U1_SRS_ConfigIdx",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.SRSConfigIdx,
				Modifier = _modUlSrsActive
			};
			AddValue(srsConfigIdx);
		}

		/// <summary>
		/// Follows the same pattern as the SRS section. The PRACH Active flag feeds
		/// _modUlPrachActive, and every PRACH field here shares that one modifier. No PRACH field
		/// has an extra lock like the SRS sync slot.
		/// </summary>
		private void AddUplinkPrachViewData()
		{
			// PrachActive
			var ulPrachActive = new BooleanParamValue(
					_activeCcProvider,
					"DemodLTE_UL_U_PRACH_Active_Array",
					"DemodLTE_Auto_UL_U1_PRACH_Active",
					_ulAutoUserIndexProvider);
			AddValue(ulPrachActive);

			// Same rule as the SRS modifier: read-only when PRACH is inactive or the auto user
			// index is invalid.
			_modUlPrachActive = AddUplinkVisible(
					new ValueModifier<ParamValue>(pv => { (pv as ParamValue).IsReadOnly = !(bool)ulPrachActive.Value || !_ulAutoUserIndexProvider.IsValid; },
						_ulAutoUserIndexProvider, ulPrachActive));

			var prachFirstRb = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_PRACH_FirstRB_Array",
				"DemodLTE_Auto_UL_U1_PRACH_FirstRB",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.PrachNRAprb,
				Modifier = _modUlPrachActive
			};
			AddValue(prachFirstRb);

			var prachCfgIdx = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_PRACH_ConfigIdx_Array",
				"DemodLTE_Auto_UL_U1_PRACH_ConfigIdx",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.PrachConfigIdx,
				Modifier = _modUlPrachActive
			};
			AddValue(prachCfgIdx);

			var prachRootSeqIdx = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_PRACH_RootSeqIdx_Array",
				"DemodLTE_Auto_UL_U1_PRACH_RootSeqIdx",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.PrachRootSeqIdx,
				Modifier = _modUlPrachActive
			};
			AddValue(prachRootSeqIdx);

			// The cyclic-shift set is the only PRACH field built as an enum, with its choices
			// taken from LtePrachCyclicShiftSet. It takes no extra trailing arguments like the
			// numeric fields do.
			var prachCsSet = new EnumParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_PRACH_CSSet_Array",
				"DemodLTE_Auto_UL_U1_PRACH_CSSet",
				_ulAutoUserIndexProvider,
				typeof(LtePrachCyclicShiftSet))
			{
				LabelFunc = SoftpanelResources.Methods.PrachCSSet,
				Modifier = _modUlPrachActive
			};
			AddValue(prachCsSet);

			var prachCsCfg = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_PRACH_CSConfig_Array",
				"DemodLTE_Auto_UL_U1_PRACH_CSConfig",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.PrachCSConfig,
				Modifier = _modUlPrachActive
			};
			AddValue(prachCsCfg);

			var prachPreambleId = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_PRACH_PreambleID_Array",
				"DemodLTE_Auto_UL_U1_PRACH_PreambleID",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.PrachPreambleID,
				Modifier = _modUlPrachActive
			};
			AddValue(prachPreambleId);

			var prachBoost = new NumericParamValue(
				_activeCcProvider,
				"DemodLTE_UL_U_PRACH_Boost_Array",
				"DemodLTE_Auto_UL_U1_PRACH_Boost",
				_ulAutoUserIndexProvider,
				null,
				true)
			{
				LabelFunc = SoftpanelResources.Methods.PowerdB,
				Units = _dbUnits,
				Converter = _dbConverter,
				Modifier = _modUlPrachActive
			};
			AddValue(prachBoost);
		}
		#endregion
		#endregion

		/// <summary>
		/// Builds the NB-IoT section in a fixed order: auto-detect, the sync types for each
		/// direction, user counts, the index providers, then the uplink tables and fields, the
		/// downlink tables and fields, and finally uplink PRACH.
		/// </summary>
		protected void AddNBIoTSetupViewData()
		{
			#region AutoDetectCA - true
			// Uses a single parameter name with no user index. Only the true-state label is
			// overridden, and visibility follows the shared downlink modifier.
			var nBIoTAutoDetect = new BooleanParamValue(
				_activeCcProvider,
				"CellIdModeLocal")
			{
				TrueLabelFunc = SoftpanelResources.Methods.Auto,
				Modifier = _modDlVisible
			};
			AddValue(nBIoTAutoDetect);
			#endregion

			#region NBIoT Sync types - UplinkOnly, DownlinkOnly
			// Shown only when the direction is Uplink and the active carrier bandwidth is NBIoT.
			// For example, a Downlink direction or a non-NBIoT bandwidth hides it, which is why
			// both values are dependencies.
			var syncTypeUplink = new EnumParamValue(
				_activeCcProvider,
				"DemodNBIoT_UL_Sync_Type")
			{
				LabelFunc = SoftpanelResources.Methods.SyncType,
				Modifier = new ValueModifier<ParamValue>(
					pv =>
					{
						pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Uplink
						&& (LteBWType)_activeCcBw.Value == LteBWType.NBIoT;

						// Each option's visibility is matched to its enabled state, so options
						// that are not enabled do not appear in the list.
						foreach (var p in (pv as EnumParamValue).Values)
							p.IsVisible = p.IsEnabled;
					},
					_direction, _activeCcBw)
			};

			AddValue(syncTypeUplink);

			// The downlink counterpart of the uplink sync type. The same label is used, and the
			// visibility test differs only in requiring a Downlink direction.
			var syncTypeDownlink = new EnumParamValue(
				_activeCcProvider,
				"DemodNBIoT_DL_Sync_Type")
			{
				LabelFunc = SoftpanelResources.Methods.SyncType,
				Modifier = new ValueModifier<ParamValue>(
					pv =>
					{
						pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink
						&& (LteBWType)_activeCcBw.Value == LteBWType.NBIoT;

						foreach (var p in (pv as EnumParamValue).Values)
							p.IsVisible = p.IsEnabled;
					},
					_direction, _activeCcBw)
			};
			AddValue(syncTypeDownlink);
			#endregion

			#region NBIoT - Uplink Only
			#region Add UL User Count
			// The uplink NB-IoT user count is a single value, not indexed by user.
			_ulNBIoTUserCount = new NumericParamValue(
				_activeCcProvider,
				"DemodNBIoT_UL_Count",
				null,
				true);
			AddValue(_ulNBIoTUserCount);

			// The effective count is 1 while resource-block auto-detect is enabled, and the
			// entered count otherwise. For example, with auto-detect on and a count of 3 the
			// result is 1; with it off the result is 3. Both inputs are listed as dependencies.
			_ulNBIoTEffectiveUserCount = new ComputedValue<int>(null, "UlNBIoTEffectiveUserCount", false,
					_rbAutoDetectEnabled, _ulNBIoTUserCount)
			{
				GetFunction = () => (bool)_rbAutoDetectEnabled.Value ? 1 : (int)_ulNBIoTUserCount.Value
			};

			// Locks the fields that use this modifier while the uplink count is below 1, for
			// example at 0 users.
			_modUlNBIoTHasUser = AddUplinkVisible(
				new ValueModifier<ParamValue>(
					pv => { (pv as ParamValue).IsReadOnly = _ulNBIoTUserCount.Value < 1; }, _ulNBIoTUserCount));
			// Reset the table when the count changes
			_modUlNBIoTEffectiveUserCount = new ValueModifier<LocalDataTableEx>(table => { table.Reset(); },
				_ulNBIoTEffectiveUserCount);
			#endregion

			_dlNBIoTUserCount = new NumericParamValue(
				_activeCcProvider,
				"DemodNBIoT_DL_Count",
				null,
				true);
			AddValue(_dlNBIoTUserCount);

			// Same rule as the uplink side: 1 under auto-detect, otherwise the downlink user
			// count.
			_dlNBIoTEffectiveUserCount = new ComputedValue<int>(null, "DlNBIoTEffectiveUserCount", false,
					_rbAutoDetectEnabled, _dlNBIoTUserCount)
			{
				GetFunction = () => (bool)_rbAutoDetectEnabled.Value ? 1 : (int)_dlNBIoTUserCount.Value
			};

			// The downlink equivalent of the user-count lock, wrapped for downlink visibility
			// instead of uplink.
			_modDlNBIoTHasUser = AddDownlinkVisible(
				new ValueModifier<ParamValue>(
					pv => { (pv as ParamValue).IsReadOnly = _dlNBIoTUserCount.Value < 1; }, _dlNBIoTUserCount));

			// If the measurement does not expose ILteAdvUserDataProviders, the four NB-IoT
			// index-provider fields are left untouched.
			var nbLteUserDataProviders = Measurement.GetInterface<ILteAdvUserDataProviders>();
			if (nbLteUserDataProviders != null)
			{
				_ulNBIoTAutoUserIndexProvider = nbLteUserDataProviders.UlNBIoTAutoUserIndexProvider;
				_ulNBIoTUserIndexProvider = nbLteUserDataProviders.UlNBIoTUserIndexProvider;
				_dlNBIoTAutoUserIndexProvider = nbLteUserDataProviders.DlNBIoTAutoUserIndexProvider;
				_dlNBIoTUserIndexProvider = nbLteUserDataProviders.DlNBIoTUserIndexProvider;
			}
			AddNBIoTUplinkUserChanSummaryTables(); // Uplink NBIoT User Channel Summary (requires NBIoT user count)

			#region NBIoT Uplink Data Fields
			AddNBIoTUplinkPuschViewData();
			#endregion
			#endregion

			#region NBIoT - Downlink Only
			AddNBIoTDownlinkUserChanSummaryTables(); // Downlink NBIoT User Channel Summary (requires NBIoT user count)

			#region NBIoT Downlink Data Fields
			// The downlink field builders run in sequence after the downlink summary tables.
			AddNBIoTDownlinkPerSlotAlloc();
			AddNBIoTDownlinkOtherParameters();
			AddNBIoTDownlinkTxAntenna();
			AddNBIoTDownlinkInBandParameters();
			#endregion
			#endregion

			#region NBIoT Uplink Prach Data
			// NB-IoT uplink PRACH is added last, outside the uplink-only and downlink-only
			// regions.
			AddNBIoTUplinkPrachViewData();
			#endregion
		}
	}
}
