using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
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
    /// factory of 'Mkr->'  panel
    /// </summary>
    public class LteMarkerToPanelFactory : MarkerPanelFactoryBase
    {
        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="lteMeas">measurement interface used to get marker/trace instance</param>
        public LteMarkerToPanelFactory( ILteaMeasurementDisplay lteMeas )
            : base( lteMeas.DataDictionary )
        {
            // Kept so the visibility checks can read the live marker and trace collections each
            // time they run.
            _lteMeasInterface = lteMeas;

            // save the parameter instances
            #region Parameter Instances
            _selectedMarker = lteMeas.DataDictionary.SafeGet<IIntParameter>( NameStringMarker.SelectedMarker );

            // Holds one 1-based trace number per marker; GetActiveMarkerAndTrace turns it into a
            // trace index.
            _markerTraceNumArray = lteMeas.DataDictionary.SafeGet<IIntParameterArray>( NameStringMarker.MarkerTraceNum );

            _markerModeArray = lteMeas.DataDictionary.SafeGet<IEnumParameterArray>( NameStringMarker.MarkerMode );

            _yCoordinateArray = lteMeas.DataDictionary.SafeGet<IParameterArray>( NameStringTrace.YCoordinate );
            #endregion

            // add superior parameters that we care about
            #region add superior parameters that we care about
            _superiorList.Add( _selectedMarker );
            // A change to any parameter in this list makes every marker action check again whether
            // it is read-only.
            _superiorList.Add( _markerModeArray );
            // The trace number array is not in this list, so a change to it alone does not make
            // the actions check their state again.
            _superiorList.Add( _yCoordinateArray );
            #endregion
        }
        #endregion

        #region Overriding
        /// <summary>
        /// Called once for each marker number to build its "Mkr -&gt;" page under the parent's
        /// locator.
        /// </summary>
        protected override ViewModelBase InstantiateViewModel( int markerNumber, IViewModel parent, ServiceContext serviceContext )
        {
            return new MarkerToViewModel( markerNumber, parent, parent.ViewLocator.CreateChild( "Mkr ->" ), serviceContext );
        }
        #endregion

        #region Parameter Registration
        /// <summary>
        /// create and initialize parameter of any marker in the collection, then register it to the dictionary
        /// </summary>
        public void RegisterKeys()
        {
            #region marker view
            // Move to centre frequency, CF step, start and stop share one rule: the marker must be
            // shown on a frequency trace and use x data units.
            this.RegisterCustomizedKey( NameStringMarker.MarkerToCF, "MarkerToCF", SoftpanelResources.Methods.MarkerToCF, IsVisible );

            // Move to reference level needs no frequency x axis, so it stays usable on traces that
            // the frequency-based actions cannot use.
            this.RegisterCustomizedKey( NameStringMarker.MarkerToRef, "MarkerToRefLevel", SoftpanelResources.Methods.MarkerToRefLvl, IsToRefVisible );

            this.RegisterCustomizedKey( NameStringMarker.MarkerToCFStep, "MarkerToCfStep", SoftpanelResources.Methods.MarkerToCFStep, IsVisible );

            this.RegisterCustomizedKey( NameStringMarker.MarkerToStart, "MarkerToStartFreq", SoftpanelResources.Methods.MarkerToStart, IsVisible );

            this.RegisterCustomizedKey( NameStringMarker.MarkerToStop, "MarkerToStopFreq", SoftpanelResources.Methods.MarkerToStop, IsVisible );

            // Delta actions also need the marker to be relative, because they use a difference
            // between two markers.
            this.RegisterCustomizedKey( NameStringMarker.MarkerDeltaToCF, "MarkerDeltaToCF", SoftpanelResources.Methods.MarkerDeltaToCF, IsDeltaVisible );

            this.RegisterCustomizedKey( NameStringMarker.MarkerDeltaToSpan, "MarkerDeltaToSpan", SoftpanelResources.Methods.MarkerDeltaToSpan, IsDeltaVisible );
            #endregion
        }

        /// <summary>
        /// register a parameter we care about
        /// </summary>
        /// <param name="keyOfImmediateAction">dd key of the immediate action we care about</param>
        /// <param name="UIName">key of the ViewData</param>
        /// <param name="labelFunc">label function of the value</param>
        /// <param name="isVisible">checks whether the value is enabled</param>
        private void RegisterCustomizedKey( string keyOfImmediateAction, string UIName, Func< string > labelFunc, Func< bool> isVisible )
        {
            // closure the action function to let it access its nearby variables
            Func<int, IViewValue> action = ( int markerNumber ) =>
            {
                // Marker numbers start at 0 here, but the value takes a 1-based argument, so
                // marker 0 passes 1.
                var mtf = new ActionValue( UIName, new object[] { markerNumber + 1 } )
                {
                    // The same immediate action from the dictionary serves every marker; the
                    // marker is picked by the argument above.
                    ImmediateAction = this.DataDictionary.SafeGet<ImmediateAction>( keyOfImmediateAction ),
                    LabelFunc = labelFunc,
                    IsReadOnly = !isVisible.Invoke(),
                    Modifier = new ValueModifier<ActionValue>(
                        av =>
                        {
                            // Read-only is set once when the value is made and set again each time
                            // a watched parameter changes, so the starting state is already right.
                            av.IsReadOnly = !isVisible.Invoke();
                        }, _superiorList.ToArray()
                    )
                };

                return mtf;
            };

            // Stored as a creator that makes one value for each marker on demand, not as a single
            // value shared by all markers.
            this.ParamValueCreators.Add( action );
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// gets active marker and trace
        /// </summary>
        private void GetActiveMarkerAndTrace( out IMarkerView marker, out ITraceView trace )
        {
            // The selected marker and its trace number are 1-based; for example, marker 2 on trace
            // 3 reads Markers[1] and Traces[2].
            var markerIndx = _selectedMarker.Value - 1;
            marker = _lteMeasInterface.Markers[ markerIndx ];
            var traceIndx = _markerTraceNumArray[ markerIndx ].Value - 1;
            trace = _lteMeasInterface.Traces[ traceIndx ];
        }

        /// <summary>
        ///  checks visibility of 'MarkerToRefLevel', trace connect <= marker.visible
        /// </summary>
        /// <returns></returns>
        private bool IsToRefVisible( )
        {
            IMarkerView marker;
            ITraceView trace;

            // Uses the selected marker, not the marker whose page shows this action, so every page
            // reflects the active marker.
            GetActiveMarkerAndTrace( out marker, out trace );

            // trace connect && !marker.visible -> false; other condition -> true;
            return (!trace.IsConnectedWithCtrl || marker.IsVisible);
        }

        /// <summary>
        /// checks the visibility, trace connect <= marker.visible && trace.isfreq && xdataunit is freq
        /// </summary>
        /// <returns></returns>
        private bool IsVisible( )
        {
            IMarkerView marker;
            ITraceView trace;

            // If the trace is not connected with the control, the action is always enabled; the
            // marker checks matter only on a connected trace.
            GetActiveMarkerAndTrace( out marker, out trace );

            var result = 
                // trace connect is not checked, return true
                !trace.IsConnectedWithCtrl
                // all condition is satisfied, check marker is visible
                || (marker.IsVisible
                    && trace.IsMkrFreq
                    && marker.IsXDataUnits);

            return result;
        }

        /// <summary>
        /// checks visibility, trace connect && marker visible && trace.isfreq && xdataunit is freq && delta
        /// </summary>
        /// <returns></returns>
        private bool IsDeltaVisible( )
        {
            IMarkerView marker;
            ITraceView trace;

            // Same rule as IsVisible, and the marker must also be relative.
            GetActiveMarkerAndTrace( out marker, out trace );

            var result =
                !trace.IsConnectedWithCtrl
                || (marker.IsVisible
                    && trace.IsMkrFreq
                    && marker.IsXDataUnits
                    && marker.IsRelative);

            return result;
        }
        #endregion

        #region Private Data Member
        private ILteaMeasurementDisplay _lteMeasInterface;

        // parameters being supervised
        private IIntParameter _selectedMarker;
        private IIntParameterArray _markerTraceNumArray;
        private IEnumParameterArray _markerModeArray;
        private IParameterArray _yCoordinateArray;
        /// <summary>
        /// Holds the parameters whose change makes each action check its read-only state again.
        /// </summary>
        private List<object> _superiorList = new List<object>();
        #endregion
    }
}
