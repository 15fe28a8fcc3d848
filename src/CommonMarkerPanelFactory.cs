using System.Collections.Generic;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// Provides convenience methods for creating MarkerPanelFactory settings.  When the common panels are the same for all MarkerPanelFactory clients.
    /// </summary>
    public class CommonMarkerPanelFactory
    {
        /// <summary>
        /// The measurement VM
        /// </summary>
        protected MeasurementViewModelBaseEx MeasViewModel;

        /// <summary>
        /// The Data dictionary of the measurement.
        /// </summary>
        protected IDataDictionary DataDictionary;
        /// <summary>
        /// Initializes a new instance of the <see cref="CommonMarkerPanelFactory"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public CommonMarkerPanelFactory(MeasurementViewModelBaseEx viewModel)
        {
            this.MeasViewModel = viewModel;
            // The dictionary is taken once at construction; the panel factories created later all
            // read from it.
            this.DataDictionary = viewModel.Measurement.DataDictionary;
        }

        /// <summary>
        /// Creates the Marker Hardkey ViewModel.
        /// </summary>
        /// <param name="factories">The factories.</param>
        /// <param name="deltaLabel">The delta label.</param>
        /// <param name="normalLabel">The normal label.</param>
        /// <returns>MarkersHardkeyPanelViewModel.</returns>
        public virtual MarkersHardkeyPanelViewModel CreateMarkerHardkeyViewModel(MarkerPanelFactoryBase[] factories, System.Func<string> deltaLabel = null, System.Func<string> normalLabel = null)
        {
            // Selection and on/off state of the hardkey are read from the SelectedMarker and
            // MarkerState keys under a Marker child locator.
            MarkersHardkeyPanelViewModel markerHardkeyVM = new MarkersHardkeyPanelViewModel(this.MeasViewModel.Measurement, this.MeasViewModel, this.MeasViewModel.ViewLocator.CreateChild("Marker"), this.MeasViewModel.ServiceContext, factories, "SelectedMarker", "MarkerState");
            // The X label switches between the delta and normal labels by marker type, using Delta
            // and Off as the reference types; null labels are passed on unchanged.
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(MarkerDepInfos.MarkerType.Delta, MarkerDepInfos.MarkerType.Off, markerHardkeyVM, deltaLabel, normalLabel);
            return markerHardkeyVM;
        }

        /// <summary>
        /// Creates the marker settings panel.
        /// </summary>
        /// <param name="markerTypes">The marker types.</param>
        /// <param name="markerOffEnumEntry">The marker off enum entry.</param>
        /// <param name="coupledMarkerContained">if set to <c>true</c> [coupled marker contained].</param>
        /// <param name="customLabelFunc">The custom label func.</param>
        /// <param name="customUnits">The custom units.</param>
        /// <returns>MarkerSettingsPanelFactory.</returns>
        public virtual MarkerSettingsPanelFactory CreateMarkerSettings(List<object> markerTypes = null, System.Enum markerOffEnumEntry = null, bool coupledMarkerContained = true, System.Func<string> customLabelFunc = null, Units customUnits = null)
        {
            // With no list given the mode key offers Normal, Delta and Off; the off entry defaults
            // to Off, so a custom list should also contain whatever off entry is passed.
            if (markerTypes == null)
            {
                markerTypes = new List<object>() { MarkerDepInfos.MarkerType.Normal, MarkerDepInfos.MarkerType.Delta, MarkerDepInfos.MarkerType.Off };
            }

            if (markerOffEnumEntry == null)
            {
                markerOffEnumEntry = MarkerDepInfos.MarkerType.Off;
            }

            MarkerSettingsPanelFactory markerSettingsPanelFactory = new MarkerSettingsPanelFactory(this.DataDictionary);
            markerSettingsPanelFactory.RegisterMarkerXKey("MarkerXValue", customLabelFunc, customUnits);
            markerSettingsPanelFactory.RegisterMarkerModeKey("MarkerTypeEnum", markerTypes, markerOffEnumEntry);
            // Zero Delta and All Off are always registered; only coupling can be left out by the
            // caller.
            markerSettingsPanelFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            markerSettingsPanelFactory.RegisterAllMarkerOffKey("AllOffAction");
            if (coupledMarkerContained)
            {
                markerSettingsPanelFactory.RegisterMarkerCouplingKey("CoupleMarkers");
            }

            return markerSettingsPanelFactory;
        }

        /// <summary>
        /// Creates the marker properties panel.
        /// </summary>
        /// <param name="markerTraces">The marker traces.</param>
        /// <param name="customLabelFunc">The custom label func.</param>
        /// <param name="customUnits">The custom units.</param>
        /// <returns>MarkerPropertiesPanelFactory.</returns>
        public virtual MarkerPropertiesPanelFactory CreateMarkerProperties(List<object> markerTraces = null, System.Func<string> customLabelFunc = null, Units customUnits = null)
        {
            MarkerPropertiesPanelFactory panelFactory = new MarkerPropertiesPanelFactory(this.DataDictionary);
            panelFactory.RegisterMarkerXKey("MarkerXValue", customLabelFunc, customUnits);
            panelFactory.RegisterReferenceMarkerKey("ReferenceTo");

            // The trace selector is registered only when a trace list is supplied, so with null
            // the panel has no trace choice.
            if (markerTraces != null)
            {
                panelFactory.RegisterMarkerTraceKey("MarkerTraceEnum", markerTraces);
            }

            return panelFactory;
        }

        /// <summary>
        /// Creates the marker peak search panel.
        /// </summary>
        /// <returns>MarkerPeakSearchPanelFactory.</returns>
        public virtual MarkerPeakSearchPanelFactory CreateMarkerPeakSearch()
        {
            MarkerPeakSearchPanelFactory peakSearchPanelFactory = new MarkerPeakSearchPanelFactory(this.DataDictionary);
            // Peak search registers only the X value, without custom label or units, even when the
            // other panels use them.
            peakSearchPanelFactory.RegisterMarkerXKey("MarkerXValue");
            peakSearchPanelFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchPanelFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return peakSearchPanelFactory;
        }

        /// <summary>
        /// Creates the peak search hardkey.
        /// </summary>
        /// <param name="markerHardkey">The marker hardkey.</param>
        /// <returns>IViewModel.</returns>
        public virtual IViewModel CreatePeakSearchHardkey(MarkersHardkeyPanelViewModel markerHardkey)
        {
            // The peak search hardkey is built by the marker hardkey under a PeakSearch child
            // locator, so it shares that hardkey's marker selection.
            return markerHardkey.CreatePeakSearchHardkeyPanelViewModel(this.MeasViewModel.ViewLocator.CreateChild("PeakSearch"));
        }
    }
}
