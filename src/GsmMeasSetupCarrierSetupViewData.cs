/*
 * Builds the values of the GSM carrier setup panel, each bound to a parameter in the measurement's
 * data dictionary: BTS class, multi-carrier BTS class, carrier count, center frequency, reference
 * carrier, power reference type, bandpass filter and frequency allocation. The shared BTS class
 * title and the power reference type have their own conditions; every other group is added only
 * when ValuesInfoExcludes returns false for its key. Three values get modifiers that make them
 * read-only depending on another parameter's value: the reference carrier depends on the carrier
 * count, and the allocation break point and separation depend on the allocation mode.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class GsmMeasSetupCarrierSetupViewData : ViewData
    {
        public GsmMeasSetupCarrierSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas,info,context)
        {
            // Measurement and Data are set first because every value below reads its parameter
            // from Data.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // The shared title is added once if either BTS class group will be shown. With both
            // groups excluded, no title appears.
            if(!ValuesInfoExcludes("BtsClass") || !ValuesInfoExcludes("MCBtsClass"))
            {
                LocalStringValue localStringValue;
                localStringValue = new LocalStringValue("BtsClassTitle");
                localStringValue.LabelFunc = () => SoftpanelResources.Methods.BTSClass();
                AddValue(localStringValue);
            }

            // These locals are reused across groups. Each group assigns a fresh instance before
            // calling AddValue, so no value object is added twice.
            List<Object> essais;
            EnumParamValue enumParamValue;
            BooleanParamValue boolVal;
            if (!ValuesInfoExcludes("BtsClass"))
            {
                // This list limits the offered choices to macro and micro. The Auto/Man toggle
                // below is bound to the separate BtsClassAuto parameter.
                essais= new List<Object>();
                essais.Add(GsmBtsClass.MacroBts);
                essais.Add(GsmBtsClass.MicroBts);
                enumParamValue = new EnumParamValue(Data, "BtsClass", essais);
                enumParamValue.LabelFunc = () => SoftpanelResources.Methods.BTSClass();
                AddValue(enumParamValue);

                boolVal = new BooleanParamValue(Data, "BtsClassAuto");
                boolVal.TrueLabelFunc = () => SoftpanelResources.Methods.Auto;
                boolVal.FalseLabelFunc = () => SoftpanelResources.Methods.Man();
                AddValue(boolVal);
            }

            if (!ValuesInfoExcludes("MCBtsClass"))
            {
                // The multi-carrier class also offers pico. Its auto-detect toggle gets only a
                // true-state note, with no true/false labels.
                essais = new List<Object>();
                essais.Add(GsmMultiCarrierBtsClass.MacroBts);
                essais.Add(GsmMultiCarrierBtsClass.MicroBts);
                essais.Add(GsmMultiCarrierBtsClass.PicoBts);
                enumParamValue = new EnumParamValue(Data, "MCBtsClass", essais);
                enumParamValue.LabelFunc = () => SoftpanelResources.Methods.MCBTSClass();
                AddValue(enumParamValue);

                boolVal = new BooleanParamValue(Data, "MCBtsClassAutoDet");
                boolVal.TrueLabelNoteFunc = () => SoftpanelResources.Methods.HitTheAutoSettingsKeyToAutomaticallyDetermineTheMultiCarrBTSClass();
                AddValue(boolVal);
            }

            if (!ValuesInfoExcludes("NumOfCarriers"))
            {
                NumericParamValue paramValue = new NumericParamValue(Data, "NumOfCarriers");
                paramValue.LabelFunc = () => SoftpanelResources.Methods.NumberOfCarriers();
                AddValue(paramValue);

                ActionValue actionValue = new ActionValue("ConfigureCarriers");
                actionValue.LabelFunc = () => SoftpanelResources.Methods.ConfigureCarriers();
                AddValue(actionValue);
            }

            if (!ValuesInfoExcludes("Center Frequency"))
            {
                NumericParamValue paramValue = new NumericParamValue(Data, "Center Frequency");
                paramValue.LabelFunc = () => SoftpanelResources.Methods.CenterFrequency();
                // Units are parsed from the frequency terminations, so the entry accepts frequency
                // unit suffixes.
                paramValue.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                AddValue(paramValue);
            }

            // Fetched outside the RefCarrier block and captured by the modifier lambda, which
            // reads its Value each time it runs.
            IIntParameter numOfCarriers = Data.SafeGet<IIntParameter>("NumOfCarriers");
            if (!ValuesInfoExcludes("RefCarrier"))
            {
                NumericParamValue paramValue = new NumericParamValue(Data, "RefCarrier");
                paramValue.LabelFunc = () => SoftpanelResources.Methods.ReferenceCarrier();
                // The reference carrier is read-only when there is a single carrier. For example,
                // NumOfCarriers 1 locks RefCarrier and shows the disabled message, while 2 or more
                // makes it editable. numOfCarriers is passed to the modifier together with the
                // lambda.
                paramValue.Modifier = new ValueModifier<ParamValue>
                (pv => pv.IsReadOnly = numOfCarriers.Value == 1
                , numOfCarriers);
                paramValue.DisabledMessageFunc = () => SoftpanelResources.Methods.ParamCanBeChangedWhenNumOfCarrsIsGreaterThan1();
                AddValue(paramValue);
            }

            // Unlike the other groups, this one is gated on the dictionary containing the
            // parameter, not on ValuesInfoExcludes.
            if (Data.Contains("PowRefCarrierType"))
            {
                // The choices come from this map rather than from a list, which gives each enum
                // value its own label: Ref shows the reference-carrier text and MaxPower shows the
                // max-power-carrier text.
                Dictionary<object, LabelProvider> labelDictionary = new Dictionary<object, LabelProvider>
                {
                    {PowRefCarrierType.Ref,new LabelProvider{
                        LabelFunc = () => SoftpanelResources.Methods.ReferenceCarrier()}},
                    {PowRefCarrierType.MaxPower,new LabelProvider{
                        LabelFunc = () => SoftpanelResources.Methods.MaxPwrCarrier()}}
                };
                enumParamValue = new EnumParamValue(Data, "PowRefCarrierType", labelDictionary);
                enumParamValue.LabelFunc = () => SoftpanelResources.Methods.PowerReferenceCarrier2Lines();
                AddValue(enumParamValue);
            }

            if (!ValuesInfoExcludes("CarrierBandpassFilter"))
            {
                essais = new List<Object>();
                essais.Add(GsmCarrierBandpassFilter.NormalBand);
                essais.Add(GsmCarrierBandpassFilter.WideBand);
                enumParamValue = new EnumParamValue(Data, "CarrierBandpassFilter", essais);
                enumParamValue.LabelFunc = () => SoftpanelResources.Methods.CarrierBPF();
                AddValue(enumParamValue);

                // An Auto/Man switch for the filter choice, bound to CarrierBandpassFilterAuto.
                boolVal = new BooleanParamValue(Data, "CarrierBandpassFilterAuto");
                boolVal.TrueLabelFunc = () => SoftpanelResources.Methods.Auto;
                boolVal.FalseLabelFunc = () => SoftpanelResources.Methods.Man();
                AddValue(boolVal);
            }

            if (!ValuesInfoExcludes("CarrierFreqAllocation"))
            {
                essais = new List<Object>();
                essais.Add(GsmCarrFreqAllocation.Contiguous);
                essais.Add(GsmCarrFreqAllocation.NonContiguous);
                enumParamValue = new EnumParamValue(Data, "CarrierFreqAllocation", essais);
                enumParamValue.LabelFunc = () => SoftpanelResources.Methods.CarrierAllocation();
                AddValue(enumParamValue);
            }

            // Shared by the break point and separation modifiers; both lambdas read its current
            // Value.
            IEnumParameter carrierAlloc = Data.SafeGet<IEnumParameter>("CarrierFreqAllocation");
            if (!ValuesInfoExcludes("CarrierFreqAllocBreakPoint"))
            {
                NumericParamValue paramValue = new NumericParamValue(Data, "CarrierFreqAllocBreakPoint");
                paramValue.LabelFunc = () => SoftpanelResources.Methods.AllocationBreakPointCarrier();
                // Read-only when the allocation is Contiguous and editable for any other value,
                // such as NonContiguous. The disabled message explains this.
                paramValue.Modifier = new ValueModifier<ParamValue>
                (pv => pv.IsReadOnly = carrierAlloc.Value.Equals(GsmCarrFreqAllocation.Contiguous)
                , carrierAlloc);
                paramValue.DisabledMessageFunc = () => SoftpanelResources.Methods.ParamCanBeChangedWhenCarrAllocIsNonContiguous();
                AddValue(paramValue);
            }

            if (!ValuesInfoExcludes("CarrierFreqAllocSeparation"))
            {
                NumericParamValue paramValue = new NumericParamValue(Data, "CarrierFreqAllocSeparation");
                paramValue.LabelFunc = () => SoftpanelResources.Methods.FreqSeparation();
                // The note labels the separation as measured from carrier center to carrier
                // center.
                paramValue.LabelNoteFunc = () => SoftpanelResources.Methods.CarrierCenterToCenter();

                paramValue.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                // Uses the same Contiguous rule as the break point, so both values lock and unlock
                // together.
                paramValue.Modifier = new ValueModifier<ParamValue>
                (pv => pv.IsReadOnly = carrierAlloc.Value.Equals(GsmCarrFreqAllocation.Contiguous)
                , carrierAlloc);
                paramValue.DisabledMessageFunc = () => SoftpanelResources.Methods.ParamCanBeChangedWhenCarrAllocIsNonContiguous();
                AddValue(paramValue);
            }
        }
 
    }
}
