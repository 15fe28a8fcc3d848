/*
 * Builds the sync and format part of the LTE EVM setup view by wrapping parameters in view values
 * and registering each with AddValue. Most values are bound to the active component carrier
 * through _activeCcProvider. Modifiers set visibility, read-only state or enabled enum members
 * from the values they list as dependencies, so any value a modifier reads must be created first.
 * Downlink and uplink controls are gated on _direction, antenna controls on _txAntennaNum, and
 * eMTC controls on the eMTC analysis parameter. The method ends with twelve computed booleans and
 * six labels that describe the resource blocks of two MPDCCH sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.LteAdvEvm;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
  public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
  {
    /// <summary>
    /// Registers every sync, antenna and eMTC view value for this setup page; creation order
    /// matters because later modifiers capture earlier locals and fields.
    /// </summary>
    private void AddSyncFormatViewData()
    {
      // Link Direction specific

      var syncType = new EnumParamValue(_activeCcProvider, LteProxy.Params.DLSyncType)
      {
        LabelFunc = SoftpanelResources.Methods.SyncType,
        Modifier = new ValueModifier<ParamValue>(
          pv => pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.LteLinkTypeDownlink && (LteBWType)_activeCcBw.Value != LteBWType.Bw200MHz,
          _direction, _activeCcBw)
      };

      // The downlink sync type shows only when the direction is downlink and the active carrier
      // bandwidth is not Bw200MHz, and its modifier lists _direction and _activeCcBw. It must
      // exist before the cell ID mode value, whose modifier reads syncType.Value.
      AddValue(syncType);

      // Uses the shared _modDlVisible modifier, like the other plain downlink-only values below.
      var newPRS = new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodLTEPilotPRS)
      {
        LabelFunc = SoftpanelResources.Methods.RsPrs,
        Modifier = _modDlVisible
      };
      AddValue(newPRS);

      // Keeps every cell ID mode member selectable except Auto, which is enabled only while the
      // downlink sync type is PSync; that rule is wrapped by AddDownlinkVisible.
      var newCellIdMode = new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodLTECellIdMode)
      {
        LabelFunc = SoftpanelResources.Methods.CellIdMode,
        Modifier = AddDownlinkVisible(new ValueModifier<ParamValue>(
          pv => ((EnumParamValue)pv).GetMemberInfo(LteCellIdMode.Auto).IsEnabled = (LteSyncType)syncType.Value == LteSyncType.PSync,
          syncType)),
      };
      AddValue(newCellIdMode);

      // Cell ID is nullable and becomes read-only while cell ID mode is Auto; DisabledMessageFunc
      // supplies the text shown when it cannot be edited.
      var newCellId = new NumericParamValue(_activeCcProvider, LteProxy.Params.DemodLTECellId, isNullable: true)
      {
        LabelFunc = SoftpanelResources.Methods.CellId,
        DisabledMessageFunc = SoftpanelResources.Methods.CellIdModeWrong,
        Modifier = AddDownlinkVisible(new ValueModifier<ParamValue>(
          pv => pv.IsReadOnly = (LteCellIdMode)newCellIdMode.Value == LteCellIdMode.Auto,
          newCellIdMode))
      };
      AddValue(newCellId);

      var newMimoDecoding = new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodLTEMIMODecoding)
      {
        LabelFunc = SoftpanelResources.Methods.MimoDecoding,
        Modifier = _modDlVisible
      };
      AddValue(newMimoDecoding);

      var newPdschCellSpecificRatio = new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodLTEPDSCHCellSpecificRatio)
      {
        LabelFunc = SoftpanelResources.Methods.PdschCellSpecificRatio,
        Modifier = _modDlVisible
      };
      AddValue(newPdschCellSpecificRatio);

      // Serving cell index is nullable and downlink-only through _modDlVisible.
      var newServingCellIdx = new NumericParamValue(_activeCcProvider, LteProxy.Params.DemodLTEServingCellIdx, isNullable: true)
      {
        LabelFunc = SoftpanelResources.Methods.ServingCellIndex,
        Modifier = _modDlVisible
      };
      AddValue(newServingCellIdx);


      //Antenna

      AddValue(new ActionValue(AdvEVMSetupDialogData.TxAntennaActionKey)
      {
        LabelFunc = SoftpanelResources.Methods.TxAntenna,
        Modifier = _modActionDlVisible
      });

      // Stored in a field rather than a local because the antenna port, sync signal port and
      // detection threshold modifiers below read it. It sets no Modifier, so nothing in this
      // method hides it.
      _txAntennaNum = new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodLTENumTxAntenna)
      {
        LabelFunc = SoftpanelResources.Methods.NumTxAntenna
      };
      AddValue(_txAntennaNum);


      //DemodLTEAntennaPort
      var demodAntennaPort = new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodLTEAntennaPort)
      {
        LabelFunc = SoftpanelResources.Methods.AntennaPort,
        Modifier = new ValueModifier<ParamValue>(pv =>
        {
          // Narrows the antenna port choices to the transmit antenna count and runs again whenever
          // _txAntennaNum changes.
          var txAntNum = (LteNumTxAntenna)_txAntennaNum.Value;
          switch (txAntNum)
          {
            // One antenna shows only members whose integer value is at most 1, for example 0 and
            // 1.
            case LteNumTxAntenna.TxAntenna1: //1Tx
              foreach (var mem in ((IEnumViewValue)pv).Values)
                mem.IsVisible = ((EnumMemberInfo)mem).Value.AsInt() <= 1;
              break;
            // Two antennas show members with integer value at most 2, so 0, 1 and 2 stay visible.
            case LteNumTxAntenna.TxAntenna2: //2Tx
              foreach (var mem in ((IEnumViewValue)pv).Values)
                mem.IsVisible = ((EnumMemberInfo)mem).Value.AsInt() <= 2; // 0, 1, 2
              break;
            // Any other antenna count makes every antenna port member visible again, which undoes
            // hiding left from an earlier 1Tx or 2Tx state.
            default:
              foreach (var mem in ((IEnumViewValue)pv).Values)
                mem.IsVisible = true;
              break;
          }
        }, _txAntennaNum)
      };

      AddValue(demodAntennaPort);

      // Registered with the IsTrue label type and neither a LabelFunc nor a Modifier.
      AddValue(new BooleanParamValue(_activeCcProvider, LteProxy.Params.LTEAntennaAutoLocal) { InitLabelType = BoolLabelType.IsTrue });

      // DemodLTESyncSigAntennaPort
      var demodSyncSigAntennaPort = new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodLTESyncSigAntennaPort)
      {
        LabelFunc = SoftpanelResources.Methods.SyncSigAntennaPort,
        Modifier = new ValueModifier<ParamValue>(
          pv => pv.IsReadOnly = ((LteNumTxAntenna)_txAntennaNum.Value == LteNumTxAntenna.TxAntenna1), //Tx1
          _txAntennaNum)
      };
      // The sync signal antenna port is read-only when only one transmit antenna is configured.
      AddValue(demodSyncSigAntennaPort);

      // The detection threshold is shown in dB through _dbUnits and _dbConverter, and it is
      // read-only with one transmit antenna, like the sync signal port.
      var newAntDetThresh = new NumericParamValue(_activeCcProvider, LteProxy.Params.DemodLTEAntDetThresh, isNullable: true)
      {

        LabelFunc = SoftpanelResources.Methods.AntDetThresh,
        Units = _dbUnits,
        Converter = _dbConverter,
        Modifier = new ValueModifier<ParamValue>(
          pv => pv.IsReadOnly = ((LteNumTxAntenna)_txAntennaNum.Value == LteNumTxAntenna.TxAntenna1), //Tx1
          _txAntennaNum)
      };
      AddValue(newAntDetThresh);

      // Has no modifier, so it does not depend on direction or antenna count.
      AddValue(new EnumParamValue(_activeCcProvider, LteProxy.Params.InactiveAntPathInclude)
      {
        LabelFunc = SoftpanelResources.Methods.InactiveAntPathInclude
      });


      // Link Direction specific

      var ulSyncType = new EnumParamValue(_activeCcProvider, LteProxy.Params.ULSyncType)
      {
        LabelFunc = SoftpanelResources.Methods.SyncType,
        Modifier = new ValueModifier<ParamValue>(
          pv => pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.LteLinkTypeUplink && (LteBWType)_activeCcBw.Value != LteBWType.Bw200MHz,
          _direction, _activeCcBw)
      };
      // Uplink counterpart of the downlink sync type: it reuses the SyncType label but appears
      // only for uplink and a bandwidth other than Bw200MHz, so at most one of the two shows.
      AddValue(ulSyncType);


      // This switch and the next two share _modUlVisible, so they appear only for uplink.
      AddValue(new BooleanParamValue(_activeCcProvider, LteProxy.Params.DemodLTEULHalfSubcarShift)
      {
        InitLabelType = BoolLabelType.OnOff,
        LabelFunc = SoftpanelResources.Methods.ULHalfSubcarShift,
        Modifier = _modUlVisible
      });


      AddValue(new BooleanParamValue(_activeCcProvider, LteProxy.Params.DemodLTEPuschDftSwap)
      {
        InitLabelType = BoolLabelType.OnOff,
        LabelFunc = SoftpanelResources.Methods.PuschDftSwap,
        Modifier = _modUlVisible
      });

      AddValue(new BooleanParamValue(_activeCcProvider, LteProxy.Params.DemodLTECarrierAllocated)
      {
        InitLabelType = BoolLabelType.OnOff,
        LabelFunc = SoftpanelResources.Methods.IsCarrierAllocated,
        Modifier = _modUlVisible
      });

      // These action entries are keyed by AdvEVMSetupDialogData action keys and have no modifier.
      AddValue(new ActionValue(AdvEVMSetupDialogData.AdvancedSyncSetupActionKey) { LabelFunc = SoftpanelResources.Methods.AdvancedSyncSetup2Lines });

      AddValue(new ActionValue(AdvEVMSetupDialogData.AdvancedDemodSetupActionKey) { LabelFunc = SoftpanelResources.Methods.AdvancedDemodSetup });

      //eMTC setup
      var eMTCAnalysisEnabled = Data.SafeGet<IBooleanParameter>(LteProxy.Params.DemodEMTCAnalysis);

      // One modifier instance is shared by all uplink eMTC values. Visibility follows the
      // parameter's Enabled flag while read-only follows its Value. For example, uplink with eMTC
      // analysis enabled but off gives a visible, read-only field whose disabled message explains
      // why.
      var modEmtcEnabled = new ValueModifier<ParamValue>(
        pv => 
        {
          pv.IsReadOnly = !eMTCAnalysisEnabled.Value;
          pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.LteLinkTypeUplink
            && eMTCAnalysisEnabled.Enabled;
        },
        _direction, eMTCAnalysisEnabled);

      // Downlink twin of modEmtcEnabled; it differs only in requiring the downlink direction for
      // visibility.
      var modEmtcDlEnabled = new ValueModifier<ParamValue>(
        pv => 
        {
          pv.IsReadOnly = !eMTCAnalysisEnabled.Value;
          pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.LteLinkTypeDownlink
                     && eMTCAnalysisEnabled.Enabled;
        },
        _direction, eMTCAnalysisEnabled);
      
      // Visible only when LteAdvEvmParamsChecker reports the license. It receives whether the
      // parent measurement's name contains "TDD", and its modifier lists no dependency values.
      AddValue(new ActionValue(AdvEVMSetupDialogData.EMTCSetupActionKey)
      {
        LabelFunc = SoftpanelResources.Methods.EMTCSetup,
        Modifier = new ValueModifier<ActionValue>(
          av =>
            av.IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(
                Data.Parent.Name.Contains("TDD")))
      });

      // Uses the uplink eMTC modifier, so it is hidden for downlink and read-only while eMTC
      // analysis is off.
      AddValue(new NumericParamValue(_activeCcProvider, LteProxy.Params.DemodEmtcConsecutiveSubframeNum, isNullable: true)
      {
        LabelFunc = SoftpanelResources.Methods.EmtcConsecutiveSubframeNum,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcEnabled
      });

      AddValue(new NumericParamValue(_activeCcProvider, LteProxy.Params.DemodEmtcPuschAbsSubFrameNum, isNullable: true)
      {
        LabelFunc = SoftpanelResources.Methods.EmtcPuschAbsSubFramNum,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcEnabled
      });
      // The PDSCH subframe number uses the downlink modifier, while its PUSCH counterpart above
      // uses the uplink one.
      AddValue(new NumericParamValue(_activeCcProvider, LteProxy.Params.DemodEmtcPdschAbsSubFrameNum, isNullable: true)
      {
        LabelFunc = SoftpanelResources.Methods.EmtcPdschAbsSubFramNum,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcDlEnabled
      });

      AddValue(new BooleanParamValue(_activeCcProvider, LteProxy.Params.PbchRepetitionActive)
      {
        InitLabelType = BoolLabelType.OnOff,
        LabelFunc = SoftpanelResources.Methods.PbchRepetitionActive,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcDlEnabled
      });

      // Maps the alias key to the real PbchRepetitionActive parameter name so a second view value
      // can bind that same parameter under a different key.
      var pbchAlias = new Dictionary<string, string>();
      pbchAlias["PbchRepetitionActiveAlias"] = LteProxy.Params.PbchRepetitionActive;
      // Unlike the value above, this alias sets no DisabledMessageFunc, but both follow
      // modEmtcDlEnabled.
      AddValue(new BooleanParamValue(_activeCcProvider, alias: "PbchRepetitionActiveAlias", parameterMap: pbchAlias) // same with PbchRepetitionActive, for EMTC Channel setup
      {
        InitLabelType = BoolLabelType.OnOff,
        LabelFunc = SoftpanelResources.Methods.PbchRepetitionActiveAlias,
        Modifier = modEmtcDlEnabled
      });

      AddValue(new NumericParamValue(_activeCcProvider, LteProxy.Params.MpdcchStartSymbolNumber, isNullable: true)
      {
        LabelFunc = SoftpanelResources.Methods.MpdcchStartSymbol,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcDlEnabled
      });

      // These two spans name their parameters with string literals rather than LteProxy.Params
      // constants; they pair the uplink and downlink modifiers.
      AddValue(new NumericParamValue(_activeCcProvider, "DemodEmtcPuschTxSpan", isNullable: true)
      {
        LabelFunc = SoftpanelResources.Methods.EmtcPuschTxSpan,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcEnabled
      });
      AddValue(new NumericParamValue(_activeCcProvider, "DemodEmtcPdschTxSpan", isNullable: true)
      {
        LabelFunc = SoftpanelResources.Methods.EmtcPdschTxSpan,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcDlEnabled
      });

      // The uplink and downlink CE modes share one label; their opposite direction modifiers make
      // only one of them visible at a time.
      AddValue(new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodEmtcCeModeUplink)
      {
        LabelFunc = SoftpanelResources.Methods.EmtcCeMode,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcEnabled
      });

      AddValue(new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodEmtcCeModeDownlink)
      {
        LabelFunc = SoftpanelResources.Methods.EmtcCeMode,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = modEmtcDlEnabled
      });

      // Builds its own modifier because it depends on _rbAutoDetectEnabled as well as on eMTC
      // analysis and direction.
      AddValue(new EnumParamValue(_activeCcProvider, LteProxy.Params.DemodEmtcAutoDetectMode)
      {
        LabelFunc = SoftpanelResources.Methods.EmtcAutoDetectMode,
        DisabledMessageFunc = SoftpanelResources.Methods.EMTCAnalysisEnabledWrong,
        Modifier = new ValueModifier<ParamValue>(pv =>
        {
          // Read-only unless both eMTC analysis and RB auto-detect are on.
          pv.IsReadOnly = !eMTCAnalysisEnabled.Value || !(bool)_rbAutoDetectEnabled.Value;
          pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.LteLinkTypeUplink && eMTCAnalysisEnabled.Enabled;
          // Picks the message for the condition that actually blocks editing. With analysis on,
          // only RB auto-detect can be off, so RbAutoDetectWrong is shown; otherwise
          // EMTCAnalysisEnabledWrong is shown.
          pv.DisabledMessageFunc = eMTCAnalysisEnabled.Value ? SoftpanelResources.Methods.RbAutoDetectWrong : SoftpanelResources.Methods.EMTCAnalysisEnabledWrong;
        }, _direction, eMTCAnalysisEnabled, _rbAutoDetectEnabled),
      });

      // MPDCCH Resource Block Calculator
      var isDownlinkEmtc = new ComputedValue<bool>(null, "IsEmtcDl", false, eMTCAnalysisEnabled, _direction)
      {
        GetFunction = () =>
        {
          // True only for downlink with eMTC analysis switched on, and it lists both as
          // dependencies. The value is registered under the "IsEmtcDl" name with a default of
          // false.
          return eMTCAnalysisEnabled.Value && (LteLinkType)_direction.Value == LteLinkType.LteLinkTypeDownlink;
        },
      };
      AddValue(isDownlinkEmtc);

      // These four enum parameters come from the active carrier's data, while the eMTC analysis
      // flag above is read from Data.
      var set0RbAllocIdx = _activeCcProvider.Data.SafeGet<IEnumParameter>(EmtcTypesUtil.ParamNamesLite.SelectedMpdcchSet0RbAllocIndex);
      var set0RbNum = _activeCcProvider.Data.SafeGet<IEnumParameter>(EmtcTypesUtil.ParamNamesLite.SelectedMpdcchSet0RbPairsNum);
      var set1RbAllocIdx = _activeCcProvider.Data.SafeGet<IEnumParameter>(EmtcTypesUtil.ParamNamesLite.SelectedMpdcchSet1RbAllocIndex);
      var set1RbNum = _activeCcProvider.Data.SafeGet<IEnumParameter>(EmtcTypesUtil.ParamNamesLite.SelectedMpdcchSet1RbPairsNum);

      // Each RB state passes a position from 1 to 6 for RB 0 to 5, together with set 0's
      // allocation index and RB pair count, to GetMpdcchRbState. The six set 0 values all depend
      // on those two parameters.
      var mpdcchSet0Rb0State = new ComputedValue<bool>(null, "MpdcchSet0Rb0State", false, set0RbAllocIdx, set0RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(1, (MpdcchRbAssignment)set0RbAllocIdx.Value, (MpdcchPrbNum)set0RbNum.Value);
        },
      };
      AddValue(mpdcchSet0Rb0State);

      var mpdcchSet0Rb1State = new ComputedValue<bool>(null, "MpdcchSet0Rb1State", false, set0RbAllocIdx, set0RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(2, (MpdcchRbAssignment)set0RbAllocIdx.Value, (MpdcchPrbNum)set0RbNum.Value);
        },
      };
      AddValue(mpdcchSet0Rb1State);

      var mpdcchSet0Rb2State = new ComputedValue<bool>(null, "MpdcchSet0Rb2State", false, set0RbAllocIdx, set0RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(3, (MpdcchRbAssignment)set0RbAllocIdx.Value, (MpdcchPrbNum)set0RbNum.Value);
        },
      };
      AddValue(mpdcchSet0Rb2State);

      var mpdcchSet0Rb3State = new ComputedValue<bool>(null, "MpdcchSet0Rb3State", false, set0RbAllocIdx, set0RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(4, (MpdcchRbAssignment)set0RbAllocIdx.Value, (MpdcchPrbNum)set0RbNum.Value);
        },
      };
      AddValue(mpdcchSet0Rb3State);

      var mpdcchSet0Rb4State = new ComputedValue<bool>(null, "MpdcchSet0Rb4State", false, set0RbAllocIdx, set0RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(5, (MpdcchRbAssignment)set0RbAllocIdx.Value, (MpdcchPrbNum)set0RbNum.Value);
        },
      };
      AddValue(mpdcchSet0Rb4State);

      var mpdcchSet0Rb5State = new ComputedValue<bool>(null, "MpdcchSet0Rb5State", false, set0RbAllocIdx, set0RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(6, (MpdcchRbAssignment)set0RbAllocIdx.Value, (MpdcchPrbNum)set0RbNum.Value);
        },
      };
      AddValue(mpdcchSet0Rb5State);

      // Set 1 repeats the same six positions using set 1's allocation index and RB pair count.
      var mpdcchSet1Rb0State = new ComputedValue<bool>(null, "MpdcchSet1Rb0State", false, set1RbAllocIdx, set1RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(1, (MpdcchRbAssignment)set1RbAllocIdx.Value, (MpdcchPrbNum)set1RbNum.Value);
        },
      };
      AddValue(mpdcchSet1Rb0State);

      var mpdcchSet1Rb1State = new ComputedValue<bool>(null, "MpdcchSet1Rb1State", false, set1RbAllocIdx, set1RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(2, (MpdcchRbAssignment)set1RbAllocIdx.Value, (MpdcchPrbNum)set1RbNum.Value);
        },
      };
      AddValue(mpdcchSet1Rb1State);

      var mpdcchSet1Rb2State = new ComputedValue<bool>(null, "MpdcchSet1Rb2State", false, set1RbAllocIdx, set1RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(3, (MpdcchRbAssignment)set1RbAllocIdx.Value, (MpdcchPrbNum)set1RbNum.Value);
        },
      };
      AddValue(mpdcchSet1Rb2State);

      var mpdcchSet1Rb3State = new ComputedValue<bool>(null, "MpdcchSet1Rb3State", false, set1RbAllocIdx, set1RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(4, (MpdcchRbAssignment)set1RbAllocIdx.Value, (MpdcchPrbNum)set1RbNum.Value);
        },
      };
      AddValue(mpdcchSet1Rb3State);

      var mpdcchSet1Rb4State = new ComputedValue<bool>(null, "MpdcchSet1Rb4State", false, set1RbAllocIdx, set1RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(5, (MpdcchRbAssignment)set1RbAllocIdx.Value, (MpdcchPrbNum)set1RbNum.Value);
        },
      };
      AddValue(mpdcchSet1Rb4State);

      var mpdcchSet1Rb5State = new ComputedValue<bool>(null, "MpdcchSet1Rb5State", false, set1RbAllocIdx, set1RbNum)
      {
        GetFunction = () =>
        {
          return GetMpdcchRbState(6, (MpdcchRbAssignment)set1RbAllocIdx.Value, (MpdcchPrbNum)set1RbNum.Value);
        },
      };
      AddValue(mpdcchSet1Rb5State);

      // Six local labels supply the RB 0 to RB 5 captions that accompany the computed RB state
      // values.
      AddValue(new LocalLabelEx("MpdcchRb0") { LabelFunc = SoftpanelResources.Methods.MpdcchRb0 });
      AddValue(new LocalLabelEx("MpdcchRb1") { LabelFunc = SoftpanelResources.Methods.MpdcchRb1 });
      AddValue(new LocalLabelEx("MpdcchRb2") { LabelFunc = SoftpanelResources.Methods.MpdcchRb2 });
      AddValue(new LocalLabelEx("MpdcchRb3") { LabelFunc = SoftpanelResources.Methods.MpdcchRb3 });
      AddValue(new LocalLabelEx("MpdcchRb4") { LabelFunc = SoftpanelResources.Methods.MpdcchRb4 });
      AddValue(new LocalLabelEx("MpdcchRb5") { LabelFunc = SoftpanelResources.Methods.MpdcchRb5 });
    }
  }
}
