/*
 * Builds the display settings panel of a channel-power measurement. The constructor runs
 * Initialize only when the object is exactly this type. Initialize names the panel and then, if
 * the key map has entries, adds up to two values: a bar-graph on/off check box and an
 * Offset/Absolute choice for the carrier frequency type. Each value is added only when its
 * parameter exists in the mapped data.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Chp
{
    [View(typeof(ChpMeasDisplayView))]
    public class ChpMeasDisplayViewModel : SettingsPanelViewModelEx
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="meas"></param>
        /// <param name="valuesInfo"></param>
        /// <param name="parent"></param>
        /// <param name="viewLocator"></param>
        /// <param name="serviceContext">ServiceContext instance</param>
        public ChpMeasDisplayViewModel(IMeasurementEx meas, ValuesInfo valuesInfo, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext) : base(meas, parent, viewLocator, serviceContext)
        {

            // Initialize is protected, so a derived type skips this call here and can run it
            // itself.
            if (GetType() == typeof(ChpMeasDisplayViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            Initialize();
            // The name is set before the key-map check, so the panel is named even when no values
            // are added.
            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;

            //If the values is null or count is 0, then return, cause we need to show something for user
            if (valuesInfo.KeyMap == null || valuesInfo.KeyMap.Count == 0)
                return;

            // Used only to test which of the mapped parameters exist before a value is built for
            // each.
            var mypc = new MappedParameter(Data, valuesInfo.KeyMap);
            //CHP BarGraphOnOff
            if (mypc.ItemExists(ChpParamNames.ChpBarGraphOnOff))
            {
                var barGraphValue = new BooleanParamValue(Data, ChpParamNames.ChpBarGraphOnOff, valuesInfo.KeyMap);
                // Shows the on/off state as a check box rather than a text label.
                barGraphValue.InitLabelType = BoolLabelType.Check;
                barGraphValue.LabelFunc = SoftpanelResources.Methods.BarGraph;
                AddValue(barGraphValue);
            }
            if (mypc.ItemExists(ChpParamNames.CarrierFreqType))
            {
                // Maps each allowed carrier frequency type to the label shown for it, so only
                // these two choices are offered.
                var enums = new Dictionary<object, LabelProvider>
                {
                    {McCarrierFreqType.Offset, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Offset}},
                    {McCarrierFreqType.Absolute, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Absolute}}
                };

                var paramValue = new EnumParamValue(Data, ChpParamNames.CarrierFreqType,enums,valuesInfo.KeyMap);
                paramValue.LabelFunc = SoftpanelResources.Methods.CarrierFreqType;

                AddValue(paramValue);
            }
        }
    }
}
