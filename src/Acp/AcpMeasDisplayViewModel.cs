using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;


namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// Creates the view model for the Measurement Display of the ACPR Measurement
    /// </summary>
    [View(typeof(AcpMeasDisplayView))]
    class AcpMeasDisplayViewModel: SettingsPanelViewModelEx
    {
        /// <summary>
        /// Displays the measurement display view
        /// </summary>       
        /// <param name="meas">Measurement</param>
        /// <param name="info">ViewValuesinfo</param>
        /// <param name="parent">Current dialog model</param>
        /// <param name="viewLocator">xaml locator</param>
        /// <param name="serviceContext">Service context</param>
        public AcpMeasDisplayViewModel(IMeasurementEx meas, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext): base(meas, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, so a derived class can run its own setup once
            // its fields are ready instead of having this run too early.
            if (this.GetType() == typeof(AcpMeasDisplayViewModel))
            {
                this.Initialize(info);
            }
        }

        /// <summary>
        ///  Initializes the view by setting name, adding parameters
        /// </summary>        
        protected void Initialize(ValuesInfo info)
        {
            this.Initialize();
            // Base initialization must come first so that Data is populated before the parameter
            // rows look keys up in it.
            AddParameters(info);
            //set custom name
            ((IViewModelEx)this).Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }
        /// <summary>
        /// Adds panel parameters
        /// </summary>
        /// <param name="info">Value Info</param>
        private void AddParameters(ValuesInfo info)
        {
            IDictionary<string, string> map = info.KeyMap;
            //Return if the key map is null or empty
            if (map == null || map.Count == 0)
            {
                // With no key map there are no parameters to show, so the panel is left with only
                // the base setup.
                return;
            }
            AddBarGraph(info);
        }
        /// <summary>
        /// Adds Bar Graph row
        /// </summary>
        /// <param name="info">value Info</param>
        private void AddBarGraph(ValuesInfo info)
        {
            // Every row is optional and is added only when its key appears in the key map, so one
            // view model serves measurements that expose different subsets.
            MappedParameter mappedParam = new MappedParameter(this.Data, info.KeyMap);
            //Adding BarGraph row
            if (mappedParam.ItemExists("AcpBarGraph") && mappedParam.ItemExists("AcpMeasurementMethod") &&
                this.Data.Contains(info.KeyMap["AcpMeasurementMethod"]))
            {
                // The method parameter is fetched once and captured by the modifier below, which
                // re-runs whenever it changes.
                IEnumParameter measMethod = this.Data.SafeGet<IEnumParameter>(info.KeyMap["AcpMeasurementMethod"]);
                BooleanParamValue paramValue = new BooleanParamValue(this.Data, "AcpBarGraph", info.KeyMap);
                paramValue.InitLabelType = BoolLabelType.OnOff;
                paramValue.LabelFunc = SoftpanelResources.Methods.BarGraph;
                paramValue.Modifier = new ValueModifier<ParamValue>(p =>
                {
                    // The bar graph is read-only while the method is Rbw or Fast and editable for
                    // any other method.
                    p.IsReadOnly = IsMeasMethodRbwOrFast((AclrEnum.MeasurementMethod)measMethod.Value);
                }, measMethod);
                // This message explains the disabled state to the user when the row is read-only.
                paramValue.DisabledMessageFunc = SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode;

                AddValue(paramValue);
            }

            // Only the Offset and Absolute choices are offered; any other value of the parameter
            // has no label here.
            if (mappedParam.ItemExists("CarrierFreqType"))
            {
                // show carier frequencies in Absolute or Offsett mode
                var freqType = new Dictionary<object, LabelProvider>();
                freqType.Add(McCarrierFreqType.Offset, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Offset });
                freqType.Add(McCarrierFreqType.Absolute, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Absolute });

                //Combo box for Result Carrier Absolute/Offset
                EnumParamValue paramValue = new EnumParamValue(this.Data, "CarrierFreqType", freqType, info.KeyMap);
                //Combo box for Result Carrier
                paramValue.LabelFunc = SoftpanelResources.Methods.CarrierFreqType;
                AddValue(paramValue);
            }

            // Outer only and outer-plus-inner are the only power result choices listed.
            if (mappedParam.ItemExists("AcpPowerResults"))
            {
                var powerResults = new Dictionary<object, LabelProvider>();
                powerResults.Add(McPowerResultsSelection.OuterOnly, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Outer });
                powerResults.Add(McPowerResultsSelection.OuterAndInner, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.OuterAndInner });

                //Combo box for Power Results
                EnumParamValue paramValue = new EnumParamValue(this.Data, "AcpPowerResults", powerResults, info.KeyMap);
                //Combo box for Power Results
                paramValue.LabelFunc = SoftpanelResources.Methods.PowerResults;
                AddValue(paramValue);
            }
        }

         /// <summary>
         /// True for the Rbw and Fast methods, the two in which the bar graph setting cannot be
         /// changed.
         /// </summary>
         private bool IsMeasMethodRbwOrFast(AclrEnum.MeasurementMethod measMethod)
        {
            return measMethod == AclrEnum.MeasurementMethod.Rbw || measMethod == AclrEnum.MeasurementMethod.Fast;
        }
    }
}
