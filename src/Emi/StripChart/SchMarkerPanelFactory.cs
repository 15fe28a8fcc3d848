using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// Marker panel factory of the strip chart: the common marker panels plus the marker function
    /// and marker-to panels, all on the time marker X value.
    /// </summary>
    public class SchMarkerPanelFactory : CommonMarkerPanelFactory
    {
        public SchMarkerPanelFactory(MeasurementViewModelBaseEx viewModel) : base(viewModel)
        {
        }

        public virtual MarkerPanelFactoryBase CreateMarkerFunctionFactory()
        {
            var factory = new MarkerBandFunctionsPanelFactory(DataDictionary);
            factory.RegisterMarkerXKey("MarkerXValue", SoftpanelResources.Methods.MarkerTime,
                Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            return factory;
        }

        public virtual MarkerToPanelFactory CreateMarkerToPanelFactory()
        {
            var factory = new MarkerToPanelFactory(DataDictionary);
            factory.RegisterMarkerXKey("MarkerXValue", SoftpanelResources.Methods.MarkerTime,
                Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations));
            return factory;
        }
    }
}
