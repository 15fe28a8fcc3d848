/*
 * Builds the view values behind a carriers setup panel: a configure section with the carrier
 * count, carrier allocation, allocation break point, apply-to-limits actions and a per-carrier
 * table, then a preset section with preset parameters, a cascading preset picker and a fixed
 * three-row preset table. Initialize runs the base setup first, then the configure values, then
 * the preset values, so values are registered in that order. The cascading pickers are trees built
 * from the enum members that the measurement reports. Each tree keeps only the listed members that
 * are actually available, and it drops any group that ends up empty.
 */
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Controls;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// View data for the carrier configuration screen; it holds no fields of its own, and
    /// everything it creates is registered through AddValue against the inherited Data.
    /// </summary>
    public class MsrCarriersViewData : MsrMeasSetupViewDataBase
    {
        /// <summary>
        /// Passes the measurement, value info and service context straight to the base; all value
        /// creation happens later in Initialize.
        /// </summary>
        public MsrCarriersViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
        }

        /// <summary>
        /// Runs base.Initialize first so the base class's own values exist before these are added;
        /// configure values are then registered before preset values.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            CreateConfigureData();
            CreatePresetData();
        }

        private void CreateConfigureData()
        {
            // The carrier count serves two purposes below: it sets the configure table's row count
            // and it is the trigger source of the table's reset modifier.
            var numberOfCarriers = new NumericParamValue(Data, "NumOfCarriers")
            {
                LabelFunc = SoftpanelResources.Methods.NumberOfCarriers,
                Units = Units.NoUnits
            };
            AddValue(numberOfCarriers);

            // Pairs a Reset of the configure table with numberOfCarriers as its source; attached
            // as the table's Modifier, it ties table resets to the carrier count so rows rebuilt
            // from RowCountFunction stay in step with it.
            var resetCarrierConfigTableModifier = new ValueModifier<LocalDataTableEx>(table => table.Reset(), numberOfCarriers);
            var carrierAlloc = new EnumParamValue(Data, "CarrierAllocation")
            {
                LabelFunc = SoftpanelResources.Methods.CarrierAllocation
            };
            AddValue(carrierAlloc);

            // The break point is locked whenever the allocation is Standard; the modifier is tied
            // to carrierAlloc, so for example Standard makes it read-only and any other allocation
            // makes it editable again.
            var allocationBreakPoint = new NumericParamValue(Data, "AllocationBreakPoint")
            {
                LabelFunc = SoftpanelResources.Methods.AllocationBreakPoint,
                Modifier = new ValueModifier<ParamValue>(
                    pv => pv.IsReadOnly = (CarrierAllocationType) carrierAlloc.Value == CarrierAllocationType.Standard,
                    carrierAlloc)
            };
            AddValue(allocationBreakPoint);

            // action value "ApplyToMeasOffsetLimits" doesn't exist in all versions
            AddActionValue("ApplyToMeasOffsetLimits", SoftpanelResources.Methods.ApplyToMeasOffsetLimits);
            // Each action is registered only if the measurement exposes it; AddActionValue
            // silently skips missing ones.
            AddActionValue("ApplyCarrConfToOffsLimitForAcp", SoftpanelResources.Methods.ApplyCarrConfToOffsLimitforAcp);
            AddActionValue("ApplyCarrConfToOffsLimitForSem", SoftpanelResources.Methods.ApplyCarrConfToOffsLimitForSem);
            // The extra argument gives this action a UI name key that differs from its parameter
            // key; the other actions reuse their parameter key.
            AddActionValue("ApplyCarrConfToRangeTableForSpur", SoftpanelResources.Methods.ApplyCarrConfToRangeTableforSpur,
                "ApplyCarrConfToOffsLimitForSpurOnDialog");

            // Row count is the carrier count cast to int, so a value of 3 gives three rows; the
            // cast truncates, and each column below is indexed by that row number.
            var carrierConfigConfiugreTable =
                new LocalDataTableEx("CarrierConfigConfiugreTable")
                {
                    RowCountFunction = () => (int)numberOfCarriers.Value,
                    Modifier = resetCarrierConfigTableModifier
                };
            AddValue(carrierConfigConfiugreTable);

            // Row Header
            carrierConfigConfiugreTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Number,
                GetFunction = i => (i + 1).ToString()
            });

            // Measure Carrier
            carrierConfigConfiugreTable.AddColumn(new TableBooleanViewParameterArrayColumn("MeasureCarrier", Data)
            {
                LabelFunction = SoftpanelResources.Methods.MeasureCarrier2Lines,
                ParameterKeyName = "MeasureCarrier"
            });

            // Selected Frequency Offset
            carrierConfigConfiugreTable.AddColumn(new TableNumericViewParameterArrayColumn("CarrierFreqOffset", Data)
            {
                LabelFunction = SoftpanelResources.Methods.FrequencyOffset,
                ParameterKeyName = "CarrierFreqOffset",
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
            });

            // Radio Format and Parameter Set
            var arrayParam = Data.SafeGetValue<EnumParameterArray>("CarrierRadioFormatAndSet");
            // If the measurement has no CarrierRadioFormatAndSet array, Members is null and the
            // tree contains only the None entry.
            var radiotFormatCascadingListNode = CreateRadioFormatCascadingListNode(arrayParam?.Members);

            // The radio format column picks values through the cascading tree instead of a flat
            // enum list, so only formats present in the measurement's members can be chosen.
            carrierConfigConfiugreTable.AddColumn(new TableEnumViewParameterArrayColumn("CarrierRadioFormatAndSet", Data)
            {
                LabelFunction = SoftpanelResources.Methods.RadioFormat,
                ParameterKeyName = "CarrierRadioFormatAndSet",
                EnumType = typeof(MsrRadioFormatAndPSet),
                TreeInfo = radiotFormatCascadingListNode
            });
        }

        /// <summary>
        /// Preset parameters are registered before the preset table, which keeps the registration
        /// order fixed.
        /// </summary>
        private void CreatePresetData()
        {
            CreatePresetParamData();
            CreatePresetTableData();
        }

        private void CreatePresetParamData()
        {
            // Plain numeric preset parameters bound directly to the measurement; MaxBsRfBw uses
            // frequency units and NTC4Carriers has none.
            AddValue(new NumericParamValue(Data, "MaxBsRfBw")
            {
                LabelFunc = SoftpanelResources.Methods.MaxBsRfBw,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
            });
            AddValue(new NumericParamValue(Data, "NTC4Carriers")
            {
                LabelFunc = SoftpanelResources.Methods.Ntc4Carriers,
                Units = Units.NoUnits
            });

            // The preset tree is built once from the members available now; a missing parameter
            // yields a tree with only None.
            var configPresetParameter = Data.SafeGetValue<EnumParameter>("CarrierConfigPreset");
            // The tree is stored as a separate local value under its own key, alongside the
            // CarrierConfigPreset enum value registered just after it.
            AddValue(new LocalValue<object>("ConfigPresetCascadingList")
            {
                Value = CreateConfigPresetParameterSetCascadingListNode(configPresetParameter?.Members)
            });

            var carrierConfigPreset = new EnumParamValue(Data, "CarrierConfigPreset")
            {
                LabelFunc = SoftpanelResources.Methods.CarrierConfigPresets
            };
            AddValue(carrierConfigPreset);

            AddValue(new EnumParamValue(Data, "AssumedAdjChan")
            {
                LabelFunc = SoftpanelResources.Methods.AssumedAdjChan
            });
        }

        private void CreatePresetTableData()
        {
            // The preset table always has three rows, one per format in the fixed order LTE FDD,
            // WCDMA, GSM/EDGE; every per-row list below is indexed directly by row, so each must
            // keep three entries in that same order.
            var carrierConfigPresetTable = new LocalDataTableEx("CarrierConfigPresetTable")
            {
                RowCountFunction = () => 3
            };
            AddValue(carrierConfigPresetTable);

            Func<string>[] formatList =
            {
                SoftpanelResources.Methods.LteFdd,
                SoftpanelResources.Methods.WcdmaWithDash,
                SoftpanelResources.Methods.GsmEdge
            };

            // Row headers are the format names rather than numbers, e.g. row 1 shows the WCDMA
            // label from formatList[1].
            carrierConfigPresetTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = SoftpanelResources.Methods.Number,
                GetFunction = i => formatList[i]()
            });

            // Row i of this column reads and writes parameter i, so the list order must match
            // formatList.
            var chanSpacingDeltaParameterList = new List<IParameter>
            {
                Data.SafeGet<INumericParameter>("ChanSpacingDeltaLteFdd"),
                Data.SafeGet<INumericParameter>("ChanSpacingDeltaWcdma"),
                Data.SafeGet<INumericParameter>("ChanSpacingDeltaGsm")
            };
            carrierConfigPresetTable.AddColumn(new TableNumericViewParameterListColumn("CarrConfSpacingDelta", chanSpacingDeltaParameterList)
            {
                LabelFunction = SoftpanelResources.Methods.CarrierConfSpacingDeltaTwoLines,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
            });

            // Per-format maximum carrier counts, again in LTE FDD, WCDMA, GSM order.
            var carrConfPresetMaxCarriersParameterList = new List<IParameter>
            {
                Data.SafeGet<INumericParameter>("CarrConfPresetMaxCarriersLteFdd"),
                Data.SafeGet<INumericParameter>("CarrConfPresetMaxCarriersWcdma"),
                Data.SafeGet<INumericParameter>("CarrConfPresetMaxCarriersGsm")
            };

            carrierConfigPresetTable.AddColumn(new TableNumericViewParameterListColumn("CarrConfPresetMaxCarriers", carrConfPresetMaxCarriersParameterList)
            {
                LabelFunction = SoftpanelResources.Methods.MaxCarriers,
                Units = Units.NoUnits
            });

            // Bandwidth
            var wideBwParameter = new EnumParamValue<LteBWType>(Data,
                "CarrConfPresetLteFddBw");
            // Removes this bandwidth member from the parameter's member set so it is not offered
            // as a choice in this cell.
            wideBwParameter.Parameter.Members.Remove(LteBWType.BW_FFS_6_MHz);

            // Only the LTE FDD row holds an editable parameter; the WCDMA and GSM/EDGE rows show
            // fixed read-only bandwidth text.
            var bandwidthParameList = new List<IViewValue>
                                      {
                                          wideBwParameter,
                                          new LocalStringValueEx("BandwidthRowWcdma")
                                          {
                                              Value = SoftpanelResources.Bandwidth5MHz,
                                              Visibility = VisibilityType.Read
                                          },
                                          new LocalStringValueEx("BandwidthRowGsmEdge")
                                          {
                                              Value = SoftpanelResources.Bandwidth600kHz,
                                              Visibility = VisibilityType.Read
                                          }
                                      };

            // The cell view value comes straight from the list by row index, so row 0 edits the
            // LTE bandwidth and rows 1 and 2 display text.
            carrierConfigPresetTable.AddColumn(new ViewValueTableColumn("CarrConfPresetBandwidth")
            {
                LabelFunction = SoftpanelResources.Methods.BandWidth2,
                GetViewValueFunc = i => bandwidthParameList[i]
            });

            // Bandwidth Narrow
            var narrowBwParameter = new EnumParamValue<LteBWType>(Data,
                "CarrConfPresetLteFddBwNarrow");
            // The same bandwidth member is removed from the narrow bandwidth choices.
            narrowBwParameter.Parameter.Members.Remove(LteBWType.BW_FFS_6_MHz);
            // As with the wide bandwidth column, only the LTE FDD row is editable; the other two
            // rows show read-only placeholder text.
            var bandwidthNarrowParameList = new List<IViewValue>
                                            {
                                                narrowBwParameter,
                                                new LocalStringValueEx("BandwidthNarrowRowWcdma")
                                                {
                                                    Value = SoftpanelResources.ThreeDashValueString,
                                                    Visibility = VisibilityType.Read
                                                },
                                                new LocalStringValueEx("BandwidthNarrowRowGsmEdge")
                                                {
                                                    Value = SoftpanelResources.ThreeDashValueString,
                                                    Visibility = VisibilityType.Read
                                                }
                                            };

            // Narrow bandwidth cells are looked up by row index, in the same way as the bandwidth
            // column.
            carrierConfigPresetTable.AddColumn(new ViewValueTableColumn("CarrConfPresetBandwidthNarrow")
            {
                LabelFunction = SoftpanelResources.Methods.BandWidthNarrow,
                GetViewValueFunc = i => bandwidthNarrowParameList[i]
            });

            // Location
            var locationLabelProviderDictionary =
                new Dictionary<object, LabelProvider>
                {
                    [LteFddLocationType.Lower] = new LabelProvider(SoftpanelResources.Methods.MsrLteFddLocationTypeLowerLong,
                                                            null,
                                                            SoftpanelResources.Methods.MsrLteFddLocationTypeLower),
                    [LteFddLocationType.Upper] = new LabelProvider(SoftpanelResources.Methods.MsrLteFddLocationTypeUpperLong,
                                                            null,
                                                            SoftpanelResources.Methods.MsrLteFddLocationTypeUpper)
                };
            // The LTE FDD location gets long and short labels for Lower and Upper from the
            // dictionary above; the WCDMA and GSM/EDGE rows show read-only placeholder text.
            var locationValueList = new List<IViewValue>
                                    {
                                        new EnumParamValue(Data, "CarrConfPresetLteFddLocation", locationLabelProviderDictionary),
                                        new LocalStringValueEx("LocationWcdma")
                                        {
                                            Value = SoftpanelResources.ThreeDashValueString,
                                            Visibility = VisibilityType.Read
                                        },
                                        new LocalStringValueEx("LocationGsmEdge")
                                        {
                                            Value = SoftpanelResources.ThreeDashValueString,
                                            Visibility = VisibilityType.Read
                                        }
                                    };

            // Location cells are resolved by row index like the other list-backed columns.
            carrierConfigPresetTable.AddColumn(new ViewValueTableColumn("CarrConfPresetLocation")
            {
                LabelFunction = SoftpanelResources.Methods.Location,
                GetViewValueFunc = i => locationValueList[i]
            });
        }

        /// <summary>
        /// Looks the action up without failing when it is absent. When it is found, it wraps the
        /// action in an ActionValue whose trigger calls the action's callback; a null callback
        /// makes the trigger do nothing.
        /// </summary>
        private void AddActionValue(string key, Func<string> labelFunc, string viewValueUiNameKey = null)
        {
            // action value "ApplyToMeasOffsetLimits" doesn't exist in all versions
            var action = Data.SafeGetIfExists<ImmediateAction>(key);
            if (action != null)
            {
                // Falls back to the parameter key as the UI name key when no separate key is
                // given.
                viewValueUiNameKey = viewValueUiNameKey ?? key;
                AddValue(new ActionValue(viewValueUiNameKey)
                {
                    LabelFunc = labelFunc,
                    Action = () => action.CallbackDelegate?.DynamicInvoke()
                });
            }
        }

        /// <summary>
        /// Builds the preset picker tree. The root holds None, then up to three groups. A TC4
        /// subgroup is nested inside the test-config group. A preset appears only if it is listed
        /// here and also present in availableMembers with non-null info.
        /// </summary>
        private XCascadingListNode CreateConfigPresetParameterSetCascadingListNode(EnumMemberInfoHashtable availableMembers)
        {
            var msrTestConfigNode = new XCascadingListNode(null, SoftpanelResources.Methods.MsrTestConfig);
            var msrTestConfigTc4Node = new XCascadingListNode(null, SoftpanelResources.Methods.MsrCarrierConfigPresetTC4FDD);
            var msrNonContigTestConfigNode = new XCascadingListNode(null, SoftpanelResources.Methods.MsrNonContigTestConfig);
            var signleRatTestConfigNode = new XCascadingListNode(null, SoftpanelResources.Methods.SingleRatTestConfig);

            // The header for each level depends on the current selection. The first level always
            // shows the preset group label. The second shows the carrier preset label only when
            // one of the three groups is selected. The third shows the TC4 label only when both
            // the test-config group and its TC4 subgroup are selected; otherwise it is empty.
            var parameters = new XCascadingListNodeParams(additionalHeaders: new Func<string>[]
            {
                SoftpanelResources.Methods.PresetGroup,
                () => msrTestConfigNode.IsSelected || msrNonContigTestConfigNode.IsSelected || signleRatTestConfigNode.IsSelected
                                         ? SoftpanelResources.CarrierPreset
                                         : string.Empty,
                () => msrTestConfigNode.IsSelected && msrTestConfigTc4Node.IsSelected
                                         ? SoftpanelResources.MsrCarrierPresetTC4Preset
                                         : string.Empty
            }, viewValue: null);

            // None is added before any availability check, so it is always the first choice even
            // when no members are known.
            var cascadeNode = new XCascadingListNode(null, SoftpanelResources.Methods.RootString, parameters);
            cascadeNode.Add(new XCascadingListNode(CarrierConfigPreset.None, SoftpanelResources.Methods
                .NoneInCapitalLetter));

            // With no member info there is nothing to filter against, so the tree stays at None
            // alone.
            if (availableMembers == null)
            {
                return cascadeNode;
            }
            // Keeps only keys that are CarrierConfigPreset values and maps each to its member
            // info, which lets the helper do typed lookups.
            var enumMemberDictionary = availableMembers.Keys.OfType<CarrierConfigPreset>().ToDictionary(x => x, x =>
            {
                return availableMembers[x];
            });

            //MsrTest Tc4 Node
            var carriertestWithTC4Enumlist = new List<CarrierConfigPreset>
            {
                 CarrierConfigPreset.MsrTC4Lte10Carr2NC,
                 CarrierConfigPreset.MsrTC4Wcdma4Carr2NC,
                 CarrierConfigPreset.MsrTC4Lte5Carr2NC,
                 CarrierConfigPreset.MsrTC4Wcdma2Carr1NC,
                 CarrierConfigPreset.MsrTC4Lte3Carr5NC,
                 CarrierConfigPreset.MsrTC4Wcdma8carr,
                 CarrierConfigPreset.MsrTC4Lte20Carr,
                 CarrierConfigPreset.MsrTC4Lte10Carrier
            };
            // The TC4 subgroup is filled first but attached after the plain test-config entries,
            // so it appears as the last child of that group.
            carriertestWithTC4Enumlist.ForEach(x => AddMemberInfoToConfigPresetParameterIfExists(msrTestConfigTc4Node, enumMemberDictionary, x));

            //MsrTest Node
            var carriertestEnumlist = new List<CarrierConfigPreset>
            {
                CarrierConfigPreset.MsrLte20Carr,
                CarrierConfigPreset.MsrWcdma16Carr,
                CarrierConfigPreset.MsrLte2Carr10MHz
            };
            carriertestEnumlist.ForEach(x => AddMemberInfoToConfigPresetParameterIfExists(msrTestConfigNode, enumMemberDictionary, x));

            // The TC4 subgroup is attached only when at least one TC4 preset is available, so no
            // empty branch is shown.
            if (msrTestConfigTc4Node.Count > 0)
            {
                msrTestConfigNode.Add(msrTestConfigTc4Node);
            }

            //MsrNonContigNode
            var carrierNonContigEnumlist = new List<CarrierConfigPreset>
            {
                  CarrierConfigPreset.MsrLteFdd5Carr5NC,
                  CarrierConfigPreset.MsrWcdma4Carr2NC,
                  CarrierConfigPreset.MsrLte5Carr2NC,
                  CarrierConfigPreset.NonContig5Carriers,
                  CarrierConfigPreset.MsrLte4Carriers2NC,
                  CarrierConfigPreset.MsrLte2Carr5NC
            };
            carrierNonContigEnumlist.ForEach(x => AddMemberInfoToConfigPresetParameterIfExists(msrNonContigTestConfigNode, enumMemberDictionary, x));

            //MsrSingleRatNode
            var singleRatEnumlist = new List<CarrierConfigPreset>
            {
                CarrierConfigPreset.Lte5Carrier,
                CarrierConfigPreset.Lte10Carrier,
                CarrierConfigPreset.Wcdma4Carrier,
                CarrierConfigPreset.Wcdma2Carrier1NC,
                CarrierConfigPreset.Wcdma8Carrier2NC
            };
            singleRatEnumlist.ForEach(x => AddMemberInfoToConfigPresetParameterIfExists(signleRatTestConfigNode, enumMemberDictionary, x));

            var nodes = new List<XCascadingListNode>
                        {
                            msrTestConfigNode,
                            msrNonContigTestConfigNode,
                            signleRatTestConfigNode
                        };

            // Groups are added in a fixed order and empty ones are skipped. The test-config group
            // counts its TC4 child, so it still appears when only TC4 presets are available.
            nodes.ForEach(node =>
            {
                if (node.Count > 0)
                {
                    cascadeNode.Add(node);
                }
            });

            return cascadeNode;
        }

        /// <summary>
        /// Adds a leaf for enumValue only when the dictionary has it and its info is not null. Line
        /// breaks in the display name become spaces, so "A\nB" shows as "A B". The name is captured
        /// at build time, not read again later.
        /// </summary>
        private static void AddMemberInfoToConfigPresetParameterIfExists(XCascadingListNode cascadingListNode,
            Dictionary<CarrierConfigPreset, EnumMemberInfo> enumMemberDictionary,
            CarrierConfigPreset enumValue)
        {
            if (!enumMemberDictionary.ContainsKey(enumValue))
            {
                return;
            }
            var memberInfo = enumMemberDictionary[enumValue];
            if (memberInfo == null)
            {
                return;
            }
            var displayName = memberInfo.DisplayName.Replace('\n', ' ');
            cascadingListNode.Add(new XCascadingListNode(memberInfo.EnumValue, () => displayName));
        }

        /// <summary>
        /// Builds the radio format tree with a Format level and a ParameterSet level. The root
        /// holds None, followed by one node per format that has at least one available parameter
        /// set.
        /// </summary>
        private static XCascadingListNode CreateRadioFormatCascadingListNode(EnumMemberInfoHashtable availableMembers)
        {
            var parameters = new XCascadingListNodeParams(additionalHeaders: new Func<string>[]
            {
                SoftpanelResources.Methods.Format,
                SoftpanelResources.Methods.ParameterSet
            });
            // As in the preset tree, None is added first and unconditionally.
            var cascadeNode = new XCascadingListNode(null, SoftpanelResources.Methods.RootString, parameters);
            cascadeNode.Add(new XCascadingListNode(MsrRadioFormatAndPSet.None, SoftpanelResources.Methods.NoneInCapitalLetter));

            // Without member info, only None can be offered.
            if (availableMembers == null)
            {
                return cascadeNode;
            }
            // Narrows the hashtable to MsrRadioFormatAndPSet keys for typed lookup by the helper.
            var enumMemberDictionary = availableMembers.Keys.OfType<MsrRadioFormatAndPSet>().ToDictionary(x => x, x =>
            {
                return availableMembers[x];
            });

            //LteFdd
            var lteFddNode = new XCascadingListNode(null, SoftpanelResources.Methods.LteFdd);
            var carrierradioEnumLteFddlist = new List<MsrRadioFormatAndPSet>
            {
                MsrRadioFormatAndPSet.Lte1,
                MsrRadioFormatAndPSet.Lte2,
                MsrRadioFormatAndPSet.Lte3
            };
            // Each format node gets a leaf for each of its listed parameter sets that the
            // measurement reports; the other format blocks below follow the same pattern.
            carrierradioEnumLteFddlist.ForEach(x => AddMemberInfoToRadioFormatParameterIfExists(lteFddNode, enumMemberDictionary, x));

            //LteTdd
            var lteTddNode = new XCascadingListNode(null, SoftpanelResources.Methods.LteTdd);
            var carrierradioEnumLteTddlist = new List<MsrRadioFormatAndPSet>();
            carrierradioEnumLteTddlist.ForEach(x => AddMemberInfoToRadioFormatParameterIfExists(lteTddNode, enumMemberDictionary, x));

            //WCDMA
            var wcdmaNode = new XCascadingListNode(null, SoftpanelResources.Methods.WcdmaWithDash);
            var carrierradioEnumWCDMAlist = new List<MsrRadioFormatAndPSet>
            {
                MsrRadioFormatAndPSet.Wcdma1,
                MsrRadioFormatAndPSet.Wcdma2,
                MsrRadioFormatAndPSet.Wcdma3
            };
            carrierradioEnumWCDMAlist.ForEach(x => AddMemberInfoToRadioFormatParameterIfExists(wcdmaNode, enumMemberDictionary, x));

            //GSM_EDGE
            var gsmEdigeNode = new XCascadingListNode(null, SoftpanelResources.Methods.GsmEdge);
            var carrierradioEnumGSM_EDGElist = new List<MsrRadioFormatAndPSet>
            {
                MsrRadioFormatAndPSet.Gsm1,
                MsrRadioFormatAndPSet.Gsm2,
                MsrRadioFormatAndPSet.Gsm3
            };
            carrierradioEnumGSM_EDGElist.ForEach(x => AddMemberInfoToRadioFormatParameterIfExists(gsmEdigeNode, enumMemberDictionary, x));

            //CDMA2000
            var cdma2000Node = new XCascadingListNode(null, SoftpanelResources.Methods.Cdma2000);
            var carrierradioEnumCDMA2000list = new List<MsrRadioFormatAndPSet>
            {
                MsrRadioFormatAndPSet.Cdma2000_1,
                MsrRadioFormatAndPSet.Cdma2000_2,
                MsrRadioFormatAndPSet.Cdma2000_3
            };
            carrierradioEnumCDMA2000list.ForEach(x => AddMemberInfoToRadioFormatParameterIfExists(cdma2000Node, enumMemberDictionary, x));

            //EVDO
            var evdoNode = new XCascadingListNode(null, SoftpanelResources.Methods.Evdo);
            var carrierradioEnumEVDOlist = new List<MsrRadioFormatAndPSet>
            {
                MsrRadioFormatAndPSet.Evdo1,
                MsrRadioFormatAndPSet.Evdo2,
                MsrRadioFormatAndPSet.Evdo3
            };
            carrierradioEnumEVDOlist.ForEach(x => AddMemberInfoToRadioFormatParameterIfExists(evdoNode, enumMemberDictionary, x));

            //TDSCDMA
            var tdscdmaNode = new XCascadingListNode(null, SoftpanelResources.Methods.Tdscdma);
            var carrierradioEnumTDSCDMAlist = new List<MsrRadioFormatAndPSet>
            {
                MsrRadioFormatAndPSet.Tdscdma1,
                MsrRadioFormatAndPSet.Tdscdma2,
                MsrRadioFormatAndPSet.Tdscdma3
            };
            carrierradioEnumTDSCDMAlist.ForEach(x => AddMemberInfoToRadioFormatParameterIfExists(tdscdmaNode, enumMemberDictionary, x));

            // Formats are offered in this fixed order; a format with no available parameter sets
            // is left out.
            var nodes = new List<XCascadingListNode>
                        {
                            lteFddNode,
                            lteTddNode,
                            wcdmaNode,
                            gsmEdigeNode,
                            cdma2000Node,
                            evdoNode,
                            tdscdmaNode
                        };

            nodes.ForEach(node =>
            {
                if (node.Count > 0)
                {
                    cascadeNode.Add(node);
                }
            });

            return cascadeNode;
        }

        /// <summary>
        /// Adds a leaf only for members that are present and have non-null info.
        /// </summary>
        private static void AddMemberInfoToRadioFormatParameterIfExists(XCascadingListNode cascadingListNode,
            Dictionary<MsrRadioFormatAndPSet, EnumMemberInfo> enumMemberDictionary,
            MsrRadioFormatAndPSet enumValue)
        {
            if (!enumMemberDictionary.ContainsKey(enumValue))
            {
                return;
            }
            var memberInfo = enumMemberDictionary[enumValue];
            if (memberInfo == null)
            {
                return;
            }
            // The leaf label is the parameter-set resource text plus the last character of the
            // member's display name. For example, a display name ending in "2" gives the
            // parameter-set label followed by " 2".
            var displayName = SoftpanelResources.ParameterSet + " " + memberInfo.DisplayName.Substring(memberInfo.DisplayName.Length - 1);
            cascadingListNode.Add(new XCascadingListNode(memberInfo.EnumValue, () => displayName));
        }
    }
}
