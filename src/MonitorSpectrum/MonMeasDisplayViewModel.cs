/*
 * Builds the monitor spectrum display settings panel from an optional key map of extra parameters.
 * After the standard initialization, the map is wrapped in a MappedParameter. A control is added
 * only for each of three keys the map contains: two boolean attribute toggles and a carrier
 * frequency type choice. The carrier frequency type control is read-only whenever the view
 * selection parameter differs from CarrierInfo.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    [View(typeof(MonMeasDisplayView))]
    public class MonMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public MonMeasDisplayViewModel(IMeasurementEx meas, ValuesInfo valuesInfo, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MonMeasDisplayViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            // The base initialization runs first, so the panel exists even when the key map is
            // null or empty and the method returns early without extra controls.
            Initialize();

            //----Return if extra parameter dictionary does not exist.
            if (valuesInfo.KeyMap == null || valuesInfo.KeyMap.Count == 0)
                return;
            // MappedParameter is used only to check which keys exist; each control below is built
            // directly from Data with the same key map.
            MappedParameter mappedParameter = new MappedParameter(Data, valuesInfo.KeyMap);

            BooleanParamValue booleanParamValue;

            //----McMonitorSpecCarrierAttribute
            if (mappedParameter.ItemExists("McMonitorSpecCarrierAttribute"))
            {
                // The toggle shows true/false labels but starts out with name-and-true/false
                // labels through InitLabelType. The subblock toggle below is set up the same way.
                booleanParamValue = new BooleanParamValue(
                    Data,
                    "McMonitorSpecCarrierAttribute",
                    valuesInfo.KeyMap,
                    BoolLabelType.UseTrueFalse)
                {
                    InitLabelType = BoolLabelType.UseNameAndTrueFalse,
                    LabelFunc = SoftpanelResources.Methods.CarrierAttribute,
                };
                AddValue(booleanParamValue);
            }

            //----McMonitorSpecSubBlockAttribute
            if (mappedParameter.ItemExists("McMonitorSpecSubBlockAttribute"))
            {
                booleanParamValue = new BooleanParamValue(
                    Data,
                    "McMonitorSpecSubBlockAttribute",
                    valuesInfo.KeyMap,
                    BoolLabelType.UseTrueFalse)
                {
                    InitLabelType = BoolLabelType.UseNameAndTrueFalse,
                    LabelFunc = SoftpanelResources.Methods.SubblockAttribute,
                };
                AddValue(booleanParamValue);
            }

            //---- Carrier Freq Type
            if (mappedParameter.ItemExists("CarrierFreqType"))
            {
                // Only Offset and Absolute are offered, each with its own label function.
                Dictionary<object, LabelProvider> availableEnums = new Dictionary<object, LabelProvider>
                {
                    { McCarrierFreqType.Offset, new LabelProvider(){LabelFunc = SoftpanelResources.Methods.Offset} },
                    { McCarrierFreqType.Absolute, new LabelProvider(){LabelFunc = SoftpanelResources.Methods.Absolute} },
                };

                //View selection
                IEnumParameter viewSel = Data.SafeGet<IEnumParameter>("McMonitorSpecViewSelection");

                // IsReadOnly is the negation of "view selection is CarrierInfo". For example, with
                // any other view the control becomes read-only and DisabledMessageFunc supplies
                // the reason. The modifier is given the view selection parameter as well as the
                // computation.
                EnumParamValue carrierFreqEnum = new EnumParamValue(
                    Data,
                    "CarrierFreqType",
                    availableEnums,
                    valuesInfo.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.CarrierFreqType,
                    Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !((McViewSelection)viewSel.Value == McViewSelection.CarrierInfo), viewSel),
                    DisabledMessageFunc = SoftpanelResources.Methods.CarrierFreqTypeNotAvailWhenViewNotCarrierInfo,
                };
                AddValue(carrierFreqEnum);
            }
        }
    }
}
