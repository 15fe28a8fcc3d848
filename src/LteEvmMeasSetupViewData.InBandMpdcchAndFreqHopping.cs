/*
 * Builds view values for the LTE EVM setup panel. These cover NB-IoT downlink in-band and
 * guard-band settings, and an eMTC MPDCCH list with add and delete actions and a summary table.
 * Static helpers convert between the combined PUSCH hopping enum and a separate mode and type
 * pair, and another helper exposes a scaled user index. Each view value is registered with
 * AddValue and usually gets a ValueModifier that sets visibility and read-only state. The values
 * it reads (link direction, mode of operation, carrier count, eMTC flag) are passed to it as
 * dependents. Later values capture earlier ones in closures, so the order of creation inside each
 * method matters.
 */
namespace Xsa.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Dsp;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Lte;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <summary>
        /// Narrowband IoT settings in Downlink DataView.
        /// </summary>
        private void AddNBIoTDownlinkInBandParameters()
        {
            // Mode of operation is read per component carrier through _activeCcIndexProvider. Its
            // modifier filters the choices by bandwidth: with Nbiot200kHz only Undefined is
            // hidden, and with any other bandwidth only Undefined stays visible.
            EnumParamValue opMode = new EnumParamValue(Data, "ModeOfOperationsArray", this._activeCcIndexProvider, typeof(ModeOfOperationsType))
            {
                LabelFunc = SoftpanelResources.Methods.ModeOfOperations,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                    {
                        bool isNbiot200kHz = (LteBWType)_activeCcBw.Value == LteBWType.Nbiot200kHz;
                        // Every enum member is visited, so each choice's visibility is recomputed
                        // whenever _activeCcBw changes.
                        foreach (EnumMemberInfo enumMember in ((IEnumViewValue)pv).Values)
                        {
                            if (enumMember.Value.Equals(ModeOfOperationsType.Undefined))
                            {
                                enumMember.IsVisible = !isNbiot200kHz;
                            }
                            else
                            {
                                enumMember.IsVisible = isNbiot200kHz;
                            }
                        }
                    }, this._activeCcBw),
            };
            // opMode is registered before the values below because their modifiers read
            // opMode.Value and list it as a dependent.
            this.AddValue(opMode);
            // This one modifier is shared by the reference carrier and control region size values.
            // They are shown only in downlink and are editable only for GuardBand or InBand, so
            // StandAlone, NA or Undefined leaves both read-only.
            ValueModifier<ParamValue> nbiotInbandModifer = new ValueModifier<ParamValue>(
                    pv =>
                    {
                        pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Downlink;
                        pv.IsReadOnly = (ModeOfOperationsType)opMode.Value != ModeOfOperationsType.GuardBand && (ModeOfOperationsType)opMode.Value != ModeOfOperationsType.InBand;
                    }, this._direction, opMode);

            EnumParamValue referenceCC = new EnumParamValue(this._activeCcProvider, "DemodNBIoT_ReferenceCC")
            {
                LabelFunc = SoftpanelResources.Methods.ReferenceCC,
                Modifier = nbiotInbandModifer,
            };
            this.AddValue(referenceCC);

            EnumParamValue controlRegionSize = new EnumParamValue(this._activeCcProvider, "DemodNBIoT_Eutra_ControlRegionSize")
            {
                LabelFunc = SoftpanelResources.Methods.ControlRegionSize,
                Modifier = nbiotInbandModifer,
            };
            this.AddValue(controlRegionSize);
            
            // numOfCC is never added to the view; it serves only as a dependent and for the
            // single-carrier check below. A value of 1 locks the offset fields.
            NumericParamValue numOfCC = new NumericParamValue(this.Data, "NumComponentCarriers", null);

            BooleanParamValue carrierFreqOffsetAutoCalc = new BooleanParamValue(this._activeCcProvider, "DemodNBIoT_CarrierFreqOffset_AutoCalc")
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.CarrierFreqOffsetAutoCalc,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                    {
                        pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Downlink;
                        // The auto-calculation switch is read-only for Undefined, NA or
                        // StandAlone, or with a single carrier. For example, InBand with two
                        // carriers is editable, but InBand with one carrier is not.
                        pv.IsReadOnly = (ModeOfOperationsType)opMode.Value == ModeOfOperationsType.Undefined || (ModeOfOperationsType)opMode.Value == ModeOfOperationsType.NA || (ModeOfOperationsType)opMode.Value == ModeOfOperationsType.StandAlone || numOfCC.Value == 1;
                    }, this._direction, opMode, numOfCC),
            };
            this.AddValue(carrierFreqOffsetAutoCalc);

            NumericParamValue rboffsetInCC = new NumericParamValue(this._activeCcProvider, "DemodNBIoT_RBOffsetInCC")
            {
                LabelFunc = SoftpanelResources.Methods.RBOffset,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                        {
                            pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Downlink;
                            // Because && binds tighter than ||, this reads as "mode is neither
                            // GuardBand nor InBand, or only one carrier". GuardBand with two
                            // carriers is editable, while InBand with one carrier is read-only.
                            pv.IsReadOnly = (ModeOfOperationsType)opMode.Value != ModeOfOperationsType.GuardBand && (ModeOfOperationsType)opMode.Value != ModeOfOperationsType.InBand || numOfCC.Value == 1;
                        }, this._direction, opMode, numOfCC),
            };
            this.AddValue(rboffsetInCC);
        }

        /// <summary>
        /// eMTC MPDCCH data view.
        /// </summary>
        private void AddMpdcchViewData()
        {
            // The flag is used two ways. Its Value gates editing of the MPDCCH values, while its
            // Enabled state gates the table's visibility.
            IBooleanParameter eMTCAnalysisEnabled = this.Data.SafeGet<IBooleanParameter>("DemodEMTCAnalysis");

            // The count and the selected index get no label or modifier. They feed the add/delete
            // buttons, the delete target and the table row count.
            NumericParamValue dlMpdcchCount = new NumericParamValue(this._activeCcProvider, "MpdcchCount");
            this.AddValue(dlMpdcchCount);

            NumericParamValue dlMpdcchIndex = new NumericParamValue(this._activeCcProvider, "SelectedMpdcchIndex");
            this.AddValue(dlMpdcchIndex);

            // Include is read-only in uplink or with eMTC analysis off. It has no visibility rule,
            // so unlike the alias below it stays visible in uplink.
            EnumParamValue dlMpdcchInclude = new EnumParamValue(this._activeCcProvider, "MpdcchInclude")
            {
                LabelFunc = SoftpanelResources.Methods.MpdcchInclude,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                    {
                        pv.IsReadOnly = (LteLinkType)this._direction.Value == LteLinkType.Uplink || !eMTCAnalysisEnabled.Value;
                    }, this._direction, eMTCAnalysisEnabled),
            };
            this.AddValue(dlMpdcchInclude);

            // Dummy parameter to display custom defined dsp enum string representation
            Dictionary<string, string> dummyAlias = new Dictionary<string, string>();
            dummyAlias["MpdcchIncludeAlias"] = "MpdcchInclude";
            // The alias map ties the view name MpdcchIncludeAlias to the MpdcchInclude parameter,
            // and LteInclude supplies the enum whose strings are displayed. Its read-only rule
            // matches MpdcchInclude, but it is visible only in downlink.
            EnumParamValue dummyenum = new EnumParamValue(this._activeCcProvider, "MpdcchIncludeAlias", typeof(LteInclude), dummyAlias)
            {
                LabelFunc = SoftpanelResources.Methods.MpdcchIncludeAlias,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                    {
                        pv.IsReadOnly = (LteLinkType)this._direction.Value == LteLinkType.Uplink || !eMTCAnalysisEnabled.Value;
                        pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Downlink;
                    }, this._direction, eMTCAnalysisEnabled),
            };
            this.AddValue(dummyenum);

            // The interface is looked up once here. Each action calls GetUserMapping() when
            // pressed, so it works on whatever mapping is current at that moment.
            ILteAdvUserMappingGetter mappingGetter = this.Measurement.GetInterface<ILteAdvUserMappingGetter>();
            ActionValue addMmpdcch = new ActionValue("AddMpdcch", null)
            {
                LabelFunc = SoftpanelResources.Methods.AddMpdcch,
                Action = () => mappingGetter.GetUserMapping().AddMpdcch(),
                Modifier = new ValueModifier<ActionValue>(
                        pv =>
                        {
                            // Adding is blocked once the count reaches 12 or when eMTC analysis is
                            // off. With 11 entries the button is enabled; with 12 it is read-only.
                            pv.IsReadOnly = dlMpdcchCount.Value >= 12 || !eMTCAnalysisEnabled.Value;
                            pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Downlink;
                        }, dlMpdcchCount, this._direction, eMTCAnalysisEnabled),
            };
            this.AddValue(addMmpdcch);

            ActionValue deleteMmpdcch = new ActionValue("DeleteMpdcch", null)
            {
                LabelFunc = SoftpanelResources.Methods.DeleteMpdcch,
                Action = () => mappingGetter.GetUserMapping().DeleteMpdcch((int)dlMpdcchIndex.Value),
                Modifier = new ValueModifier<ActionValue>(
                        pv =>
                        {
                            // Deleting is blocked when only one MPDCCH exists, so this button
                            // cannot remove the last entry. The delete action removes the entry at
                            // SelectedMpdcchIndex, truncated to int.
                            pv.IsReadOnly = dlMpdcchCount.Value == 1 || !eMTCAnalysisEnabled.Value;
                            pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Downlink;
                        }, dlMpdcchCount, this._direction, eMTCAnalysisEnabled),
            };
            this.AddValue(deleteMmpdcch);

            // summaryData is shared by the table's closures. It starts null and is built lazily by
            // UpdateResultSource, so the cell getters depend on that callback having run first.
            MpdcchSummaryViewData summaryData = null;

            LocalDataTableEx mpdcchInfoTable = new LocalDataTableEx("MpdcchInfoTable")
            {
                RowCountFunction = () => { return (int)dlMpdcchCount.Value; },
                UpdateResultSource = () =>
                    {
                        // The summary is rebuilt from the active carrier, the count and the
                        // standard when it does not exist yet or reports IsDirty. Otherwise the
                        // existing one is reused.
                        if (summaryData == null || summaryData.IsDirty)
                        {
                            summaryData = new MpdcchSummaryViewData(this._activeCcProvider, dlMpdcchCount, this._standard);
                        }
                    },
                Modifier = new ValueModifier<LocalDataTableEx>(
                    table =>
                    {
                        // Reset runs only while an existing summary is dirty. Before the first
                        // build summaryData is null, so nothing is reset.
                        if (summaryData != null && summaryData.IsDirty)
                        {
                            table.Reset();
                        }

                        table.IsReadOnly = !eMTCAnalysisEnabled.Value;
                        // Visibility uses the flag's Enabled state while read-only uses its Value.
                        // The table can therefore be shown but locked when the flag is available
                        // yet turned off.
                        table.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Downlink && eMTCAnalysisEnabled.Enabled;
                    }, dlMpdcchCount, this._direction, eMTCAnalysisEnabled),
            };
            this.AddValue(mpdcchInfoTable);

            // Three bands are added in order: an unlabelled band, then the Set 0 and Set 1 group
            // headers.
            mpdcchInfoTable.AddBand(new TableBand("Blank") { LabelFunction = () => { return string.Empty; } });
            mpdcchInfoTable.AddBand(new TableBand("MpdcchSet0") { LabelFunction = SoftpanelResources.Methods.MpdcchSet0 });
            mpdcchInfoTable.AddBand(new TableBand("MpdcchSet1") { LabelFunction = SoftpanelResources.Methods.MpdcchSet1 });
            // The index column is one-based and zero-padded to two digits, so row 0 shows "01" and
            // row 11 shows "12".
            mpdcchInfoTable.AddColumn(new TableResultColumn("No") { LabelFunction = SoftpanelResources.Methods.Index, GetFunction = i => (i + 1).ToString("D2") });
            // Each wrapper column pulls the cell for row i from summaryData[i]. Adding a column
            // means exposing a matching view value on the summary rows.
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet0NarrowBandIdx") { LabelFunction = SoftpanelResources.Methods.MpdcchSet0NarrowBandIdx, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set0NbIdx } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet1NarrowBandIdx") { LabelFunction = SoftpanelResources.Methods.MpdcchSet1NarrowBandIdx, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set1NbIdx } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet0RbIdx") { LabelFunction = SoftpanelResources.Methods.MpdcchSet0RbIdx, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set0RbIdx } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet1RbIdx") { LabelFunction = SoftpanelResources.Methods.MpdcchSet1RbIdx, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set1RbIdx } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet0RbNum") { LabelFunction = SoftpanelResources.Methods.MpdcchSet0RbNum, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set0RbNum } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet1RbNum") { LabelFunction = SoftpanelResources.Methods.MpdcchSet1RbNum, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set1RbNum } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet1Active") { LabelFunction = SoftpanelResources.Methods.MpdcchSet1Active, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set1Active } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet0TxType") { LabelFunction = SoftpanelResources.Methods.MpdcchSet0TxType, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set0TxType } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchSet1TxType") { LabelFunction = SoftpanelResources.Methods.MpdcchSet1TxType, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Set1TxType } });
            mpdcchInfoTable.AddColumn(new NumericViewValueWrapperColumn("MpdcchSet0ScramblingSeq") { LabelFunction = SoftpanelResources.Methods.MpdcchSet0ScramblingSeq, CellGetter = new SimpleCellGetter<INumericViewValue>() { ViewValueGetFunc = i => summaryData[i].Set0ScramblingSeq } });
            mpdcchInfoTable.AddColumn(new NumericViewValueWrapperColumn("MpdcchSet1ScramblingSeq") { LabelFunction = SoftpanelResources.Methods.MpdcchSet1ScramblingSeq, CellGetter = new SimpleCellGetter<INumericViewValue>() { ViewValueGetFunc = i => summaryData[i].Set1ScramblingSeq } });
            mpdcchInfoTable.AddColumn(new EnumViewValueWrapperColumn("MpdcchActive") { LabelFunction = SoftpanelResources.Methods.Active, CellGetter = new SimpleCellGetter<IEnumViewValue>() { ViewValueGetFunc = i => summaryData[i].Active } });
        }

        /// <summary>
        /// Maps a combined hopping value to its mode. The four plain Inter values give Inter, and
        /// the four WithCtrl...FreqHop values give InterAndFreqHop. FreqHopIntra returns oldMode
        /// because GetPuschFreqHopping maps Type0 to FreqHopIntra in both modes, so the mode
        /// carries no information there. Any other value throws InvalidEnumArgumentException.
        /// </summary>
        private static LtePuschFreqHopMode GetPuschFreqHopMode(LtePUSCHFreqHopping hopping, LtePuschFreqHopMode oldMode)
        {
            switch (hopping)
            {
                case LtePUSCHFreqHopping.FreqHopIntra:
                    {
                        return oldMode;
                    }

                case LtePUSCHFreqHopping.FreqHopInterType0:
                case LtePUSCHFreqHopping.FreqHopInterType1:
                case LtePUSCHFreqHopping.FreqHopInterType0CtrlRbHop:
                case LtePUSCHFreqHopping.FreqHopInterType1CtrlRbHop:
                    {
                        return LtePuschFreqHopMode.Inter;
                    }

                case LtePUSCHFreqHopping.FreqHopInterType0WithCtrlFreqHop:
                case LtePUSCHFreqHopping.FreqHopInterType1WithCtrlFreqHop:
                case LtePUSCHFreqHopping.FreqHopInterType0WithCtrlRbAndFreqHop:
                case LtePUSCHFreqHopping.FreqHopInterType1WithCtrlRbAndFreqHop:
                    {
                        return LtePuschFreqHopMode.InterAndFreqHop;
                    }
            }

            throw new InvalidEnumArgumentException();
        }

        /// <summary>
        /// Maps a combined hopping value to its type, ignoring mode. FreqHopIntra gives Type0, then
        /// InterType0 gives Type1, InterType1 gives Type2, InterType0 with RB hop gives Type3, and
        /// InterType1 with RB hop gives Type4. Each case pairs the plain and WithCtrlFreqHop
        /// variant of the same type. Unmatched values throw.
        /// </summary>
        private static LtePuschFreqHopType GetPuschFreqHopType(LtePUSCHFreqHopping hopping)
        {
            switch (hopping)
            {
                case LtePUSCHFreqHopping.FreqHopIntra:
                    {
                        return LtePuschFreqHopType.Type0;
                    }

                case LtePUSCHFreqHopping.FreqHopInterType0:
                case LtePUSCHFreqHopping.FreqHopInterType0WithCtrlFreqHop:
                    {
                        return LtePuschFreqHopType.Type1;
                    }

                case LtePUSCHFreqHopping.FreqHopInterType1:
                case LtePUSCHFreqHopping.FreqHopInterType1WithCtrlFreqHop:
                    {
                        return LtePuschFreqHopType.Type2;
                    }

                case LtePUSCHFreqHopping.FreqHopInterType0CtrlRbHop:
                case LtePUSCHFreqHopping.FreqHopInterType0WithCtrlRbAndFreqHop:
                    {
                        return LtePuschFreqHopType.Type3;
                    }

                case LtePUSCHFreqHopping.FreqHopInterType1CtrlRbHop:
                case LtePUSCHFreqHopping.FreqHopInterType1WithCtrlRbAndFreqHop:
                    {
                        return LtePuschFreqHopType.Type4;
                    }
            }

            throw new InvalidEnumArgumentException();
        }

        /// <summary>
        /// Inverse of the two helpers above, so splitting a value and joining it again returns the
        /// original. For example, FreqHopInterType1WithCtrlRbAndFreqHop splits into InterAndFreqHop
        /// and Type4, which maps back to the same value. Type0 always yields FreqHopIntra.
        /// </summary>
        private static LtePUSCHFreqHopping GetPuschFreqHopping(LtePuschFreqHopMode mode, LtePuschFreqHopType type)
        {
            switch (mode)
            {
                case LtePuschFreqHopMode.Inter:
                    {
                        switch (type)
                        {
                            case LtePuschFreqHopType.Type0:
                                {
                                    return LtePUSCHFreqHopping.FreqHopIntra;
                                }

                            case LtePuschFreqHopType.Type1:
                                {
                                    return LtePUSCHFreqHopping.FreqHopInterType0;
                                }

                            case LtePuschFreqHopType.Type2:
                                {
                                    return LtePUSCHFreqHopping.FreqHopInterType1;
                                }

                            case LtePuschFreqHopType.Type3:
                                {
                                    return LtePUSCHFreqHopping.FreqHopInterType0CtrlRbHop;
                                }

                            case LtePuschFreqHopType.Type4:
                                {
                                    return LtePUSCHFreqHopping.FreqHopInterType1CtrlRbHop;
                                }
                        }

                        // An unmatched type breaks out of the inner switch and reaches the throw
                        // at the end, as does an unmatched mode.
                        break;
                    }

                case LtePuschFreqHopMode.InterAndFreqHop:
                    {
                        switch (type)
                        {
                            case LtePuschFreqHopType.Type0:
                                {
                                    return LtePUSCHFreqHopping.FreqHopIntra;
                                }

                            case LtePuschFreqHopType.Type1:
                                {
                                    return LtePUSCHFreqHopping.FreqHopInterType0WithCtrlFreqHop;
                                }

                            case LtePuschFreqHopType.Type2:
                                {
                                    return LtePUSCHFreqHopping.FreqHopInterType1WithCtrlFreqHop;
                                }

                            case LtePuschFreqHopType.Type3:
                                {
                                    return LtePUSCHFreqHopping.FreqHopInterType0WithCtrlRbAndFreqHop;
                                }

                            case LtePuschFreqHopType.Type4:
                                {
                                    return LtePUSCHFreqHopping.FreqHopInterType1WithCtrlRbAndFreqHop;
                                }
                        }

                        break;
                    }
            }

            throw new InvalidEnumArgumentException();
        }

        /// <summary>
        /// Exposes userIndex in blocks of userNum. The getter uses integer division and the setter
        /// multiplies back. With the default of 50, an underlying 120 shows as 2, and setting 3
        /// writes 150. Any remainder is dropped on write.
        /// </summary>
        private void AddUserIndexUI(string name, IViewValue userIndex, int userNum = 50)
        {
            TransformedValue<int> value = new TransformedValue<int>(name) { GetFunction = () => userIndex.GetInt() / userNum, SetFunction = v => { userIndex.TrySetValue(v * userNum); } };
            // userIndex is registered as a dependent of the transformed value, tying it to changes
            // in the underlying index.
            value.AddDependents(userIndex);
            this.AddValue(value);
        }
    }
}
