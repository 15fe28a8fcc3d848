/*
 * Builds the soft-panel view values for the NB-IoT uplink user channel summary, the NPRACH setup
 * and the downlink NB-IoT transmit antenna settings. Each setting is a parameter value bound to
 * the active component carrier provider, and most are registered through AddValue. Each
 * ValueModifier lambda is passed together with the values it reads, and it sets read-only state or
 * which enum choices are visible. In the uplink summary table every cell getter checks the RB
 * auto-detect flag on each call. With the flag off it returns a per-user array parameter for that
 * row, and with it on a single auto-detected parameter for user 1.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
namespace Xsa.Presentation
{
	using System;
	using Agilent.SA.InstInterfaces;
	using Agilent.SA.Measurements;
	using Agilent.SA.Measurements.Lte;
	using Agilent.SA.Measurements.LteAdvEvm;
	using Agilent.SA.Application.ResourceCatalog;
	using XFramework = Keysight.XFramework;

	/// <summary>
	/// View data for LTE EVM Meas setup parameters.
	/// </summary>
	public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
	{
		/// <summary>
		/// Add the NBIoT UL user chan summary tables.
		/// </summary>
		private void AddNBIoTUplinkUserChanSummaryTables()
		{
			// User selector for the per-user UL parameters; its modifier is wrapped by
			// AddUplinkVisible and is passed the user count and auto-detect flag it reads.
			var ulNBIoTUserIndex = new EnumParamValue(this._activeCcProvider, "DemodNBIoT_UL_Index", null, null)
				{
					LabelFunc = SoftpanelResources.Methods.UserChannel,
					Modifier = this.AddUplinkVisible(new ValueModifier<ParamValue>(
						pv =>
						  {
							  // Nothing can be picked when no user exists or when users come from
							  // auto-detection.
							  pv.IsReadOnly = (this._ulNBIoTUserCount.Value < 1) ||
								  (Boolean)this._rbAutoDetectEnabled.Value;
							  foreach (var each in pv.Values)
							  {
								  // Hides entries beyond the current user count: with a count of
								  // 1, entries whose integer value is 0 or 1 stay visible and any
								  // higher entry is hidden.
								  each.IsVisible = (Int32)each.Value <= this._ulNBIoTUserCount.Value;
							  }
						  },
						 this._ulNBIoTUserCount,
						 this._rbAutoDetectEnabled)),
				};

			this.AddValue(ulNBIoTUserIndex);

			this.AddUserIndexUI("UlNBIoTUserIndexUI", ulNBIoTUserIndex, 1);

			// The interface is fetched once and captured by both action lambdas below, while
			// GetUserMapping(-1) runs anew on every button press.
			var ildteAdvUserMappingGetter = this.Measurement.GetInterface<ILteAdvUserMappingGetter>();

			var addNBIoTUserUL = new ActionValue("AddUserNBIoTUL", null)
				{
					LabelFunc = SoftpanelResources.Methods.AddUser,
					Action = () => ildteAdvUserMappingGetter.GetUserMapping(-1).ULAddUserForNBIoT(),
					Modifier = new ValueModifier<ActionValue>(
						pv =>
						{
							// This reduces to auto-detect on or at least one user present, so Add
							// is only usable with auto-detect off and a count of 0, matching the
							// single slot of maxUsersAllocated below.
							pv.IsReadOnly = true == (Boolean)this._rbAutoDetectEnabled.Value ||
								(false == (Boolean)this._rbAutoDetectEnabled.Value &&
								this._ulNBIoTUserCount.Value >= 1);
						},
						this._rbAutoDetectEnabled,
						this._ulNBIoTUserCount),
				};

			this.AddValue(addNBIoTUserUL);

			// Delete passes a one-based user number: an index provider value of 0 deletes user 1.
			var deleteNBIoTUserUL = new ActionValue("DeleteUserNBIoTUL", null)
				{
					LabelFunc = SoftpanelResources.Methods.DeleteUser,
					Action = () => ildteAdvUserMappingGetter.GetUserMapping(-1).ULDeleteUserForNBIoT(
						this._ulNBIoTUserIndexProvider.Data + 1),
					Modifier = new ValueModifier<ActionValue>(
						pv =>
						{
							// Disabled with auto-detect on, with no valid selected index, or when
							// no user exists to delete.
							pv.IsReadOnly = true == (Boolean)this._rbAutoDetectEnabled.Value ||
								(false == this._ulNBIoTUserIndexProvider.IsValid) ||
								(false == (Boolean)this._rbAutoDetectEnabled.Value &&
								this._ulNBIoTUserCount.Value < 1);
						},
						this._rbAutoDetectEnabled,
						this._ulNBIoTUserIndexProvider,
						this._ulNBIoTUserCount),
				};

			this.AddValue(deleteNBIoTUserUL);

			// Create the Uplink NBIoT user channel summary table.
			const string ulNBIoTUserChSumTable = "ULNBIoTUserChSumTable";
			// The row count is read from the effective user count on each call, and the shared
			// modifier is what refreshes the table when that count changes.
			var ulNBIoTuserChSumTable = new LocalDataTableEx(ulNBIoTUserChSumTable)
				{
					RowCountFunction = () => this._ulNBIoTEffectiveUserCount.Value,
					Modifier = this._modUlNBIoTEffectiveUserCount,
				};
			this.AddValue(ulNBIoTuserChSumTable);

			ulNBIoTuserChSumTable.AddBand(new XFramework.Presentation.TableBand("BlankBand")
			{
				LabelFunction = () => string.Empty
			});

			ulNBIoTuserChSumTable.AddBand(new XFramework.Presentation.TableBand("RUTonesBand")
			{
				LabelFunction = SoftpanelResources.Methods.RuTones
			});

			ulNBIoTuserChSumTable.AddBand(new XFramework.Presentation.TableBand("PUSCHBand")
			{
				LabelFunction = SoftpanelResources.Methods.NPUSCH
			});

			ulNBIoTuserChSumTable.AddBand(new XFramework.Presentation.TableBand("PUSCHDMRSBand")
			{
				LabelFunction = SoftpanelResources.Methods.NPUSCHDMRS
			});

			// Rows are zero-based, so row 0 is labelled "User 01"; the D2 format pads single
			// digits to two.
			ulNBIoTuserChSumTable.AddColumn(new XFramework.Presentation.TableResultColumn("UserName")
				{
					LabelFunction = SoftpanelResources.Methods.Name,
					GetFunction = i => "User " + (i + 1).ToString("D2")
				});

			// The getter builds a new parameter value on every call. With auto-detect off it is
			// element i of the cell ID array, gated by the has-user modifier. With it on it is the
			// single auto U1 value, whatever the row.
			ulNBIoTuserChSumTable.AddColumn(new NumericViewValueWrapperColumn("CellID")
				{
					LabelFunction = SoftpanelResources.Methods.CellId,
					CellGetter = new SimpleCellGetter<XFramework.Common.INumericViewValue>
						{
							ViewValueGetFunc = i =>
							(Boolean)this._rbAutoDetectEnabled.Value == false ?
							new NumericParamValue(this._activeCcProvider, "DemodNBIoT_UL_U_CellID_Array",
							i, null, true) { Modifier = this._modUlNBIoTHasUser } :
							new NumericParamValue(this._activeCcProvider, "DemodNBIoT_Auto_UL_U1_CellID",
							null, true)
						}
				});

			// Same auto/manual split as the cell ID column, using the RNTI array element for row i
			// or the auto U1 RNTI.
			ulNBIoTuserChSumTable.AddColumn(new NumericViewValueWrapperColumn("RNTI")
				{
					LabelFunction = SoftpanelResources.Methods.RNTI,
					CellGetter = new SimpleCellGetter<XFramework.Common.INumericViewValue>
						{
							ViewValueGetFunc = i =>
							(Boolean)this._rbAutoDetectEnabled.Value == false ?
							new NumericParamValue(this._activeCcProvider, "DemodNBIoT_Ul_U_Rnti_Array", i, null, true)
							{ Modifier = this._modUlNBIoTHasUser } :
							new NumericParamValue(this._activeCcProvider, "DemodNBIoT_Auto_UL_U1_RNTI", null, true)
						}
				});

			// Add auto/non auto RU Tones column
			const int maxUsersAllocated = 1;

			// Every per-user array and loop below is sized by maxUsersAllocated, so each loop runs
			// once with i equal to 0.
			var ulNBIoTUserRuTonesArray = new EnumParamValue[maxUsersAllocated];
			for (int i = 0; i < maxUsersAllocated; i++)
			{
				var aliases = new System.Collections.Generic.Dictionary<string, string>();
				// The alias maps the indexed name, such as the base name with 0 appended, back to
				// the base array parameter, and i is passed as the element index.
				aliases["DemodNBIoT_UL_U_RUTones_Type_Array" + i] = "DemodNBIoT_UL_U_RUTones_Type_Array";
				ulNBIoTUserRuTonesArray[i] = new EnumParamValue(this._activeCcProvider,
					"DemodNBIoT_UL_U_RUTones_Type_Array" + i, i, typeof(NBIoTRUTonesType), aliases)
					{
						Modifier = this._modUlNBIoTHasUser
					};
				this.AddValue(ulNBIoTUserRuTonesArray[i]);
			}

			// The auto branch builds a fresh enum value per call, while the manual branch reuses
			// the registered element for row i, so row i must stay below maxUsersAllocated.
			ulNBIoTuserChSumTable.AddColumn(new EnumViewValueWrapperColumn("RUTones")
				{
					LabelFunction = SoftpanelResources.Methods.RuTonesSuffix,
					CellGetter = new SimpleCellGetter<XFramework.Common.IEnumViewValue>
						{
							ViewValueGetFunc = i => (Boolean)this._rbAutoDetectEnabled.Value == true ?
						new EnumParamValue(this._activeCcProvider, "DemodNBIoT_Auto_UL_U1_RUTones_Type", null, null) : ulNBIoTUserRuTonesArray[i]
						}
				});

			// Add auto/non auto PUSCH active column
			var ulNBIoTAutoPuschActive = new BooleanParamValue(this._activeCcProvider,
"DemodNBIoT_UL_U1_PUSCH_Active");
			// Registered so that the Present column and both auto include modifiers below share
			// this one instance.
			this.AddValue(ulNBIoTAutoPuschActive);
			var ulNBIoTUserPuschActiveArray = new BooleanParamValue[maxUsersAllocated];
			for (int i = 0; i < maxUsersAllocated; i++)
			{
				var aliases = new System.Collections.Generic.Dictionary<string, string>();
				aliases["DemodNBIoT_UL_U_PUSCH_Active_Array" + i] = "DemodNBIoT_UL_U_PUSCH_Active_Array";
				ulNBIoTUserPuschActiveArray[i] = new BooleanParamValue(this._activeCcProvider,
				"DemodNBIoT_UL_U_PUSCH_Active_Array" + i, i, aliases)
					{
						Modifier = this._modUlNBIoTHasUser
					};
				this.AddValue(ulNBIoTUserPuschActiveArray[i]);
			}

			// Present shows the auto U1 PUSCH active flag under auto-detect, otherwise the
			// per-user active flag created above.
			ulNBIoTuserChSumTable.AddColumn(new EnumViewValueWrapperColumn("Present")
				{
					LabelFunction = SoftpanelResources.Methods.Present,
					CellGetter = new SimpleCellGetter<XFramework.Common.IEnumViewValue>
						{
							ViewValueGetFunc = i => (Boolean)this._rbAutoDetectEnabled.Value ?
							ulNBIoTAutoPuschActive : ulNBIoTUserPuschActiveArray[i]
						}
				});

			// Add Pusch user Include ValueModifiers - need to delare before Slot count or Include Enumparameter
			var ulNBIoTUserPuschSlotsModArray = new ValueModifier<ParamValue>[maxUsersAllocated];
			// The slot count and include arrays are filled in one loop. Element i of the modifier
			// array is also reused for the DMRS include further down.
			var ulNBIoTUserPuschSlotCountArray = new NumericParamValue[maxUsersAllocated];
			var ulNBIoTUserPuschIncludeArray = new EnumParamValue[maxUsersAllocated];

			for (int i = 0; i < maxUsersAllocated; i++)
			{
				var aliases = new System.Collections.Generic.Dictionary<string, string>();
				aliases["DemodNBIoT_UL_U_Pusch_Include_Array" + i] = "DemodNBIoT_UL_U_Pusch_Include_Array";
				aliases["DemodNBIoT_UL_U_Pusch_SlotCount_Array" + i] = "DemodNBIoT_UL_U_Pusch_SlotCount_Array";
				//Create/Add Slot Count NumericParam and Modifier before Include EnumParametervalue
				ulNBIoTUserPuschSlotCountArray[i] = new NumericParamValue(this._activeCcProvider,
					"DemodNBIoT_UL_U_Pusch_SlotCount_Array" + i, i, aliases, true);
				// Reads ulNBIoTUserPuschActiveArray[i], so the active-flag loop above has to run
				// first or a null element would be passed in.
				ulNBIoTUserPuschSlotsModArray[i] = this.CreateNBIoTUserChSumPresentIncludeValueModifier(
					ulNBIoTUserPuschActiveArray[i], ulNBIoTUserPuschSlotCountArray[i]);

				ulNBIoTUserPuschIncludeArray[i] = new EnumParamValue(this._activeCcProvider,
					"DemodNBIoT_UL_U_Pusch_Include_Array" + i, i, typeof(LteInclude), aliases)
					{
						Modifier = ulNBIoTUserPuschSlotsModArray[i]
					 };
				// The slot count value is registered here but is not given its own column in this
				// table.
				this.AddValue(ulNBIoTUserPuschSlotCountArray[i]);
				this.AddValue(ulNBIoTUserPuschIncludeArray[i]);
			}

			ulNBIoTuserChSumTable.AddColumn(new EnumViewValueWrapperColumn("Include")
				{
					LabelFunction = SoftpanelResources.Methods.Include,
					CellGetter = new SimpleCellGetter<XFramework.Common.IEnumViewValue>
						{
							ViewValueGetFunc = i => {
								// In manual mode the registered per-user include value for row i
								// is returned.
								if ((false == (Boolean)this._rbAutoDetectEnabled.Value))
								{
									return ulNBIoTUserPuschIncludeArray[i];
								}

								// In auto mode a new include value is built on each call, with a
								// modifier that makes it read-only while the auto PUSCH active
								// flag is false.
								EnumParamValue enumVal = new EnumParamValue(this._activeCcProvider,
									"DemodNBIoT_UL_U1_PUSCH_Include", typeof(LteInclude), null);
								enumVal.Modifier = new ValueModifier<ParamValue>(pv =>
								  pv.IsReadOnly = !((Boolean)ulNBIoTAutoPuschActive.Value),
									ulNBIoTAutoPuschActive);
								return enumVal;
							}
						}
				});

			// add auto/non Present/Include Columns
			var ulNBIoTAutoPuschDmrsInclude = new EnumParamValue(this._activeCcProvider,
"DemodNBIoT_UL_U1_PUSCHDmrs_Include", null, null)
					{
						Modifier = new ValueModifier<ParamValue>(
						v => v.IsReadOnly = !((Boolean)ulNBIoTAutoPuschActive.Value),
					ulNBIoTAutoPuschActive),
					};
			// The auto DMRS include's editability follows the auto PUSCH active flag, not a
			// separate DMRS flag.
			this.AddValue(ulNBIoTAutoPuschDmrsInclude);
			var ulNBIoTUserPuschDmrsIncludeArray = new EnumParamValue[maxUsersAllocated];
			for (int i = 0; i < maxUsersAllocated; i++)
			{
				var aliases = new System.Collections.Generic.Dictionary<string, string>();
				aliases["DemodNBIoT_UL_U_Pusch_DmrsInclude_Array" + i] = "DemodNBIoT_UL_U_Pusch_DmrsInclude_Array";

				// Shares the PUSCH slot modifier for user i, so PUSCH and DMRS include react to
				// the same active flag and slot count.
				ulNBIoTUserPuschDmrsIncludeArray[i] = new EnumParamValue(this._activeCcProvider,
					"DemodNBIoT_UL_U_Pusch_DmrsInclude_Array" + i, i, typeof(LteInclude), aliases)
					{
						Modifier = ulNBIoTUserPuschSlotsModArray[i]
					 };
				this.AddValue(ulNBIoTUserPuschDmrsIncludeArray[i]);
			}

			// This column carries the same Include label as the PUSCH column, so it uses the
			// distinct key Include1.
			ulNBIoTuserChSumTable.AddColumn(new EnumViewValueWrapperColumn("Include1")
				{
					LabelFunction = SoftpanelResources.Methods.Include,
					CellGetter = new SimpleCellGetter<XFramework.Common.IEnumViewValue>
						{
							ViewValueGetFunc = i => (Boolean)this._rbAutoDetectEnabled.Value ?
									ulNBIoTAutoPuschDmrsInclude : ulNBIoTUserPuschDmrsIncludeArray[i]
						}
				});
		}

		/// <summary>
		/// Add the UL NBIoT Prach setup.
		/// </summary>
		private void AddNBIoTUplinkPrachViewData()
		{
			// One-row table whose row header text is always the NPRACH label.
			XFramework.Presentation.LocalDataTable nPrachConfigTable = new XFramework.Presentation.LocalDataTable("NPrachConfigTable")
			{ RowCountFunction = () => 1 };
			this.AddValue(nPrachConfigTable);
			nPrachConfigTable.AddColumn(new XFramework.Presentation.TableResultColumn("RowHeader")
			{ GetFunction = i => SoftpanelResources.Methods.NPRACH() });

			var nPrachActive = new BooleanParamValue(this._activeCcProvider,
				"DemodNBIoT_PRACH_Active");

			// One modifier instance is shared by include, subcarrier count, subcarrier offset,
			// preamble format and repetitions. Each of them is read-only while NPRACH active is
			// false, and the modifier is wrapped by AddUplinkVisible.
			ValueModifier<ParamValue> nPrachActiveModifier = this.AddUplinkVisible(new ValueModifier<ParamValue>(
				v => v.IsReadOnly = !((Boolean)nPrachActive.Value),
				nPrachActive));

			// The Present cell always returns the same active flag, whatever the row index.
			nPrachConfigTable.AddColumn(new EnumViewValueWrapperColumn("Present")
				{
					LabelFunction = SoftpanelResources.Methods.Present,
					CellGetter = new SimpleCellGetter<XFramework.Common.IEnumViewValue>
						{ ViewValueGetFunc = i => nPrachActive }
				});

			var nprachInclude = new EnumParamValue(this._activeCcProvider,
				"DemodNBIoT_PRACH_Include", null, null)
				{
					Modifier = nPrachActiveModifier
				};

			nPrachConfigTable.AddColumn(new EnumViewValueWrapperColumn("Include")
			{ LabelFunction = SoftpanelResources.Methods.Include,
				CellGetter = new SimpleCellGetter<XFramework.Common.IEnumViewValue>
				{ ViewValueGetFunc = i => nprachInclude }
			});

			var nPrachNumSubCarriers = new EnumParamValue(this._activeCcProvider,
				"DemodNBIoT_PRACH_Number_Subcarriers", null, null)
				{
					LabelFunc = SoftpanelResources.Methods.NumberOfSubcarriers,
					Modifier = nPrachActiveModifier
				};
			this.AddValue(nPrachNumSubCarriers);

			var nPrachScOffset = new EnumParamValue(this._activeCcProvider,
				"DemodNBIoT_PRACH_Subcarrier_Offset", null, null)
				{
					LabelFunc = SoftpanelResources.Methods.NPrachSubcarrierOffset,
					Modifier = nPrachActiveModifier
				};
			this.AddValue(nPrachScOffset);

			var nPrachPreambleFormat = new EnumParamValue(this._activeCcProvider,
				"DemodNBIoT_PRACH_Preamble_Format", null, null)
				{
					LabelFunc = SoftpanelResources.Methods.PreambleFormat,
					Modifier = nPrachActiveModifier
				};
			this.AddValue(nPrachPreambleFormat);

			var nPrachNumReps = new EnumParamValue(this._activeCcProvider,
				"DemodNBIoT_PRACH_Number_Repetitions", null, null)
				{
					LabelFunc = SoftpanelResources.Methods.NumberOfRepetitions,
					Modifier = nPrachActiveModifier
				};
			this.AddValue(nPrachNumReps);
		}

		/// <summary>
		/// Add the DL NBIoT Tx Antenna.
		/// </summary>
		private void AddNBIoTDownlinkTxAntenna()
		{
			// The NRS port count drives the antenna port choices, the sync signal port and the
			// detection threshold below.
			var numNrsPorts = new EnumParamValue(this._activeCcProvider,
				"DemodNBIoTNumNrsPorts", null, null)
			{
				LabelFunc = SoftpanelResources.Methods.NBIoTNumTxAntenna,
				Modifier = this._modDlVisible
			};
			this.AddValue(numNrsPorts);

			var antPort = new EnumParamValue(this._activeCcProvider,
				"DemodNBIoTAntennaPort", null, null)
			{
				LabelFunc = SoftpanelResources.Methods.NBIoTAntennaPort,
				Modifier = new ValueModifier<ParamValue>(
					pv =>
						{
							// Only the one-port and two-port cases change visibility; any other
							// port count leaves the current visibility flags as they are.
							switch ((NBIoTNumTxAntenna)numNrsPorts.Value)
							{
								case NBIoTNumTxAntenna.OnePortTxAntenna:
									foreach (var each in pv.Values)
									{
										// One port: only entries whose integer value is at most 1
										// are shown.
										each.IsVisible = (((Int32)each.Value <= 1));
									}

									break;

								case NBIoTNumTxAntenna.TwoPortTxAntenna:
									foreach (var each in pv.Values)
									{
										// Two ports: entries up to integer value 2 are shown, so
										// one more choice than in the one-port case.
										each.IsVisible = (((Int32)each.Value <= 2));
									}

									break;
							}
						},
				numNrsPorts)
			};
			this.AddValue(antPort);

			var autoAntennaLocal = new BooleanParamValue(this._activeCcProvider,
				"NBIoTAntennaAutoLocal")
			{
				InitLabelType = BoolLabelType.Disabled
			};
			this.AddValue(autoAntennaLocal);

			var syncSigAntPort = new EnumParamValue(this._activeCcProvider,
				"DemodNBIoTSyncSigAntennaPort", null, null)
			{
				LabelFunc = SoftpanelResources.Methods.NBIoTSyncSigAntennaPort,
				Modifier = new ValueModifier<ParamValue>(
					pv =>
						{
							// The sync signal antenna port is read-only in the one-port
							// configuration.
							pv.IsReadOnly = (NBIoTNumTxAntenna)numNrsPorts.Value == NBIoTNumTxAntenna.OnePortTxAntenna;
						},
				numNrsPorts)
			};
			this.AddValue(syncSigAntPort);

			var antDetThresh = new NumericParamValue(this._activeCcProvider,
				"DemodNBIoTAntDetThresh", null, true)
			{
				LabelFunc = SoftpanelResources.Methods.AntDetThresh,
				Modifier = new ValueModifier<ParamValue>(
					pv =>
						{
							// The detection threshold is read-only with one port, under the same
							// rule as the sync signal port.
							pv.IsReadOnly = (NBIoTNumTxAntenna)numNrsPorts.Value == NBIoTNumTxAntenna.OnePortTxAntenna;
						},
				numNrsPorts)
			};
			// Units and converter are assigned after construction, so the threshold uses this view
			// data's shared dB units and converter.
			antDetThresh.Units = this._dbUnits;
			antDetThresh.Converter = this._dbConverter;

			this.AddValue(antDetThresh);
		}
	}
}
