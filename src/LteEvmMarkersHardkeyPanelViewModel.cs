/*
 * Marker hardkey panel for LTE EVM that keeps a marker turned on. When the panel is exactly this
 * type, the constructor initializes it and watches the selected-marker parameter. Each change runs
 * TurnOnMarkerIfNoMarkerEnabled, which switches the selected marker from Off to Normal only when
 * it is off and no enabled marker sits on the active trace. Marker parameters are reached through
 * MkrKey, which maps a 1-based marker number to a slot in a parameter array.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Keysight.SA.Hooks;
using MarkerMode = Agilent.SA.Types.MarkerMode;

namespace Xsa.Presentation
{
    public class LteEvmMarkersHardkeyPanelViewModel : MarkersHardkeyPanelViewModel
    {
        public LteEvmMarkersHardkeyPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, IEnumerable<MarkerPanelFactoryBase> factories, string selectedMarkerKey, string markerStateKey, int totalMarkerNumber)
            : base(meas, parent, viewLocator, serviceContext, factories, selectedMarkerKey, markerStateKey, totalMarkerNumber)
        {
            // The exact-type check keeps this setup from running for subclasses, which leaves
            // Initialize and the watcher to them.
            if (this.GetType() == typeof(LteEvmMarkersHardkeyPanelViewModel))
            {
                Initialize();

                /// Has to be called after Initialize.
                var selectedMarkerData = base.Data.SafeGet<IIntParameter>(_selectedMarkerKey);
                // The DependencyValue is keyed on the selected-marker parameter, and its
                // ChangedAction runs SelectedMarkerDVChanged whenever that value changes.
                var selectedMarkerDV = new DependencyValue(Measurement.DataDictionary, _selectedMarkerKey + "DependencyValue", _selectedMarkerKey) { ChangedAction = SelectedMarkerDVChanged };
                AddValue(selectedMarkerDV);
            }
        }

        private void SelectedMarkerDVChanged()
        {
            TurnOnMarkerIfNoMarkerEnabled();
        }

        /// <summary>
        /// Turn on Marker 1 if there are not enabled Markers.
        /// </summary>
        protected override void TurnOnMarkerIfNoMarkerEnabled()
        {
            // Both conditions must hold, so selecting a marker that is Off leaves it off if
            // another enabled marker is already on the active trace.
            if (!IsMarkerOn() && !IsMarkerVisibleOnActiveTrace())
            {
                TurnOnMarker();
            }
        }

        /// <summary>
        /// Turn on seleced marker if the selected marker is disabled.
        /// </summary>
        public override void TurnOnMarkerIfMarkerDisabled()
        {
            // Unlike the override above, this ignores the other markers and enables the selected
            // one whenever it is Off.
            if (!IsMarkerOn())
            {
                TurnOnMarker();
            }
        }

        private void TurnOnMarker()
        {
            int selectedMarker = base.Data.SafeGet<IIntParameter>(_selectedMarkerKey).Value;
            IEnumParameter _markerModeParam = (IEnumParameter)MkrKey(NameStringMarker.MarkerMode, selectedMarker);
            if ((MarkerMode)(_markerModeParam.Value) == MarkerMode.Off)
            {
                _markerModeParam.Value = MarkerMode.Normal;
            }
        }

        private bool IsMarkerOn()
        {
            int selectedMarker = base.Data.SafeGet<IIntParameter>(_selectedMarkerKey).Value;
            IEnumParameter _markerModeParam = (IEnumParameter)MkrKey(NameStringMarker.MarkerMode, selectedMarker);
            if ((MarkerMode)(_markerModeParam.Value) == MarkerMode.Off)
            {
                return false;
            }

            return true;
        }

        private bool IsMarkerVisibleOnActiveTrace()
        {
            // Markers are numbered 1 to TotalMarkerNumber; a marker counts only if its mode is not
            // Off and its trace number equals the active trace.
            for (int i = 1; i <= TotalMarkerNumber; i++)
            {
                IEnumParameter _markerModeParam = (IEnumParameter)MkrKey(NameStringMarker.MarkerMode, i);
                var mkrMode = (MarkerMode)(_markerModeParam.Value);
                if (mkrMode != MarkerMode.Off)
                {
                    IIntParameter _mkrTrcParam = (IIntParameter)MkrKey(NameStringMarker.MarkerTraceNum, i);
                    if (_mkrTrcParam.Value == ActiveTrcInx)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private int ActiveTrcInx
        {
            get
            {
                // Falls back to trace 1 when the active-trace entry is missing or is not an
                // integer parameter.
                var actTrcParam = Data[NameStringTraces.ActiveTrace] as IIntParameter;
                if (actTrcParam == null)
                {
                    return 1;
                }

                return actTrcParam.Value;
            }
        }

        private IParameter MkrKey(string key, int iMkr)
        {
            // Returns null when the key does not map to a parameter array; marker i is element i -
            // 1.
            var paramArray = Data[key] as IParameterArray;
            if (paramArray != null)
            {
                return paramArray[iMkr - 1];
            }

            return null;
        }
    }
}
