/*
 * Marker factory that produces counter panels: every marker view model is a
 * MarkerCounterViewModel. The register methods append creators that, for a given marker number,
 * build values for counter on/off, gate time and gate auto/manual from data-dictionary arrays.
 * Creators run in the order they were registered, which sets the order in which values are added
 * to each panel.
 */
namespace Xsa.Presentation
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    internal class MarkerCounterPanelFactory : MarkerPanelFactoryBase
    {
        public MarkerCounterPanelFactory(IDataDictionary dataDictionary)
            : base(dataDictionary)
        {
            // Overrides the base default of true.
            this.IsSuperMasterVisible = false;
        }

        protected override ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
        {
            // Each counter panel gets a child locator named "Counter" under its parent's locator.
            return new MarkerCounterViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("Counter"), serviceContext);
        }

        public void RegisterMarkerCounterKey(string keyOfDataObject)
        {
            // The key is resolved when the creator runs, not at registration, and markerNumber
            // indexes the array directly, so the array must have an element at that index.
            Func<int, ParamValue> paramValuesCreator = (markerNumber) =>
                               {
                                   var viewParameter = new BooleanParamValue(this.DataDictionary.SafeGet<IBooleanParameterArray>(keyOfDataObject)[markerNumber], "MarkerCounterOnOff", BoolLabelType.State);
                                   // Uses a short label type initially, while the value itself is
                                   // created with the State label type.
                                   viewParameter.InitLabelType = BoolLabelType.ShortTru;
                                   viewParameter.LabelFunc = SoftpanelResources.Methods.MarkerCount;
                                   return viewParameter;
                               };
            ParamValueCreators.Add(paramValuesCreator);
        }

        public void RegisterCounterGateKey(string keyOfCounterGateValue, string keyOfCounterGateAutoMan)
        {
            Func<int, ParamValue> paramValuesCreator1 = (markerNumber) =>
                                {
                                    var viewParameter = new NumericParamValue(this.DataDictionary.SafeGet<IDoubleParameterArray>(keyOfCounterGateValue)[markerNumber], "MarkerCounterGateValue");
                                    viewParameter.LabelFunc = SoftpanelResources.Methods.CounterGate;
                                    // Gate values are interpreted with time unit terminations.
                                    viewParameter.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                                    return viewParameter;
                                };
            Func<int, ParamValue> paramValuesCreator2 = (markerNumber) =>
                                {
                                    // Get the parameter and create the BooleanParamValue.
                                    var viewParameter = new BooleanParamValue(this.DataDictionary.SafeGet<IBooleanParameterArray>(keyOfCounterGateAutoMan)[markerNumber], "MarkerCounterGateAutoMan", BoolLabelType.AutoMan);
                                    return viewParameter;
                                };

            // Registered as a pair, gate value first and auto/manual second, so panels list them
            // in that order.
            ParamValueCreators.Add(paramValuesCreator1);
            ParamValueCreators.Add(paramValuesCreator2);

        }
    }
}
