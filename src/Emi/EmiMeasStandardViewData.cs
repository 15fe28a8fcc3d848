/*
 * Builds the softpanel values for EMC standard and range settings by reading parameters from the
 * measurement's data dictionary and wrapping each one as a labelled value. Most entries are added
 * only when their parameter is present, so a measurement without one just shows fewer items. The
 * range-to-SA action and the range preset buttons do no work of their own: each looks up an
 * ImmediateAction in the same dictionary and invokes its callback. All preset buttons share one
 * handler, which reads the RangePreset parameter's value when called to choose which action to
 * fire.
 */
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Xsa.Presentation.Common;
using Keysight.XFramework;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Emi
{
    internal class EmiMeasStandardViewData : ViewData
    {
        /// <summary>
        /// Count of selectable ranges; labels are built for 1 through this value inclusive, so 10
        /// gives keys 1 to 10.
        /// </summary>
        public const int NUM_OF_RANGE = 10;
        /// <summary>
        /// Stays null when the dictionary has no SelectedRange entry or SafeGet returns null, and
        /// then no range selector is added.
        /// </summary>
        private IIntParameter _selectedRange;
        
        public EmiMeasStandardViewData(IMeasurementEx meas, Keysight.XFramework.Common.ValuesInfo info, ServiceContext context)
            :base(meas, info, context)
        {
            this.Measurement = meas;
            // Set before any lookup below, because every lookup reads from it.
            this.Data = this.Measurement.DataDictionary;

            // The as-cast yields null when the entry is not an enum parameter, so the value is
            // added only for enum-typed entries.
            var emcStandard = this.Data[Names.EmcStandard] as IEnumParameter;
            if (null != emcStandard)
            {
                this.AddEnumValue(Names.EmcStandard, typeof(EmcStandard), SoftpanelResources.Methods.EmcStandard);
            }

            // Reuses the same local for the preset target, which offers the same EmcStandard
            // choices.
            emcStandard = this.Data[Names.EmcStandardPresetTo] as IEnumParameter;
            if (null != emcStandard)
            {
                this.AddEnumValue(Names.EmcStandardPresetTo, typeof(EmcStandard), SoftpanelResources.Methods.EmcStdPresetTo);
            }

            if (this.Data.Contains(NameStrings.SelectedRange))
            {
                _selectedRange = this.Data.SafeGet<IIntParameter>(NameStrings.SelectedRange);
            }
            if (_selectedRange != null)
            {
                Dictionary<object, LabelProvider> enumSupportConfiguration = new Dictionary<object, LabelProvider>();
                // Keys are the ints 1 to NUM_OF_RANGE, matching the values the int parameter is
                // expected to take.
                for (var i=1; i<=NUM_OF_RANGE; i++)
                {
                    // A C# for loop shares one variable across iterations, so without this copy
                    // every label lambda would see the final value 11 instead of its own number.
                    var range = i;
                    // Label text is produced only when the label is requested; for range 3 it is
                    // RangeFormat formatted with 3.
                    enumSupportConfiguration.Add(i, new LabelProvider() { LabelFunc = () => string.Format(SoftpanelResources.RangeFormat, range) });
                }
                // Presents the plain int parameter as an enum-style choice list using the ten
                // labels above.
                var rangeParam = new EnumParamValue(_selectedRange, enumSupportConfiguration)
                {
                    LabelFunc = SoftpanelResources.Methods.SelectRange
                };
                this.AddValue(rangeParam);
            }
            if (this.Data.Contains(NameStrings.SelectedRangeToSA))
            {
                // The button routes to SetRangeToSA, which fires the dictionary's action stored
                // under the same name.
                var rangeToSA = new ActionValue(NameStrings.SelectedRangeToSA, null)
                {
                    LabelFunc = SoftpanelResources.Methods.RangeToSA,
                    Action = this.SetRangeToSA
                };
                this.AddValue(rangeToSA);
            }

            // Heading for the preset group; it is added even when the RangePreset parameter is
            // missing.
            var endLabel = new LocalLabel(Names.CisprPreset)
            {
                LabelFunc = SoftpanelResources.Methods.RangePresetTo
            };
            this.AddValue(endLabel);

            // Each call registers one preset choice with its key string, enum value, label and
            // supplementary label, and every choice routes to OnRangePresetClick.
            emcStandard = this.Data[NameStrings.RangePreset] as IEnumParameter;
            if (null != emcStandard)
            {
                AddEnumActionValue(emcStandard, "CisprA", typeof(RangePreset), RangePreset.CisprA, SoftpanelResources.Methods.CISPRA, SoftpanelResources.Methods.CISPRASupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "CisprB", typeof(RangePreset), RangePreset.CisprB, SoftpanelResources.Methods.CISPRB, SoftpanelResources.Methods.CISPRBSupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "CisprC", typeof(RangePreset), RangePreset.CisprC, SoftpanelResources.Methods.CISPRC, SoftpanelResources.Methods.CISPRCSupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "CisprCD", typeof(RangePreset), RangePreset.CisprCD, SoftpanelResources.Methods.CISPRCD, SoftpanelResources.Methods.CISPRCDSupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "CisprD", typeof(RangePreset), RangePreset.CisprD, SoftpanelResources.Methods.CISPRD, SoftpanelResources.Methods.CISPRDSupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "CisprE", typeof(RangePreset), RangePreset.CisprE, SoftpanelResources.Methods.CISPRE, SoftpanelResources.Methods.CISPRESupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "MilStd1k", typeof(RangePreset), RangePreset.MILStd_1kHz, SoftpanelResources.Methods.MILStd1k, SoftpanelResources.Methods.MILStd1kSupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "MilStd10k", typeof(RangePreset), RangePreset.MILStd_10kHz, SoftpanelResources.Methods.MILStd10k, SoftpanelResources.Methods.MILStd10kSupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "MilStd150k", typeof(RangePreset), RangePreset.MILStd_150kHz, SoftpanelResources.Methods.MILStd150k, SoftpanelResources.Methods.MILStd150kSupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "MilStd30M", typeof(RangePreset), RangePreset.MILStd_30MHz, SoftpanelResources.Methods.MILStd30M, SoftpanelResources.Methods.MILStd30MSupp, this.OnRangePresetClick, true);
                AddEnumActionValue(emcStandard, "MilStd1G", typeof(RangePreset), RangePreset.MILStd_1GHz, SoftpanelResources.Methods.MILStd1G, SoftpanelResources.Methods.MILStd1GSupp, this.OnRangePresetClick, true);
                // This last preset passes null and so has no supplementary label.
                AddEnumActionValue(emcStandard, "MilStdMore1G", typeof(RangePreset), RangePreset.MILStd_More1GHz, SoftpanelResources.Methods.MILStdMore1G, null, this.OnRangePresetClick, true);
            }
        }

        private void SetRangeToSA()
        {
            var values = this.Data.SafeGet<ImmediateAction>(NameStrings.SelectedRangeToSA);
            // Nothing happens if the action or its delegate is absent; DynamicInvoke passes no
            // arguments, so the delegate must take none.
            if (null != values && values.CallbackDelegate != null)
            {
                values.CallbackDelegate.DynamicInvoke();
            }
        }

        private void OnRangePresetClick()
        {
            // Reads the preset's current value when the click is handled.
            var param = this.Data[NameStrings.RangePreset] as IEnumParameter;
            string rangeData;
            // Maps the chosen preset to the dictionary key of its action; for example MILStd_30MHz
            // selects the NameStrings.MILStd_30MHz action.
            switch ((RangePreset)param.Value)
            {
                case RangePreset.CisprB:
                    rangeData = NameStrings.CisprB;
                    break;
                case RangePreset.CisprC:
                    rangeData = NameStrings.CisprC;
                    break;
                case RangePreset.CisprD:
                    rangeData = NameStrings.CisprD;
                    break;
                case RangePreset.CisprCD:
                    rangeData = NameStrings.CisprCD;
                    break;
                case RangePreset.CisprE:
                    rangeData = NameStrings.CisprE;
                    break;
                case RangePreset.MILStd_1kHz:
                    rangeData = NameStrings.MILStd_1kHz;
                    break;
                case RangePreset.MILStd_10kHz:
                    rangeData = NameStrings.MILStd_10kHz;
                    break;
                case RangePreset.MILStd_150kHz:
                    rangeData = NameStrings.MILStd_150kHz;
                    break;
                case RangePreset.MILStd_30MHz:
                    rangeData = NameStrings.MILStd_30MHz;
                    break;
                case RangePreset.MILStd_1GHz:
                    rangeData = NameStrings.MILStd_1GHz;
                    break;
                case RangePreset.MILStd_More1GHz:
                    rangeData = NameStrings.MILStd_More1GHz;
                    break;
                // CisprA and any value not listed above both fall back to the CisprA action.
                case RangePreset.CisprA:
                default:
                    rangeData = NameStrings.CisprA;
                    break;
            }
            
            // Same guard as SetRangeToSA: a missing action or a null callback makes the click do
            // nothing.
            var action = this.Data.SafeGet<ImmediateAction>(rangeData);
            if (null != action && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke();
            }
        }
    }
}
