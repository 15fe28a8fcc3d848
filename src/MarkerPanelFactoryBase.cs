/*
 * Base for factories that build one view model per marker. A subclass supplies the view model
 * through InstantiateViewModel, and callers add value creators through the register methods.
 * CreateViewModel then runs every creator for the marker number and adds the results by name. Each
 * created value array is also kept in ViewParameterList. Creators must be registered before
 * CreateViewModel, because a view model created earlier does not receive values from later
 * registrations.
 */
namespace Xsa.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// A helper class for creating marker switch items.
    /// </summary>
    public abstract class MarkerPanelFactoryBase
    {
        /// <summary>
        /// Gains one array per CreateViewModel call; this code never removes entries.
        /// </summary>
        protected List<IViewValue[]> ViewParameterList { get; set; }

        protected IDataDictionary DataDictionary { get; set; }

        protected Enum _markerOffEnumEntry;
        /// <summary>
        /// Records whether the most recent RegisterMarkerXKey call supplied a custom label
        /// function.
        /// </summary>
        private bool _isMarkerXCustomLabelFunc;

        /// <summary>
        /// Enum Entry in the MarkerMode to use for Delta
        /// </summary>
        protected Enum _markerDeltaEnumEntry;

        /// <summary>
        /// Each function builds one value for a marker number; list order decides value order.
        /// </summary>
        public List<Func<int, IViewValue>> ParamValueCreators { get; set; }

        /// <summary>
        /// Defaults to true; subclasses can switch it off.
        /// </summary>
        public bool IsSuperMasterVisible { get; protected set; }

        protected abstract ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext);

        public MarkerPanelFactoryBase(IDataDictionary dataDictionary)
        {
            this.ViewParameterList = new List<IViewValue[]>();
            this.ParamValueCreators = new List<Func<int, IViewValue>>();
            this.DataDictionary = dataDictionary;
            this.IsSuperMasterVisible = true;
        }
        private IEnumerable<IViewValue> GetViewParameters(int markerNumber)
        {
            // Calls each creator once for this marker. ToArray forces creation now, so the stored
            // array and the returned values are the same objects.
            var markerViewParameter = this.ParamValueCreators.Select(func => func(markerNumber)).ToArray();
            this.ViewParameterList.Add(markerViewParameter);

            return markerViewParameter;
        }

        public IViewModel CreateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
        {
            var viewModel = InstantiateViewModel(markerNumber, parent, serviceContext);
            foreach (var parameter in GetViewParameters(markerNumber))
            {
                viewModel.AddValue(parameter.Name, parameter);
            }

            return viewModel;
        }

        public void RegisterMarkerXKey(string keyOfDataObject, Func<string> customLabelFunc = null, Units customUnits = null, ValueConverter valueConverter = null)
        {
            // Overwritten on every call, so it reflects only the latest registration.
            _isMarkerXCustomLabelFunc = customLabelFunc != null;

            Func<int, ParamValue> paramValuesCreator = (markerNumber) =>
                                 {
                                     // The value is named "MarkerX"; MarkerPeakSearchViewModel
                                     // refreshes it by that name.
                                     var viewParameter = new NumericParamValue(this.DataDictionary.SafeGet<IDoubleParameterArray>(keyOfDataObject)[markerNumber], "MarkerX");
                                     // Without custom arguments, the label is the marker-frequency
                                     // resource and the units use frequency terminations.
                                     viewParameter.LabelFunc =  customLabelFunc ?? new Func<string>(SoftpanelResources.Methods.MarkerFrequency);
                                     viewParameter.Units = customUnits ?? Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                                     viewParameter.Converter = valueConverter;
                                     return viewParameter;
                                 };

            ParamValueCreators.Add(paramValuesCreator);
        }

        public void RegisterMarkerTraceKey(string keyOfEnumParamArrayDataObject, List<object> markerTraceEntries, bool useMarkerWindow = false, bool useParamEnabled = false)
        {
            Func<string> labelFunc = SoftpanelResources.Methods.MarkerTrace;
            // The label is fixed at registration: marker window when useMarkerWindow is set,
            // marker trace otherwise.
            if (useMarkerWindow) labelFunc = SoftpanelResources.Methods.MarkerWindow;
            Func<int, ParamValue> paramValuesCreator = (markerNumber) =>
                               {
                                   var enumParam = this.DataDictionary.SafeGet<IEnumParameterArray>(keyOfEnumParamArrayDataObject)[markerNumber];
                                   // The same markerTraceEntries list is passed to the value for
                                   // every marker.
                                   return new EnumParamValue(enumParam, markerTraceEntries, "MarkerTraceIntNumber") { LabelFunc = labelFunc, UseParamEnabled = useParamEnabled };
                               };
            ParamValueCreators.Add(paramValuesCreator);
        }
    }
}
