/*
 * Builds the marker sub-panel factories for the IF monitor spectrum, binding each panel control to
 * a named entry in the view model's data dictionary. The peak search factory registers marker X,
 * the peak search actions and the delta reset. The configuration factory registers threshold and
 * excursion values together with their on/off switches, plus a search criteria list. The marker-to
 * factory registers marker X and marker to center frequency.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Keysight.SA.Data;
using Xsa.Presentation;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    public class IfMonMarkerPanelFactory : CommonMarkerPanelFactory
    {
        public IfMonMarkerPanelFactory(MeasurementViewModelBaseEx viewModel) : base(viewModel)
        {
        }

        public override MarkerPeakSearchPanelFactory CreateMarkerPeakSearch()
        {
            var marker = new MarkerPeakSearchPanelFactory(DataDictionary);
            
            marker.RegisterMarkerXKey("MarkerXValue");
            marker.RegisterPeakSearchKey("PeakSearchAction");
            marker.RegisterNextPeakKey("NextPeakAction");
            marker.RegisterNextPeakRightKey("NextPeakRightAction");
            marker.RegisterNextPeakLeftKey("NextPeakLeftAction");
            marker.RegisterMinimumPeakKey("MinSearchAction");
            marker.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            return marker;
        }

        public virtual MarkerPeakSearchConfigPanelFactory CreateMarkerPeakSearchConfigFactory()
        {
            var marker = new MarkerPeakSearchConfigPanelFactory(DataDictionary);
            // Each call pairs a value key with the key of the switch that turns it on.
            marker.RegisterPeakThresholdKey("PeakThreshold", "PeakThresholdOn");
            marker.RegisterPeakExcursionKey("PeakExcursion", "PeakExcursionOn");
            marker.RegisterPeakThresholdLineKey("PeakThreshLineState");
            // The criteria selector offers only Amplitude and Sorted, and the enum type is passed
            // so the items can be mapped to the parameter.
            var itemList = new List<object>
                               {
                                   PeakSearchCriteria.Amplitude,
                                   PeakSearchCriteria.Sorted
                               };
            marker.RegisterPeakSearchModeKey("PeakSearchCriteria", itemList,
                                             typeof (PeakSearchCriteria));
            return marker;
        }

        public virtual MarkerToPanelFactory CreateMarkerToPanelFactory()
        {
            var marker = new MarkerToPanelFactory(DataDictionary);
            marker.RegisterMarkerXKey("MarkerXValue");
            marker.RegisterMarkerToCfKey("MarkerToCFAction");

            return marker;
        }
    }
}
