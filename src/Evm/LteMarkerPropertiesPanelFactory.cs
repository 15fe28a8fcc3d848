using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.VSA;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// UI refactoring: LteA Marker Properties Panel
    /// </summary>
    public class LteMarkerPropertiesPanelFactory : MarkerPropertiesPanelFactory
    {
        /// <summary>
        /// Initialize instances.
        /// </summary>
        public LteMarkerPropertiesPanelFactory(IDataDictionary dataDictionary) : base(dataDictionary)
        {
        }

        ///<inheritdoc/>
        protected override ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
        {
            // The last parameter indicates if ZDisplayUnits contains MagnitudePhase for polar complex. For LTEa, this function is not supported.
            return new MarkerPropertiesViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("Properties"), serviceContext, false);
        }

        /// <summary>
        /// Method: Register Complex Format Key
        /// </summary>
        public void RegisterComplexFormatKey()
        {
            System.Func<int, ParamValue> fn = markerNumber =>
            {
                // Marker complex polar application entity object
                IEnumParameter appEntityComplexFormat = DataDictionary.SafeGet<IEnumParameterArray>(NameStringMarker.MarkerPolar)[markerNumber];
                // A new label dictionary is built for each marker, so only rectangular and polar
                // are offered.
                Dictionary<object, LabelProvider> enumLabelsDictionary = new Dictionary<object, LabelProvider>();
                enumLabelsDictionary.Add(MarkerPolar.Rect, new LabelProvider(EnumDisplayNames.Methods.Rect));
                enumLabelsDictionary.Add(MarkerPolar.Polar, new LabelProvider(EnumDisplayNames.Methods.Polar));

                // Create value entity object with enum labels dictionary as input param
                EnumParamValue viewValue = new EnumParamValue(appEntityComplexFormat, enumLabelsDictionary, NameStringMarker.MarkerPolar);
                // Set view value
                viewValue.LabelFunc = SoftpanelResources.Methods.ComplexFormat;
                // Return value
                return viewValue;
            };

            //  Register this delegate in base class
            ParamValueCreators.Add(fn);
        }

        /// <summary>
        /// Method: Register Marker Count Key
        /// </summary>
        public void RegisterMarkerCountKey()
        {
            System.Func<int, ParamValue> fn = markerNumber =>
            {
                // Marker count application entity object
                IBooleanParameter appEntityMarkerCount = DataDictionary.SafeGet<IBooleanParameterArray>(NameStringMarker.MarkerCount)[markerNumber];
                // Create view value application entity object
                BooleanParamValue viewValue = new BooleanParamValue(appEntityMarkerCount, NameStringMarker.MarkerCount) { InitLabelType = BoolLabelType.Checkbox };
                viewValue.LabelFunc = SoftpanelResources.Methods.MarkerCount;
                return viewValue;
            };

            ParamValueCreators.Add(fn);
        }
    }
}
