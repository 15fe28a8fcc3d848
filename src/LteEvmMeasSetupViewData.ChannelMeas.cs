/*
 * Builds the LTE and NB-IoT channel measurement setup parameters for PUSCH, NB-IoT PUSCH, the
 * NB-IoT uplink and downlink user tables, NPRACH, PUCCH, SRS and PRACH. Each Create method
 * registers parameters through the Init and Extend helpers, keyed by a caller-supplied prefix, and
 * attaches modifiers that work out read-only state and member visibility. These modifiers read
 * shared state: the auto-detect flag, the user and allocation index providers, the per-channel
 * Active flags and the slot and user counts. The Add and Delete actions go through
 * mappingGetter.GetUserMapping(-1) and turn zero-based selector indices into one-based user
 * numbers. CreateNBIoTPuschMeas calls CreatePuschMeas first and then adds and re-registers
 * NB-IoT-specific parameters on top of it.
 */
namespace Xsa.Presentation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Agilent.SA.InstInterfaces;
	using Agilent.SA.Measurements;
	using Agilent.SA.Measurements.Lte;
	using Agilent.SA.Measurements.LteAdvEvm;
	using Agilent.SA.Types;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
	{
		#region PUSCH specific Properties
		/// <summary>
		/// Sets up the PUSCH parameters and their editability rules. A null active is treated as
		/// false. A null or false nbIoT registers a numeric Rnti. The NB-IoT path passes true here,
		/// and CreateNBIoTPuschMeas registers its own Rnti as variants instead.
		/// </summary>
		protected void CreatePuschMeas(string prefix, bool? active, bool? nbIoT, string modeTag = null)
		{
			// A null modeTag gives the plain "Active" key. A tag such as "_X" gives "Active_X".
			this.InitBoolean("Active", "Active" + (modeTag ?? ""), null, active ?? false, false, false);
			if (!nbIoT.HasValue || !nbIoT.Value)
				this.InitNumeric("Rnti", prefix + nameof(PuschDemodConfigSegment.Rnti), 0, 65535, false);
			// Use-CS-from-DCI can only be edited while PUSCH is active, channel parameters are in
			// use and the auto user index is valid.
			this.puschUseCSFromDCI.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschActive.Value || !(bool)puschUseChParams.Value
					|| !_ulAutoUserIndexProvider.IsValid;
			});
			// The DCI cyclic shift is editable only while Use-CS-from-DCI is on. The explicit
			// cyclic shift below requires it off, so at most one of the two is editable at a time.
			this.puschDciCyclicShift.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschActive.Value || !(bool)puschUseChParams.Value || !(bool)puschUseCSFromDCI.Value
					|| !_ulAutoUserIndexProvider.IsValid;
			});
			this.puschCyclicShift.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschActive.Value || !(bool)puschUseChParams.Value || (bool)puschUseCSFromDCI.Value
					|| !_ulAutoUserIndexProvider.IsValid;
			});
			// The slot count is kept between 1 and 20. The Add action below checks against the
			// same upper limit of 20.
			this.InitNumeric("PvsCount", prefix + nameof(PuschDemodConfigSegment.SlotCount), 1, 20, false);
			// The slot selector is locked under auto-detect or when there are no slots. Members
			// with a value above the count are hidden, so a count of 3 leaves only members valued
			// 3 or less visible. The count and the auto-detect flag are passed after the lambda
			// because the lambda reads them.
			this.puschSlotSelector.Modifier = new ValueModifier<ParamValue>(pv => {
				((ValueMetadataBase)pv).IsReadOnly = this.puschSlotCount.Value < 1 || (bool)_rbAutoDetectEnabled.Value;
				foreach (var member in ((EnumParamValue)pv).Values)
				{
					member.IsVisible = (int)(object)member.Value <= (int)this.puschSlotCount.Value;
				}
			}, this.puschSlotCount, this._rbAutoDetectEnabled);
			// Adds a slot for the selected user. The selector index is zero-based, so index 0 is
			// sent as user 1, together with the current slot count. Nothing happens at 20 slots or
			// without a valid user index.
			this.InitAction("AddPvs", "AddPvs_" + prefix, () =>
			{
				if (this._ulUserIndexProvider.IsValid && (int)puschSlotCount.Value < 20)
				{
					this.mappingGetter.GetUserMapping(-1).ULAddPuschSlot(this._ulUserIndexProvider.Data + 1, (int)puschSlotCount.Value);
				}
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulUserIndexProvider.IsValid || !(bool)puschActive.Value || !((int)puschSlotCount.Value < 20));
			// Deletes the selected allocation. Primary is the user, sent one-based, and Secondary
			// is the slot. The call is only made for Primary below 50 and Secondary below 20.
			this.InitAction("DeletePvs", "DeletePvs_" + prefix, () =>
			{
				if (this.puschAllocProvider.IsValid && this.puschAllocProvider.Data.Primary < 50 && this.puschAllocProvider.Data.Secondary < 20)
				{
					this.mappingGetter.GetUserMapping(-1).ULDeletePuschSlot(this.puschAllocProvider.Data.Primary + 1, this.puschAllocProvider.Data.Secondary);
				}
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)puschActive.Value || (int)puschSlotCount.Value < 1);
			// Moves the selected slot start up by one. The read-only rule locks the button at 19
			// or more, so pressing it can never push the value past 19.
			this.InitAction("IncSlotStart", "IncSlotStart_" + prefix, () =>
			{
				int v = (int)this.ulPuschSlotSlotStart.Value;
				v++;
				this.ulPuschSlotSlotStart.Value = v;
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)puschActive.Value || ulPuschCountIndexArray.Value < 1 || ulPuschSlotSlotStart.Value >= 19);
			// The mirror of IncSlotStart. The button locks at 0 or below, so presses keep the
			// start at 0 or above.
			this.InitAction("DecSlotStart", "DecSlotStart_" + prefix, () =>
			{
				int v = (int)this.ulPuschSlotSlotStart.Value;
				v--;
				this.ulPuschSlotSlotStart.Value = v;
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)puschActive.Value || ulPuschCountIndexArray.Value < 1 || ulPuschSlotSlotStart.Value <= 0);
		}

		/// <summary>
		/// Builds the shared PUSCH parameters first, then adds the NB-IoT ones. PvsCount and the
		/// AddPvs and DeletePvs actions are registered again with NB-IoT state, after the versions
		/// made by CreatePuschMeas.
		/// </summary>
		protected void CreateNBIoTPuschMeas(string prefix, bool active, string modeTag = null)
		{
			this.CreatePuschMeas(prefix, active, true, modeTag);

			this.InitEnum<NBIoTRUTonesType>("RUTonesType", null, false, false);
			this.InitEnum<NBIoTPuschFormat>("NpuschFormat", null, false, false);
			this.InitBoolean("GroupHoppingEnabled", null, false, false, false, false);
			this.InitBoolean("AutoSyncSlot", null, false, false, false, false);
			// These three numbers are handed the auto-detect flag, the auto-detect mode and the
			// NB-IoT auto user index provider.
			this.InitNumberPublic<int>("AlphaOffset", _rbAutoDetectEnabled, _rbAutoDetectMode, _ulNBIoTAutoUserIndexProvider);
			this.InitNumberPublic<int>("DeltaSequenceShift", _rbAutoDetectEnabled, _rbAutoDetectMode, _ulNBIoTAutoUserIndexProvider);
			this.InitNumberPublic<int>("VirtualCellId", _rbAutoDetectEnabled, _rbAutoDetectMode, _ulNBIoTAutoUserIndexProvider);
			this.InitEnum<NBIoTTimeDomainSymbol>("TimeDomainSymbol", this.mappingGetter.GetUserMapping(-1).UlNBIoTAutoPuschTimeDomainSymbol, _rbAutoDetectEnabled, _rbAutoDetectMode);

			// NB-IoT PUSCH Active can only be changed while the NB-IoT auto user index is valid.
			this.puschNBIoTActive.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !_ulNBIoTAutoUserIndexProvider.IsValid;
			});

			this.InitNumeric("PvsCount", prefix + nameof(PuschDemodConfigSegment.SlotCount), 1, 20, false);
			// Same rule as the PUSCH slot selector, but driven by the NB-IoT slot count.
			this.puschNBIoTSlotSelector.Modifier = new ValueModifier<ParamValue>(pv => {
				((ValueMetadataBase)pv).IsReadOnly = this.puschNBIoTSlotCount.Value < 1 || (bool)_rbAutoDetectEnabled.Value;
				foreach (var member in ((EnumParamValue)pv).Values)
				{
					member.IsVisible = (int)(object)member.Value <= (int)this.puschNBIoTSlotCount.Value;
				}
			}, this.puschNBIoTSlotCount, this._rbAutoDetectEnabled);

			// The NB-IoT Rnti is registered as variants. CreatePuschMeas skipped its numeric Rnti
			// because nbIoT was true.
			this.InitVariants("Rnti", prefix + nameof(PuschDemodConfigSegment.Rnti), null, null, _ulNBIoTAutoUserIndexProvider, true);

			// Subcarrier indices range from 0 to 179. The first subcarrier index is editable only
			// while NB-IoT PUSCH is active, the user index is valid and the RU tones type is 180
			// tones.
			this.InitNumericIndexArray<int>("SubCarrierIndex_1", prefix + nameof(PuschDemodConfigSegment.SubcarrierIndex), 0, 179, true);
			this.puschNBIoTSubCarrierIndex_1.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.RU_180_Tones;
			});
			this.puschNBIoTSubCarrierIndex_2.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.RU_180_Tones;
			});
			// Also needs Format1, on top of the 180-tones rule.
			this.InitNumericIndexArray<int>("SubCarrierStartIndex", prefix + nameof(PuschDemodConfigSegment.SubcarrierIndex), 0, 179, true);
			this.puschNBIoTSubCarrierStartIndex.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.RU_180_Tones || !((NBIoTPuschFormat)npuschFormat.Value == NBIoTPuschFormat.Format1);
			});
			// && binds tighter than ||, so the count locks only for the pair 180 tones with
			// Format2. Other tone types or formats leave it editable while active and valid.
			this.InitNumericIndexArray<int>("SubCarrierCount", prefix + nameof(PuschDemodConfigSegment.SubcarrierIndex), 0, 179, true);
			this.puschNBIoTSubCarrierCount.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
					|| (NBIoTRUTonesType)ulRUTonesType.Value == NBIoTRUTonesType.RU_180_Tones && (NBIoTPuschFormat)npuschFormat.Value == NBIoTPuschFormat.Format2;
			});
			// Ranges from 0 to 1. It follows the same rule as SubCarrierCount and is also locked
			// while group hopping is disabled.
			this.InitNumericIndexArray<int>("GroupHoppingSubCarrierStart", prefix + nameof(PuschDemodConfigSegment.GroupHoppingSubCarrierStart), 0, 1, true);
			this.puschNBIoTGroupHoppingSubCarrierStart.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
					|| (NBIoTRUTonesType)ulRUTonesType.Value == NBIoTRUTonesType.RU_180_Tones && (NBIoTPuschFormat)npuschFormat.Value == NBIoTPuschFormat.Format2
					|| !(bool)puschGroupHoppingEnabled.Value;
			});
			// The slot start is locked while the auto-sync slot option is on.
			this.puschNBIoTSlotStart.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || (bool)puschAutoSyncSlot.Value;
			});
			// Ranges from 0 to 29. It is locked when group hopping is enabled unless the pair is
			// 180 tones with Format2. With hopping disabled it is editable whenever active and
			// valid.
			this.InitNumericIndexArray<int>("GroupHoppingSeq", prefix + nameof(PuschDemodConfigSegment.GroupHoppingSeq), 0, 29, true);
			this.puschNBIoTGroupHoppingSeq.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
					|| ((NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.RU_180_Tones || (NBIoTPuschFormat)npuschFormat.Value != NBIoTPuschFormat.Format2) && (bool)puschGroupHoppingEnabled.Value;
			});
			// The shift pattern array is built over the group hopping sequence parameter and
			// follows the same read-only rule as that sequence.
			ExtendIntArray<int>("GrpHopSeqShiftPattern", "GrpHopSeqShiftPattern_UL", this.puschNBIoTGroupHoppingSeq, null, null, null);
			this.puschNBIoTGrpHopSeqShiftPattern.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
					|| ((NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.RU_180_Tones || (NBIoTPuschFormat)npuschFormat.Value != NBIoTPuschFormat.Format2) && (bool)puschGroupHoppingEnabled.Value;
			});
			this.puschNBIoTSubCarrierStartIndex_2.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.RU_180_Tones || !((NBIoTPuschFormat)npuschFormat.Value == NBIoTPuschFormat.Format1);
			});
			this.puschNBIoTSubCarrierIndex_3.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.RU_180_Tones;
			});

			// The NB-IoT version of AddPvs. It uses the NB-IoT user index provider and slot count,
			// and the same limit of 20 slots.
			this.InitAction("AddPvs", "AddPvs_" + prefix, () =>
			{
				if (this._ulNBIoTUserIndexProvider.IsValid && (int)puschNBIoTSlotCount.Value < 20)
				{
					this.mappingGetter.GetUserMapping(-1).ULAddPuschSlotForNBIoT(this._ulNBIoTUserIndexProvider.Data + 1, (int)puschNBIoTSlotCount.Value);
				}
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !this._ulNBIoTUserIndexProvider.IsValid || !(bool)puschNBIoTActive.Value || !((int)puschNBIoTSlotCount.Value < 20));

			// Only allocations whose Primary is 0 reach the delete call, so it always targets user
			// 1. Secondary must be below 20.
			this.InitAction("DeletePvs", "DeletePvs_" + prefix, () =>
			{
				if (this.puschNBIoTAllocProvider.IsValid && this.puschNBIoTAllocProvider.Data.Primary < 1 && this.puschNBIoTAllocProvider.Data.Secondary < 20)
				{
					this.mappingGetter.GetUserMapping(-1).ULDeletePuschSlotForNBIoT(this.puschNBIoTAllocProvider.Data.Primary + 1, this.puschNBIoTAllocProvider.Data.Secondary);
				}
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !this._ulNBIoTUserIndexProvider.IsValid || !(bool)puschNBIoTActive.Value || (int)puschNBIoTSlotCount.Value < 1);
		}

		/// <summary>
		/// Builds the NB-IoT uplink user arrays, the user selector, the Add and Delete user actions
		/// and the user table. Each table column switches between a per-user array entry and a
		/// single auto-detect parameter.
		/// </summary>
		public void CreateUsersArrayForNbiot()
		{
			ExtendEnum<NBIoTRUTonesType>("ulNBIoTUserRuTonesArray", ulNBIoTUserRuTonesArray, _ulNBIoTUserCount, _rbAutoDetectEnabled);
			ExtendBool("ulNBIoTUserPuschActiveArray", ulNBIoTUserPuschActiveArray, false, false, _ulNBIoTUserCount, _rbAutoDetectEnabled);
			// Kept in a local so the DMRS include modifier and the table column lambdas all refer
			// to this one parameter.
			var autoPuschActive = ulNBIoTAutoPuschActive;

			ExtendEnum<LteInclude>("puschUserIncludeArray", puschUserIncludeArray, _ulNBIoTUserCount, _rbAutoDetectEnabled);

			// DMRS include entries are locked while the auto-detected PUSCH is inactive.
			ExtendEnumWithModifier<LteInclude>
				("ulNBIoTUserPuschDmrsIncludeArray"
				, pv => ((ValueMetadataBase)pv).IsReadOnly = !(bool)autoPuschActive.Value
				, ulNBIoTUserPuschDmrsIncludeArray
				, _ulNBIoTUserCount
				, _rbAutoDetectEnabled);

			// The selector is locked under auto-detect or when there are no users. Members valued
			// above the user count are hidden.
			this.ulNBIoTUserSelector.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = _ulNBIoTUserCount.Value < 1 || (bool)_rbAutoDetectEnabled.Value;
				foreach (var member in ((IEnumViewValue)pv).Values)
				{
					member.IsVisible = (int)(object)member.Value <= (int)_ulNBIoTUserCount.Value;
				}
			}, _ulNBIoTUserCount, _rbAutoDetectEnabled);

			// AddUser is locked under auto-detect or once one user exists, so manual mode allows a
			// single uplink NB-IoT user.
			this.InitAction("AddUser", "AddUser_nbiot", () =>
			{
				this.mappingGetter.GetUserMapping(-1).ULAddUserForNBIoT();
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)_rbAutoDetectEnabled.Value && _ulNBIoTUserCount.Value >= 1);

			// Deletes the selected user, sent one-based. The action is locked under auto-detect,
			// without a valid index or with zero users.
			this.InitAction("DeleteUser", "DeleteUser_nbiot", () =>
			{
				this.mappingGetter.GetUserMapping(-1).ULDeleteUserForNBIoT(this._ulNBIoTUserIndexProvider.Data + 1);
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulNBIoTUserIndexProvider.IsValid || !(bool)_rbAutoDetectEnabled.Value && _ulNBIoTUserCount.Value < 1);

			// The table's row count comes from the effective user count. Under auto-detect, each
			// column returns the single auto parameter for row i instead of array entry i.
			this.InitUserTable("ulNBIoTUserTable", () => this._ulNBIoTEffectiveUserCount.Value,
				i =>
				{
					// In manual mode, the cell ID for row i is array element i, with the has-user
					// modifier attached.
					if (!(bool)_rbAutoDetectEnabled.Value)
						return new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_CellID_Array", i, null, true) { Modifier = _modUlNBIoTHasUser };
					return new NumericParamValue(_activeCcProvider, "DemodNBIoT_Auto_UL_U1_CellID", null, true);
				},
				i =>
				{
					if (!(bool)_rbAutoDetectEnabled.Value)
						return new NumericParamValue(_activeCcProvider, "DemodNBIoT_Ul_U_Rnti_Array", i, null, true) { Modifier = _modUlNBIoTHasUser };
					return new NumericParamValue(_activeCcProvider, "DemodNBIoT_Auto_UL_U1_RNTI", null, true);
				},
				i => (bool)_rbAutoDetectEnabled.Value
					? new EnumParamValue(_activeCcProvider, "DemodNBIoT_Auto_UL_U1_RUTones_Type", (IEnumerable<object>)null, null)
					: ulNBIoTUserRuTonesArray[i],
				i => (bool)_rbAutoDetectEnabled.Value ? autoPuschActive : ulNBIoTUserPuschActiveArray[i],
				i =>
				{
					if (!(bool)_rbAutoDetectEnabled.Value)
						return puschUserIncludeArray[i];
					// A new include parameter is created each time this column asks for an
					// auto-detect row. It is locked while the auto PUSCH is inactive.
					var include = new EnumParamValue(_activeCcProvider, "DemodNBIoT_UL_U1_PUSCH_Include", typeof(LteInclude), null);
					include.Modifier = new ValueModifier<ParamValue>(pv =>
					{
						((ValueMetadataBase)pv).IsReadOnly = !(bool)autoPuschActive.Value;
					}, autoPuschActive);
					return include;
				},
				i => (bool)_rbAutoDetectEnabled.Value ? ulNBIoTAutoPuschDmrsInclude : ulNBIoTUserPuschDmrsIncludeArray[i]);
		}
		#endregion

		#region NPRACH specific Properties

		/// <summary>
		/// Registers the NPRACH parameters. It also asks the user mapping to add an NPRACH right
		/// after Active is registered and before the format and subcarrier parameters.
		/// </summary>
		protected void CreateNPrachMeas(string prefix, string nrsNumTxAnntena, bool active)
		{
			// The modifier reads nPrachActive, so Active is locked whenever that value is false.
			// The third argument supplies the text "NPRACH not present".
			this.InitBoolean("Active", "Active_" + nrsNumTxAnntena, "NPRACH not present", active, false, false, p =>
			{
				((ValueMetadataBase)p).IsReadOnly = !(bool)nPrachActive.Value;
			});
			this.mappingGetter.GetUserMapping(-1).ULAddNPrachForNBIoT();
			this.InitEnum<NBIoTDuplexingMode>("DuplexingMode", prefix);
			this.InitEnum<NBIoTPrachFormat>("Format", prefix);
			this.InitNumberArray<int>("NumSubCarriers", prefix, false, false, false, false);
			this.InitNumberArray<int>("NumSubcarrierOffset", prefix, false, false, false, false);
			this.InitNumberArray<int>("GuardTime", prefix, false, false, false, false);
			this.InitNumberArray<int>("NumRepetition", prefix, false, false, false, false);
			this.InitNumberArray<int>("StartTime", prefix, false, false, false, false);
			this.InitNumberArray<int>("StartSubCarrier", prefix, false, false, false, false);
			this.InitNumberArray<int>("NumInterNprachSymbolFD", prefix, false, false, false, false);
			// Every include entry is given nPrachActive and nprachInclude whatever its index i.
			this.InitEnumArray<Agilent.SA.Measurements.Lte.LteInclude>("NPRACH_Include", prefix + nameof(NprachDemodConfigSegment.Include), i => nPrachActive, i => nprachInclude);
		}

		#endregion

		#region DL specific Properties

		/// <summary>
		/// Registers the NB-IoT downlink per-user parameters. Port visibility and the NRS power and
		/// user profile locks follow the number of NRS transmit antennas.
		/// </summary>
		protected void CreateUEsForDLUser(string prefix, int userCount)
		{
			ExtendEnumWithModifier<AntennaCount>
				("ulCellReferencedSignalsNumberOfPorts"
				, pv =>
				{
					// One antenna shows port members valued 1 or less, and two antennas show those
					// valued 2 or less. Any other antenna count leaves visibility as it was.
					var ep = (IEnumViewValue)pv;
					switch ((NBIoTNumTxAntenna)numNrsPorts.Value)
					{
						case NBIoTNumTxAntenna.One:
							foreach (var member in ep.Values)
							{
								member.IsVisible = (int)(object)member.Value <= 1;
							}
							break;
						case NBIoTNumTxAntenna.Two:
							foreach (var member in ep.Values)
							{
								member.IsVisible = (int)(object)member.Value <= 2;
							}
							break;
						default:
							break;
					}
				}
				, numNrsPorts
				);

			ExtendEnum<NBIoTDuplexingMode>(prefix + nameof(NBIoTDuplexingMode), optionalNumCount, false);
			// CellId is sized by the current carrier's channel count.
			ExtendNumeric(prefix + nameof(UserChInfoSegment.CellId), _activeCcProvider.CurrentCc.ChannelCount);
			ExtendNumeric(prefix + nameof(UserChInfoSegment.Rnti), null);
			ExtendNumeric(prefix + nameof(UserChInfoSegment.NBIoT_AbsoluteFrameNumber), null);
			ChannelInfo[] supportedChannels = _activeCcProvider.CurrentCc.SupportedChannels.ToArray();
			// Frame patterns count TDD and half-duplex FDD channels, while inband patterns count
			// only half-duplex FDD. For channels FDD, TDD and half-duplex FDD this gives 2 and 1.
			var framePatternChannelCount = supportedChannels.Where(ch => ch.Duplex == Duplexing.TDD || ch.Duplex == Duplexing.HalfDuplexFDD).Count();
			var inbandPatternChannelCount = supportedChannels.Where(ch => ch.Duplex == Duplexing.HalfDuplexFDD).Count();
			ExtendEnum<NBIoTAbsoluteFramePattern>(prefix + nameof(NBIoTAbsoluteFramePattern), framePatternChannelCount, false);
			ExtendEnum<NBIoTInbandPattern>(prefix + nameof(NBIoTInbandPattern), inbandPatternChannelCount, false);
			// NRS power and user profile are locked while a single NRS antenna is selected.
			ExtendIntArray<int>(prefix + nameof(UserChInfoSegment.NrsPower), nameof(NrsPower), optionalNumCount, pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = (NBIoTNumTxAntenna)numNrsPorts.Value == NBIoTNumTxAntenna.One;
			});
			ExtendIntArray<int>(prefix + nameof(UserChInfoSegment.UserProfile), nameof(UserProfile), optionalNumCount, pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = (NBIoTNumTxAntenna)numNrsPorts.Value == NBIoTNumTxAntenna.One;
			});
			ExtendEnum<LteInclude>(prefix + nameof(UserChInfoSegment.Include), optionalNumCount, false);
			ExtendEnum<NBIoTNumTxAntenna>(prefix + nameof(NBIoTNumTxAntenna), optionalNumCount, false);
			ExtendNumeric(prefix + nameof(UserChInfoSegment.HyperFrameNumber), null);
			ExtendNumeric(prefix + nameof(UserChInfoSegment.SystemFrameNumber), null);
		}

		/// <summary>
		/// Builds the NB-IoT downlink user arrays, each with a size of 1. It also sets up the
		/// selector, the Add and Delete user actions and a channel summary table backed by
		/// NBIoTDownlinkChSummaryViewData.
		/// </summary>
		public void CreateChUsersArrayForNbiot()
		{
			ExtendEnum<NBIoTRUTonesType>("dlNBIoTUserRuTonesArray", dlNBIoTUserRuTonesArray, 1, _rbAutoDetectEnabled);
			ExtendBool("dlNBIoTUserPuschActiveArray", dlNBIoTUserPuschActiveArray, false, false, 1, _rbAutoDetectEnabled);

			var autoPuschActive = dlNBIoTAutoPuschActive;
			ExtendEnumWithModifier<LteInclude>
				("dlNBIoTPuschUserIncludeArray"
				, pv => ((ValueMetadataBase)pv).IsReadOnly = !(bool)autoPuschActive.Value
				, dlNBIoTPuschUserIncludeArray
				, 1
				, _rbAutoDetectEnabled
				);

			ExtendEnumWithModifier<LteInclude>
				("dlNBIoTUserPuschDmrsIncludeArray"
				, pv => ((ValueMetadataBase)pv).IsReadOnly = !(bool)autoPuschActive.Value
				, dlNBIoTUserPuschDmrsIncludeArray
				, 1
				, _rbAutoDetectEnabled
				);

			// Same visibility rule as the uplink selector, driven by the downlink user count.
			this.dlNBIoTUserSelector.Modifier = new ValueModifier<ParamValue>(pv =>
			{
				((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || _dlNBIoTUserCount.Value < 1;
				foreach (var member in ((IEnumViewValue)pv).Values)
				{
					member.IsVisible = (int)(object)member.Value <= (int)_dlNBIoTUserCount.Value;
				}
			}, _rbAutoDetectEnabled, _dlNBIoTUserCount);

			// AddUser stays enabled in manual mode until the downlink count goes above 50, and is
			// always locked under auto-detect.
			this.InitAction("AddUser", "AddUser_nbiot", () =>
			{
				this.mappingGetter.GetUserMapping(-1).DLAddUserForNBIoT();
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)_rbAutoDetectEnabled.Value && _dlNBIoTUserCount.Value > 50);

			this.InitAction("DeleteUser", "DeleteUser_nbiot", () =>
			{
				this.mappingGetter.GetUserMapping(-1).DLDeleteUserForNBIoT(_dlNBIoTUserIndexProvider.Data + 1);
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_dlNBIoTUserIndexProvider.IsValid);

			// Manual mode uses one summary row per downlink user. Auto-detect always uses one row.
			// For example, 4 users in manual mode give 4 rows.
			var chNBIoTSummaryRowCount = new ComputedValue<int>(() => !(bool)_rbAutoDetectEnabled.Value ? (int)_dlNBIoTUserCount.Value : 1, _rbAutoDetectEnabled, _dlNBIoTUserCount);
			// Captured by the table callbacks below. It is built lazily and replaced whenever it
			// reports itself dirty.
			NBIoTDownlinkChSummaryViewData summaryData = null;
			this.InitSummaryTable("dlNBIoTChSummaryTable", () => chNBIoTSummaryRowCount.Value,
				() =>
				{
					if (summaryData == null || summaryData.IsDirty)
						summaryData = new NBIoTDownlinkChSummaryViewData(_activeCcProvider, _rbAutoDetectEnabled, _rbAutoDetectMode, chNBIoTSummaryRowCount);
				},
				table =>
				{
					// A dirty summary resets the table so its rows are fetched again from the
					// rebuilt data.
					if (summaryData != null && summaryData.IsDirty)
						table.Reset();
				},
				i => summaryData[i].ChInclude);
		}
		#endregion

		#region PUCCH specific Properties
		/// <summary>
		/// Sets up the PUCCH parameters. Unlike PUSCH, the Active result is stored directly in
		/// pucchActive, and the slot selector ignores auto-detect.
		/// </summary>
		protected void CreatePucchMeas(string prefix, bool active, string modeTag = null)
		{
			this.pucchActive = this.InitBoolean("Active", "Active" + (modeTag ?? ""), null, active, false, false);
			// Names the segment type used for the OLSN format array below.
			string pucchFormat = "PucchDemodConfig1ASegment";
			this.InitNumeric("Rnti", prefix + nameof(PucchDemodConfigSegment.Rnti), 0, 65535, false);
			this.pucchRnti.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)pucchActive.Value || !_ulAutoUserIndexProvider.IsValid;
			});
			this.InitBoolean("AutoSync", prefix + nameof(PucchDemodConfig1ASegment.AutoSync), null, false, false, false);
			var autoSync = this.pucchAutoSync;
			// The slot start ranges from 0 to 9 and is locked while auto-sync is on.
			this.InitNumeric("SlotStart", prefix + nameof(PucchDemodConfig1ASegment.SlotIndex), 0, 9, true);
			this.pucchSlotStart.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)pucchActive.Value || (bool)autoSync.Value || !_ulAutoUserIndexProvider.IsValid;
			});
			this.InitBoolean("UseChParams", prefix + nameof(PucchDemodConfigSegment.UseChParams), null, false, false, false);
			var useChParams = this.pucchUseChParams;
			this.InitNumberIndexArray<int>("PucchOLSN", prefix, true, false);
			ExtendIntFormatArray("PucchOLSN", pucchFormat, prefix, nameof(PucchOLSN));
			// OLSN is editable only while PUCCH is active, channel parameters are in use and the
			// auto user index is valid.
			this.pucchOLSN.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)pucchActive.Value || !(bool)useChParams.Value
					|| !_ulAutoUserIndexProvider.IsValid;
			});
			this.InitNumeric("PvsCount", prefix + nameof(PucchDemodConfigSegment.SlotCount), 1, 20, false);
			// Locked only when there are no slots. Members valued above the slot count are hidden.
			this.pucchSlotSelector.Modifier = new ValueModifier<ParamValue>(pv => {
				((ValueMetadataBase)pv).IsReadOnly = this.pucchSlotCount.Value < 1;
				foreach (var member in ((EnumParamValue)pv).Values)
				{
					member.IsVisible = (int)(object)member.Value <= (int)this.pucchSlotCount.Value;
				}
			}, this.pucchSlotCount);
			// Uses the same one-based user conversion and limit of 20 slots as the PUSCH AddPvs.
			this.InitAction("AddPvs", "AddPvs_" + prefix, () =>
			{
				if (this._ulUserIndexProvider.IsValid && (int)pucchSlotCount.Value < 20)
				{
					this.mappingGetter.GetUserMapping(-1).ULAddPucchSlot(this._ulUserIndexProvider.Data + 1, (int)pucchSlotCount.Value);
				}
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulUserIndexProvider.IsValid || !(bool)pucchActive.Value || !((int)pucchSlotCount.Value < 20));
			// Uses the same allocation bounds as the PUSCH DeletePvs: Primary below 50 and
			// Secondary below 20.
			this.InitAction("DeletePvs", "DeletePvs_" + prefix, ()=>
			{
				if (this.pucchAllocProvider.IsValid && this.pucchAllocProvider.Data.Primary < 50 && this.pucchAllocProvider.Data.Secondary < 20)
				{
					this.mappingGetter.GetUserMapping(-1).ULDeletePucchSlot(this.pucchAllocProvider.Data.Primary + 1, this.pucchAllocProvider.Data.Secondary);
				}
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulUserIndexProvider.IsValid || !(bool)pucchActive.Value || (int)pucchSlotCount.Value < 1);
			// The button locks at 19, so pressing it never moves the PUCCH slot start past 19.
			// DecSlotStart locks at 0.
			this.InitAction("IncSlotStart", "IncSlotStart_" + prefix, () =>
			{
				int v = (int)this.ulPucchSlotSlotStart.Value;
				v++;
				this.ulPucchSlotSlotStart.Value = v;
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)pucchActive.Value || ulPucchCountIndexArray.Value < 1 || ulPucchSlotSlotStart.Value >= 19);
			this.InitAction("DecSlotStart", "DecSlotStart_" + prefix, () =>
			{
				int v = (int)this.ulPucchSlotSlotStart.Value;
				v--;
				this.ulPucchSlotSlotStart.Value = v;
			}, pv => ((ValueMetadataBase)pv).IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !(bool)pucchActive.Value || ulPucchCountIndexArray.Value < 1 || ulPucchSlotSlotStart.Value <= 0);
		}

		/// <summary>
		/// Registers SRS Active and AutoSync. Both are locked without a valid auto user index, and
		/// AutoSync is also locked while SRS is inactive.
		/// </summary>
		protected void CreateSrsMeas(string prefix, bool active, string modeTag = null)
		{
			this.InitBoolean("Active", "Active" + (modeTag ?? ""), null, active, false, false);
			this.ulSrsActive.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !_ulAutoUserIndexProvider.IsValid;
			});
			this.InitBoolean("AutoSync", prefix + nameof(SrsDemodConfigSegment.AutoSync), null, false, false, false);
			ulSrsAutoSync.Modifier = new ValueModifier<ParamValue>((pv) =>
			{
				((ValueMetadataBase)pv).IsReadOnly = !(bool)ulSrsActive.Value || !_ulAutoUserIndexProvider.IsValid;
			});
		}

		#endregion

		#region PRACH
		/// <summary>
		/// Registers PRACH Active. The modifier reads this same value, so Active is locked whenever
		/// it is false or the auto user index is invalid.
		/// </summary>
		protected void CreatePrachMeas(string prefix, bool active, string modeTag = null)
		{
			this.InitBoolean("Active", "Active" + (modeTag ?? ""), null, active, false, false, p =>
			{
				((ValueMetadataBase)p).IsReadOnly = !(bool)ulPrachActive.Value || !_ulAutoUserIndexProvider.IsValid;
			});
		}

		#endregion
	}
}
