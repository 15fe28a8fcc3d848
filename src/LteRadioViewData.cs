/*
 * Builds the LTE radio settings panel on top of the shared LTE view data base: a link direction
 * selector, a group of intermod interference settings for a few measurements, and an eMTC analysis
 * switch. Initialize runs the base setup first, which fetches the direction parameter and builds
 * the direction-driven visibility modifiers, and then adds its own values one after another.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.LteAdvEvm;

namespace Xsa.Presentation
{
    public class LteRadioViewData : LteViewDataBase
    {
        public LteRadioViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
        }

        protected override void Initialize()
        {
            //Added to enable DL/UL selection
            base.Initialize();
            {
            // The DL/UL choice is bound straight to DemodLTELinkType, the same parameter the base
            // reads to drive direction-dependent visibility.
            var direction = new EnumParamValue(Data, "DemodLTELinkType");
                direction.LabelFunc = SoftpanelResources.Methods.Direction;
                AddValue(direction);
            }
            String name = Measurement.MeasurementInfo.Name;
            // This is an exact, case-sensitive name match: only ACP, SEM and SPUR get the intermod
            // group, so a measurement named acp would get none.
            if (name == "ACP" || name == "SEM" || name == "SPUR")
            {
                AddIntermodParameters();
            
            }

            var emtcAnaEnable = new BooleanParamValue(Data, "DemodEMTCAnalysis", BoolLabelType.OnOff);
            emtcAnaEnable.LabelFunc = SoftpanelResources.Methods.EMTCAnalysisEnabled;
            // The switch is shown only when the license check passes; the TDD argument comes from
            // the parent data object's save/recall name, so a parent whose name contains FDD is
            // checked as the non-TDD case.
            emtcAnaEnable.Modifier = new ValueModifier<ParamValue>((ParamValue pv) => { pv.IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(((ISaveRecallable)Data.Parent).Name.Contains("TDD")); });
            AddValue(emtcAnaEnable);
        }

        private void AddIntermodParameters()
        {
            // A heading label comes first, followed by the presence, frequency offset, span,
            // offset side and region of the interfering signal, each bound to its own data
            // parameter.
            LocalLabelEx intermodLabel = new LocalLabelEx("Intermod");
            intermodLabel.LabelFunc = SoftpanelResources.Methods.Intermod;

            AddValue(intermodLabel);
            BooleanParamValue interferencePowerEnable = new BooleanParamValue(Data, "InterferencePwrPresent");
            interferencePowerEnable.InitLabelType = BoolLabelType.PresentAbsent;

            interferencePowerEnable.LabelFunc = SoftpanelResources.Methods.InterferencePwrPresent;
            AddValue(interferencePowerEnable);

            NumericParamValue interferenceFreqOffset = new NumericParamValue(Data, "InterferenceFreqOffset");
            interferenceFreqOffset.LabelFunc = SoftpanelResources.Methods.InterferenceFreqOffset;
            interferenceFreqOffset.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            AddValue(interferenceFreqOffset);

            // The offset variable is reused for the span item; the offset item was already added,
            // so reassigning the variable leaves it unchanged.
            interferenceFreqOffset = new NumericParamValue(Data, "InterferenceSpan");
            interferenceFreqOffset.LabelFunc = SoftpanelResources.Methods.Span;
            interferenceFreqOffset.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            AddValue(interferenceFreqOffset);

            EnumParamValue interferenceSide = new EnumParamValue(Data, "InterferenceOffsetSide");
            interferenceSide.LabelFunc = SoftpanelResources.Methods.OffsetSide;
            AddValue(interferenceSide);

            EnumParamValue interferenceRegion = new EnumParamValue(Data, "InterferenceRegion");
            interferenceRegion.LabelFunc = SoftpanelResources.Methods.InterferenceRegion;
            AddValue(interferenceRegion);

        }

        private void bsi(ParamValue pv)
        {
            pv.IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(((ISaveRecallable)Data.Parent).Name.Contains("TDD"));
        }
    }
}
