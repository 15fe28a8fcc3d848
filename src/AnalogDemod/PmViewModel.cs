/*
 * Builds the presentation layer for the phase-modulation analog demodulation measurement on top of
 * the shared ADemod base view model. Initialize creates the view data, views, panels and
 * measurement bar, then ties marker parameters and view selection to the "ActiveViewName" and
 * "MarkerTableState" parameters. AddDependencies keeps these two parameters in step, so switching
 * the marker table on or off swaps a plain view for its marker-table variant and back. The marker
 * unit overrides choose X and Y units per marker index, reading the PM-specific unit parameters
 * for waveform and AF spectrum traces.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.AnalogDemod {
    public class PmViewModel : ADemodMeasBaseViewModel {
        public PmViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext) {

            // It is a base class. So, initialize is called in this class
            if (GetType() == typeof(PmViewModel)) {

                // Only the exact type runs Initialize here; a derived class skips it so it can
                // finish its own setup and call Initialize itself.
                Initialize();
            }
        }

        protected void Initialize() {
            // Please call me first
            base.Initialize();

            // The parent argument is null, so the view data gets no parent of its own here.
            ViewData = new PmMeasViewData(Measurement, null, ServiceContext);

            // These steps run after base.Initialize and after ViewData is set.
            AddViews();
            AddHardkeyPanels();
            AddMeasBar();
            AddBlockDiagram();

            var activeViewName = Data.SafeGet<IStringParameter>("ActiveViewName");
            // Covers marker indices 0 through 11, and each marker gets its own modifier.
            for (var i = 0; i < 12; i ++) {
                var markerValue = _markerSettingsFactory.GetMarkerTableViewParameter(i);
                Action<ParamValue> action = (param) => {
                    // The lambda reads activeViewName at evaluation time, so the marker's table
                    // value becomes read-only whenever the Quad view is active and editable again
                    // otherwise.
                    param.IsReadOnly = activeViewName.Value.Equals("Quad");
                };
                // Passing activeViewName as the watched parameter lets the modifier run again when
                // the view name changes.
                markerValue.Modifier = new ValueModifier<ParamValue>(action, activeViewName);
            }

            // Recall user view state
            RecallUserViewState();
        }

        #region Overridable Methods

        protected override void AddTraceHardkeyPanel() {
            AddChild(new ADemodTraceDetectorHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext));
        }

        protected override void AddViews() {
            base.AddViews();

            var viewInfos = new Dictionary<object, string>();
            viewInfos.Add(ADemodViews.Quad, "Quad");
            viewInfos.Add(ADemodViews.RfSpectrum, "RF Spectrum");
            viewInfos.Add(ADemodViews.DemodWaveform, "Demod Waveform");
            viewInfos.Add(ADemodViews.AfSpectrum, "AF Spectrum");
        }

        /// <summary>
        /// Couples view selection and marker table state in both directions. For example, with "AF
        /// Spectrum" active, turning MarkerTableState on moves to "AfSpectrumMarkerTable", and
        /// turning it off returns to "AF Spectrum".
        /// </summary>
        protected override void AddDependencies() {
            var markerTableState = Data.SafeGet<IBooleanParameter>("MarkerTableState");
            var activeViewName = Data.SafeGet<IStringParameter>("ActiveViewName");

            // ActiveViewNameDependency
            Func<bool> initCondition = () => true;

            // Choosing any of the four plain views clears the table flag, and choosing any of the
            // three table views sets it. Any other view name leaves the flag unchanged.
            Action activeViewNameChangedAction = () => {
                switch (activeViewName.Value) {
                    case "Quad" :
                    case "RF Spectrum" :
                    case "Demod Waveform" :
                    case "AF Spectrum" :
                        // If markerTableState is true, markerTableState should be change to false
                        markerTableState.Value = false;
                        break;

                    case "RfSpectrumMarkerTable" :
                    case "DemodWfmMarkerTable" :
                    case "AfSpectrumMarkerTable" :
                        // If markerTableState is false, markerTableState should be change to true
                        markerTableState.Value = true;
                        break;
                }
            };

            AddValue(
                new DependencyValue(
                    Data,
                    "ActiveViewNameDependency",
                    initCondition(),
                    activeViewName
                ) { ChangedAction = activeViewNameChangedAction }
            );

            // MarkerDataViewModeDependency
            Action markerTableStateChangedAction = () => {
                var info = Measurement.MeasurementInfo;
                // Quad has no marker-table variant, so turning the table on while Quad is active
                // matches no case and changes nothing.
                if(markerTableState.Value) {
                    switch(activeViewName.Value) {
                        case "RF Spectrum" :
                            // ActiveViewInfo is updated before the name changes, so the
                            // measurement info already points at the new view when the name-change
                            // dependency fires.
                            info.ActiveViewInfo = info.ViewInfos[(int)ADemodViews.RfSpectrumMarkerTable];
                            activeViewName.Value = "RfSpectrumMarkerTable";
                            break;

                        case "Demod Waveform" :
                            info.ActiveViewInfo = info.ViewInfos[(int)ADemodViews.DemodWaveformMarkerTable];
                            activeViewName.Value = "DemodWfmMarkerTable";
                            break;

                        case "AF Spectrum" :
                            info.ActiveViewInfo = info.ViewInfos[(int)ADemodViews.AfSpectrumMarkerTable];
                            activeViewName.Value = "AfSpectrumMarkerTable";
                            break;
                    }
                }
                else {
                    // This branch is the reverse mapping and restores the plain view that matches
                    // the current marker-table view.
                    switch(activeViewName.Value) {
                        case "RfSpectrumMarkerTable" :
                            info.ActiveViewInfo = info.ViewInfos[(int)ADemodViews.RfSpectrum];
                            activeViewName.Value = "RF Spectrum";
                            break;

                        case "DemodWfmMarkerTable" :
                            info.ActiveViewInfo = info.ViewInfos[(int)ADemodViews.DemodWaveform];
                            activeViewName.Value = "Demod Waveform";
                            break;

                        case "AfSpectrumMarkerTable" :
                            info.ActiveViewInfo = info.ViewInfos[(int)ADemodViews.AfSpectrum];
                            activeViewName.Value = "AF Spectrum";
                            break;
                    }
                }
            };

            AddValue(
                new DependencyValue(
                    Data,
                    "MarkerTableViewDependency",
                    initCondition(),
                    markerTableState
                ) { ChangedAction = markerTableStateChangedAction }
            );
        }

        protected override void RegisterMarkerTableKey(MarkerSettingsPanelFactory markerSettingsFactory) {
            // The marker table softkey is bound to the same "MarkerTableState" parameter that the
            // dependencies above watch.
            markerSettingsFactory.RegisterMarkerTableKey("MarkerTableState");
        }

        /// <summary>
        /// Index 0 and index 5 use frequency on the X axis, and every other index uses time.
        /// </summary>
        protected override Units GetMarkerXUnit(int i) {
            switch (i) {
                case 0 :
                case 5 : return UnitTerminations.FrequencyUnits;
            }
            return UnitTerminations.TimeUnits;
        }

        /// <summary>
        /// Index 0 reports amplitude, and index 5 follows the AF spectrum unit setting.
        /// </summary>
        protected override Units GetMarkerYUnit(int i) {
            switch (i) {
                case 0 : return UnitTerminations.AmplitudeUnits;
                case 5 : return GetAfSpectrumTraceUnit();
                default: {
                    // All remaining indices follow the PM waveform unit: Radian gives radians, and
                    // any other value gives degrees.
                    var unit = Data.SafeGet<IEnumParameter>("DemodWaveformUnitPM");
                    return unit.Value.Equals(DemodWfmUnitPM.Radian) ? UnitTerminations.RadianUnits : UnitTerminations.DegreeUnits;
                }
            }
        }

        #endregion
        
        #region Private Methods

        private Units GetAfSpectrumTraceUnit() {
            var unitParam = Data.SafeGet<IEnumParameter>("AfSpectrumUnitPM");
            switch ((AfSpectrumUnitPM)unitParam.Value) {
                case AfSpectrumUnitPM.Degree         : return UnitTerminations.DegreeUnits;
                case AfSpectrumUnitPM.DbRadian       : return UnitTerminations.DbRadianUnits;
                case AfSpectrumUnitPM.DbDegree       : return UnitTerminations.DbDegreeUnits;
                case AfSpectrumUnitPM.Radian         :
                // Radian and any value not listed above both fall back to radian units.
                default                              : return UnitTerminations.RadianUnits;
            }
        }

        #endregion
    }
}
