using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.VSA;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// UI refactoring: LteA Marker Peak Search Panel
    /// </summary>
    public class LteMarkerPeakSearchPanelFactory : MarkerPeakSearchPanelFactory
    {
        #region Member fields
        /// <summary>
        /// LTEa measurement interface.
        /// </summary>
        private ILteaMeasurementDisplay _lteMeasInterface;

        /// <summary>
        /// Current marker number.
        /// </summary>
        private IIntParameter _selectedMarker;

        /// <summary>
        /// Integer array of marker trace number.
        /// </summary>
        private IIntParameterArray _markerTraceNumArray;

        /// <summary>
        /// Enum array of marker mode.
        /// </summary>
        private IEnumParameterArray _markerModeArray;

        /// <summary>
        /// Parameter array of marker y-coordinate.
        /// </summary>
        private IParameterArray _yCoordinateArray;

        /// <summary>
        /// Parameters whose changes update the read-only state of the values.
        /// </summary>
        private List<object> _superiorList = new List<object>();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public LteMarkerPeakSearchPanelFactory(ILteaMeasurementDisplay lteMeas)
            : base(lteMeas.DataDictionary)
        {
            _lteMeasInterface = lteMeas;
            _selectedMarker = lteMeas.DataDictionary.SafeGet<IIntParameter>(NameStringMarker.SelectedMarker);
            _markerTraceNumArray = lteMeas.DataDictionary.SafeGet<IIntParameterArray>(NameStringMarker.MarkerTraceNum);
            _markerModeArray = lteMeas.DataDictionary.SafeGet<IEnumParameterArray>(NameStringMarker.MarkerMode);
            _yCoordinateArray = lteMeas.DataDictionary.SafeGet<IParameterArray>(NameStringTrace.YCoordinate);
            // Unlike the markers panel, marker mode is not a trigger here; only the selected
            // marker and y-coordinate refresh the action state.
            _superiorList.Add(_selectedMarker);
            _superiorList.Add(_yCoordinateArray);
        }

        /// <summary>
        /// Register to Marker to CF and to Ref keys
        /// </summary>
        public void RegisterMarkerToCFAndToRefKeys()
        {
            // Marker to center frequency also needs a frequency x-axis in data units, while marker
            // to reference needs only a visible marker.
            RegisterCustomizedKey(Agilent.SA.Measurements.VSA.NameStringMarker.MarkerToCF, "MarkerToCF", SoftpanelResources.Methods.MarkerToCF, IsVisible);
            RegisterCustomizedKey(Agilent.SA.Measurements.VSA.NameStringMarker.MarkerToRef, "MarkerToRefLevel", SoftpanelResources.Methods.MarkerToRefLvl, IsToRefVisible);
        }

        /// <summary>
        /// If 'MarkerToRef' is visible
        /// </summary>
        private bool IsToRefVisible()
        {
            IMarkerView marker;
            ITraceView trace;
            GetActiveMarkerAndTrace(out marker, out trace);
            return !trace.IsConnectedWithCtrl || (marker.IsVisible);
        }

        /// <summary>
        /// Get the active marker and trace.
        /// </summary>
        private void GetActiveMarkerAndTrace(out IMarkerView marker, out ITraceView trace)
        {
            // Both numbers are one-based; a selected marker or trace number of zero, or one past
            // the end, throws.
            int index = _selectedMarker.Value - 1;
            marker = _lteMeasInterface.Markers[index];
            int traceIndex = (int)_markerTraceNumArray[index].Value - 1;
            trace = _lteMeasInterface.Traces[traceIndex];
        }
        /// <summary>
        /// Register customized key<br/>
        /// 1) Create immediate action entity object.<br/>
        /// 2) Create value entity object.<br/>
        /// 3) Create and fill in even args.
        /// </summary>
        private void RegisterCustomizedKey(string keyOfImmediateAction, string UIName, Func<string> labelFunc, Func<bool> isVisible)
        {
            // The action receives the one-based marker number, while the creator's own index is
            // zero-based.
            Func<int, IViewValue> fn = markerNumber =>
            {
                // Immediate action application entity object
                return new ActionValue(UIName, new object[] { markerNumber + 1 })
                {
                    // Get the immediate action
                    ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction),
                    // Set label
                    LabelFunc = labelFunc,
                    IsReadOnly = !isVisible(),
                    // Modifier
                    Modifier = new ValueModifier<ActionValue>(av => av.IsReadOnly = !isVisible(), _superiorList.ToArray())
                };
            };

            ParamValueCreators.Add(fn);
        }

        /// <summary>
        /// Register the customized immediate action.
        /// </summary>
        public void RegisterCustomImmediateActionKey(string immediateActionKey, string UIName, Func<string> labelFunc)
        {
            Func<int, IViewValue> fn = markerNumber =>
            {
                // These actions get no read-only rule and stay enabled whatever the marker state.
                return new ActionValue(UIName, new int[] { markerNumber + 1 })
                {
                    // Get action
                    Action = GetMarkerAction(immediateActionKey, labelFunc, markerNumber + 1),
                    LabelFunc = labelFunc,
                };
            };

            ParamValueCreators.Add(fn);
        }
        
        /// <summary>
        /// Method: Get if visible
        /// </summary>
        private bool IsVisible()
        {
            IMarkerView marker;
            ITraceView trace;
            GetActiveMarkerAndTrace(out marker, out trace);
            // && binds tighter than ||, so an unconnected trace alone enables the key.
            return !trace.IsConnectedWithCtrl || marker.IsVisible && trace.IsMkrFreq && marker.IsXDataUnits;
        }
    }
}
