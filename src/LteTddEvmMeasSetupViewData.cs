/*
 * Supplies the TDD-specific parts of the EVM setup view on top of the shared
 * LteEvmMeasSetupViewData. It overrides the PMCH index check and extends the sync, uplink decode
 * and channel-profile sections, calling each base section first. The channel-profile extension
 * links several downlink frame-index values through a shared Couple flag. It also adds uplink SRS
 * and PRACH values that use their own activity modifiers.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Measurements.LteAdvEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;

namespace Xsa.Presentation
{
    public class LteTddEvmMeasSetupViewData : LteEvmMeasSetupViewData
    {
        /// <summary>
        /// Only PMCH indexes 3, 4, 7, 8 and 9 are valid here, unlike the FDD table.
        /// </summary>
        private Boolean[] _validPMCHIndexArray = new bool[] {false, false, false, true, true, false, false, true, true, true};

        public LteTddEvmMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
        }

        /// <summary>
        /// Any index outside the table, negative or 10 and above, is treated as invalid.
        /// </summary>
        protected override bool IsPmchIndexValid(int index)
        {
            if (index < 0 || index >= _validPMCHIndexArray.Length)
            {
                return false;
            }

            return _validPMCHIndexArray[index];
        }

        /// <summary>
        /// The opposite-direction flag is added after the base sync values, so it appears after
        /// them.
        /// </summary>
        protected override void AddAdvSyncViewData()
        {
            base.AddAdvSyncViewData();

            //opposite direction present
            BooleanParamValue oppDirPresent = new BooleanParamValue(_activeCcProvider,
                "DemodLTEOppDirectionPresent");
            oppDirPresent.InitLabelType = BoolLabelType.CmdAlways;
            oppDirPresent.LabelFunc = SoftpanelResources.Methods.OppositeDirectionPresent;
            AddValue(oppDirPresent);
        }

        protected override void AddUplinkDecodeViewData()
        {
            base.AddUplinkDecodeViewData();

            // TDD AckNack FB mode
            EnumParamValue ackNackFbMode = new EnumParamValue(_activeCcProvider, "DemodLTEPUXCHTddAckNackFbackMode");
            ackNackFbMode.LabelFunc = SoftpanelResources.Methods.TDDAckNackFBMode;
            AddValue(ackNackFbMode);
        }

        /// <summary>
        /// The base must have added "DemodLTETwoFrameAnalysisEnabled" to Values before this point,
        /// because it is fetched and cast below. Several values here reuse the variable phMi, and
        /// each one is added before phMi is reassigned.
        /// </summary>
        protected override void AddChanProfileDialogViewData()
        {
            base.AddChanProfileDialogViewData();

            //PHICH Mi parameter
            EnumParamValue phMi = new EnumParamValue(_activeCcProvider, "DemodLTEPhichMiDefinition");
            phMi.LabelFunc = SoftpanelResources.Methods.PHICHMiDefinition;
            phMi.Modifier = _modDlVisible;
            AddValue(phMi);

            //DL User Frame Index
            BooleanParamValue multiFrameAnalysisEnabled =
                (BooleanParamValue) Values["DemodLTETwoFrameAnalysisEnabled"];

            // The per-user Couple flag is shown only for downlink with RB auto-detect off. It is
            // read-only when there are no DL users or two-frame analysis is disabled.
            BooleanParamValue dlUserFramIndexCouple = new BooleanParamValue(_activeCcProvider,
                "DemodLTE_DL_U_FrameIndexCpl_Array", _dlUserIndexProvider);
            dlUserFramIndexCouple.TrueLabelFunc = SoftpanelResources.Methods.Couple;
            dlUserFramIndexCouple.Modifier = new ValueModifier<ParamValue>((ParamValue pv) =>
            {
                pv.IsVisible = (LteLinkType) _direction.Value == LteLinkType.Downlink &&
                               !(bool) _rbAutoDetectEnabled.Value;
                pv.IsReadOnly = _dlUserCount.Value < 1 || !(bool) multiFrameAnalysisEnabled.Value;
            }, new object[] {_direction, _dlUserCount, _rbAutoDetectEnabled, multiFrameAnalysisEnabled});
            AddValue(dlUserFramIndexCouple);

            //DL user frame index array
            phMi = new EnumParamValue(_activeCcProvider, "DemodLTE_DL_U_FrameIndex_Array", _dlUserIndexProvider,
                typeof (LteFrameIndexNum));
            phMi.LabelFunc = SoftpanelResources.Methods.DlUserFrameIndexArray;
            phMi.Modifier = new ValueModifier<ParamValue>((ParamValue pv) =>
            {
                pv.IsVisible = (LteLinkType) _direction.Value == LteLinkType.Downlink &&
                               !(bool) _rbAutoDetectEnabled.Value;
                pv.IsReadOnly = _dlUserCount.Value < 1 || !(bool) multiFrameAnalysisEnabled.Value ||
                                !(bool) dlUserFramIndexCouple.Value;
            }, new object[] {_direction, _dlUserCount, _rbAutoDetectEnabled, multiFrameAnalysisEnabled, dlUserFramIndexCouple});
            AddValue(phMi);

            // The per-allocation frame index defaults to FrameIndex1. It is shown for downlink
            // regardless of auto-detect. It is read-only when the allocation provider is invalid
            // or Couple is true, so the two frame-index arrays are never editable together. For
            // example, with Couple true only the per-user array can be edited, and with Couple
            // false only this one can.
            IValidUiDataProvider<ITwoDimIndex> pdschAllocProvider =
                Measurement.GetInterface<ILteAdvUserDataProviders>().PdschAllocProvider;
            phMi = new EnumParamValue(_activeCcProvider, "DemodLTE_DL_U_Alloc_FrameIndex_Array", pdschAllocProvider,
                new EnumParameter<LteFrameIndexNum>(true, null){DefaultValue = LteFrameIndexNum.FrameIndex1},
                typeof (LteFrameIndexNum));
            phMi.LabelFunc = SoftpanelResources.Methods.DlUserFrameIndexArray;
            phMi.Modifier = new ValueModifier<ParamValue>((ParamValue pv) =>
            {
                pv.IsVisible = (LteLinkType) _direction.Value == LteLinkType.Downlink;
                pv.IsReadOnly = !pdschAllocProvider.IsValid || (bool) dlUserFramIndexCouple.Value ||
                                !(bool) multiFrameAnalysisEnabled.Value || _dlUserCount.Value < 1;
            }, new object[] {_direction, pdschAllocProvider, dlUserFramIndexCouple, multiFrameAnalysisEnabled, _dlUserCount});
            AddValue(phMi);

            //UL User SRS Enabled Array
            BooleanParamValue ulUserSRSEnabled = new BooleanParamValue(_activeCcProvider,
                "DemodLTE_UL_U_SRS_MaxUpPTS_Array",
                "DemodLTE_Auto_UL_U1_SRS_MaxUpPTS",
                _ulAutoUserIndexProvider);
            ulUserSRSEnabled.LabelFunc = SoftpanelResources.Methods.SRSMaxUpPTS;
            ulUserSRSEnabled.TrueLabelFunc = SoftpanelResources.Methods.True;
            ulUserSRSEnabled.FalseLabelFunc = SoftpanelResources.Methods.False;
            ulUserSRSEnabled.Modifier = _modUlSrsActive;
            AddValue(ulUserSRSEnabled);
            //UL Numeric fields
            NumericParamValue numeric = new NumericParamValue(_activeCcProvider,
                "DemodLTE_UL_U_SRS_NraS1_Array",
                "DemodLTE_Auto_UL_U1_SRS_NraS1",
                _ulAutoUserIndexProvider);
            numeric.LabelFunc = SoftpanelResources.Methods.SRSNraS1;
            numeric.Modifier = _modUlSrsActive;
            AddValue(numeric);
            numeric = new NumericParamValue(_activeCcProvider,
                "DemodLTE_UL_U_SRS_NraS6_Array",
                "DemodLTE_Auto_UL_U1_SRS_NraS6",
                _ulAutoUserIndexProvider);
            numeric.LabelFunc = SoftpanelResources.Methods.SRSNraS6;
            numeric.Modifier = _modUlSrsActive;
            AddValue(numeric);
            numeric = new NumericParamValue(_activeCcProvider,
                "DemodLTE_UL_U_PRACH_SyncResource_Array",
                "DemodLTE_Auto_UL_U1_PRACH_SyncResource",
                _ulAutoUserIndexProvider);
            numeric.LabelFunc = SoftpanelResources.Methods.PrachSyncResource;
            numeric.Modifier = _modUlPrachActive;
            AddValue(numeric);
        }
    }
}
