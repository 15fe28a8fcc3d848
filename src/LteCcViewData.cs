/*
 * Builds the view model for the LTE component-carrier setup panel. It registers scalar carrier
 * parameters, a per-carrier configuration table, ETC1/ETC2 attribute titles, a fixed one-row ETC2
 * bandwidth table and a preset selector. Initialize first runs the base initialization, then
 * creates each value against the Data dictionary and registers it with AddValue. Dependent
 * behaviour is written as ValueModifier lambdas paired with the value they read: carrierAlloc for
 * read-only state and title text, _direction for column visibility, and numOfCC for table resets.
 * Power-band columns read from a separate dictionary per carrier, chosen by row index.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// Panel data for LTE carrier-aggregation settings, built on the shared LTE view base.
    /// </summary>
    public class LteCcViewData : LteViewDataBase
    {
        /// <summary>
        /// Passes everything to the base class. All values are built later in Initialize, not here.
        /// </summary>
        public LteCcViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
        }

        /// <summary>
        /// base.Initialize runs before anything else because the column modifiers below read
        /// _direction, which is not declared in this class.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Number of Component Carriers
            var numOfCC = new NumericParamValue(Data, "NumComponentCarriers")
            {
                LabelFunc = SoftpanelResources.Methods.NumComponentCarriers,
                Units = Units.NoUnits,
            };
            // numOfCC feeds two things: the row count of the component carrier table, and
            // NumOfCarriersModifier, which calls Reset on that table.
            AddValue(numOfCC);

            // NumberOfCarriers Modifier
            ValueModifier<LocalDataTableEx> NumOfCarriersModifier = new ValueModifier<LocalDataTableEx>(
                table => { table.Reset(); },
                numOfCC
            );

            // Carrier Allocation Type
            var carrierAlloc = new EnumParamValue(Data, "CarrierAllocation")
            {
                LabelFunc = SoftpanelResources.Methods.CarrierAllocation,
            };
            AddValue(carrierAlloc);

            // Allocation Break Point
            var allocBreakPoint = new EnumParamValue(Data, "AllocationBreakPoint")
            {
                LabelFunc = SoftpanelResources.Methods.AllocationBreakPoint,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                    {
                        // The break point is editable only for non-contiguous allocation. With
                        // contiguous allocation it is shown but locked.
                        pv.IsReadOnly = (LteAdvCarrierAllocType)carrierAlloc.Value == LteAdvCarrierAllocType.Contiguous;
                    },
                    carrierAlloc
                )
            };
            AddValue(allocBreakPoint);

            // Table
            var componentCarrierTable = new LocalDataTableEx("ConfigCCTable")
            {
                RowCountFunction = () => { return (int)numOfCC.Value; },
                Modifier = NumOfCarriersModifier
            };
            // RowCountFunction casts numOfCC.Value to int, so a value of 3 gives three rows.
            // NumOfCarriersModifier resets the table whenever it is applied with numOfCC as its
            // source.
            AddValue(componentCarrierTable);
            // The header cell concatenates the CC resource text with the zero-based row index i,
            // so the first row's header ends in 0.
            componentCarrierTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = () => { return "#"; },
                GetFunction = i => { return SoftpanelResources.Methods.CC() + i; }
            });
            componentCarrierTable.AddColumn(new EnumViewValueWrapperColumn("System BW")
            {
                LabelFunction = SoftpanelResources.Methods.SystemBW,
                CellGetter = new SimpleCellGetter<IEnumViewValue>
                {
                    ViewValueGetFunc = i =>
                    {
                        // A fresh EnumParamValue is built for element i of the ModeDemodLTEBW
                        // array each time a cell is requested. Row i therefore edits only carrier
                        // i's bandwidth.
                        var enumParam = new EnumParamValue(Data, "ModeDemodLTEBW", i, typeof(LteBWType))
                        {
                            Modifier =
                                new ValueModifier<ParamValue>(
                                    pv =>
                                    {
                                        // Each bandwidth choice's visibility is set to match its
                                        // enabled state, so disabled bandwidths disappear from the
                                        // list instead of showing greyed out.
                                        foreach (EnumMemberInfo value in ((IEnumViewValue)pv).Values)
                                            value.IsVisible = value.IsEnabled;
                                    })
                        };
                        return enumParam;
                    }

                }
            });
            componentCarrierTable.AddColumn(
                new TableBooleanViewParameterArrayColumn("Measure Carrier", Data)
                {
                    LabelFunction = SoftpanelResources.Methods.MeasureCarrier2Lines,
                    ParameterKeyName = "MeasureCarrier",
                }
            );
            componentCarrierTable.AddColumn(
                new TableNumericViewParameterArrayColumn("Frequency Offset", Data)
                {
                    LabelFunction = SoftpanelResources.Methods.FrequencyOffset,
                    ParameterKeyName = "ComponentCarrierFreqOffsetArray",
                    Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
                }
            );

            // The TDD-only columns are chosen once, when the panel is built, by checking whether
            // the parent dictionary's Name contains "TDD". A later name change does not add or
            // remove them.
            if (((Agilent.SA.Serialize.ISaveRecallable)Data.Parent).Name.Contains("TDD") == true)
            {
                // UL/DL configuration per carrier, stored in the ModeUlDlAlloc array.
                componentCarrierTable.AddColumn(
                    new TableEnumViewParameterArrayColumn("UL/DL Config", Data)
                    {
                        LabelFunction = SoftpanelResources.Methods.ULDLConfig,
                        ParameterKeyName = "ModeUlDlAlloc",
                        EnumType = typeof(LteUlDlAllocationType),
                    }
                );
                // Special-subframe length configuration per carrier, stored in
                // ModeDwGPUpLenConfig.
                componentCarrierTable.AddColumn(
                    new TableEnumViewParameterArrayColumn("Gw/GP/Up Len", Data)
                    {
                        LabelFunction = SoftpanelResources.Methods.DwGPUpLen,
                        ParameterKeyName = "ModeDwGPUpLenConfig",
                        EnumType = typeof(LteDwGPUpConfigType),
                    }
                );
            }

            // Column Modifier
            ValueModifier<ViewValueWrapperColumnBase> colModifier = new ValueModifier<ViewValueWrapperColumnBase>(
                col =>
                {
                    // Used by the BTS columns, which are visible only when the link direction is
                    // DOWN.
                    col.IsVisible = (LteLinkType)_direction.Value == LteLinkType.DOWN;
                },
                _direction
            );

            // colModifier1 mirrors colModifier for the MS columns. For DOWN or UP exactly one
            // column of each ACP/SEM pair is visible; for any other direction value, neither is.
            ValueModifier<ViewValueWrapperColumnBase> colModifier1 = new ValueModifier<ViewValueWrapperColumnBase>(
                col =>
                {
                    col.IsVisible = (LteLinkType)_direction.Value == LteLinkType.UP;
                },
            _direction
            );

            // Power PowIntegBW Band
            componentCarrierTable.AddBand(new TableBand("PwrIntegBWBand")
            {
                LabelFunction = SoftpanelResources.Methods.PwrIntegBW
            });

            // Demod Band
            componentCarrierTable.AddBand(new TableBand("DemodBand")
            {
                LabelFunction = SoftpanelResources.Methods.Demod
            });

            // Cc data dictionaries
            var ccDictionaries = LteAdvNameStrings.LteAdvPowerMeasParamSet.Select(x => (IDataDictionary)Data.Parent[x]).ToArray();

            // Units
            Units freqUnits = UnitTerminations.FrequencyUnits;
            // Power PowIntegBW CHP Column
            componentCarrierTable.AddColumn(new NumericViewValueWrapperColumn("CHP")
            {
                LabelFunction = SoftpanelResources.Methods.CHP,
                CellGetter = new SimpleCellGetter<INumericViewValue>(i =>
                {
                    // Row i reads the i-th dictionary of ccDictionaries. The carrier count must
                    // therefore stay within the length of LteAdvPowerMeasParamSet for every row to
                    // resolve.
                    return new NumericParamValue(ccDictionaries[i], "CHP Integration BW")
                    {
                        Units = freqUnits,
                    };
                })
            });
            // Power PowIntegBW ACPBTS Column
            NumericViewValueWrapperColumn columnACPBTS = new NumericViewValueWrapperColumn("ACPBTS");
            // ACPBTS and ACPMS share the ACP label. Only the direction modifier tells them apart
            // on screen.
            columnACPBTS.LabelFunction = SoftpanelResources.Methods.ACP;
            columnACPBTS.CellGetter = new SimpleCellGetter<INumericViewValue>(i =>
            {
                // Element 0 of "ACP Measurement Noise BW" belongs to the BTS (downlink) column.
                // Element 1 is used by ACPMS below.
                return new NumericParamValue(ccDictionaries[i], "ACP Measurement Noise BW", 0)
                {
                    Units = freqUnits,
                };
            });
            // Ties this column's visibility to _direction being DOWN.
            columnACPBTS.Modifier = colModifier;
            componentCarrierTable.AddColumn(columnACPBTS);

            // Power PowIntegBW ACPMS Column
            NumericViewValueWrapperColumn columnACPMS = new NumericViewValueWrapperColumn("ACPMS");
            columnACPMS.LabelFunction = SoftpanelResources.Methods.ACP;
            columnACPMS.CellGetter = new SimpleCellGetter<INumericViewValue>(i =>
            {
                // Same parameter as ACPBTS but element 1, shown only for uplink.
                return new NumericParamValue(ccDictionaries[i], "ACP Measurement Noise BW", 1)
                {
                    Units = freqUnits,
                };
            });
            // Visible only when _direction is UP.
            columnACPMS.Modifier = colModifier1;
            componentCarrierTable.AddColumn(columnACPMS);

            // Power PowIntegBW SEMBTS Column
            NumericViewValueWrapperColumn columnSEMBTS = new NumericViewValueWrapperColumn("SEMBTS");
            // SEMBTS and SEMMS share the SEM label and differ only in array element and direction
            // rule.
            columnSEMBTS.LabelFunction = SoftpanelResources.Methods.SEM;
            columnSEMBTS.CellGetter = new SimpleCellGetter<INumericViewValue>(i =>
            {
                // Element 0 of "SEM Integration BW" is the downlink (BTS) value.
                return new NumericParamValue(ccDictionaries[i], "SEM Integration BW", 0)
                {
                    Units = freqUnits,
                };
            });
            columnSEMBTS.Modifier = colModifier;
            componentCarrierTable.AddColumn(columnSEMBTS);

            // Power PowIntegBW SEMMS Column
            NumericViewValueWrapperColumn columnSEMMS = new NumericViewValueWrapperColumn("SEMMS");
            columnSEMMS.LabelFunction = SoftpanelResources.Methods.SEM;
            columnSEMMS.CellGetter = new SimpleCellGetter<INumericViewValue>(i =>
            {
                // Element 1 of "SEM Integration BW" is the uplink (MS) value.
                return new NumericParamValue(ccDictionaries[i], "SEM Integration BW", 1)
                {
                    Units = freqUnits,
                };
            });
            columnSEMMS.Modifier = colModifier1;
            componentCarrierTable.AddColumn(columnSEMMS);

            // Demod Spectrum
            componentCarrierTable.AddColumn(
                new TableEnumViewParameterArrayColumn("Spectrum", Data)
                {
                    LabelFunction = SoftpanelResources.Methods.Spectrum,
                    ParameterKeyName = "ModeDemodLTEMirrorSpectrumArray",
                    EnumType = typeof(LteAdvEvmCommon.SpectrumOrderType),
                }
            );

            // ETC1 CC attributes local label
            var cc1AttrTitle = new LocalLabelEx("Etc1AttrTitle")
            {
                LabelFunc = SoftpanelResources.Methods.ETC1AttributesAllocContTitle,
                Modifier = new ValueModifier<LocalLabelEx>(
                    label =>
                    {
                        // The ETC1 title text follows the allocation type. Contiguous allocation
                        // uses the Cont title, and every other value uses the NonCont title.
                        if ((LteAdvCarrierAllocType)carrierAlloc.Value == LteAdvCarrierAllocType.Contiguous)
                        {
                            // Same text as the initial LabelFunc, so switching back to contiguous
                            // restores the starting title.
                            label.LabelFunc = SoftpanelResources.Methods.ETC1AttributesAllocContTitle;
                        }
                        else
                        {
                            label.LabelFunc = SoftpanelResources.Methods.ETC1AttributesAllocNonContTitle;
                        }
                    },
                    carrierAlloc
                )
            };
            // Registered as a label value, so it takes part in the modifier mechanism like the
            // parameters.
            AddValue(cc1AttrTitle);

            // Max RF BW of BS
            var maxBsRfBw = new NumericParamValue(Data, "MaxBsRfBw")
            {
                LabelFunc = SoftpanelResources.Methods.MaxBsRfBw,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
            };
            // Shown in frequency units parsed from the standard frequency terminations.
            AddValue(maxBsRfBw);
            // freq offset step size
            var chSpc = new NumericParamValue(Data, "ChanSpacingDelta")
            {
                LabelFunc = SoftpanelResources.Methods.ChanSpacingDelta,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
            };
            // Frequency step applied to carrier offsets, shown in the same frequency units.
            AddValue(chSpc);

            // max carriers
            var maxCarriers = new NumericParamValue(Data, "ETC1MaxCarriers")
            {
                LabelFunc = SoftpanelResources.Methods.ETC1MaxCarriers,
                Units = Units.NoUnits,
            };
            // A plain count with no units.
            AddValue(maxCarriers);

            // channel BW type
            var chanBw = new EnumParamValue(Data, "ETC1ChannelBw")
            {
                LabelFunc = SoftpanelResources.Methods.ETC1ChannelBw,
            };
            // ETC1 channel bandwidth. Its choices come from the parameter's own enum.
            AddValue(chanBw);

            // Narrow channel BW type
            var chanNarrowBw = new EnumParamValue(Data, "ETC1ChannelBwNarrow")
            {
                LabelFunc = SoftpanelResources.Methods.ETC1ChannelBwNarrow,
            };
            // Narrow-bandwidth variant of the ETC1 channel bandwidth.
            AddValue(chanNarrowBw);


            // For ETC2 ACP
            // ETC2 CC attributes local label
            var cc2AttrTitle = new LocalLabelEx("Etc2AttrTitle")
            {
                LabelFunc = SoftpanelResources.Methods.LteEtc2AttrContTitle,
                Modifier = new ValueModifier<LocalLabelEx>(
                    label =>
                    {
                        // Same contiguous/non-contiguous switch as the ETC1 title, applied to the
                        // ETC2 title.
                        if ((LteAdvCarrierAllocType)carrierAlloc.Value == LteAdvCarrierAllocType.Contiguous)
                        {
                            label.LabelFunc = SoftpanelResources.Methods.LteEtc2AttrContTitle;
                        }
                        else
                        {
                            label.LabelFunc = SoftpanelResources.Methods.LteEtc2AttrNonContTitle;
                        }
                    },
                    carrierAlloc
                )
            };
            // ETC2 values registered below follow this title in registration order.
            AddValue(cc2AttrTitle);

            // max carriers
            var maxCarriers2 = new NumericParamValue(Data, "ETC2MaxCarriers")
            {
                LabelFunc = SoftpanelResources.Methods.ETC1MaxCarriers,
                Units = Units.NoUnits,
            };
            // ETC2 maximum carrier count, kept in its own parameter, separate from ETC1.
            AddValue(maxCarriers2);

            // Carrier side type
            var carrSide = new EnumParamValue(Data, "ETC2CarrierSide")
            {
                LabelFunc = SoftpanelResources.Methods.ETC2CarrierSide,
            };
            // Selects which side the ETC2 carriers are placed on, from the parameter's enum.
            AddValue(carrSide);

            // Table
            var etc2AttrTable = new LocalDataTable("Etc2AttrTable")
            {
                RowCountFunction = () => { return 1; }
            };
            // Always exactly one row. Carriers are laid out as columns here instead of rows.
            AddValue(etc2AttrTable);

            // A single band spanning the per-carrier bandwidth columns added below.
            etc2AttrTable.AddBand(new TableBand("Etc2CcBwBand")
            {
                LabelFunction = SoftpanelResources.Methods.LteCcSystemBwTitle
            });

            // ccNames and ccTitles are matched by position and must stay the same length, because
            // both are indexed by the same i.
            var ccNames = new[] { "CC1", "CC2", "CC3", "CC4", "CC5" };
            var ccTitles = new Func<string>[]
            {
                SoftpanelResources.Methods.FirstComponentCarrier,
                SoftpanelResources.Methods.SecondComponentCarrier,
                SoftpanelResources.Methods.ThirdComponentCarrier,
                SoftpanelResources.Methods.FourthComponentCarrier,
                SoftpanelResources.Methods.FifthComponentCarrier,
            };
            // Adds one column per carrier. With five names, columns CC1 to CC5 are bound to
            // elements 0 to 4 of ETC2CarrierBwArray.
            foreach (int i in Enumerable.Range(0, ccNames.Length))
            {
                // The cell getter ignores its row argument, which suits a one-row table. Each
                // foreach iteration captures its own i, so column CC3 always reads element 2.
                etc2AttrTable.AddColumn(new EnumViewValueWrapperColumn(ccNames[i])
                {
                    LabelFunction = ccTitles[i],
                    CellGetter = new SimpleCellGetter<IEnumViewValue>
                    {
                        ViewValueGetFunc = row => new EnumParamValue(Data, "ETC2CarrierBwArray", i, typeof(LteBWType)),
                    }
                });
            }

            // channel BW type
            var chanBw2 = new EnumParamValue(Data, "ETC3ChannelBw")
            {
                LabelFunc = SoftpanelResources.Methods.ETC3ChannelBw,
            };
            // ETC3 channel bandwidth, kept outside both tables.
            AddValue(chanBw2);

            // Preset CC configurations to example sets for lte inclusive
            IEnumParameter CCConfigPresetParam = Data.SafeGet<IEnumParameter>("ComponentCarrierConfigPreset");
            // The preset parameter is fetched with SafeGet, and the view value wraps that
            // parameter object instead of looking it up by key.
            EnumParamValue ccConfigPreset = new EnumParamValue(CCConfigPresetParam)
            {
                LabelFunc = SoftpanelResources.Methods.ComponentCarrierConfigPreset,
            };
            // The preset member equal to the enum's zero value is hidden from the displayed
            // choices. The other presets stay listed.
            ccConfigPreset.GetMemberInfo(default(ComponentCarrierConfigPreset)).IsVisible = false;
            // Registered last, after the parameters that presets configure.
            AddValue(ccConfigPreset);

        }
    }
}
