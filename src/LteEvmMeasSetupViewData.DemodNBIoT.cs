/*
 * Builds the NB-IoT uplink PUSCH section of the LTE EVM setup view data. Each setting is a
 * parameter value tied to a named parameter array, scoped by the active component carrier provider
 * and a user index provider, and is registered with AddValue. Most settings get a modifier whose
 * lambda works out IsReadOnly from other values, and those values are passed to the modifier after
 * the lambda. Editability flows down from the PUSCH active flag, the auto user index validity, the
 * RU tones type and the PUSCH format. Two actions add and delete PUSCH slot allocations through
 * the user mapping, with the slot count capped at 20, and a helper builds modifiers that depend on
 * the uplink NB-IoT user count.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Keysight.SA.Data;
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation {
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase {

        #region NBIoTUplinkPuschViewData
        /// <summary>
        /// Creates and registers every NB-IoT uplink PUSCH value in one pass. The order matters,
        /// because each modifier lambda captures locals such as puschNBIoTActive, ulRUTonesType and
        /// npuschFormat, and those must already be declared. Two user index providers are used:
        /// _ulNBIoTAutoUserIndexProvider for the per-user settings and _ulNBIoTUserIndexProvider
        /// for the slot count, start slot and add action.
        /// </summary>
        private void AddNBIoTUplinkPuschViewData() {
            #region UI View Value

            // Per-user PUSCH active flag. It takes both an array parameter name and a single-user
            // parameter name, and nearly every modifier below reads it to lock its control when
            // the flag is false.
            var puschNBIoTActive = new BooleanParamValue(_activeCcProvider, "DemodNBIoT_UL_U_PUSCH_Active_Array",
                "DemodNBIoT_UL_U1_PUSCH_Active", _ulNBIoTAutoUserIndexProvider);
            AddValue(puschNBIoTActive);

            // Shared modifier used by the settings that have no extra conditions (RU tones type,
            // all symbols, both cyclic shifts, auto sync slot, subcarrier indication field and
            // offset). Those controls are read-only when PUSCH is inactive or the auto user index
            // is not valid.
            ValueModifier<ParamValue> alwaysValueModifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid, _ulNBIoTAutoUserIndexProvider, puschNBIoTActive));

            // Two-dimensional index of the selected allocation. Its Primary and Secondary parts
            // are read by the delete action, and it indexes the slot start value at the end of
            // this method.
            IValidUiDataProvider<ITwoDimIndex> puschNBIoTAllocProvider = Measurement.GetInterface<ILteAdvUserDataProviders>().PuschNBIoTAllocProvider;
            // Number of allocated slots for the user, keyed by the non-auto user index. The start
            // slot visibility, the add and delete limits and the add action's argument all read
            // this count.
            var puschNBIoTSlotCount = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_SlotCount_Array", _ulNBIoTUserIndexProvider, null, true);
            AddValue(puschNBIoTSlotCount);

            // Start slot selector. It is locked when no slot is allocated (count < 1) or when
            // resource block auto detect is on.
            var puschNBIoTStartSlot = new EnumParamValue(_activeCcProvider, "DemodNBIoT_UL_U_PUSCH_Index_Array", _ulNBIoTUserIndexProvider, typeof(SlotIndex)) { LabelFunc = SoftpanelResources.Methods.Allocation,  
                Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(pv => { pv.IsReadOnly = puschNBIoTSlotCount.Value < 1 || (bool)_rbAutoDetectEnabled.Value; 
                                                                                 // Hides enum members past the current slot count.
                                                                                 // For example, with a count of 3, members whose
                                                                                 // integer value is 3 or less stay visible and a
                                                                                 // member with value 4 is hidden. The loop runs each
                                                                                 // time the modifier runs, so members come back when
                                                                                 // the count grows.
                                                                                 foreach (var member in ((EnumParamValue)pv).Values) {
                                                                                     member.IsVisible = (int)member.Value <= (int)puschNBIoTSlotCount.Value;
                                                                                 }
                                                                                }, puschNBIoTSlotCount, _rbAutoDetectEnabled))
                };
            AddValue(puschNBIoTStartSlot);

            // RU tones type. Many controls below are editable only while this is Standard, so
            // changing it can lock or unlock most of this section.
            var ulRUTonesType = new EnumParamValue(_activeCcProvider, "DemodNBIoT_UL_U_RUTones_Type_Array",
                "DemodNBIoT_Auto_UL_U1_RUTones_Type", _ulNBIoTAutoUserIndexProvider, typeof(NBIoTRUTonesType)) { LabelFunc = SoftpanelResources.Methods.RuTones,
                                                                                                                                     Modifier = alwaysValueModifier
                                                                                                                                   };
            AddValue(ulRUTonesType);

            // Subcarrier spacing adds one condition to the shared rule: it is also read-only
            // whenever the RU tones type is not Standard.
            var puschSubcarrierSpacing = new EnumParamValue(_activeCcProvider, "DemodNBIoT_UL_U_SubCar_Spacing_Array", "DemodNBIoT_Auto_UL_U1_SubCar_Spacing",
                _ulNBIoTAutoUserIndexProvider, typeof(NBIoTSubCarrierSpacingMode)) { LabelFunc = SoftpanelResources.Methods.SubcarrierSpacing,
                                                                                     Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                                    pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.Standard, 
                                                                                                    _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, ulRUTonesType))
                                                                                   };
            AddValue(puschSubcarrierSpacing);

            // PUSCH format uses the same gate as subcarrier spacing. Its value then decides which
            // of the Format1-only and Format2-related controls below are editable.
            var npuschFormat = new EnumParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_Format_Array", "DemodNBIoT_Auto_UL_U1_Pusch_Format", 
                _ulNBIoTAutoUserIndexProvider, typeof(NBIoTPuschFormat)) { LabelFunc = SoftpanelResources.Methods.Format,
                                                                           Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                          pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.Standard,
                                                                                          _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, ulRUTonesType))
                                                                         };
            AddValue(npuschFormat);

            // Modulation applies only to Format1. It is read-only unless PUSCH is active, the user
            // index is valid, the RU tones type is Standard and the format is Format1.
            var puschModulationT1 = new EnumParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_T1_ModType_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_T1_ModType", _ulNBIoTAutoUserIndexProvider, typeof(NBIoTPuschModType)) { LabelFunc = SoftpanelResources.Methods.ModulationT1,
                                                                                                                                     Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                                                                                    pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
                                                                                                                                                          || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.Standard
                                                                                                                                                          || (NBIoTPuschFormat)npuschFormat.Value != NBIoTPuschFormat.Format1,
                                                                                                                                                    _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, ulRUTonesType, npuschFormat))
                                                                                                                                   };
            AddValue(puschModulationT1);

            // All symbols is a checkbox governed by the shared active and valid-index rule only.
            var puschAllSymbols = new BooleanParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_AllSymbols_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_AllSymbols", _ulNBIoTAutoUserIndexProvider) { InitLabelType = BoolLabelType.Checkbox, 
                                                                                                        LabelFunc = SoftpanelResources.Methods.AllSymbols, 
                                                                                                        Modifier = alwaysValueModifier
                                                                                                        };
            AddValue(puschAllSymbols);

            // Cyclic shift for the three-tone case, governed by the shared rule only, so the RU
            // tones type does not lock it.
            var puschThreeTonesCShift = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_ThreeTones_CyclicShift_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_ThreeTones_CyclicShift ", _ulNBIoTAutoUserIndexProvider, null, true) { LabelFunc = SoftpanelResources.Methods.ThreeTonesCShift,
                                                                                                                  Modifier = alwaysValueModifier
                                                                                                                  };
            AddValue(puschThreeTonesCShift);

            // Cyclic shift for the six-tone case, also governed by the shared rule only.
            var puschSixTonesCShift = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_SixTones_CyclicShift_Array",
                "DemodNBIoT_Auto_UL_U1__Pusch_SixTones_CyclicShift ", _ulNBIoTAutoUserIndexProvider, null, true) { LabelFunc = SoftpanelResources.Methods.SixTonesCShift,
                                                                                                                 Modifier = alwaysValueModifier
                                                                                                               };
            AddValue(puschSixTonesCShift);

            // Group hopping is locked only for the one combination Standard RU tones with Format2.
            // For example, Standard with Format1 leaves it editable, and Standard with Format2
            // makes it read-only. Any non-Standard tones type also leaves it editable.
            var puschGroupHoppingEnabled = new BooleanParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_GroupHopping_Enabled_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_GroupHopping_Enabled", _ulNBIoTAutoUserIndexProvider) { InitLabelType = BoolLabelType.Checkbox, 
                                                                                                               LabelFunc = SoftpanelResources.Methods.GroupHoppingEnabled,
                                                                                                               Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                                                              pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
                                                                                                                                    || ((NBIoTRUTonesType)ulRUTonesType.Value == NBIoTRUTonesType.Standard
                                                                                                                                    && (NBIoTPuschFormat)npuschFormat.Value == NBIoTPuschFormat.Format2),
                                                                                                                              _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, ulRUTonesType, npuschFormat))
                                                                                                               };
            AddValue(puschGroupHoppingEnabled);

            // Group assignment follows the group hopping gate and is also read-only when group
            // hopping is unchecked. It lists puschGroupHoppingEnabled as an extra dependency.
            var puschGroupAssignment = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_GroupAssignment_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_GroupAssignment", _ulNBIoTAutoUserIndexProvider, null, true) { LabelFunc = SoftpanelResources.Methods.GroupAssignment,
                                                                                                           Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                                                           pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
                                                                                                                                 || ((NBIoTRUTonesType)ulRUTonesType.Value == NBIoTRUTonesType.Standard
                                                                                                                                 && (NBIoTPuschFormat)npuschFormat.Value == NBIoTPuschFormat.Format2) || !(bool)puschGroupHoppingEnabled.Value,
                                                                                                                           _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, puschGroupHoppingEnabled, ulRUTonesType, npuschFormat))
                                                                                                           };
            AddValue(puschGroupAssignment);

            // Auto sync slot checkbox, governed by the shared rule. Its value decides whether the
            // sync slot field below can be edited.
            var puschAutoSyncSlot = new BooleanParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_SyncSlot_Mode_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_SyncSlot_Mode", _ulNBIoTAutoUserIndexProvider) { InitLabelType = BoolLabelType.Checkbox, 
                                                                                                                      LabelFunc = SoftpanelResources.Methods.PuschAutoSyncSlot,
                                                                                                                      Modifier = alwaysValueModifier
                                                                                                                    };
            AddValue(puschAutoSyncSlot);

            // Sync slot is read-only unless the auto sync slot checkbox is true, in addition to
            // the active and valid-index conditions.
            var puschSyncSlot = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_SyncSlot_Array",
                "DemodNBIoT_Auto_UL_U1_PuschSyncSlot", _ulNBIoTAutoUserIndexProvider, null, true) { LabelFunc = SoftpanelResources.Methods.SyncSlot,
                                                                                                                   Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                                                                   pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid || !(bool)puschAutoSyncSlot.Value,
                                                                                                                                   _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, puschAutoSyncSlot))
                                                                                                                 };
            AddValue(puschSyncSlot);

            // Because && binds tighter than ||, the rule reads: inactive, or invalid index, or
            // (not the Standard-with-Format2 case and group hopping on). For example, Standard
            // with Format1 and hopping on is read-only, Standard with Format2 and hopping on is
            // editable, and any combination with hopping off is editable while PUSCH is active.
            var puschBaseSequence = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_BaseSeq_Index_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_BaseSeq_Index", _ulNBIoTAutoUserIndexProvider, null, true) { LabelFunc = SoftpanelResources.Methods.BaseSequenceIndex,
                                                                                                             Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                                                             pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
                                                                                                                                   || ((NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.Standard
                                                                                                                                   || (NBIoTPuschFormat)npuschFormat.Value != NBIoTPuschFormat.Format2) && (bool)puschGroupHoppingEnabled.Value,
                                                                                                                             _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, puschGroupHoppingEnabled, ulRUTonesType, npuschFormat))
                                                                                                             };
            AddValue(puschBaseSequence);

            // Base sequence state uses the same condition as the base sequence index above, so the
            // two controls are always locked and unlocked together. Its true state is labelled
            // Auto.
            var puschBaseSequenceShift = new BooleanParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_BaseSeq_State_Array", "DemodNBIoT_Auto_UL_U1_Pusch_BaseSeq_State",
                _ulNBIoTAutoUserIndexProvider) { TrueLabelFunc = SoftpanelResources.Methods.Auto,
                                                Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
                                                                      || ((NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.Standard
                                                                      || (NBIoTPuschFormat)npuschFormat.Value != NBIoTPuschFormat.Format2) && (bool)puschGroupHoppingEnabled.Value,
                                                                _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, puschGroupHoppingEnabled, ulRUTonesType, npuschFormat))
                                              };
            AddValue(puschBaseSequenceShift);
            
            // Subcarrier indication field, governed by the shared rule only.
            var puschSubcarrierIndicationField = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_SubCarrier_IndicationField_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_SubCarrier_IndicationField", _ulNBIoTAutoUserIndexProvider, null, true) { LabelFunc = SoftpanelResources.Methods.SubCarrierIndField,
                                                                                                                      Modifier = alwaysValueModifier
                                                                                                                    };
            AddValue(puschSubcarrierIndicationField);

            // Subcarrier offset, governed by the shared rule only.
            var puschSubcarrierOffset = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Pusch_SubCarrier_Offset_Array",
                "DemodNBIoT_Auto_UL_U1_Pusch_SubCarrier_Offset", _ulNBIoTAutoUserIndexProvider, null, true) { LabelFunc = SoftpanelResources.Methods.SubCarrierOffset,
                                                                                                             Modifier = alwaysValueModifier
                                                                                                           };
            AddValue(puschSubcarrierOffset);


            // Number of RUs has the same gate as the Format1 modulation. It is editable only for
            // Standard RU tones with Format1 while PUSCH is active and the index is valid.
            var npuschRUCount = new EnumParamValue(_activeCcProvider, "DemodNBIoT_UL_U_PUSCH_RU_Count_Array", "DemodNBIoT_UL_U1_PUSCH_RU_Count",
                _ulNBIoTAutoUserIndexProvider, typeof(NBIoTPuschRUCount)) { LabelFunc = SoftpanelResources.Methods.NumberOfRUs, 
                                                                            Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                            pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
                                                                                                  ||  (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.Standard
                                                                                                  || ((NBIoTPuschFormat)npuschFormat.Value != NBIoTPuschFormat.Format1),
                                                                                            _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, ulRUTonesType, npuschFormat))
                                                                          };
            AddValue(npuschRUCount);

            // Repetition count needs only Standard RU tones beyond the shared conditions, so it
            // stays editable for both formats.
            var puschRepetition = new EnumParamValue(_activeCcProvider, "DemodNBIoT_UL_U_PUSCH_Repetition_Array",
                "DemodNBIoT_UL_U1_PUSCH_Repetition", _ulNBIoTAutoUserIndexProvider, typeof(NBIoTUlRepetition)) { LabelFunc = SoftpanelResources.Methods.NumberOfRepetitions,
                                                                                                                                 Modifier = AddUplinkVisible(new ValueModifier<ParamValue>(
                                                                                                                                                pv => pv.IsReadOnly = !(bool)puschNBIoTActive.Value || !_ulNBIoTAutoUserIndexProvider.IsValid
                                                                                                                                                      || (NBIoTRUTonesType)ulRUTonesType.Value != NBIoTRUTonesType.Standard,
                                                                                                                                                _ulNBIoTAutoUserIndexProvider, puschNBIoTActive, ulRUTonesType))
                                                                                                                               };
            AddValue(puschRepetition);


            // Mapping accessor used by both slot actions. Each action calls GetUserMapping(-1)
            // when it runs, not when it is built.
            var mappingGetter = Measurement.GetInterface<ILteAdvUserMappingGetter>();
            // Add is disabled while auto detect is on, the user index is invalid, PUSCH is
            // inactive, or 20 slots already exist. The cap of 20 matches the 0 to 19 range of the
            // slot position value below.
            var addULPuschSlotForNBIoT =
                    AddUplinkVisible(new ValueModifier<ActionValue>(
                    pv => pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulNBIoTUserIndexProvider.IsValid || !(bool)puschNBIoTActive.Value || (int)puschNBIoTSlotCount.Value >= 20,
                    _rbAutoDetectEnabled, _ulNBIoTUserIndexProvider, puschNBIoTActive, puschNBIoTSlotCount));

            // Delete is disabled under the same conditions as add, except that it stops at a count
            // below 1 instead of at 20.
            var deleteULPuschSlotForNBIoT =
                    AddUplinkVisible(new ValueModifier<ActionValue>(
                    pv => pv.IsReadOnly = (bool)_rbAutoDetectEnabled.Value || !_ulNBIoTUserIndexProvider.IsValid || !(bool)puschNBIoTActive.Value || (int)puschNBIoTSlotCount.Value < 1,
                    _rbAutoDetectEnabled, _ulNBIoTUserIndexProvider, puschNBIoTActive, puschNBIoTSlotCount));
                        
            // The action checks the index validity and the 20-slot cap again when it runs, not
            // only through the modifier. It passes the user index plus one and the current slot
            // count. For example, user index 0 with 2 slots calls ULAddPuschSlotForNBIoT(1, 2).
            var addPuschNBIoTSlot = new ActionValue("AddNBIoTAllocationUL") { LabelFunc = SoftpanelResources.Methods.AddAllocation,
                                                                              Action = () => {if (_ulNBIoTUserIndexProvider.IsValid && (int)puschNBIoTSlotCount.Value < 20)
                                                                                              {
                                                                                                 mappingGetter.GetUserMapping(-1).ULAddPuschSlotForNBIoT(
                                                                                                     _ulNBIoTUserIndexProvider.Data + 1, (int)puschNBIoTSlotCount.Value);
                                                                                              }
                                                                                             }, 
                                                                              Modifier = addULPuschSlotForNBIoT
                                                                            };
            AddValue(addPuschNBIoTSlot);

            // Delete runs only when the allocation index is valid, its Primary part is below 1 and
            // its Secondary part is below 20. It passes Primary + 1 and Secondary, so Primary 0
            // with Secondary 5 calls ULDeletePuschSlotForNBIoT(1, 5). A Primary of 1 or more does
            // nothing.
            var deletePuschNBIoTSlot = new ActionValue("DeleteNBIoTAllocationUL") { LabelFunc = SoftpanelResources.Methods.DeleteAllocation, 
                                                                                    Action = () => {if (puschNBIoTAllocProvider.IsValid && puschNBIoTAllocProvider.Data.Primary < 1 && puschNBIoTAllocProvider.Data.Secondary < 20)
                                                                                                    {
                                                                                                        mappingGetter.GetUserMapping(-1).ULDeletePuschSlotForNBIoT(
                                                                                                            puschNBIoTAllocProvider.Data.Primary + 1, puschNBIoTAllocProvider.Data.Secondary);
                                                                                                    }
                                                                                                   },
                                                                                    Modifier = deleteULPuschSlotForNBIoT
                                                                                  };
            AddValue(deletePuschNBIoTSlot);

            // Slot position of the selected allocation, indexed by the allocation provider. Its
            // range is 0 to 19 with a default of 0.
            var puschNBIoTAllocSlotStart = new NumericParamValue(_activeCcProvider, "DemodNBIoT_UL_U_Slot_PUSCH_SlotStart_Array", puschNBIoTAllocProvider,
                new IntParameter { MinValue = 0, MaxValue = 19, DefaultValue = 0 }, isEditable: true) {
                // This modifier sets IsReadOnly to true without any condition, and it is not
                // passed through AddUplinkVisible, so the value is only shown in the panel even
                // though it is built with isEditable set to true.
                LabelFunc = SoftpanelResources.Methods.SlotPosition, Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = true)
            };
            AddValue(puschNBIoTAllocSlotStart);

            #endregion UI View Value
        }

        /// <summary>
        /// Builds a read-only modifier that depends on the uplink NB-IoT user count and a checkbox
        /// bp. The control is locked when there are no users or bp is false. When np is given, it
        /// is also locked when np is below 1, and np is added as a dependency. For example, one
        /// user with bp true and np equal to 0 gives read-only.
        /// </summary>
        private ValueModifier<ParamValue> CreateNBIoTUserChSumPresentIncludeValueModifier(BooleanParamValue bp, NumericParamValue np = null) {
            return np == null 
                   ? AddUplinkVisible(new ValueModifier<ParamValue>(
                     pv => pv.IsReadOnly = this._ulNBIoTUserCount.Value < 1 || !(bool)bp.Value, this._ulNBIoTUserCount, bp)) 
                   : AddUplinkVisible(new ValueModifier<ParamValue>(pv => pv.IsReadOnly = this._ulNBIoTUserCount.Value < 1 || !(bool)bp.Value || np.Value < 1, this._ulNBIoTUserCount, bp, np));
        }
        #endregion //NBIoTUplinkPuschViewData
    }
}
