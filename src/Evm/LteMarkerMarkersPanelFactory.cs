/*
 * Builds the entries of the LTE-Advanced marker Markers panel. Each Register method adds a
 * delegate to ParamValueCreators. Given a marker number, that delegate creates a view value bound
 * to that marker's slot in a parameter array from the data dictionary. The Y, Z and Y-imaginary
 * values are set read-only or editable by an IsEnabled check when they are created. A
 * ValueModifier then runs the same check again whenever a parameter in _superiorList changes.
 * Every check resolves the marker chosen by _selectedMarker and the trace that marker is assigned
 * to.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using System.Linq;
using MarkerMode = Agilent.SA.Types.MarkerMode;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// UI refactoring: LteA Marker Markers Panel
    /// </summary>
    public class LteMarkerMarkersPanelFactory : MarkerPanelFactoryBase
    {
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

        /// <summary>
        /// Initialize instances.
        /// </summary>
        public LteMarkerMarkersPanelFactory(ILteaMeasurementDisplay lteMeas)
            : base(lteMeas.DataDictionary)
        {
            _lteMeasInterface = lteMeas;
            _selectedMarker = lteMeas.DataDictionary.SafeGet<IIntParameter>(NameStringMarker.SelectedMarker);
            _markerTraceNumArray = lteMeas.DataDictionary.SafeGet<IIntParameterArray>(NameStringMarker.MarkerTraceNum);
            _markerModeArray = lteMeas.DataDictionary.SafeGet<IEnumParameterArray>(NameStringMarker.MarkerMode);
            _yCoordinateArray = lteMeas.DataDictionary.SafeGet<IParameterArray>(NameStringTrace.YCoordinate);
            // These three parameters are the triggers passed to the Y, Z and Y-imaginary
            // modifiers. A change to the selected marker, any marker mode or the Y coordinate
            // re-runs their read-only checks.
            _superiorList.Add(_selectedMarker);
            _superiorList.Add(_markerModeArray);
            _superiorList.Add(_yCoordinateArray);
        }

        /// <summary>
        /// Create new view model.
        /// </summary>
        protected override ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
        {
            // Each marker's view model gets a child view locator named "Markers" under the
            // parent's locator.
            return new LteMarkerMarkersViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("Markers"), serviceContext);
        }

        #region ParamValueCreators
        /// <summary>
        /// Method: Register Marker Mode Key
        /// </summary>
        public void RegisterMarkerModeKey()
        {
            // Supported marker mode list
            List<object> markerModeEntries = new List<object>();
            // Only these four modes are offered in the mode list, and in this order.
            markerModeEntries.Add(MarkerMode.Normal);
            markerModeEntries.Add(MarkerMode.Delta);
            markerModeEntries.Add(MarkerMode.DeltaPair);
            markerModeEntries.Add(MarkerMode.Off);

            // The mode array is looked up in DataDictionary each time a value is created, then
            // indexed directly by markerNumber.
            System.Func<int, ParamValue> fn = markerNumber =>
            {
                // Marker mode application entity object
                IEnumParameter appEntityMarkerMode = DataDictionary.SafeGet<IEnumParameterArray>(NameStringMarker.MarkerMode)[markerNumber];
                EnumParamValue viewValue = new EnumParamValue(appEntityMarkerMode, markerModeEntries, "MarkerModeEnum");
                viewValue.LabelFunc = SoftpanelResources.Methods.MarkerMode;
                return viewValue;
            };

            // Delegates are kept in the order the Register methods are called.
            ParamValueCreators.Add(fn);
        }

        /// <summary>
        /// Method: Register Marker Y Key
        /// </summary>
        public void RegisterMarkerYKey()
        {
            // markerNumber is used directly as the index into the MarkerY array.
            System.Func<int, ParamValue> fn = markerNumber =>
            {
                NumericParamValue viewValue = new NumericParamValue(DataDictionary.SafeGet<IDoubleParameterArray>(NameStringMarker.MarkerY)[markerNumber], "MarkerY", true);
                viewValue.LabelFunc = SoftpanelResources.Methods.MarkerY;
                viewValue.Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
                // The read-only state is computed once here. Without the modifier it would keep
                // this value after a superior parameter changes.
                viewValue.IsReadOnly = !IsEnabledY();
                // ToArray takes a snapshot of _superiorList at creation, so parameters added to
                // the list later are not watched by this value.
                viewValue.Modifier = new ValueModifier<ParamValue>(av => av.IsReadOnly = !IsEnabledY(), _superiorList.ToArray());
                return viewValue;
            };

            ParamValueCreators.Add(fn);
        }

        /// <summary>
        /// Method: Register Marker Z Key
        /// </summary>
        public void RegisterMarkerZKey()
        {
            System.Func<int, ParamValue> fn = markerNumber =>
            {
                NumericParamValue viewValue = new NumericParamValue(DataDictionary.SafeGet<IDoubleParameterArray>(NameStringMarker.MarkerZScpi)[markerNumber], "MarkerZPosUI", true);
                viewValue.LabelFunc = SoftpanelResources.Methods.MarkerZ;
                // Z carries no units, unlike Y and Y-imaginary, which parse amplitude
                // terminations.
                viewValue.Units = Units.NoUnits;
                viewValue.IsReadOnly = !IsEnabledZ();
                viewValue.Modifier = new ValueModifier<ParamValue>(av => av.IsReadOnly = !IsEnabledZ(), _superiorList.ToArray());
                return viewValue;
            };

            ParamValueCreators.Add(fn);
        }

        /// <summary>
        /// Method: Register Marker Ydash Key
        /// </summary>
        public void RegisterMarkerYImagKey()
        {
            System.Func<int, ParamValue> fn = markerNumber =>
            {
                // The parameter key itself is passed as the UI name.
                NumericParamValue viewValue = new NumericParamValue(DataDictionary.SafeGet<IDoubleParameterArray>(NameStringMarker.MarkerYImag)[markerNumber], NameStringMarker.MarkerYImag, true);
                viewValue.LabelFunc = SoftpanelResources.Methods.MarkerYImag;
                viewValue.Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
                viewValue.IsReadOnly = !IsEnabledYImag();
                viewValue.Modifier = new ValueModifier<ParamValue>(av => av.IsReadOnly = !IsEnabledYImag(), _superiorList.ToArray());
                return viewValue;
            };

            ParamValueCreators.Add(fn);
        }

        /// <summary>
        /// Method: Register Zero Delta Key
        /// </summary>
        public void RegisterZeroDeltaKey()
        {
            // Zero Delta is an action, not a parameter. It takes no read-only check or modifier,
            // and markerNumber is not used.
            System.Func<int, IViewValue> fn = markerNumber =>
            {
                // Immediate action application entity object
                ActionValue viewValue = new ActionValue("ZeroDelta");
                // Set immediate action
                viewValue.ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(NameStringMarker.ZeroDeltaMarker);
                viewValue.LabelFunc = SoftpanelResources.Methods.ZeroDelta;
                return viewValue;
            };

            ParamValueCreators.Add(fn);
        }
        #endregion

        #region Enable/Disable
        /// <summary>
        /// Method: Get active marker and trace
        /// </summary>
        private void GetActiveMarkerAndTrace(out IMarkerView marker, out ITraceView trace)
        {
            // The selected marker and the trace numbers are one-based, so both are shifted down by
            // one. For example, selected marker 2 assigned to trace 3 gives Markers[1] and
            // Traces[2].
            int index = _selectedMarker.Value - 1;
            marker = _lteMeasInterface.Markers[index];
            // The trace number comes from the selected marker's slot, not from the marker a view
            // value was created for. So every row follows the selected marker.
            int traceIndex = (int)_markerTraceNumArray[index].Value - 1;
            trace = _lteMeasInterface.Traces[traceIndex];
        }

        /// <summary>
        /// Method: Is enabled X
        /// </summary>
        private bool IsEnabledX()
        {
            IMarkerView marker;
            ITraceView trace;
            GetActiveMarkerAndTrace(out marker, out trace);
            // If the trace is not connected with the control this is true; otherwise the marker
            // must be visible.
            return !trace.IsConnectedWithCtrl || marker.IsVisible;
        }

        /// <summary>
        /// Method: Is enabled Y
        /// </summary>
        private bool IsEnabledY()
        {
            IMarkerView marker;
            ITraceView trace;
            GetActiveMarkerAndTrace(out marker, out trace);
            // Y is editable whenever the trace is not connected with the control. Otherwise only a
            // DeltaPair marker allows it; Normal, Delta and Off leave Y read-only.
            return !trace.IsConnectedWithCtrl || (marker.ModeValue == MarkerMode.DeltaPair);
        }

        /// <summary>
        /// Method: Is enabled Y_IMAG
        /// </summary>
        private bool IsEnabledYImag()
        {
            IMarkerView marker;
            ITraceView trace;
            GetActiveMarkerAndTrace(out marker, out trace);
            // Adds the IsYImag requirement to the DeltaPair condition used for Y.
            return !trace.IsConnectedWithCtrl || (marker.ModeValue == MarkerMode.DeltaPair && marker.IsYImag);
        }

        /// <summary>
        /// Method: Is enabled Z
        /// </summary>
        private bool IsEnabledZ()
        {
            IMarkerView marker;
            ITraceView trace;
            GetActiveMarkerAndTrace(out marker, out trace);
            // When the trace is connected with the control, the marker must be both visible and
            // report IsZ.
            return !trace.IsConnectedWithCtrl || (marker.IsVisible && marker.IsZ);
        }
        #endregion
    }
}
