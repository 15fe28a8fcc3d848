/*
 * Builds the view data behind the LTE EVM channel profile dialog. It reads user-index providers
 * from the measurement, then registers action buttons and enum, boolean and numeric parameter
 * values bound to the active component carrier. It also builds local tables that show groups of
 * those values row by row. Most values are limited to one link direction and are made read-only
 * through ValueModifier objects whose actions read other registered values, such as the
 * auto-detect flag or the CSI-RS active flag. The method ends by calling separate downlink, uplink
 * and MPDCCH builders in a fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
  public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
  {
    /// <summary>
    /// Registers every control for the channel profile dialog in one pass. Many later steps look up
    /// values created earlier in this same method by key or by captured local, so statements should
    /// not be reordered casually. For example, the tables must come after the include values they
    /// wrap, and the modifiers must come after the values they read.
    /// </summary>
    protected virtual void AddChanProfileDialogViewData()
    {
      // The four user-index provider fields are filled only when the measurement exposes this
      // interface. Otherwise the fields keep whatever they held before this call.
      ILteAdvUserDataProviders lteAdvUserDataProviders = Measurement.GetInterface<ILteAdvUserDataProviders>();
      if (lteAdvUserDataProviders != null)
      {
        this._ulAutoUserIndexProvider = lteAdvUserDataProviders.UlAutoUserIndexProvider;
        this._ulUserIndexProvider = lteAdvUserDataProviders.UlUserIndexProvider;
        this._dlAutoUserIndexProvider = lteAdvUserDataProviders.DlAutoUserIndexProvider;
        this._dlUserIndexProvider = lteAdvUserDataProviders.DlUserIndexProvider;
      }
      // The mapping getter is fetched once and captured by the two composite lambdas below. The
      // mapping itself is requested inside each lambda, so it is looked up again every time the
      // action fires rather than when the dialog is built.
      ILteAdvUserMappingGetter lteAdvUserMappingGetter = Measurement.GetInterface<ILteAdvUserMappingGetter>();
      // 
      // DLCompositIncludeAllTatbeString
      //
      ActionValue includeAll = new ActionValue("CompositeIncludeAll", (IEnumerable) null);
      includeAll.LabelFunc = new Func<string>(SoftpanelResources.Methods.CompositeIncludeAll);
      // Runs only when the action is invoked. Each invocation calls GetUserMapping(-1) anew and
      // applies DLIncludeAll to the mapping it returns.
      includeAll.Action = (Action) (() => lteAdvUserMappingGetter.GetUserMapping(-1).DLIncludeAll());
      this.AddValue((IViewValue) includeAll);
      // 
      // DLCompositExcludeAllTatbeString
      //
      ActionValue excludeAll = new ActionValue("CompositeExcludeAll", (IEnumerable) null);
      excludeAll.LabelFunc = new Func<string>(SoftpanelResources.Methods.CompositeExcludeAll);
      // Mirrors the include-all action, but calls DLExcludeAll on the mapping returned at
      // invocation time.
      excludeAll.Action = (Action) (() => lteAdvUserMappingGetter.GetUserMapping(-1).DLExcludeAll());
      this.AddValue((IViewValue) excludeAll);
      // 
      // EditBasicCtrlChButtonString
      //
      ActionValue editBasicCtrlCh = new ActionValue("EditBasicCtrlCh", (IEnumerable) null);
      editBasicCtrlCh.LabelFunc = new Func<string>(SoftpanelResources.Methods.EditBasicCtrlCh);
      // Only a key and a label are set for this button here. Its Action is not assigned in this
      // method.
      this.AddValue((IViewValue) editBasicCtrlCh);
      // 
      // EditPDCCHCtrlChButtonString
      //
      ActionValue editPdcchCtrlCh = new ActionValue("EditPDCCHCtrlCh", (IEnumerable) null);
      editPdcchCtrlCh.LabelFunc = new Func<string>(SoftpanelResources.Methods.EditPDCCHCtrlCh);
      this.AddValue((IViewValue) editPdcchCtrlCh);
      // 
      // PSSIncludeString
      // 
      EnumParamValue pssInclude = new EnumParamValue(this._activeCcProvider, "PSSInclude", (IEnumerable<object>) null);
      pssInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.PSSInclude);
      pssInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) pssInclude);
      // 
      // SSSIncludeString
      // 
      EnumParamValue sssInclude = new EnumParamValue(this._activeCcProvider, "SSSInclude", (IEnumerable<object>) null);
      sssInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.SSSInclude);
      sssInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) sssInclude);
      // 
      // PBCHIncludeString
      // 
      EnumParamValue pbchInclude = new EnumParamValue(this._activeCcProvider, "PBCHInclude", (IEnumerable<object>) null);
      pbchInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.PBCHInclude);
      pbchInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) pbchInclude);
      // 
      // PCFICHIncludeString
      // 
      EnumParamValue pcfichInclude = new EnumParamValue(this._activeCcProvider, "PCFICHInclude", (IEnumerable<object>) null);
      pcfichInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.PCFICHInclude);
      pcfichInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) pcfichInclude);
      // 
      // PHICHIncludeString
      // 
      EnumParamValue phichInclude = new EnumParamValue(this._activeCcProvider, "PHICHInclude", (IEnumerable<object>) null);
      phichInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.PHICHInclude);
      phichInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) phichInclude);
      // 
      // RSIncludeString
      // 
      EnumParamValue rsInclude = new EnumParamValue(this._activeCcProvider, "RSInclude", (IEnumerable<object>) null);
      rsInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.RSInclude);
      rsInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) rsInclude);
      // 
      // PDCCHIncludeString
      // 
      EnumParamValue pdcchInclude = new EnumParamValue(this._activeCcProvider, "PDCCHInclude", (IEnumerable<object>) null);
      // The key registered here, PDCCHInclude, is the one the second basic-control table wraps in
      // its second row.
      pdcchInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.PDCCHInclude);
      pdcchInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) pdcchInclude);
      // 
      // PRSIncludeString
      // 
      EnumParamValue prsInclude = new EnumParamValue(this._activeCcProvider, "PRSInclude", (IEnumerable<object>) null);
      prsInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.PRSInclude);
      prsInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) prsInclude);
      // 
      // MBSFNRSIncludeString
      // 
      EnumParamValue mbsfnRsInclude = new EnumParamValue(this._activeCcProvider, "MBSFNRSInclude", (IEnumerable<object>) null);
      mbsfnRsInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.MBSFNRSInclude);
      mbsfnRsInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) mbsfnRsInclude);
      // 
      // PMCHIncludeString
      // 
      EnumParamValue pmchInclude = new EnumParamValue(this._activeCcProvider, "PMCHInclude", (IEnumerable<object>) null);
      pmchInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.PMCHInclude);
      pmchInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) pmchInclude);
      // 
      // CsiRsIncludeString
      // 
      EnumParamValue csiRsInclude = new EnumParamValue(this._activeCcProvider, "CsiRsInclude", (IEnumerable<object>) null);
      csiRsInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.CsiRsInclude);
      csiRsInclude.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) csiRsInclude);
      // 
      // NonAllocIncludeString
      // 
      EnumParamValue nonAllocInclude = new EnumParamValue(this._activeCcProvider, "NonAllocInclude", (IEnumerable<object>) null);
      // Unlike the other include values, this one gets no modifier in this method. Its visibility
      // is therefore not tied to link direction here. The uplink counterpart below gets
      // _modUlVisible instead.
      nonAllocInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.NonAllocInclude);
      this.AddValue((IViewValue) nonAllocInclude);
      // 
      // NonAllocIncludeString
      this.ValuesInfo.KeyMap.Add("ULNonAllocInclude", "NonAllocInclude");
      // 
      // ULNonAllocInclude
      //
      EnumParamValue ulNonAllocInclude = new EnumParamValue(this._activeCcProvider, "ULNonAllocInclude", typeof (LteInclude), this.ValuesInfo.KeyMap);
      // Shares the NonAllocInclude label with the downlink value, so both appear with the same
      // text. The KeyMap entry added just above is passed to the constructor, so it has to exist
      // before this value is created. The value is typed with LteInclude explicitly instead of a
      // null option list.
      ulNonAllocInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.NonAllocInclude);
      ulNonAllocInclude.Modifier = this._modUlVisible;
      this.AddValue((IViewValue) ulNonAllocInclude);
      // 
      // DemodLTEAutoDetectCtlChPowerLevels
      //
      BooleanParamValue autoDetCtlChPwrLvl = new BooleanParamValue(this._activeCcProvider, "DemodLTEAutoDetectCtlChPowerLevels", (IDictionary<string, string>) null);
      autoDetCtlChPwrLvl.InitLabelType = BoolLabelType.Default;
      autoDetCtlChPwrLvl.LabelFunc = new Func<string>(SoftpanelResources.Methods.AutoDetectCtlChPowerBoost);
      // This flag feeds autoCtrlChPwrModifier and the PDCCH increment modifier below. While it is
      // true, the power-boost values it controls are forced read-only.
      autoDetCtlChPwrLvl.Modifier = this._modDlVisible;
      // Input parameters
      // AutoDetect - AutoDetect Control Channels and Power Boost state
      this.AddValue((IViewValue) autoDetCtlChPwrLvl);
      // The row count must match the length of cellFuncsBasicCtrlInclude1. Each row index i is
      // used directly to index that array, so a count above 4 would index past its end.
      LocalDataTable localDataTable1 = new LocalDataTable("BasicCtrlInclude1Table");
      localDataTable1.RowCountFunction = (Func<int>) (() => 4);
      this.AddValue((IViewValue) localDataTable1);

      // Label delegates are stored rather than strings. Each time the row header getter runs it
      // calls the delegate again and so fetches the label fresh.
      System.Func<string>[] cellFuncsBasicCtrlInclude1 = {
                           SoftpanelResources.Methods.PSSInclude,
                           SoftpanelResources.Methods.SSSInclude,
                           SoftpanelResources.Methods.PBCHInclude,
                           SoftpanelResources.Methods.PCFICHInclude
                          };

      localDataTable1.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => cellFuncsBasicCtrlInclude1[i]() });
      // The key list lines up row by row with the header array. Row 0 pairs the PSS label with the
      // PSSInclude value, and row 3 pairs PCFICH with PCFICHInclude. All four keys name values
      // registered earlier in this method.
      localDataTable1.AddColumn(new EnumViewValueWrapperColumn("BasicCtrlInclude1", Values, "PSSInclude", "SSSInclude", "PBCHInclude", "PCFICHInclude") { LabelFunction = SoftpanelResources.Methods.Include });

      LocalDataTable localDataTable2 = new LocalDataTable("BasicCtrlInclude2Table");
      // Again fixed at four rows to match cellFuncsBasicCtrlInclude2 and the four keys in the
      // wrapper column.
      localDataTable2.RowCountFunction = (Func<int>) (() => 4);
      this.AddValue((IViewValue) localDataTable2);

      System.Func<string>[] cellFuncsBasicCtrlInclude2 = {
                           SoftpanelResources.Methods.PHICHInclude,
                           SoftpanelResources.Methods.PDCCHInclude,
                           SoftpanelResources.Methods.RSInclude,
                           SoftpanelResources.Methods.NonAllocInclude
                          };

      localDataTable2.AddColumn(new TableResultColumn("RowHeader1") { GetFunction = i => cellFuncsBasicCtrlInclude2[i]() });
      // Row 3 wraps NonAllocInclude, the downlink value with no modifier, so this row is not
      // hidden by direction through its own value.
      localDataTable2.AddColumn(new EnumViewValueWrapperColumn("BasicCtrlInclude2", Values, "PHICHInclude", "PDCCHInclude", "RSInclude", "NonAllocInclude") { LabelFunction = SoftpanelResources.Methods.Include });

      // 
      // BasicCtrlInclude3Table table
      // 
      LocalDataTable userCreatedTable3 = new LocalDataTable("BasicCtrlInclude3Table");
      // A single row, matching the one-entry label array and the single MpdcchInclude key below.
      userCreatedTable3.RowCountFunction = (Func<int>) (() => 1);
      // The duplex flag comes from a substring test on the parent's Name. string.Contains is
      // ordinal and case-sensitive, so a name containing "TDD" yields true while "tdd" yields
      // false.
      bool isNBIoTLicensed = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed((this.Data.Parent as ISaveRecallable).Name.Contains("TDD"));

      if(isNBIoTLicensed)
      {
          // The table is registered in the view only when the license check passes.
          this.AddValue((IViewValue) userCreatedTable3);
      }

      System.Func<string>[] cellFuncsBasicCtrlInclude3 = {
                           SoftpanelResources.Methods.MpdcchInclude
                          };

      // The columns are attached whether or not the table was registered above; only registration
      // depends on the license result.
      userCreatedTable3.AddColumn(new TableResultColumn("RowHeader1") { GetFunction = i => cellFuncsBasicCtrlInclude3[i]() });
      userCreatedTable3.AddColumn(new EnumViewValueWrapperColumn("BasicCtrlInclude3", Values, "MpdcchInclude") { LabelFunction = SoftpanelResources.Methods.Include });

      // One modifier object shared by the P-SS, S-SS, PBCH and PCFICH power cells, the PDCCH scale
      // factor, and both PHICH values. The values listed after the action are the ones it reads.
      ValueModifier<ParamValue> autoCtrlChPwrModifier = new ValueModifier<ParamValue>(pv =>
      {
        pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.DownLink;
        // Example: with direction DownLink and auto-detect true, a cell is visible but read-only.
        // With auto-detect false it becomes editable. In uplink it is hidden whatever the flag
        // holds.
        pv.IsReadOnly = (bool)autoDetCtlChPwrLvl.Value;
      }, autoDetCtlChPwrLvl, _direction);

      // 
      // PowerBoostdB Table
      // 
      LocalDataTable userCreatedTable = new LocalDataTable("PowerBoostdBTable");
      // Every column below supplies its own CellGetter keyed by a scale-factor parameter. The
      // table therefore reads each cell through those getters rather than through a row array.
      userCreatedTable.RowCountFunction = () => 1; //only 0th row exists
      this.AddValue((IViewValue)userCreatedTable);
      // The first four power-boost columns use autoCtrlChPwrModifier, so they lock while automatic
      // control-channel power detection is on.
      userCreatedTable.AddColumn(new NumericViewValueWrapperColumn("P-SS")
      {
        LabelFunction = SoftpanelResources.Methods.PSSInclude, // P-SS
        CellGetter = GetSimpleNumericCellGetter("DemodLTEPSCHScaleFactor", autoCtrlChPwrModifier)
      });
      userCreatedTable.AddColumn(new NumericViewValueWrapperColumn("S-SS")
      {
        LabelFunction = SoftpanelResources.Methods.SSSInclude, // S-SS
        CellGetter = GetSimpleNumericCellGetter("DemodLTESSCHScaleFactor", autoCtrlChPwrModifier)
      });
      userCreatedTable.AddColumn(new NumericViewValueWrapperColumn("PBCH")
      {
        LabelFunction = SoftpanelResources.Methods.PBCHInclude, // PBCH
        CellGetter = GetSimpleNumericCellGetter("DemodLTEPBCHScaleFactor", autoCtrlChPwrModifier)
      });
      userCreatedTable.AddColumn(new NumericViewValueWrapperColumn("PCFICH")
      {
        LabelFunction = SoftpanelResources.Methods.PCFICHInclude, // PCFICH
        CellGetter = GetSimpleNumericCellGetter("DemodLTEPCFICHScaleFactor", autoCtrlChPwrModifier)
      });
      // C-RS uses _modDlVisible instead of the auto-detect modifier. It therefore stays editable
      // when automatic power detection is enabled, while the four columns before it lock.
      userCreatedTable.AddColumn(new NumericViewValueWrapperColumn("C-RS")
      {
        LabelFunction = SoftpanelResources.Methods.CellRS, // C-RS
        CellGetter = GetSimpleNumericCellGetter("DemodLTEDLRSScaleFactor", this._modDlVisible)
      });
      // 
      // PDCCH Alloc Symbol description table by subframe and MBSFN
      // 
      this.AddPDCCHAllocSymbol4SubFrameAndMBSFNConfigTable();
      // 
      // DemodLTEPDCCHScaleFactor
      // 
      NumericParamValue pdcchScaleFactor = new NumericParamValue(this._activeCcProvider, "DemodLTEPDCCHScaleFactor", (IDictionary<string, string>) null, true);
      pdcchScaleFactor.LabelFunc = new Func<string>(SoftpanelResources.Methods.PowerBoost);
      pdcchScaleFactor.Modifier = autoCtrlChPwrModifier;
      this.AddValue((IViewValue) pdcchScaleFactor);
      // This value is looked up in Values rather than created here, so this line relies on an
      // entry under that key already existing. The cast also requires that entry to be an
      // EnumParamValue.
      EnumParamValue pdcchDecodeType = (EnumParamValue) this.Values["DemodLTEPDCCHBitVectorSelect"];
      // 
      // DemodLTEPDCCHScaleFactorIncr
      // 
      NumericParamValue pdcchScaleFactorIncr = new NumericParamValue(this._activeCcProvider, "DemodLTEPDCCHScaleFactorIncr", (IDictionary<string, string>) null, true);
      pdcchScaleFactorIncr.LabelFunc = new Func<string>(SoftpanelResources.Methods.PDCCHScaleFactorIncr);
      // The modifier lists direction, both resource-block auto-detect values, the power
      // auto-detect flag and the decode type, which are the five values its action reads.
      pdcchScaleFactorIncr.Modifier = new ValueModifier<ParamValue>((Action<ParamValue>) (pv =>
      {
        pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.DownLink;
        // The value is read-only when (decode type is Auto or power auto-detect is on) and (RB
        // auto-detect is off, or its mode is not Added, or power auto-detect is on). Example: with
        // power auto-detect on, both halves are true, so the value is locked. With it off, decode
        // Auto, RB auto-detect enabled and mode Added, the second half is false, so it is
        // editable. With decode not Auto and power auto-detect off, the first half is false, so it
        // is editable.
        pv.IsReadOnly = ((LtePDCCHDecodeType)pdcchDecodeType.Value == LtePDCCHDecodeType.Auto || (bool)autoDetCtlChPwrLvl.Value) && (!(bool)this._rbAutoDetectEnabled.Value || (LteDLAutoDetectMode)this._rbAutoDetectMode.Value != LteDLAutoDetectMode.Added || (bool)autoDetCtlChPwrLvl.Value);
      }), this._direction, this._rbAutoDetectEnabled, this._rbAutoDetectMode, autoDetCtlChPwrLvl, pdcchDecodeType);
      this.AddValue((IViewValue) pdcchScaleFactorIncr);
      // 
      // DemodLTECrossCarrierSchedulingEnabled
      // 
      BooleanParamValue crossCarrierSchedulingEnabled = new BooleanParamValue(this._activeCcProvider, "DemodLTECrossCarrierSchedulingEnabled", (IDictionary<string, string>) null);
      crossCarrierSchedulingEnabled.InitLabelType = BoolLabelType.Default;
      crossCarrierSchedulingEnabled.LabelFunc = new Func<string>(SoftpanelResources.Methods.CrossCarrierSchedulingEnabled);
      crossCarrierSchedulingEnabled.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) crossCarrierSchedulingEnabled);
      // 
      // DemodLTECarrierIndicatorFieldPresent
      // 
      BooleanParamValue carrierIndicatorFieldPresent = new BooleanParamValue(this._activeCcProvider, "DemodLTECarrierIndicatorFieldPresent", (IDictionary<string, string>) null);
      carrierIndicatorFieldPresent.InitLabelType = BoolLabelType.Default;
      carrierIndicatorFieldPresent.LabelFunc = new Func<string>(SoftpanelResources.Methods.CarrierIndicatorFieldPresent);
      carrierIndicatorFieldPresent.Modifier = new ValueModifier<ParamValue>((Action<ParamValue>) (pv =>
      {
        pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.DownLink;
        // Locked while cross-carrier scheduling is enabled. This is the opposite sense to the
        // scheduling cell ID and PDSCH start symbol below, which are editable only while it is
        // enabled.
        pv.IsReadOnly = (bool) crossCarrierSchedulingEnabled.Value;
      }), this._direction, (object) crossCarrierSchedulingEnabled);
      this.AddValue((IViewValue) carrierIndicatorFieldPresent);
      // 
      // DemodLTESchedulingCellID
      // 
      NumericParamValue schedulingCellId = new NumericParamValue(this._activeCcProvider, "DemodLTESchedulingCellID", (IDictionary<string, string>) null, true);
      schedulingCellId.LabelFunc = new Func<string>(SoftpanelResources.Methods.SchedulingCellID);
      schedulingCellId.Modifier = new ValueModifier<ParamValue>((Action<ParamValue>) (pv =>
      {
        pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.DownLink;
        // Editable only when cross-carrier scheduling is on. In downlink with the flag false, the
        // value is visible but read-only.
        pv.IsReadOnly = !(bool) crossCarrierSchedulingEnabled.Value;
      }), this._direction, (object) crossCarrierSchedulingEnabled);
      this.AddValue((IViewValue) schedulingCellId);
      // 
      // DemodLTEPdschStartOfdmSym
      // 
      NumericParamValue pdschStartOfdmSym = new NumericParamValue(this._activeCcProvider, "DemodLTEPdschStartOfdmSym", (IDictionary<string, string>) null, true);
      pdschStartOfdmSym.LabelFunc = new Func<string>(SoftpanelResources.Methods.PdschStartOfdmSym);
      pdschStartOfdmSym.Modifier = new ValueModifier<ParamValue>((Action<ParamValue>) (pv =>
      {
        pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.DownLink;
        // Uses the same rule as the scheduling cell ID, so both values unlock together when
        // cross-carrier scheduling is turned on.
        pv.IsReadOnly = !(bool) crossCarrierSchedulingEnabled.Value;
      }), this._direction, (object) crossCarrierSchedulingEnabled);
      this.AddValue((IViewValue) pdschStartOfdmSym);
      // 
      // DemodLTEPHICHScaleFactor
      //
      NumericParamValue phichScaleFactor = new NumericParamValue(this._activeCcProvider, "DemodLTEPHICHScaleFactor", (IDictionary<string, string>) null, true);
      phichScaleFactor.LabelFunc = new Func<string>(SoftpanelResources.Methods.PowerBoost);
      // The shared auto-detect modifier is reused, so the PHICH boost locks together with the
      // PDCCH boost and the four power-table cells.
      phichScaleFactor.Modifier = autoCtrlChPwrModifier;
      this.AddValue((IViewValue) phichScaleFactor);
      // 
      // DemodLTEPHICHScaleFactorIncr
      // 
      NumericParamValue phichScaleFactorIncr = new NumericParamValue(this._activeCcProvider, "DemodLTEPHICHScaleFactorIncr", (IDictionary<string, string>) null, true);
      phichScaleFactorIncr.LabelFunc = new Func<string>(SoftpanelResources.Methods.PHICHScaleFactorIncr);
      // Unlike the PDCCH increment, the PHICH increment does not consult the decode type or RB
      // auto-detect values. It locks purely on the power auto-detect flag.
      phichScaleFactorIncr.Modifier = autoCtrlChPwrModifier;
      this.AddValue((IViewValue) phichScaleFactorIncr);
      // 
      // DemodLTEPHICHDespread
      // 
      BooleanParamValue phichDespread = new BooleanParamValue(this._activeCcProvider, "DemodLTEPHICHDespread", (IDictionary<string, string>) null);
      phichDespread.InitLabelType = BoolLabelType.Default;
      phichDespread.LabelFunc = new Func<string>(SoftpanelResources.Methods.PHICHDespread);
      phichDespread.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) phichDespread);
      // 
      // DemodLTEPhichAlloc
      // 
      EnumParamValue phichAlloc = new EnumParamValue(this._activeCcProvider, "DemodLTEPhichAlloc", (IEnumerable<object>) null);
      phichAlloc.LabelFunc = new Func<string>(SoftpanelResources.Methods.PHICHAlloc);
      phichAlloc.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) phichAlloc);
      // 
      // DemodLTEPhichDurationMode
      // 
      EnumParamValue phichDurationMode = new EnumParamValue(this._activeCcProvider, "DemodLTEPhichDurationMode", (IEnumerable<object>) null);
      phichDurationMode.LabelFunc = new Func<string>(SoftpanelResources.Methods.PHICHDuration);
      phichDurationMode.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) phichDurationMode);
      // 
      // EditPRSMBMSCtrlChButtonString
      //
      ActionValue editPrsMbmsCtrlCh = new ActionValue("EditPRSMBMSCtrlCh", (IEnumerable) null);
      editPrsMbmsCtrlCh.LabelFunc = new Func<string>(SoftpanelResources.Methods.EditPRSMBMSCtrlCh);
      this.AddValue((IViewValue) editPrsMbmsCtrlCh);
      // 
      // EditCSIRSCtrlChButtonString
      //
      ActionValue editCsiRsCtrlCh = new ActionValue("EditCSIRSCtrlCh", (IEnumerable) null);
      editCsiRsCtrlCh.LabelFunc = new Func<string>(SoftpanelResources.Methods.EditCSIRSCtrlCh);
      this.AddValue((IViewValue) editCsiRsCtrlCh);
      // 
      // DemodLTECSIRSActive
      //
      BooleanParamValue csiRsActive = new BooleanParamValue(this._activeCcProvider, "DemodLTECSIRSActive", (IDictionary<string, string>) null);
      csiRsActive.InitLabelType = BoolLabelType.Default;
      csiRsActive.LabelFunc = new Func<string>(SoftpanelResources.Methods.CSIRSActive);
      csiRsActive.Modifier = this._modDlVisible;
      this.AddValue((IViewValue) csiRsActive);
      // Shared by the CSI-RS port count, scale factor and both configuration indexes below. While
      // csiRsActive is false, all four are shown in downlink but cannot be edited.
      ValueModifier<ParamValue> csiRsModifier = new ValueModifier<ParamValue>(pv =>
      {
        pv.IsVisible = (LteLinkType)_direction.Value == LteLinkType.DownLink;
        pv.IsReadOnly = !(bool)csiRsActive.Value;
      }, _direction, csiRsActive);
      LocalDataTable summaryTable1 = new LocalDataTable("OtherCtrlInclude1Table");
      // Two rows, matching cellFuncsOtherCtrlInclude1. Row 0 pairs PRS labels and values, row 1
      // pairs MBSFN RS.
      summaryTable1.RowCountFunction = (Func<int>) (() => 2);
      this.AddValue((IViewValue) summaryTable1);

      System.Func<string>[] cellFuncsOtherCtrlInclude1 = {
                           SoftpanelResources.Methods.PRSInclude,
                           SoftpanelResources.Methods.MBSFNRSInclude
                          };

      summaryTable1.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => cellFuncsOtherCtrlInclude1[i]() });
      // The Active column wraps activity flags looked up in Values by key, next to the Include
      // column that wraps the include values registered above.
      summaryTable1.AddColumn(new EnumViewValueWrapperColumn("Active1", Values, "DemodLTEPRSActive", "DemodLTEMBSFNActive") { LabelFunction = SoftpanelResources.Methods.Active });
      summaryTable1.AddColumn(new EnumViewValueWrapperColumn("Include1", Values, "PRSInclude", "MBSFNRSInclude") { LabelFunction = SoftpanelResources.Methods.Include });

      LocalDataTable summaryTable2 = new LocalDataTable("OtherCtrlInclude2Table");
      summaryTable2.RowCountFunction = (Func<int>) (() => 2);
      this.AddValue((IViewValue) summaryTable2);

      System.Func<string>[] cellFuncsOtherCtrlInclude2 = {
                           SoftpanelResources.Methods.PMCHInclude,
                           SoftpanelResources.Methods.CsiRsInclude
                          };

      // Row 0 is PMCH and row 1 is CSI-RS. The Active and Include key lists below must keep that
      // order.
      summaryTable2.AddColumn(new TableResultColumn("RowHeader1") { GetFunction = i => cellFuncsOtherCtrlInclude2[i]() });
      // Dummy row to appear in place of Downlink Link PMCH activeness row
      summaryTable2.AddColumn(new EnumViewValueWrapperColumn("Active2", Values, "DummyTrue", "DemodLTECSIRSActive") { LabelFunction = SoftpanelResources.Methods.Active });
      summaryTable2.AddColumn(new EnumViewValueWrapperColumn("Include2", Values, "PMCHInclude", "CsiRsInclude") { LabelFunction = SoftpanelResources.Methods.Include });

      // 
      // DemodLTEMBSFNRSScaleFactor
      // 
      NumericParamValue mbsfnRsScaleFactor = new NumericParamValue(this._activeCcProvider, "DemodLTEMBSFNRSScaleFactor", (IDictionary<string, string>) null, true);
      mbsfnRsScaleFactor.LabelFunc = new Func<string>(SoftpanelResources.Methods.MbsfnScaleFactor);
      // The three MBSFN values share _modDlMbsfnActive, just as the four PRS values below share
      // _modDlPrsActive, so each group follows its own modifier together.
      mbsfnRsScaleFactor.Modifier = this._modDlMbsfnActive;
      this.AddValue((IViewValue) mbsfnRsScaleFactor);
      // 
      // DemodLTEMBSFNAreaId
      // 
      NumericParamValue mbsfnAreaId = new NumericParamValue(this._activeCcProvider, "DemodLTEMBSFNAreaId", (IDictionary<string, string>) null, true);
      mbsfnAreaId.LabelFunc = new Func<string>(SoftpanelResources.Methods.MbsfnAreaId);
      mbsfnAreaId.Modifier = this._modDlMbsfnActive;
      this.AddValue((IViewValue) mbsfnAreaId);
      // 
      // DemodLTENonMBSFNRegionLength
      // 
      NumericParamValue nonMbsfnRegionLength = new NumericParamValue(this._activeCcProvider, "DemodLTENonMBSFNRegionLength", (IDictionary<string, string>) null, true);
      nonMbsfnRegionLength.LabelFunc = new Func<string>(SoftpanelResources.Methods.MbsfnRegionLength);
      nonMbsfnRegionLength.Modifier = this._modDlMbsfnActive;
      this.AddValue((IViewValue) nonMbsfnRegionLength);
      // 
      // DemodLTEPRSBandwidth
      // 
      EnumParamValue prsBandwidth = new EnumParamValue(this._activeCcProvider, "DemodLTEPRSBandwidth", (IEnumerable<object>) null);
      prsBandwidth.LabelFunc = new Func<string>(SoftpanelResources.Methods.BandWidth2);
      prsBandwidth.Modifier = this._modDlPrsActive;
      this.AddValue((IViewValue) prsBandwidth);
      // 
      // DemodLTEPRSScaleFactor
      // 
      NumericParamValue prsScaleFactor = new NumericParamValue(this._activeCcProvider, "DemodLTEPRSScaleFactor", (IDictionary<string, string>) null, true);
      prsScaleFactor.LabelFunc = new Func<string>(SoftpanelResources.Methods.PowerBoost);
      prsScaleFactor.Modifier = this._modDlPrsActive;
      this.AddValue((IViewValue) prsScaleFactor);
      // 
      // DemodLTEPRSConfigIndex
      // 
      NumericParamValue prsConfigIndex = new NumericParamValue(this._activeCcProvider, "DemodLTEPRSConfigIndex", (IDictionary<string, string>) null, true);
      prsConfigIndex.LabelFunc = new Func<string>(SoftpanelResources.Methods.PrsConfigIndex);
      prsConfigIndex.Modifier = this._modDlPrsActive;
      this.AddValue((IViewValue) prsConfigIndex);
      // 
      // DemodLTEPRSNumSubframes
      // 
      EnumParamValue prsNumSubframes = new EnumParamValue(this._activeCcProvider, "DemodLTEPRSNumSubframes", (IEnumerable<object>) null);
      prsNumSubframes.LabelFunc = new Func<string>(SoftpanelResources.Methods.PrsNprs);
      prsNumSubframes.Modifier = this._modDlPrsActive;
      this.AddValue((IViewValue) prsNumSubframes);
      // 
      // DemodLTEMBSFNActive
      // 
      BooleanParamValue mbsfnActive = ViewDataExtension.SafeGetValue<BooleanParamValue>(this.Values, "DemodLTEMBSFNActive");
      // 
      // DemodLTEPMCHScaleFactorV
      // 
      NumericParamValue pmchScaleFactor = new NumericParamValue(this._activeCcProvider, "DemodLTEPMCHScaleFactorV", (IUiDataProvider<int>) new SimpleUiIndexProvider(0), (IDictionary<string, string>) null, true);
      // Created with a constant index provider of 0, so this control is bound to index 0 of the
      // parameter rather than to a changeable user index.
      pmchScaleFactor.LabelFunc = new Func<string>(SoftpanelResources.Methods.PmchScaleFactorArray);
      pmchScaleFactor.Modifier = new ValueModifier<ParamValue>((Action<ParamValue>) (pv =>
      {
        // Shown only in downlink with RB auto-detect enabled, and editable only while MBSFN is
        // active. Example: downlink with RB auto-detect off hides the value regardless of the
        // MBSFN flag.
        pv.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.DownLink && (bool) this._rbAutoDetectEnabled.Value;
        pv.IsReadOnly = !(bool) mbsfnActive.Value;
      }), (object) mbsfnActive, this._direction, (object) this._rbAutoDetectEnabled);
      this.AddValue((IViewValue) pmchScaleFactor);
      // 
      // DemodLTECSIRSNumPorts
      // 
      EnumParamValue csiRsNumPorts = new EnumParamValue(this._activeCcProvider, "DemodLTECSIRSNumPorts", (IEnumerable<object>) null);
      csiRsNumPorts.LabelFunc = new Func<string>(SoftpanelResources.Methods.CsiRsNumPorts);
      // Reuses csiRsModifier, so the port count locks whenever CSI-RS is inactive.
      csiRsNumPorts.Modifier = csiRsModifier;
      this.AddValue((IViewValue) csiRsNumPorts);
      // 
      // DemodLTECsiRscaleFactor
      //
      NumericParamValue csiRsScaleFactor = new NumericParamValue(this._activeCcProvider, "DemodLTECsiRscaleFactor", (IDictionary<string, string>) null, true);
      csiRsScaleFactor.LabelFunc = new Func<string>(SoftpanelResources.Methods.PowerBoost);
      csiRsScaleFactor.Modifier = csiRsModifier;
      this.AddValue((IViewValue) csiRsScaleFactor);
      // 
      // DemodLTECSIRSNonZeroConfigIndex
      // 
      NumericParamValue csiRsNonZeroConfigIndex = new NumericParamValue(this._activeCcProvider, "DemodLTECSIRSNonZeroConfigIndex", (IDictionary<string, string>) null, true);
      csiRsNonZeroConfigIndex.LabelFunc = new Func<string>(SoftpanelResources.Methods.CsiRsNonZeroConfigIndex);
      csiRsNonZeroConfigIndex.Modifier = csiRsModifier;
      this.AddValue((IViewValue) csiRsNonZeroConfigIndex);
      // 
      // DemodLTECSIRSNonZeroSubframeConfigIndex
      // 
      NumericParamValue csiRsNonZeroSubframeConfigIndex = new NumericParamValue(this._activeCcProvider, "DemodLTECSIRSNonZeroSubframeConfigIndex", (IDictionary<string, string>) null, true);
      csiRsNonZeroSubframeConfigIndex.LabelFunc = new Func<string>(SoftpanelResources.Methods.CsiRsNonzeroSubframeConfigIndex);
      csiRsNonZeroSubframeConfigIndex.Modifier = csiRsModifier;
      this.AddValue((IViewValue) csiRsNonZeroSubframeConfigIndex);
      // 
      // EditUserMappingSlideKeyButtonString
      // 
      ActionValue editUserMappingSlideKey = new ActionValue("EditUserMappingSlideKey", (IEnumerable) null);
      editUserMappingSlideKey.LabelFunc = new Func<string>(SoftpanelResources.Methods.EditUserMappingSlideKey);
      // Like the other edit buttons, only a key and a label are set here. No Action is assigned in
      // this method.
      this.AddValue((IViewValue) editUserMappingSlideKey);
      // 
      // QPSK Include
      // 
      EnumParamValue qpskInclude = new EnumParamValue(this._activeCcProvider, "QPSKInclude", (IEnumerable<object>) null);
      // The four modulation include values all use the same Include label and the shared
      // _modDlPowerBasedVisible modifier. Only their keys distinguish them.
      qpskInclude.LabelFunc = new Func<string>(SoftpanelResources.Methods.Include);
      qpskInclude.Modifier = this._modDlPowerBasedVisible;
      this.AddValue((IViewValue) qpskInclude);
      // 
      // 16-QAM Include
      // 
      EnumParamValue qam16Include = new EnumParamValue(this._activeCcProvider, "QAM16Include", (IEnumerable<object>) null);
      qam16Include.LabelFunc = new Func<string>(SoftpanelResources.Methods.Include);
      qam16Include.Modifier = this._modDlPowerBasedVisible;
      this.AddValue((IViewValue) qam16Include);
      // 
      // 64-QAM Include
      // 
      EnumParamValue qam64Include = new EnumParamValue(this._activeCcProvider, "QAM64Include", (IEnumerable<object>) null);
      qam64Include.LabelFunc = new Func<string>(SoftpanelResources.Methods.Include);
      qam64Include.Modifier = this._modDlPowerBasedVisible;
      this.AddValue((IViewValue) qam64Include);
      // 
      // 256-QAM Include
      // 
      EnumParamValue qam256Include = new EnumParamValue(this._activeCcProvider, "QAM256Include", (IEnumerable<object>) null);
      qam256Include.LabelFunc = new Func<string>(SoftpanelResources.Methods.Include);
      qam256Include.Modifier = this._modDlPowerBasedVisible;
      this.AddValue((IViewValue) qam256Include);
      // The remaining sections come from separate builders, downlink first, then uplink, then
      // MPDCCH. They run after every value above is registered in Values.
      this.AddDownlinkAutoDetectionViewData();
      this.AddDownlinkUserChanTables();
      this.AddDownlinkUserChanSummaryTables();
      this.AddDownlinkPdschViewData();
      this.AddDownlinkPerSlotAlloc();

      // The uplink builders follow the downlink ones and run in this fixed order, ending with
      // PRACH before the MPDCCH builder is called last.
      this.AddUplinkAutoDetectionViewData();
      this.AddUplinkUserSummaryTables();
      this.AddUplinkUserChanSummaryTables();
      this.AddUplinkPuschViewData();
      this.AddUplinkPucchViewData();
      this.AddUplinkSrsViewData();
      this.AddUplinkPrachViewData();
      // MPDCCH view data is added last, after both link directions. The BasicCtrlInclude3 table
      // built earlier wraps a key named MpdcchInclude, which is not created directly in this
      // method.
      this.AddMpdcchViewData();
    }
  }
}
