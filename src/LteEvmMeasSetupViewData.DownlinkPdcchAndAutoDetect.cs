/*
 * Builds the LTE EVM setup view values for downlink PDCCH allocation, MBSFN subframe
 * configuration, PMCH settings, auto-detection options and the PDSCH user tables. Each table is a
 * LocalDataTable or LocalDataTableEx. Its row header comes from resource labels, and its other
 * columns wrap per-subframe, per-user or named instrument parameters read through
 * _activeCcProvider. Visibility and read-only state come from ValueModifier callbacks, which take
 * as arguments the values they read, chiefly _direction and _rbAutoDetectEnabled. Order matters:
 * the PDCCH auto-detect value must be added before GetPDCCHAllocValueModifier fetches it by name.
 * DemodLTEMBSFNActive must already be registered when the subframe loop reads it.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;

namespace Xsa.Presentation
{
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        #region Common
        // eMBMS
        protected virtual void AddPDCCHAllocSymbol4SubFrameAndMBSFNConfigTable()
        {
            // Column keys for subframes 0 to 9. framesFunc holds the matching localized labels at
            // the same index, and the length of this array sets how many subframe columns the loop
            // below creates.
            string[] frames = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
            Func<string>[] framesFunc = {
                SoftpanelResources.Methods.Zero,
                SoftpanelResources.Methods.One,
                SoftpanelResources.Methods.Two,
                SoftpanelResources.Methods.Three,
                SoftpanelResources.Methods.Four,
                SoftpanelResources.Methods.Five,
                SoftpanelResources.Methods.Six,
                SoftpanelResources.Methods.Seven,
                SoftpanelResources.Methods.Eight,
                SoftpanelResources.Methods.Nine
            };

            // Only the row header column is added here; the subframe columns are appended inside
            // the loop further down.
            var pdccAllocTable = new LocalDataTable("PDCCHAllocTable")
            {
                RowCountFunction = RowCount_SubFrameOnly
            };
            this.AddValue(pdccAllocTable);

            // 
            // PDCCH Allocation Table.
            //

            pdccAllocTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Subframe,
                GetFunction = (i) => SoftpanelResources.Methods.NumOfSymbols()
            });

            //
            // MBSFN Configuration Table
            //

            var mbsfnSubFrameConfigurationTable = new LocalDataTable("MBSFNSubFrameConfigurationTable")
            {
                RowCountFunction = RowCount_SubFrameOnly
            };
            // Registered before any subframe column exists. The MBSFN on/off columns are added in
            // the loop only for indices that pass IsPmchIndexValid.
            this.AddValue(mbsfnSubFrameConfigurationTable);
            mbsfnSubFrameConfigurationTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Subframe,
                GetFunction = (i) => SoftpanelResources.Methods.MBSFNSubFrame()
            });

            //  
            // Auto Decoded PDSCH Allocation Table.
            // 
            BooleanParamValue autoDetect = new BooleanParamValue(this._activeCcProvider, "DemodLTEPDCCHAllocAutoDetect") { LabelFunc = SoftpanelResources.Methods.Auto, Modifier = this._modDlVisible };
            // Registering the auto-detect value before the loop lets GetPDCCHAllocValueModifier
            // fetch it from Values by name. It also lets the Auto column at the end of the method
            // bind to it.
            this.AddValue(autoDetect);

            // One modifier instance is shared by the three PMCH tables below. It hides all of them
            // whenever _rbAutoDetectEnabled is true and shows them when it is false.
            ValueModifier<LocalDataTableEx> tableModifier = new ValueModifier<LocalDataTableEx>(table =>
            {
                table.IsVisible = !(bool)_rbAutoDetectEnabled.Value;
            }, _rbAutoDetectEnabled);

            // 
            // PMCH Present Table.
            // 
            LocalDataTableEx pmchPresentTable = new LocalDataTableEx("PMCHPresentTable")
            {
                RowCountFunction = RowCount_SubFrameOnly,
                Modifier = tableModifier
            };
            this.AddValue(pmchPresentTable);
            pmchPresentTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Subframe,
                GetFunction = (i) => SoftpanelResources.Methods.PMCHPresent()
            });

            // 
            // PMCH Power Boost Scale Factor Table.
            // 
            LocalDataTableEx pmchPowerBoostTable = new LocalDataTableEx("PMCHPowerBoostTable")
            {
                RowCountFunction = RowCount_SubFrameOnly,
                Modifier = tableModifier
            };
            this.AddValue(pmchPowerBoostTable);
            pmchPowerBoostTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Subframe,
                GetFunction = (i) => SoftpanelResources.Methods.PowerBoost()
            });

            // 
            // PMCH Modulation Type Table.
            // 
            LocalDataTableEx pmchModTypeTable = new LocalDataTableEx("PMCHModTypeTable")
            {
                RowCountFunction = RowCount_SubFrameOnly,
                Modifier = tableModifier
            };
            this.AddValue(pmchModTypeTable);
            pmchModTypeTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Subframe,
                GetFunction = (i) => SoftpanelResources.Methods.ModType()
            });
            
            // For each subframe index this adds a PDCCH symbol-count column. When IsPmchIndexValid
            // accepts the index, it also adds one MBSFN config, PMCH present, power boost and
            // modulation column. For example, an index that fails the check gets a column only in
            // the PDCCH table.
            for (int index = 0; index < frames.Length; index++)
            {
                INumericViewValue pdcch = new NumericParamValue(this._activeCcProvider, "DemodLTEPDCCHAllocV", index) { LabelFunc = framesFunc[index], Modifier = GetPDCCHAllocValueModifier(index) };
                pdccAllocTable.AddColumn(new NumericViewValueWrapperColumn(frames[index], pdcch) { LabelFunction = framesFunc[index] });
                
                // Looked up by name from values already registered, not created here. The
                // modifiers below read its Value, so it has to exist before this method runs.
                BooleanParamValue mbsfnActive = this.Values.SafeGetValue<BooleanParamValue>("DemodLTEMBSFNActive");

                // need to check index valid or not
                if (IsPmchIndexValid(index))
                {
                    // Uses the shared _modDlMbsfnActive modifier. Its value feeds the read-only
                    // rules of the three PMCH columns for the same index.
                    BooleanParamValue mbsfnConfig = new BooleanParamValue(this._activeCcProvider, "DemodLTEMBSFNSubframeConfigV", index) { InitLabelType = BoolLabelType.OnOffText, LabelFunc = SoftpanelResources.Methods.MbsfnSubframeConfigArray, Modifier = _modDlMbsfnActive };
                    mbsfnSubFrameConfigurationTable.AddColumn(new EnumViewValueWrapperColumn(frames[index], mbsfnConfig) { LabelFunction = framesFunc[index] });

                    // PMCH Present
                    BooleanParamValue pmchPresent = new BooleanParamValue(this._activeCcProvider, "DemodLTEPMCHPresentV", index) { InitLabelType = BoolLabelType.OnOffText };
                    // Shown only on downlink. It is editable only with auto detection off, MBSFN
                    // active and this subframe configured as MBSFN; any one of these failing makes
                    // the cell read-only.
                    pmchPresent.Modifier = new ValueModifier<ParamValue>(pv =>
                    {
                        pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                        pv.IsReadOnly = ((bool)_rbAutoDetectEnabled.Value || !(bool)mbsfnActive.Value || !(bool)mbsfnConfig.Value);
                    }, _direction, _rbAutoDetectEnabled, mbsfnActive, mbsfnConfig);
                    pmchPresentTable.AddColumn(new EnumViewValueWrapperColumn(frames[index], pmchPresent));

                    // PMCH Power Boost Scale Factor
                    var pmchPowerBoostScaleFactorModifier = new ValueModifier<ParamValue>(pv =>
                    {
                        pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                        // Adds a fourth condition to the PMCH present rule: the power boost cell
                        // is also read-only while PMCH present is off for this subframe.
                        pv.IsReadOnly = ((bool)_rbAutoDetectEnabled.Value || !(bool)mbsfnActive.Value || !(bool)mbsfnConfig.Value || !(bool)pmchPresent.Value);
                    }, _direction, _rbAutoDetectEnabled, mbsfnActive, mbsfnConfig, pmchPresent);
                    INumericViewValue pmchPowerBoost = new NumericParamValue(this._activeCcProvider, "DemodLTEPMCHScaleFactorV", index) { Modifier = pmchPowerBoostScaleFactorModifier };
                    pmchPowerBoostTable.AddColumn(new NumericViewValueWrapperColumn(frames[index], pmchPowerBoost));

                    // PMCH Modulation Type
                    var pmchModTypeModifier = new ValueModifier<ParamValue>(pv =>
                    {
                        pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                        // Same rule as the power boost cell, kept as a separate modifier instance;
                        // the enum choices for this column come from LteModFmt.
                        pv.IsReadOnly = ((bool)_rbAutoDetectEnabled.Value || !(bool)mbsfnActive.Value || !(bool)mbsfnConfig.Value || !(bool)pmchPresent.Value);
                    }, _direction, _rbAutoDetectEnabled, mbsfnActive, mbsfnConfig, pmchPresent);
                    IEnumViewValue pmchModType = new EnumParamValue(this._activeCcProvider, "DemodLTEPMCHModTypeV", index, typeof(LteModFmt)) { Modifier = pmchModTypeModifier };
                    pmchModTypeTable.AddColumn(new EnumViewValueWrapperColumn(frames[index], pmchModType));
                }
            }

            // Added after the loop, so it follows the subframe columns. It binds by name to the
            // already registered DemodLTEPDCCHAllocAutoDetect rather than creating a new
            // parameter.
            pdccAllocTable.AddColumn(new EnumViewValueWrapperColumn("Auto", this.Values, "DemodLTEPDCCHAllocAutoDetect") { LabelFunction = SoftpanelResources.Methods.Auto });
        }

        /// <summary>
        /// Builds the modifier for one PDCCH subframe cell. It captures index in the closure and
        /// reads the auto-detect value registered earlier in
        /// AddPDCCHAllocSymbol4SubFrameAndMBSFNConfigTable, so it must run after that value is
        /// added.
        /// </summary>
        protected virtual ValueModifier<ParamValue> GetPDCCHAllocValueModifier(int index)
        {
            BooleanParamValue autoDetect = (BooleanParamValue)this.Values["DemodLTEPDCCHAllocAutoDetect"];
            return new ValueModifier<ParamValue>(
                pv =>
                {
                    pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                    // The conditional operator has lower precedence than ||. So subframes 0, 1, 5
                    // and 6 take their read-only state from auto-detect, and every other subframe
                    // is always read-only. Example: index 5 with auto-detect off gives false and
                    // is editable; index 3 gives true either way.
                    pv.IsReadOnly = index == 0 || index == 1 || index == 5 || index == 6 ? (bool)autoDetect.Value : true;
                }, _direction, autoDetect);
        }

        /// <summary>
        /// Each requested cell gets a new NumericParamValue for name with the given modifier. The
        /// row index i is not passed on, so every row binds the same scalar parameter rather than
        /// an array element.
        /// </summary>
        protected SimpleCellGetter<INumericViewValue> GetSimpleNumericCellGetter(string name, ValueModifier<ParamValue> mod)
        {
            return new SimpleCellGetter<INumericViewValue>()
            {
                ViewValueGetFunc = (i) => new NumericParamValue(this._activeCcProvider, name) { Modifier = mod }
            };
        }
        #endregion

        /// <summary>
        /// Add downlink auto detection view data.
        /// </summary>
        private void AddDownlinkAutoDetectionViewData()
        {
            // Visibility and enabled state come from the shared _modDlAutoDetect modifier.
            var rbAutoDetectPowerLevelsInPowerMode = new BooleanParamValue(this._activeCcProvider, "DemodLTEAutoDetectPowerLevelsInPowerMode") { InitLabelType = BoolLabelType.OnOffText, LabelFunc = SoftpanelResources.Methods.DlRbAutoDetectPowerLevelsInPowerMode, DisabledMessageFunc = SoftpanelResources.Methods.RbAutoDetectWrong, Modifier = this._modDlAutoDetect };
            this.AddValue(rbAutoDetectPowerLevelsInPowerMode);

            var usePerAntennaEpre = new BooleanParamValue(this._activeCcProvider, "DemodLTEUsePerAntennaEPRE") { InitLabelType = BoolLabelType.OnOffText, LabelFunc = SoftpanelResources.Methods.UsePerAntennaEpre, Modifier = _modDlVisible };
            this.AddValue(usePerAntennaEpre);

            var multiFrameAnalysisEnabled = new BooleanParamValue(this._activeCcProvider, "DemodLTETwoFrameAnalysisEnabled") { InitLabelType = BoolLabelType.OnOffText, LabelFunc = SoftpanelResources.Methods.MultiFrameAnalysisEnabled };
            // Shown only on downlink. It is read-only only when RB auto detection is on with a
            // mode other than PSCH; with auto detection off, or in PSCH mode, it can be changed.
            multiFrameAnalysisEnabled.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                if ((bool)_rbAutoDetectEnabled.Value && (LteDLAutoDetectMode)_rbAutoDetectMode.Value != LteDLAutoDetectMode.PSCH)
                    pv.IsReadOnly = true;
                else
                    pv.IsReadOnly = false;
            }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode);
            this.AddValue(multiFrameAnalysisEnabled);

            EnumParamValue showMapping = new EnumParamValue(this._activeCcProvider, "ShowMapping")
            {
                LabelFunc = SoftpanelResources.Methods.ShowMapping
            };
            showMapping.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.Downlink;
                // && binds tighter than ||, so this is read-only when auto detection runs in a
                // non-PSCH mode, or when multi-frame analysis is off. Example: auto detection off
                // with multi-frame analysis off still gives read-only.
                if ((bool)_rbAutoDetectEnabled.Value && (LteDLAutoDetectMode)_rbAutoDetectMode.Value != LteDLAutoDetectMode.PSCH ||
                (bool)multiFrameAnalysisEnabled.Value == false)
                    pv.IsReadOnly = true;
                else
                    pv.IsReadOnly = false;
            }, _direction, _rbAutoDetectEnabled, _rbAutoDetectMode, multiFrameAnalysisEnabled);
            this.AddValue(showMapping);
        }

        /// <summary>
        /// Add downlink user channels tables.
        /// </summary>
        private void AddDownlinkUserChanTables()
        {
            // The two column modifiers have opposite conditions. The first shows a column only
            // while auto detection is on, the second only while it is off, so one of the two
            // Include columns is visible at a time.
            var inUserChanTableDetectModeCellModifier = new ValueModifier<ViewValueWrapperColumnBase>(col =>
            {
                col.IsVisible = (bool)_rbAutoDetectEnabled.Value;
            }, _rbAutoDetectEnabled);

            var notInDecodeModeCellModifier = new ValueModifier<ViewValueWrapperColumnBase>((col) =>
            {
                col.IsVisible = !(bool)_rbAutoDetectEnabled.Value;
            }, _rbAutoDetectEnabled);

            // User Decode Mode table
            LocalDataTableEx detectModeUserTable = new LocalDataTableEx("DetectModeUserTable") { RowCountFunction = () => (int)_dlEffectiveUserCount.Value };
            // Row count follows _dlEffectiveUserCount. This modifier resets the table whenever
            // that count changes.
            detectModeUserTable.Modifier = new ValueModifier<LocalDataTableEx>(t => t.Reset(), _dlEffectiveUserCount);
            this.AddValue(detectModeUserTable);

            // The row header is the User resource text plus a two-digit, 1-based number. Row index
            // 0 gives the suffix 01, and row index 11 gives 12.
            detectModeUserTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.DetectMode,
                GetFunction = (i) => SoftpanelResources.User + (i + 1).ToString("D2")
            });
            // The manual include setting per user is read from the array element at the row index,
            // and this column is shown only while auto detection is off.
            detectModeUserTable.AddColumn(new EnumViewValueWrapperColumn("Include1")
            {
                LabelFunction = SoftpanelResources.Methods.Include,
                CellGetter = new SimpleCellGetter<IEnumViewValue>()
                {
                    ViewValueGetFunc = (i) => new EnumParamValue(this._activeCcProvider, "DemodLTE_DL_U_Include_Array", i, typeof(LteInclude)) { Modifier = _modDlManualVisible }
                },
                Modifier = notInDecodeModeCellModifier
            });
            // The auto-decode include setting per user comes from a separate array, and this
            // column is shown only while auto detection is on.
            detectModeUserTable.AddColumn(new EnumViewValueWrapperColumn("Include2")
            {
                LabelFunction = SoftpanelResources.Methods.Include,
                CellGetter = new SimpleCellGetter<IEnumViewValue>()
                {
                    ViewValueGetFunc = (i) => new EnumParamValue(this._activeCcProvider, "DemodLTE_Auto_Decode_DL_U_Include_Array", i, typeof(LteInclude)) { Modifier = _modDlNonPowerBasedVisible }
                },
                Modifier = inUserChanTableDetectModeCellModifier
            });

            // Power Based Mode table
            var detectModeDemodTableRowCount = new ComputedValue<int>(null, "DetectModeDemodTableRowCount", false,
                _rbAutoDetectEnabled, _dlAutoUserCount)
                {
                    GetFunction = () => (bool)_rbAutoDetectEnabled.Value ? (int)_dlAutoUserCount.Value : 0
                };

            // The row count comes from the computed value declared above: _dlAutoUserCount while
            // auto detection is on, otherwise 0, so the table has no rows in manual mode. The
            // table is reset on each change of that count.
            LocalDataTableEx detectModeDemodTable = new LocalDataTableEx("DetectModeDemodTable") { RowCountFunction = () => (int)detectModeDemodTableRowCount.Value };
            detectModeDemodTable.Modifier = new ValueModifier<LocalDataTableEx>(t => t.Reset(), detectModeDemodTableRowCount);
            this.AddValue(detectModeDemodTable);
            // AddAction attaches a second action to the same modifier, which hides the whole table
            // whenever auto detection is off.
            detectModeDemodTable.Modifier.AddAction(t => t.IsVisible = (bool)_rbAutoDetectEnabled.Value, _rbAutoDetectEnabled);

            detectModeDemodTable.AddColumn(new TableResultColumn("RowHeader1")
            {
                LabelFunction = SoftpanelResources.Methods.DetectMode,
                GetFunction = (i) =>
                {
                    // The row index maps to a modulation name: 0 is QPSK, 1 is 16QAM, 2 is 64QAM
                    // and 3 is 256QAM. Any other index falls back to QPSK.
                    switch (i)
                    {
                        case 0:
                            return "QPSK";
                        case 1:
                            return "16QAM";
                        case 2:
                            return "64QAM";
                        case 3:
                            return "256QAM";
                        default:
                            return "QPSK";
                    }
                }
            });
            // The four named values are passed in the same order as the four modulation names in
            // the row header column.
            detectModeDemodTable.AddColumn(new EnumViewValueWrapperColumn("Include3", this.Values, "QPSKInclude", "QAM16Include", "QAM64Include", "QAM256Include")
            {
                LabelFunction = SoftpanelResources.Methods.Include,
            });

            // The modifier swaps LabelFunc between the AutoDecodedPDSCH resource while auto
            // detection is on and the ManPDSCH resource otherwise.
            var titleDetectModeUserUser = new LocalLabelEx("DetectModeUserTitle")
            {
                LabelFunc = SoftpanelResources.Methods.AutoDecodedPDSCH,
                Modifier = new ValueModifier<LocalLabelEx>(label => label.LabelFunc = () => (bool)_rbAutoDetectEnabled.Value ? SoftpanelResources.Methods.AutoDecodedPDSCH() : SoftpanelResources.Methods.ManPDSCH(), _rbAutoDetectEnabled)
            };
            this.AddValue(titleDetectModeUserUser);

            // Visible only while auto detection is on, the same condition that shows the
            // power-based table it titles.
            var titleDetectModeDemodTable = new LocalLabelEx("DetectModeDemodTitle")
            {
                LabelFunc = SoftpanelResources.Methods.AutoPowerBased,
                Modifier = new ValueModifier<LocalLabelEx>(label => label.IsVisible = (bool)_rbAutoDetectEnabled.Value, _rbAutoDetectEnabled)
            };
            this.AddValue(titleDetectModeDemodTable);
        }

    }
}
