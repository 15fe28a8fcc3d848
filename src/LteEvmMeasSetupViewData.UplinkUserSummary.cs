/*
 * Builds the uplink user summary table: one row per effective user, a blank band and six channel
 * bands, a user name column, and Present and Include columns for each channel. For each channel
 * the method makes fifty per-row parameter values tied to indexed parameter names on
 * _activeCcProvider and registers most of them with AddValue. Each column's cell getter reads
 * _rbAutoDetectEnabled on every call and returns either one shared auto value or the row's own
 * value. A row's Include values are tied to that row's Present value, and for PUSCH and PUCCH to
 * its count value, through modifiers from CreateUserChSumPresentIncludeValueModifier.
 */
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation.InterPlugin;
using System.Collections.Generic;
using Agilent.SA.Measurements.Lte;
using LocalDataTable = Keysight.XFramework.Presentation.LocalDataTable;


namespace Xsa.Presentation
{
	public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
	{
        /// <summary>
        /// Add the LocalDataTableEx which contains all the user active, UlInclude and UlOfdmsyminclude params etc. 
		/// </summary>
        private void AddUplinkUserChanSummaryTables()
        {
			// Add a local LocalDataTableEx summary table containing all the local channel table below this one.
			var serverTable = new LocalDataTableEx("ULUserChSumTable");
			// The row count is read from _ulEffectiveUserCount each time it is asked for. Every
			// per-row array below holds 50 entries and cells index them by row, so this count must
			// stay at or below 50.
			serverTable.RowCountFunction = () => (int)_ulEffectiveUserCount.Value;
			// Putting the effective-user-count modifier on the table lets it refresh together with
			// that count.
			serverTable.Modifier = _modUlEffectiveUserCount;
            // add a blank band 
			AddValue(serverTable);
			// The blank band has an empty label and comes first, before the six channel bands.
			serverTable.AddBand(new TableBand("BlankBand") { LabelFunction = () => string.Empty });
            serverTable.AddBand(new TableBand("PUSCHBand") { LabelFunction = SoftpanelResources.Methods.PUSCH });
            serverTable.AddBand(new TableBand("PUSCHDMRSBand") { LabelFunction = SoftpanelResources.Methods.PUSCHDMRS });
            serverTable.AddBand(new TableBand("PUCCHBand") { LabelFunction = SoftpanelResources.Methods.PUCCH });
            serverTable.AddBand(new TableBand("PUCCHDMRSBand") { LabelFunction = SoftpanelResources.Methods.PUCCHDMRS });
            serverTable.AddBand(new TableBand("SRSBand") { LabelFunction = SoftpanelResources.Methods.SRS });
            serverTable.AddBand(new TableBand("PRACHBand") { LabelFunction = SoftpanelResources.Methods.PRACH });

            {
                // Rows are numbered from 1 and padded to two digits: row 0 shows "User 01", row 9
                // shows "User 10", and row 99 would show "User 100".
                var serverColumn = new TableResultColumn("UserName")
                {
                    LabelFunction = SoftpanelResources.Methods.Name,
                    GetFunction = i => "User " + (i + 1).ToString("D2")
                };
                serverTable.AddColumn(serverColumn);
            }

            // Create the user channel tables.
            BooleanParamValue ulAutoPuschActive = new BooleanParamValue(source: _activeCcProvider,
                                        paramName: "DemodLTE_Auto_UL_U1_PUSCH_Active");
			// One auto PUSCH Present value serves every row while auto-detect is on. It also
			// controls whether the auto PUSCH and PUSCH DMRS include values are read-only.
			AddValue(ulAutoPuschActive);
			// Index jj of this array is the row index, so row i of the table reads
			// ulUserPuschActiveArray[i].
			BooleanParamValue[] ulUserPuschActiveArray = new BooleanParamValue[50];
            for (int jj = 0; jj < 50; jj++)
            {
                var paramValueMap = new Dictionary<string, string>();
                // The map pairs the indexed name, such as the one ending in "Array3" for jj = 3,
                // with the base array name. The constructor receives both the indexed name and jj.
                paramValueMap["DemodLTE_UL_U_PUSCH_Active_Array" + jj] = "DemodLTE_UL_U_PUSCH_Active_Array";
                // All fifty per-user Present values share the single _modUlHasUser modifier, so
                // one change there reaches every row.
                ulUserPuschActiveArray[jj] = new BooleanParamValue(_activeCcProvider,
                                                                "DemodLTE_UL_U_PUSCH_Active_Array" + jj, jj,
                                                                paramValueMap, BoolLabelType.OnOff)
                {
                    Modifier = _modUlHasUser
                };
                AddValue(ulUserPuschActiveArray[jj]);
            }
            {
                // The choice between the auto value and the per-row value happens inside the
                // getter. Toggling _rbAutoDetectEnabled therefore changes what the cell shows on
                // its next read, with no rebuild of the table.
                var serverColumn = new EnumViewValueWrapperColumn("Present")
                {
                    LabelFunction = SoftpanelResources.Methods.Present,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i =>
                            (bool)_rbAutoDetectEnabled.Value ? ulAutoPuschActive : ulUserPuschActiveArray[i]
                    }
                };
                serverTable.AddColumn(serverColumn);
            }
            // This PUSCH Include array is filled in the same loop as the count values and
            // modifiers below, because each include value needs its row's modifier before it is
            // built.
            EnumParamValue[] puschUserIncludeArray = new EnumParamValue[50];
            // The modifier built for row ii here is reused by that row's PUSCH DMRS include value.
            // Both PUSCH include cells of a row therefore follow the same Present and count
            // values.
            var ulOfdmInclModVms = new ValueModifier<ParamValue>[50];

            var ulNumOfSymbolsSumParamValues = new NumericParamValue[50];

            for (int ii = 0; ii < 50; ii++)
            {
                var paramValueMap = new Dictionary<string, string>();
                paramValueMap["DemodLTE_UL_U_PUSCH_Include_Array" + ii] = "DemodLTE_UL_U_PUSCH_Include_Array";
                paramValueMap["DemodLTE_UL_U_PUSCH_Count_Array" + ii] = "DemodLTE_UL_U_PUSCH_Count_Array";

                // The map is shared with the include value built below, so the count value and the
                // include value get the same two name pairs. The last argument, true, is passed
                // unchanged to NumericParamValue.
                ulNumOfSymbolsSumParamValues[ii] = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUSCH_Count_Array" + ii, ii, paramValueMap, true);
                // Row ii's modifier links its Present value with its PUSCH count value. That link
                // only works if ulUserPuschActiveArray is filled before this loop runs.
                ulOfdmInclModVms[ii] = CreateUserChSumPresentIncludeValueModifier(ulUserPuschActiveArray[ii], ulNumOfSymbolsSumParamValues[ii]);

                puschUserIncludeArray[ii] = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_PUSCH_Include_Array" + ii, ii,
                    typeof(LteInclude), paramValueMap)
                {
                    Modifier = ulOfdmInclModVms[ii]
                };

                // The count value is registered as well as the include value, even though no
                // column shows it, so that it is held alongside the values that depend on it.
                AddValue(ulNumOfSymbolsSumParamValues[ii]);
                AddValue(puschUserIncludeArray[ii]);
            }
            {
                var serverColumn = new EnumViewValueWrapperColumn("Include")
                {
                    LabelFunction = SoftpanelResources.Methods.Include,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i =>
                        {
                            // With auto-detect on, every row gets a new auto PUSCH include value
                            // built on each read. None of these is registered with AddValue.
                            if ((bool)_rbAutoDetectEnabled.Value)
                            {
                                // The modifier sets IsReadOnly from ulAutoPuschActive. When auto
                                // PUSCH is not present, the include cell cannot be edited.
                                return new EnumParamValue(_activeCcProvider, "PuschAutoInclude",
                                    typeof(LteInclude), null)
                                {
                                    Modifier = new ValueModifier<ParamValue>(
                                        pv => pv.IsReadOnly = !(bool)ulAutoPuschActive.Value, ulAutoPuschActive)
                                };
                            }

                            // With auto-detect off, the cell returns the registered per-row value,
                            // whose modifier follows that row's Present and count.
                            return puschUserIncludeArray[i];
                        }
                    }
                };
                serverTable.AddColumn(serverColumn);
            }

            // Unlike the auto PUSCH include, the auto DMRS include is built once, registered, and
            // shared by every row.
            EnumParamValue ulAutoPuschDmrsInclude = new EnumParamValue(_activeCcProvider,
                            "PuschDmrsAutoInclude", typeof(LteInclude), null)
            {
                Modifier = new ValueModifier<ParamValue>(
                                pv => pv.IsReadOnly = !(bool)ulAutoPuschActive.Value, ulAutoPuschActive)
            };
            AddValue(ulAutoPuschDmrsInclude);


            // Per-row PUSCH DMRS include values. Each one takes the PUSCH modifier of the same row
            // from ulOfdmInclModVms instead of getting its own.
            EnumParamValue[] ulUserPuschDmrsIncludeArray = new EnumParamValue[50];
            for (int ii = 0; ii < 50; ii++)
            {
                var paramValueMap = new Dictionary<string, string>();
                paramValueMap["DemodLTE_UL_U_PUSCH_IncludeDmrs_Array" + ii] = "DemodLTE_UL_U_PUSCH_IncludeDmrs_Array";

                // This map holds only the DMRS include name and has no count entry. The count
                // dependency comes from the shared modifier instead.
                ulUserPuschDmrsIncludeArray[ii] = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_PUSCH_IncludeDmrs_Array" + ii, ii,
                    typeof(LteInclude), paramValueMap)
                {
                    Modifier = ulOfdmInclModVms[ii]
                };
                AddValue(ulUserPuschDmrsIncludeArray[ii]);
            }
            {
                // The column ID is "Include4" because several columns share the Include label and
                // each needs its own ID. The getter switches on auto-detect in the same way as the
                // Present columns.
                var serverColumn = new EnumViewValueWrapperColumn("Include4")
                {
                    LabelFunction = SoftpanelResources.Methods.Include,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i => (bool)_rbAutoDetectEnabled.Value ?
                            ulAutoPuschDmrsInclude : ulUserPuschDmrsIncludeArray[i]
                    }
                };
                serverTable.AddColumn(serverColumn);
            }

            // The PUCCH block follows the same pattern as PUSCH: one auto Present value plus fifty
            // per-user values, all registered.
            BooleanParamValue ulAutoPucchActive = new BooleanParamValue(source: _activeCcProvider,
                            paramName: "DemodLTE_Auto_UL_U1_PUCCH_Active");
            AddValue(ulAutoPucchActive);
            // Like PUSCH, every per-user PUCCH Present value carries _modUlHasUser.
            BooleanParamValue[] ulUserPucchActiveArray = new BooleanParamValue[50];
            for (int jj = 0; jj < 50; jj++)
            {
                var paramValueMap = new Dictionary<string, string>();
                paramValueMap["DemodLTE_UL_U_PUCCH_Active_Array" + jj] = "DemodLTE_UL_U_PUCCH_Active_Array";
                ulUserPucchActiveArray[jj] = new BooleanParamValue(_activeCcProvider,
                                                                "DemodLTE_UL_U_PUCCH_Active_Array" + jj, jj,
                                                                paramValueMap, BoolLabelType.OnOff)
                {
                    Modifier = _modUlHasUser
                };
                AddValue(ulUserPucchActiveArray[jj]);
            }
            {
                var serverColumn = new EnumViewValueWrapperColumn("Present1")
                {
                    LabelFunction = SoftpanelResources.Methods.Present,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i =>
                            (bool)_rbAutoDetectEnabled.Value ? ulAutoPucchActive : ulUserPucchActiveArray[i]
                    }
                };
                serverTable.AddColumn(serverColumn);
            }
            // pucchInclModVms[ii] is shared by row ii's PUCCH include and PUCCH DMRS include
            // values.
            EnumParamValue[] pucchUserIncludeArray = new EnumParamValue[50];
            var pucchInclModVms = new ValueModifier<ParamValue>[50];
            var ulpucchNumOfSymbolsSumParamValues = new NumericParamValue[50];
            for (int ii = 0; ii < 50; ii++)
            {
                var paramValueMap = new Dictionary<string, string>();
                paramValueMap["DemodLTE_UL_U_PUCCH_Include_Array" + ii] = "DemodLTE_UL_U_PUCCH_Include_Array";
                paramValueMap["DemodLTE_UL_U_PUCCH_Count_Array" + ii] = "DemodLTE_UL_U_PUCCH_Count_Array";

                // Each PUCCH count value is built from the map that also holds the PUCCH include
                // name, the same as for PUSCH.
                ulpucchNumOfSymbolsSumParamValues[ii] = new NumericParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Count_Array" + ii, ii, paramValueMap, true);
                // This needs ulUserPucchActiveArray to be fully built first, because each row's
                // modifier reads that row's Present value.
                pucchInclModVms[ii] = CreateUserChSumPresentIncludeValueModifier(ulUserPucchActiveArray[ii], ulpucchNumOfSymbolsSumParamValues[ii]);
                pucchUserIncludeArray[ii] = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_Include_Array" + ii, ii,
                    typeof(LteInclude), paramValueMap)
                {
                    Modifier = pucchInclModVms[ii]
                };
                AddValue(ulpucchNumOfSymbolsSumParamValues[ii]);
                AddValue(pucchUserIncludeArray[ii]);
            }
            {
                // With auto-detect on, each read builds a new PUCCH include value that is
                // read-only while ulAutoPucchActive is false. Otherwise the cell returns the
                // registered per-row value.
                var serverColumn = new EnumViewValueWrapperColumn("Include1")
                {
                    LabelFunction = SoftpanelResources.Methods.Include,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i =>
                        {
                            if ((bool)_rbAutoDetectEnabled.Value)
                            {
                                return new EnumParamValue(_activeCcProvider, "PucchAutoInclude",
                                    typeof(LteInclude), null)
                                {
                                    Modifier = new ValueModifier<ParamValue>(
                                        pv => pv.IsReadOnly = !(bool)ulAutoPucchActive.Value, ulAutoPucchActive)
                                };
                            }

                            return pucchUserIncludeArray[i];
                        }
                    }
                };
                serverTable.AddColumn(serverColumn);
            }

            // A shared auto PUCCH DMRS include value is built once and registered. It is locked
            // whenever ulAutoPucchActive is false.
            EnumParamValue ulAutoPucchDmrsInclude = new EnumParamValue(_activeCcProvider,
                            "PucchDmrsAutoInclude", typeof(LteInclude), null)
            {
                Modifier = new ValueModifier<ParamValue>(
                                pv => pv.IsReadOnly = !(bool)ulAutoPucchActive.Value, ulAutoPucchActive)
            };
            AddValue(ulAutoPucchDmrsInclude);


            // The per-row PUCCH DMRS include values reuse the PUCCH include modifiers, so both
            // PUCCH include cells of a row follow the same Present and count values.
            EnumParamValue[] ulUserPucchDmrsIncludeArray = new EnumParamValue[50];
            for (int ii = 0; ii < 50; ii++)
            {
                var paramValueMap = new Dictionary<string, string>();
                paramValueMap["DemodLTE_UL_U_PUCCH_IncludeDmrs_Array" + ii] = "DemodLTE_UL_U_PUCCH_IncludeDmrs_Array";

                ulUserPucchDmrsIncludeArray[ii] = new EnumParamValue(_activeCcProvider, "DemodLTE_UL_U_PUCCH_IncludeDmrs_Array" + ii, ii,
                    typeof(LteInclude), paramValueMap)
                {
                    Modifier = pucchInclModVms[ii]
                };
                AddValue(ulUserPucchDmrsIncludeArray[ii]);
            }
            {
                // The column ID is "Include5" so that it differs from the other Include columns.
                // Auto-detect picks the shared value, and otherwise the row's own value is used.
                var serverColumn = new EnumViewValueWrapperColumn("Include5")
                {
                    LabelFunction = SoftpanelResources.Methods.Include,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i => (bool)_rbAutoDetectEnabled.Value ?
                            ulAutoPucchDmrsInclude : ulUserPucchDmrsIncludeArray[i]
                    }
                };
                serverTable.AddColumn(serverColumn);
            }

            // The auto SRS Present value is used by the Present2 column and by the auto SRS
            // include lock. Unlike the PUSCH and PUCCH auto Present values, it is not passed to
            // AddValue.
            BooleanParamValue ulAutoSRSActive = new BooleanParamValue(source: _activeCcProvider,
                                                    paramName: "DemodLTE_Auto_UL_U1_SRS_Active");
            // The per-user SRS Present values are built and registered like those of PUSCH and
            // PUCCH, with _modUlHasUser on each.
            BooleanParamValue[] ulUserSRSActiveArray = new BooleanParamValue[50];
            for (int jj = 0; jj < 50; jj++)
            {
                var paramValueMap = new Dictionary<string, string>();
                paramValueMap["DemodLTE_UL_U_SRS_Active_Array" + jj] = "DemodLTE_UL_U_SRS_Active_Array";
                ulUserSRSActiveArray[jj] = new BooleanParamValue(_activeCcProvider,
                                                                "DemodLTE_UL_U_SRS_Active_Array" + jj, jj,
                                                                paramValueMap, BoolLabelType.OnOff)
                {
                    Modifier = _modUlHasUser
                };
                AddValue(ulUserSRSActiveArray[jj]);
            }
            {
                var serverColumn = new EnumViewValueWrapperColumn("Present2")
                {
                    LabelFunction = SoftpanelResources.Methods.Present,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i =>
                            (bool)_rbAutoDetectEnabled.Value ? ulAutoSRSActive : ulUserSRSActiveArray[i]
                    }
                };
                serverTable.AddColumn(serverColumn);
            }

            // SRS has no count value, so each row's modifier is built from its Present value with
            // null as the second argument.
            var srsPresentIncludeVMs = new ValueModifier<ParamValue>[50];
            for (int jj = 0; jj < 50; jj++)
            {
                // The modifiers are prepared here ahead of time, but the SRS include values that
                // use them are only built when a cell is read.
                srsPresentIncludeVMs[jj] = CreateUserChSumPresentIncludeValueModifier(ulUserSRSActiveArray[jj], null);
            }
            {
                // In both branches this getter builds a new include value on every read. It keeps
                // no per-row SRS include array and calls no AddValue for these values.
                var serverColumn = new EnumViewValueWrapperColumn("Include2")
                {
                    LabelFunction = SoftpanelResources.Methods.Include,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i =>
                        {
                            if ((bool)_rbAutoDetectEnabled.Value)
                            {
                                return new EnumParamValue(_activeCcProvider,
                                                                "SrsAutoInclude",
                                                                typeof(LteInclude), null)
                                {
                                    Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)ulAutoSRSActive.Value,
                                                                                ulAutoSRSActive)
                                };
                            }
                            else
                            {
                                // The manual branch passes the base array name with the row index
                                // i and a null map, instead of the indexed names used by the other
                                // channels. It attaches the row's precomputed SRS modifier.
                                return new EnumParamValue(_activeCcProvider,
                                                "DemodLTE_UL_U_SRS_Include_Array", i,
                                                                typeof(LteInclude), null)
                                {
                                    Modifier = srsPresentIncludeVMs[i]
                                };
                            }
                        }
                    }
                };
                serverTable.AddColumn(serverColumn);
            }


            // PRACH follows the SRS pattern: an auto Present value that is not registered, fifty
            // registered per-user Present values, and modifiers with no count value.
            BooleanParamValue ulAutoPrachActive = new BooleanParamValue(source: _activeCcProvider,
                                                    paramName: "DemodLTE_Auto_UL_U1_PRACH_Active");
            BooleanParamValue[] ulUserPrachActiveArray = new BooleanParamValue[50];
            for (int jj = 0; jj < 50; jj++)
            {
                var paramValueMap = new Dictionary<string, string>();
                paramValueMap["DemodLTE_UL_U_PRACH_Active_Array" + jj] = "DemodLTE_UL_U_PRACH_Active_Array";
                ulUserPrachActiveArray[jj] = new BooleanParamValue(_activeCcProvider,
                                                                "DemodLTE_UL_U_PRACH_Active_Array" + jj, jj,
                                                                paramValueMap, BoolLabelType.OnOff)
                {
                    Modifier = _modUlHasUser
                };
                AddValue(ulUserPrachActiveArray[jj]);
            }
            {
                var serverColumn = new EnumViewValueWrapperColumn("Present3")
                {
                    LabelFunction = SoftpanelResources.Methods.Present,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i =>
                            (bool)_rbAutoDetectEnabled.Value ? ulAutoPrachActive : ulUserPrachActiveArray[i]
                    }
                };
                serverTable.AddColumn(serverColumn);
            }

            // Each PRACH row's modifier depends only on that row's Present value, because null is
            // passed for the count.
            var prachPresentIncludeVMs = new ValueModifier<ParamValue>[50];
            for (int jj = 0; jj < 50; jj++)
            {
                // The modifiers must exist before the Include3 getter runs, because that getter
                // looks them up by row index.
                prachPresentIncludeVMs[jj] = CreateUserChSumPresentIncludeValueModifier(ulUserPrachActiveArray[jj], null);
            }
            {
                var serverColumn = new EnumViewValueWrapperColumn("Include3")
                {
                    LabelFunction = SoftpanelResources.Methods.Include,
                    CellGetter = new SimpleCellGetter<IEnumViewValue>()
                    {
                        ViewValueGetFunc = i =>
                        {
                            if ((bool)_rbAutoDetectEnabled.Value)
                            {
                                return new EnumParamValue(_activeCcProvider,
                                                                "PrachAutoInclude",
                                                                typeof(LteInclude), null)
                                {
                                    Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !(bool)ulAutoPrachActive.Value,
                                                                                ulAutoPrachActive)
                                };
                            }
                            else
                            {
                                // As for SRS, a new per-row PRACH include value is built on each
                                // read from the base name, the row index and a null map, carrying
                                // that row's PRACH modifier.
                                return new EnumParamValue(_activeCcProvider,
                                                "DemodLTE_UL_U_PRACH_Include_Array", i,
                                                                typeof(LteInclude), null)
                                {
                                    Modifier = prachPresentIncludeVMs[i]
                                };
                            }
                        }
                    }
                };
                // Include3 is the last column added, so the column order ends with the PRACH
                // Present and Include pair.
                serverTable.AddColumn(serverColumn);
            }
        }
	}
}
