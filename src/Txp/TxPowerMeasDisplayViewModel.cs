/*
 * Builds the settings panel that the display hardkey panel holds under "MeasDisplayVM". It adds a
 * bar-graph on/off value only when the supplied key map can resolve TXP_BarGraphState.
 * TxPowerViewModel.AddDisplayHardkeyPanel maps that key to itself before constructing this view
 * model.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Txp
{
    [View(typeof(TxPowerMeasDisplayView))]
    public class TxPowerMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public TxPowerMeasDisplayViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo valuesInfo,
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof (TxPowerMeasDisplayViewModel))
                this.Initialize(valuesInfo);
        }

        // derived classes will initialize slightly differently
        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize();

            this.Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;

            // With a null or empty key map nothing can be mapped, so the panel keeps only its name
            // function and no values.
            if (valuesInfo.KeyMap == null || valuesInfo.KeyMap.Count == 0) return;

            // Create mapped variant of view data parameter collection
            var mappedParams = new MappedParameter(this.Data, valuesInfo.KeyMap);
            // Create value objects based on mapped parameters

            if (mappedParams.ItemExists("TXP_BarGraphState"))
            {
                // The value is bound by key name through valuesInfo.KeyMap, the same map used for
                // the existence check above.
                var barGraph = new BooleanParamValue(this.Data, "TXP_BarGraphState",
                    valuesInfo.KeyMap, BoolLabelType.OnOff)
                {
                    InitLabelType = BoolLabelType.NoOnOff,
                    LabelFunc = SoftpanelResources.Methods.BarGraph
                };
                AddValue(barGraph);
            }
        }
    }
}
