/*
 * Registers the power control measurement's setup values on the view data. Each value is keyed by
 * a name string that the tab view models later select through IncludeValuesByName, so renaming a
 * key here also requires renaming it in those include lists. Most entries are numeric, on/off or
 * auto/manual values. Enum values offer only the possibles listed in their helper. Values measured
 * in chips share one chips unit and converter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.PowerStep;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;

namespace Xsa.Presentation.PowerControl
{
    public class PowerControlMeasSetupViewData : MeasSetupViewData
    {
        public PowerControlMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // The auto-couple and IF gain values come ready-made from MeasSetupUtils, built from
            // the measurement Data.
            AddValue(MeasSetupUtils.GetAutoCoupleValue(Data));
            AddImmediateActionValue("Measurement Preset Immediate Action", SoftpanelResources.Methods.MeasPreset);
            AddValue(MeasSetupUtils.GetIFGainValue(Data));
            // The cast to Func<string> selects the overload that takes a label function, here
            // passing none.
            AddAutoManualValue("IFGainAuto", (Func<string>)null);
            AddNumericValue("Chip Rate", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.ChipRate);
            AddOnOffValue("RRC Filter State", SoftpanelResources.Methods.RrcFilter, null, null);
            AddNumericValue("Filter Alpha", Units.NoUnits, SoftpanelResources.Methods.RrcFilterAlpha, null, null, null);
            AddAutoManualValue("RRC Filter Auto", (Func<string>)null);
            AddMeasMethod();
            AddSlotFormat();
            AddNumericValue("Sync Start Slot", Units.NoUnits, SoftpanelResources.Methods.SyncStartSlot);
            AddOnOffValue("Sync Start Slot State", SoftpanelResources.Methods.SyncStartSlot, null, null);
            // Scramble Code is displayed and entered as hexadecimal through DoubleToHexConverter.
            AddNumericValue("Scramble Code", Units.NoUnits, SoftpanelResources.Methods.ScrambleCode, null, null, new DoubleToHexConverter());
            AddNumericValue("Preamble Sig", Units.NoUnits, SoftpanelResources.Methods.PreambleSignature);
            AddAutoManualValue("Preamble Sig Auto", (Func<string>)null);
            AddNumericValue("PRACH Noise Floor", UnitTerminations.DbmOnlyUnits, SoftpanelResources.Methods.PrachNoiseFloor);
            AddCaptureInterval();
            // This single unit and converter pair is reused by the seven chip-based values below.
            Units chips = new Units(SoftpanelResources.ChipsUnit);
            SingleUnitConverter chipsConverter = new SingleUnitConverter(SoftpanelResources.ChipsUnit);
            AddNumericValue("Slot Offset", chips, SoftpanelResources.Methods.SlotOffset, null, null, chipsConverter);
            AddNumericValue("Meas Delay", chips, SoftpanelResources.Methods.MeasDelay, null, null, chipsConverter);
            AddNumericValue("Meas Intvl", chips, SoftpanelResources.Methods.MeasInterval, null, null, chipsConverter);
            AddNumericValue("PCG Length", chips, SoftpanelResources.Methods.PCGLength, null, null, chipsConverter);
            AddNumericValue("Preamble Length", chips, SoftpanelResources.Methods.PreambleLength, null, null, chipsConverter);
            // Message Length uses time units rather than chips.
            AddNumericValue("Message Length", UnitTerminations.TimeUnits, SoftpanelResources.Methods.MessageLength);
            AddNumericValue("Meas Offset", chips, SoftpanelResources.Methods.MeasOffset, null, null, chipsConverter);
            AddNumericValue("Off Power Intvl", chips, SoftpanelResources.Methods.OffPowerInterval, null, null, chipsConverter);
            AddTransientPeriod();
            // This key is separate from "Meas Intvl", so the slot-based interval for slot phase
            // can coexist with the chip-based one while sharing the same label.
            AddNumericValue("Meas Intvl Slot Phase", new Units(SoftpanelResources.SlotsUnit), SoftpanelResources.Methods.MeasInterval,
                            null, null, new SingleUnitConverter(SoftpanelResources.SlotsUnit));
            AddSymbolBoundary();
        }

        private void AddMeasMethod()
        {
            // Only Tseq and RssI are offered for the measurement method.
            var possibles = new List<object>(new object[] {MeasMethodEnum.Tseq, MeasMethodEnum.RssI});
            var measType = Data.SafeGet<IEnumParameter>("Meas Type");
            AddValue(
                new EnumParamValue(Data, "Meas Method", possibles)
                    {
                        LabelFunc = SoftpanelResources.Methods.MeasMethod,
                        Modifier = new ValueModifier<ParamValue>(delegate(ParamValue pv)
                        {
                            // Whenever Meas Type is SlotPhase, the delegate marks Meas Method
                            // read-only, and DisabledMessageFunc supplies the matching
                            // explanation. measType is handed to the ValueModifier together with
                            // the delegate.
                            pv.IsReadOnly = (MeasTypeEnum) measType.Value == MeasTypeEnum.SlotPhase;
                        }, measType),
                        DisabledMessageFunc = SoftpanelResources.Methods.MeasMethodNotAvailWhenSlotPhase
                    });
        }

        private void AddSlotFormat()
        {
            // Auto plus slot formats 1 through 6.
            List<object> possibles = new List<object>(new object[] { SlotFormatEnum.Auto, SlotFormatEnum.slot1, SlotFormatEnum.slot2, SlotFormatEnum.slot3, SlotFormatEnum.slot4, SlotFormatEnum.slot5, SlotFormatEnum.slot6 });
            var slotFormatControl = new EnumParamValue(Data, "Slot Format", possibles) { LabelFunc = SoftpanelResources.Methods.SlotFormat };
            AddValue(slotFormatControl);
        }

        private void AddTransientPeriod()
        {
            // Only the Nominal and Extreme transient periods are offered.
            List<object> possibles = new List<object>(new object[] { TransientType.Nominal, TransientType.Extreme });
            var transientPeriodControl = new EnumParamValue(Data, "Transient Period", possibles) { LabelFunc = SoftpanelResources.Methods.TransientPeriod };
            AddValue(transientPeriodControl);
        }

        private void AddSymbolBoundary()
        {
            // The two alternative MS types are offered. ChannelLayerTabViewModel includes this
            // value only for slot-phase views.
            var possibles = new List<object>(new object[] {TestModelWcdmaMsType.MsTypeAlt1, TestModelWcdmaMsType.MsTypeAlt2});
            var symbolBoundaryControl = new EnumParamValue(Data, "Symbol Boundary MS", possibles)
                {
                    LabelFunc = SoftpanelResources.Methods.SymbolBoundary
                };
            AddValue(symbolBoundaryControl);
        }

        private void AddCaptureInterval()
        {
            // Each option corresponds to one capture span: within a slot, a full slot, a PCG, or a
            // preamble.
            List<object> possibles = new List<object>(new object[]{CaptureIntervalEnum.WithinSlot, CaptureIntervalEnum.FullSlot, CaptureIntervalEnum.PCG, CaptureIntervalEnum.Preamble });
            var captureIntervalControl = new EnumParamValue(Data, "Capture Interval Enum", possibles) { LabelFunc = SoftpanelResources.Methods.CaptureInterval };
            AddValue(captureIntervalControl);
        }
    }
}
