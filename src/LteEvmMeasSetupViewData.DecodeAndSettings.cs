/*
 * Builds the decode, channel-profile and settings entries of the LTE EVM Meas Setup softpanel and
 * works out which of six MPDCCH resource blocks a given assignment makes active. Each Add*ViewData
 * method creates parameter, action and table values, gives each a label delegate and often a
 * modifier taken from the class's shared fields, and registers it through AddValue. Decode and
 * channel-profile parameters read from _activeCcProvider, while the settings parameters read from
 * this.Data. GetMpdcchRbState chooses a fixed candidate set of block indices from the PRB count
 * and assignment, and GetRbState then checks whether the index is in that set.
 */
namespace Xsa.Presentation
{
    using System;
    using System.Linq;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Agilent.SA.Serialize;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Meas Setup view data of the LTE EVM softpanel.
    /// </summary>
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <returns>
        /// True if MPDCCH Resource-Block is active.
        /// </returns>
        /// <param name="rbIndex">Index of PRB in question</param>
        /// <param name="rbAlloc">Active PRB assignment selected</param>
        /// <param name="rbNum">Num of PRBs per MPDCCH</param>
        private bool GetMpdcchRbState(int rbIndex, MpdcchRbAssignment rbAlloc, MpdcchPrbNum rbNum)
        {
            // With six PRBs per MPDCCH every block is active, so the result is true for any
            // rbIndex and any assignment, even an index outside 1..6.
            if (rbNum == MpdcchPrbNum.Prb6)
            {
                return true;
            }

            // For two PRBs the 15 assignments map one-to-one onto the 15 pairs drawn from indices
            // 1..6, in descending order from {5,6} to {1,2}. Example: Assignment7 gives {2,5}, so
            // rbIndex 5 returns true and rbIndex 1 returns false.
            if (rbNum == MpdcchPrbNum.Prb2)
            {
                if (rbAlloc == MpdcchRbAssignment.Assignment0)
                {
                    return this.GetRbState(rbIndex, new[] { 5, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment1)
                {
                    return this.GetRbState(rbIndex, new[] { 4, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment2)
                {
                    return this.GetRbState(rbIndex, new[] { 4, 5 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment3)
                {
                    return this.GetRbState(rbIndex, new[] { 3, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment4)
                {
                    return this.GetRbState(rbIndex, new[] { 3, 5 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment5)
                {
                    return this.GetRbState(rbIndex, new[] { 3, 4 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment6)
                {
                    return this.GetRbState(rbIndex, new[] { 2, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment7)
                {
                    return this.GetRbState(rbIndex, new[] { 2, 5 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment8)
                {
                    return this.GetRbState(rbIndex, new[] { 2, 4 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment9)
                {
                    return this.GetRbState(rbIndex, new[] { 2, 3 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment10)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment11)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 5 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment12)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 4 });
                }
 
                if (rbAlloc == MpdcchRbAssignment.Assignment13)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 3 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment14)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 2 });
                }
            }

            // For four PRBs each set is the complement of the two-PRB pair at the mirrored
            // assignment 14 - k. Example: Assignment1 gives {2,4,5,6}, which is everything except
            // the {1,3} of two-PRB Assignment13. Keep the two tables in step when editing either
            // one.
            if (rbNum == MpdcchPrbNum.Prb4)
            {
                if (rbAlloc == MpdcchRbAssignment.Assignment0)
                {
                    return this.GetRbState(rbIndex, new[] { 3, 4, 5, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment1)
                {
                    return this.GetRbState(rbIndex, new[] { 2, 4, 5, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment2)
                {
                    return this.GetRbState(rbIndex, new[] { 2, 3, 5, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment3)
                {
                    return this.GetRbState(rbIndex, new[] { 2, 3, 4, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment4)
                {
                    return this.GetRbState(rbIndex, new[] { 2, 3, 4, 5 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment5)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 4, 5, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment6)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 3, 5, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment7)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 3, 4, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment8)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 3, 4, 5 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment9)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 2, 5, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment10)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 2, 4, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment11)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 2, 4, 5 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment12)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 2, 3, 6 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment13)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 2, 3, 5 });
                }

                if (rbAlloc == MpdcchRbAssignment.Assignment14)
                {
                    return this.GetRbState(rbIndex, new[] { 1, 2, 3, 4 });
                }
            }

            // Any other PRB count, and any assignment outside 0..14 under Prb2 or Prb4, reaches
            // this line and marks the block inactive.
            return false;
        }

        /// <returns>
        /// True if current Resource-Block is active.
        /// </returns>
        /// <param name="rbIndex">Index of PRB in question</param>
        /// <param name="candidates">User defined set of indices</param>
        private bool GetRbState(int rbIndex, int[] candidates)
        {
            // A linear scan is enough because the callers in this class pass literal arrays of two
            // or four entries. An empty array yields false, and a null array throws on Length.
            int numCandidates = candidates.Length;
            for (int i = 0; i < numCandidates; i++)
            {
                if (rbIndex == candidates[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Add the parameters to softpanel for Decode Type parameters
        /// </summary>
        private void AddDecodeViewData()
        {
            // Add to data
            EnumParamValue pv = new EnumParamValue(this._activeCcProvider, "DemodLTEPBCHBitVectorSelect");
            // The label is assigned as a delegate, so its text is fetched each time the label is
            // read rather than fixed when the value is built.
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PBCHDecodeType;
            // The same _modDlVisible instance is shared by the PBCH, PCFICH, PDCCH and PDSCH
            // entries, so all four follow one rule.
            pv.Modifier = this._modDlVisible;
            this.AddValue(pv);
            // Reusing pv is harmless because the earlier instance was already passed to AddValue
            // before this reassignment.
            pv = new EnumParamValue(this._activeCcProvider, "DemodLTEPCFICHBitVectorSelect");
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PCFICHDecodeType;
            pv.Modifier = this._modDlVisible;
            this.AddValue(pv);
            pv = new EnumParamValue(this._activeCcProvider, "DemodLTEPDCCHBitVectorSelect");
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PDCCHDecodeType;
            pv.Modifier = this._modDlVisible;
            this.AddValue(pv);
            pv = new EnumParamValue(this._activeCcProvider, "DemodLTEPDSCHBitVectorSelect");
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PDSCHDecodeType;
            pv.Modifier = this._modDlVisible;
            this.AddValue(pv);

            // Add to data
            ActionValue av = new ActionValue("RNTIDCISettingsDL");
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RNTIDCISettings;
            // Action values take _modActionDlVisible, a separate modifier object from the one the
            // downlink parameter values share.
            av.Modifier = this._modActionDlVisible;
            this.AddValue(av);

            // Add to data
            pv = new EnumParamValue(this._activeCcProvider, "DemodLTEPUSCHBitVectorSelect");
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PUSCHDecodeType;
            // PUSCH and PUCCH decode types share _modUlVisible rather than the downlink modifier.
            pv.Modifier = this._modUlVisible;
            this.AddValue(pv);

            // Add to data
            pv = new EnumParamValue(this._activeCcProvider, "DemodLTEPUCCHBitVectorSelect");
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PUCCHDecodeType;
            pv.Modifier = this._modUlVisible;
            this.AddValue(pv);

            // Add to data
            av = new ActionValue("PUSCHPUCCHDecodeParams");
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PUSCHPUCCHDecodeParams;
            // The uplink decode-parameter action uses the action-level uplink modifier,
            // _modActionUlVisible.
            av.Modifier = this._modActionUlVisible;
            this.AddValue(av);

            // Add to data
            LocalDataTable table = new LocalDataTable("DciDecodeParamTable")
            {
                RowCountFunction = () => 1
            };
            // The table is registered here and its columns are added afterwards through the table
            // reference. Its row count is fixed at one.
            this.AddValue(table);
            // The header cell ignores the row index i and always shows the Include label, which
            // works because the table has a single row.
            table.AddColumn(new TableResultColumn("RowHeader")
            {
                GetFunction = i => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Include()
            });

            // Nine calls, TM1 through TM9 in order, each passing a parameter name, a short tag and
            // that mode's label delegate.
            AddEnumColumn(table, "TM1Include", "TM1", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM1Include);
            AddEnumColumn(table, "TM2Include", "TM2", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM2Include);
            AddEnumColumn(table, "TM3Include", "TM3", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM3Include);
            AddEnumColumn(table, "TM4Include", "TM4", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM4Include);
            AddEnumColumn(table, "TM5Include", "TM5", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM5Include);
            AddEnumColumn(table, "TM6Include", "TM6", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM6Include);
            AddEnumColumn(table, "TM7Include", "TM7", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM7Include);
            AddEnumColumn(table, "TM8Include", "TM8", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM8Include);
            AddEnumColumn(table, "TM9Include", "TM9", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TM9Include);

            // The table has two fixed rows: row 0 holds the RA-RNTI range and row 1 the TPC-RNTI
            // range.
            LocalDataTable rntiTable = new LocalDataTable("RntiRangeTable")
            {
                RowCountFunction = () => 2
            };
            this.AddValue(rntiTable);
            // The row index selects the header delegate from this array. Its length and order must
            // match the row count and the name arrays of the Min and Max columns, because a row
            // index of 2 or more would throw IndexOutOfRangeException.
            Func<string>[] cellFuncsRNTI = new Func<string>[] { Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RaRntiRange, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TpcRntiRange };
            rntiTable.AddColumn(new TableResultColumn("RowHeader1")
            {
                GetFunction = i => cellFuncsRNTI[i]()
            });
            // The parameter names are listed in row order against this.Values. For example, row 0
            // pairs with DemodLTERaRntiRangeMinVal and row 1 with DemodLTETpcRntiRangeMinVal.
            rntiTable.AddColumn(new NumericViewValueWrapperColumn(
                "MinValue",
                this.Values,
                new[] 
                {
                    "DemodLTERaRntiRangeMinVal",
                    "DemodLTETpcRntiRangeMinVal"
                })
            {
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MinValue
            });
            // The maximum column follows the same row order. Cell (1, MaxValue) therefore refers
            // to DemodLTETpcRntiRangeMaxVal.
            rntiTable.AddColumn(new NumericViewValueWrapperColumn(
                "MaxValue",
                this.Values,
                new[] 
                {
                    "DemodLTERaRntiRangeMaxVal",
                    "DemodLTETpcRntiRangeMaxVal"
                })
            {
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MaxValue
            });

            // Add to data
            LocalDataTable pmiTable = new LocalDataTable("ReportedPmiTable")
            {
                RowCountFunction = () => 1
            };
            // The PMI table has one row, so each layer column below lists exactly one parameter
            // name.
            this.AddValue(pmiTable);
            pmiTable.AddColumn(new TableResultColumn("RowHeader2")
            {
                GetFunction = i => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PMIConfig()
            });
            // The layer columns 1 to 4 each wrap the PMI-report parameter for that layer count.
            pmiTable.AddColumn(new NumericViewValueWrapperColumn(
                "Layer1",
                this.Values,
                new[]
                {
                    "DemodLTEDciFmt2PuschPmiReport1Layer"
                })
            {
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Layer1
            });
            pmiTable.AddColumn(new NumericViewValueWrapperColumn(
                "Layer2",
                this.Values,
                new[]
                {
                    "DemodLTEDciFmt2PuschPmiReport2Layer"
                })
            {
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Layer2
            });
            pmiTable.AddColumn(new NumericViewValueWrapperColumn(
                "Layer3",
                this.Values,
                new[]
                {
                    "DemodLTEDciFmt2PuschPmiReport3Layer"
                })
            {
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Layer3
            });
            pmiTable.AddColumn(new NumericViewValueWrapperColumn(
                "Layer4",
                this.Values,
                new[]
                {
                    "DemodLTEDciFmt2PuschPmiReport4Layer"
                })
            {
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Layer4
            });
        }

        /// <summary>
        /// Add the channel profile parameters for the LTE softpanel
        /// </summary>
        private void AddChannelProfileViewData()
        {
            // Add to data 'Copy Auto to Man'
            ActionValue av = new ActionValue("CopyAutoToMan");
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CopyAutoToMan;
            // The action is read-only whenever _rbAutoDetectEnabled is false. That value is passed
            // as the modifier's second argument, and the direct cast throws InvalidCastException
            // if Value is not a bool.
            av.Modifier = new ValueModifier<ActionValue>(
                (pv) =>
                {
                    pv.IsReadOnly = !(bool)this._rbAutoDetectEnabled.Value;
                },
                this._rbAutoDetectEnabled);
            this.AddValue(av);

            // The boolean is shown as a checkbox and read from the active component-carrier
            // provider.
            BooleanParamValue bpv_round = new BooleanParamValue(this._activeCcProvider, "DemodLTERoundPowerToStd")
            {
                InitLabelType = BoolLabelType.CheckBox
            };
            bpv_round.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RoundPowerToStd;
            // This message supplies the text shown while the checkbox is disabled; the enabled
            // state itself is decided by _modDlNonPowerBased.
            bpv_round.DisabledMessageFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RbAutoDetectModeWrong;
            bpv_round.Modifier = this._modDlNonPowerBased;
            this.AddValue(bpv_round);

            // Add to data
            av = new ActionValue("ControlUserChannels");
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ControlUserChannels;
            av.Modifier = this._modActionDlVisible;
            this.AddValue(av);

            // Add to data
            av = new ActionValue("EditUserMappingTitle2");
            // No modifier is set here, so this action keeps its default state regardless of
            // direction or license.
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.EditUserMappingTitle2;
            this.AddValue(av);

            av = new ActionValue("EditNBIoTChannelsTitle");
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.EditNBIoTChannelsTitle;
            // No dependency value is passed to this modifier, unlike the MPDCCH action below, so
            // nothing in this call ties its re-evaluation to another value.
            av.Modifier = new ValueModifier<ActionValue>(
                (actionValue) =>
                {
                    // TDD is detected by an ordinal, case-sensitive substring test on the parent
                    // data's name. A name containing "TDD" gives true, while one containing only
                    // "tdd" gives false.
                    bool isTdd = this.Data.Parent.Name.Contains("TDD");
                    actionValue.IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(isTdd);
                });
            this.AddValue(av);

            av = new ActionValue("EditMpdcch");
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.EditMpdcchChannelsTitle;
            av.Modifier = new ValueModifier<ActionValue>(
                (actionValue) =>
                {
                    bool isTdd = this.Data.Parent.Name.Contains("TDD");
                    // Visibility needs both the license check and a downlink direction. _direction
                    // is passed as the modifier's dependency, and the cast to LteLinkType assumes
                    // Value holds that enum.
                    actionValue.IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(isTdd) && (LteLinkType)this._direction.Value == LteLinkType.Down;
                },
                this._direction);
            this.AddValue(av);
        }

        /// <summary>
        /// Add the settings parameters for the LTE softpanel
        /// </summary>
        private void AddSettingsViewData()
        {
            // Add to data
            NumericParamValue value = new NumericParamValue(this.Data, "LteAdvEvmNumberOfAverages", null, true);
            value.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AverageHoldNumber;
            this.AddValue(value);

            // Add to data
            var pvb = new BooleanParamValue(this.Data, "LteAdvEvmAvgEnable", null, BoolLabelType.CheckOrRadio);
            // The label type passed to the constructor (CheckOrRadio) is overridden here to a
            // plain checkbox.
            pvb.InitLabelType = BoolLabelType.CheckBox;
            pvb.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Averaging;
            this.AddValue(pvb);

            // Add to data
            EnumParamValue pv = new EnumParamValue(this.Data, "LteAdvAcquisitionMode");
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AcquisitionMode;
            this.AddValue(pv);

            // Add to data
            pv = new EnumParamValue(this.Data, "CcForAllTraces");
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CCForAllWindows;
            this.AddValue(pv);

            // Add to data
            pv = new EnumParamValue(this.Data, "Auto Range For CC");
            // The parameter name "Auto Range For CC" contains spaces and must match the registered
            // name exactly.
            pv.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AdjustAttenFor;
            this.AddValue(pv);

            // Add to data
            pv = new EnumParamValue(Data, "EvmCopyToComponentCarrier");
            // The label delegate is rebuilt each time the modifier runs, with _selectedCC passed
            // as its dependency. The lambda reads _selectedCC.Value when it is called, so if the
            // value is 2 the {0} placeholder of CopyCCTo becomes "2".
            pv.Modifier = new ValueModifier<ParamValue>(
                pvm =>
                {
                    pvm.LabelFunc = () => string.Format(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.CopyCCTo, this._selectedCC.Value);
                },
                this._selectedCC);
            this.AddValue(pv);

            // This entry is registered through the AddImmediateActionValue helper rather than by
            // building an ActionValue with a label and modifier.
            this.AddImmediateActionValue("StoreEqChanFreqResp", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.StoreEqChanFreqResp);

            // Add to data
            ActionValue av = new ActionValue("AdvancedSettings");
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AdvancedSettings;
            // Advanced Settings has no modifier, so it stays in its default state in both link
            // directions.
            this.AddValue(av);

            // Add to data
            av = new ActionValue("AdvancedLimitSetup");
            av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AdvancedLimitSetup;
            // Advanced Limit Setup shares the uplink action modifier with the PUSCH/PUCCH
            // decode-parameter action.
            av.Modifier = this._modActionUlVisible;
            this.AddValue(av);

            // Add hidden-action to Data
            this.AddImmediateActionValue(
                "Measurement Preset Immediate Action",
                Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasPreset);
        }
    }
}
