/*
 * Drives the Y-scale panel for demodulation results. It decides which stored scale parameters the
 * four panel controls (reference level, scale per division, reference position, auto scale) are
 * bound to, and which units and converter each numeric control uses. A dependency on the IQ
 * normalize state and the modulation format recomputes five unit fields and, for the currently
 * selected result, reapplies units straight away. When the selected result changes,
 * UpdateAmptdScaleParams maps the result's leaf token name to parameter names and units, toggles
 * control visibility and binds the controls. SetUnit is the one place that turns a Units value
 * into a unit set and converter on a control.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(YScalePanelView))]
    internal sealed class YScalePanelViewModel: SettingsPanelViewModelEx
    {
        #region Properties

        #region Private

        /// <summary>
        /// Y-axis unit for IQ time, eye and constellation traces: no units when normalized,
        /// frequency units when IsFskFormat or IsCpmFmFormat is true, and volts otherwise. Like the
        /// other unit fields, it is written only by the dependency's ChangedAction and read when
        /// units are applied.
        /// </summary>
        private Units _iqPolarYAxisUnit;

        /// <summary>
        /// Reference-level unit for the IQ meas and ref spectrum traces: dB when normalized, dBHz
        /// in the FSK or CPM-FM case, and dBm otherwise. Their scale per division is dB in every
        /// case.
        /// </summary>
        private Units _specTrcYRefUnit;

        //Control the unit of parameter ReferenceLevel (Y-Axis Reference) and ScalePerDivision (Y-Axis Scale/Div) of Mag Error Trace
        private Units _magErrTrcYAxisUnit;

        /// <summary>
        /// Error vector time unit: percent when normalized, otherwise frequency or volts chosen by
        /// format, in the same way as the IQ unit.
        /// </summary>
        private Units _evmTimeTrcYAxisUnit;

        /// <summary>
        /// Error vector spectrum reference unit: dB% when normalized, otherwise dBHz or dBm by
        /// format. dB% and dBHz are built with new Units, so SetUnit matches them by unit string,
        /// not by reference.
        /// </summary>
        private Units _evmSpecTrcYRefUnit;

        /// <summary>
        /// One converter per unit family that SetUnit recognizes. This class only reads these
        /// fields, in SetUnit, which hands each one to the control whose units match.
        /// </summary>
        private NumericConverter _dBmConverter;

        private NumericConverter _dBConverter;

        private NumericConverter _dBHzConverter;

        private NumericConverter _dBPercentConverter;

        private NumericConverter _percentConverter;

        private NumericConverter _freqConverter;

        private NumericConverter _timeConverter;

        private NumericConverter _degreeConverter;

        private NumericConverter _voltConverter;
        #endregion
        #endregion

        #region Constructors
        public YScalePanelViewModel(IViewDataEx viewData, ViewModelBase parent) :
            base(viewData, parent, parent.ViewLocator.CreateChild("YScale", LocatorTokenFlags.ReplaceExisting),
                parent.ServiceContext)
        {
            Initialize();

            ValueUtils.AddValuesByName(this, viewData);

            // The dependency is attached only when Data holds an IqNormalizeState boolean
            // parameter; otherwise this class never assigns the unit fields and they keep their
            // default.
            var normalizeState = Data["IqNormalizeState"] as IBooleanParameter;
            if (normalizeState != null)
            {
                // ChangedAction recomputes the unit fields and then, if a result is selected,
                // pushes units and precision directly onto the ReferenceLevel and ScalePerDivision
                // controls without rebinding parameters or changing visibility. For example, with
                // normalize off and an FSK format, IQ traces get frequency units at precision 3
                // and spectra get dBHz. With normalize on, IQ traces get no units at precision 4,
                // Mag Error and error vector time get percent, and the error vector spectrum gets
                // dB%.
                AddValue(new DependencyValue(Data, "IqNormalizeStateDependencyValue", normalizeState, Data.SafeGet<IEnumParameter>("ModulationFormat"))
                {
                    ChangedAction = () =>
                    {
                        // Every unit field is recomputed when the normalize state or the
                        // modulation format changes, and the format is read again each time.
                        _iqPolarYAxisUnit = normalizeState.Value
                                ? Units.NoUnits
                                : DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data)
                                    ? UnitTerminations.FrequencyUnits
                                    : UnitTerminations.VoltUnits;
                        // Precision is 4 for normalized, unitless IQ values, 3 in the FSK or
                        // CPM-FM case, and 2 otherwise.
                        int iqPolarPrecision = normalizeState.Value ? 4 : (DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data)) ? 3 : 2;

                        _specTrcYRefUnit = normalizeState.Value
                                ? UnitTerminations.DbUnits
                                : DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data)
                                ? new Units("dBHz")
                                : UnitTerminations.DbmUnits;

                        // Mag Error depends only on the normalize state, never on the format.
                        _magErrTrcYAxisUnit = normalizeState.Value
                            ? UnitTerminations.PercentUnits
                            : UnitTerminations.VoltUnits;

                        _evmTimeTrcYAxisUnit = normalizeState.Value
                            ? UnitTerminations.PercentUnits
                            : DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data)
                                ? UnitTerminations.FrequencyUnits
                                : UnitTerminations.VoltUnits;

                        // Unlike the IQ precision, a normalized error vector time uses precision
                        // 2, so only the unnormalized FSK or CPM-FM case reaches 3.
                        int evmTimePrecision = normalizeState.Value ? 2 : (DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data)) ? 3 : 2;

                        _evmSpecTrcYRefUnit = normalizeState.Value
                            ? new Units("dB%")
                            : DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data)
                                ? new Units("dBHz")
                                : UnitTerminations.DbmUnits;

                        // Spectrum traces get only their reference level updated here, at this
                        // precision; their scale per division keeps whatever SetUnit last gave it.
                        int notFlatYPrecision = 2;

                        // With no selected result, or an empty locator, the fields are updated but
                        // no control changes until the next selection change.
                        if (NavigationService.SelectedResult != null && NavigationService.SelectedResult.ViewLocator != Locator.Empty)
                        {
                            string resultTokenName = NavigationService.SelectedResult.ViewLocator.LeafTokenName;
                            // Only the names listed here react. Any other result, such as Phase
                            // Error or the channel frequency responses, keeps the units it already
                            // had.
                            switch (resultTokenName)
                            {
                                case "Iq Meas Time (I Eye)":
                                case "Iq Meas Time (Q Eye)":
                                case "Iq Ref Time (I Eye)":
                                case "Iq Ref Time (Q Eye)":
                                    SetUnit("ReferenceLevel", _iqPolarYAxisUnit, iqPolarPrecision);
                                    SetUnit("ScalePerDivision", _iqPolarYAxisUnit, iqPolarPrecision);
                                    break;
                                // This group applies the same unit and precision as the eye group
                                // above.
                                case "Iq Meas Time (IQ)":
                                case "Iq Meas Time (Const)":
                                case "Iq Meas Time (Imag)":
                                case "Iq Meas Time (Real)":
                                case "Iq Ref Time (IQ)":
                                case "Iq Ref Time (Const)":
                                case "Iq Ref Time (Imag)":
                                case "Iq Ref Time (Real)":
                                    SetUnit("ReferenceLevel", _iqPolarYAxisUnit, iqPolarPrecision);
                                    SetUnit("ScalePerDivision", _iqPolarYAxisUnit, iqPolarPrecision);
                                    break;
                                case "Iq Meas Spectrum":
                                case "Iq Ref Spectrum":
                                    SetUnit("ReferenceLevel", _specTrcYRefUnit, notFlatYPrecision);
                                    break;
                                case "Error Vector Spectrum":
                                    // Unit strings dB% and dBHz reach SetUnit's string-matched
                                    // branches rather than a shared unit set.
                                    SetUnit("ReferenceLevel", _evmSpecTrcYRefUnit, notFlatYPrecision);
                                    break;
                                // No precision is passed, so SetUnit's default of 2 applies.
                                case "Mag Error":
                                    SetUnit("ReferenceLevel", _magErrTrcYAxisUnit);
                                    SetUnit("ScalePerDivision", _magErrTrcYAxisUnit);
                                    break;
                                case "Error Vector Time":
                                    // The FSK or CPM-FM case shows frequency units at precision 3
                                    // here, while a normalized trace shows percent at 2.
                                    SetUnit("ReferenceLevel", _evmTimeTrcYAxisUnit, evmTimePrecision);
                                    SetUnit("ScalePerDivision", _evmTimeTrcYAxisUnit, evmTimePrecision);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                });
            }
        }
        #endregion

        #region Behavior

        /// <summary>
        /// Each selection change rebinds the panel to the newly selected result through its
        /// locator.
        /// </summary>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            UpdateAmptdScaleParams(e.Selection);
        }

        /// <summary>
        /// Each case picks four Data parameter names that share one suffix, plus the units for
        /// reference and per-division. The default case and an empty locator leave visible false,
        /// which hides all four controls.
        /// </summary>
        private void UpdateAmptdScaleParams(Locator locator)
        {
            var visible = false;
            var refValuesName = string.Empty;
            var divValuesName = string.Empty;
            var refPositionValuesName = string.Empty;
            var autoScaleValuesName = string.Empty;
            var refUnits = Units.NoUnits;
            var divUnits = Units.NoUnits;
            // Precision here is fixed at 2 for every trace, so a selection change replaces the 3
            // or 4 that ChangedAction may have set for IQ and error vector traces.
            const int precision = 2;
            if (locator != Locator.Empty)
            {
                switch (locator.LeafTokenName)
                {
                    // Envelope and instrument spectrum traces use fixed units: dBm for the
                    // reference and dB per division.
                    case "Raw Main Time":
                        refValuesName = "YScaleRefIqRawEnvelope";
                        divValuesName = "YScaleDivIqRawEnvelope";
                        refPositionValuesName = "YScaleRefPosIqRawEnvelope";
                        autoScaleValuesName = "YScaleAutoIqRawEnvelope";
                        refUnits = UnitTerminations.DbmUnits;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    case "Search Time":
                        refValuesName = "YScaleRefIqSearchTimeEnvelope";
                        divValuesName = "YScaleDivIqSearchTimeEnvelope";
                        refPositionValuesName = "YScaleRefPosIqSearchTimeEnvelope";
                        autoScaleValuesName = "YScaleAutoIqSearchTimeEnvelope";
                        refUnits = UnitTerminations.DbmUnits;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    case "Time":
                        refValuesName = "YScaleRefIqTimeEnvelope";
                        divValuesName = "YScaleDivIqTimeEnvelope";
                        refPositionValuesName = "YScaleRefPosIqTimeEnvelope";
                        autoScaleValuesName = "YScaleAutoIqTimeEnvelope";
                        refUnits = UnitTerminations.DbmUnits;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    case "Spectrum":
                        refValuesName = "YScaleRefInstSpectrum";
                        divValuesName = "YScaleDivInstSpectrum";
                        refPositionValuesName = "YScaleRefPosInstSpectrum";
                        autoScaleValuesName = "YScaleAutoInstSpectrum";
                        refUnits = UnitTerminations.DbmUnits;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    // Only the reference unit here follows the format-dependent field; the
                    // per-division unit stays dB.
                    case "Iq Meas Spectrum":
                        refValuesName = "YScaleRefIqMeasSpectrum";
                        divValuesName = "YScaleDivIqMeasSpectrum";
                        refPositionValuesName = "YScaleRefPosIqMeasSpectrum";
                        autoScaleValuesName = "YScaleAutoIqMeasSpectrum";
                        refUnits = _specTrcYRefUnit;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    case "Iq Ref Spectrum":
                        refValuesName = "YScaleRefIqRefSpectrum";
                        divValuesName = "YScaleDivIqRefSpectrum";
                        refPositionValuesName = "YScaleRefPosIqRefSpectrum";
                        autoScaleValuesName = "YScaleAutoIqRefSpectrum";
                        refUnits = _specTrcYRefUnit;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    // All four eye-diagram results share one parameter set, meas and ref alike,
                    // whereas the IQ, constellation, real and imag views are split into meas and
                    // ref sets.
                    case "Iq Meas Time (I Eye)":
                    case "Iq Meas Time (Q Eye)":
                    case "Iq Ref Time (I Eye)":
                    case "Iq Ref Time (Q Eye)":
                        refValuesName = "YScaleRefEyeDiagram";
                        divValuesName = "YScaleDivEyeDiagram";
                        refPositionValuesName = "YScaleRefPosEyeDiagram";
                        autoScaleValuesName = "YScaleAutoEyeDiagram";
                        refUnits = _iqPolarYAxisUnit;
                        divUnits = _iqPolarYAxisUnit;
                        visible = true;
                        break;
                    case "Iq Meas Time (IQ)":
                    case "Iq Meas Time (Const)":
                        refValuesName = "YScaleRefIqMeasConstln";
                        divValuesName = "YScaleDivIqMeasConstln";
                        refPositionValuesName = "YScaleRefPosIqMeasConstln";
                        autoScaleValuesName = "YScaleAutoIqMeasConstln";
                        refUnits = _iqPolarYAxisUnit;
                        divUnits = _iqPolarYAxisUnit;
                        visible = true;
                        break;
                    case "Iq Ref Time (IQ)":
                    case "Iq Ref Time (Const)":
                        refValuesName = "YScaleRefIqRefConstln";
                        divValuesName = "YScaleDivIqRefConstln";
                        refPositionValuesName = "YScaleRefPosIqRefConstln";
                        autoScaleValuesName = "YScaleAutoIqRefConstln";
                        refUnits = _iqPolarYAxisUnit;
                        divUnits = _iqPolarYAxisUnit;
                        visible = true;
                        break;
                    case "Iq Meas Time (Real)":
                    case "Iq Meas Time (Imag)":
                        refValuesName = "YScaleRefIqMeasTime";
                        divValuesName = "YScaleDivIqMeasTime";
                        refPositionValuesName = "YScaleRefPosIqMeasTime";
                        autoScaleValuesName = "YScaleAutoIqMeasTime";
                        refUnits = _iqPolarYAxisUnit;
                        divUnits = _iqPolarYAxisUnit;
                        visible = true;
                        break;
                    case "Iq Ref Time (Real)":
                    case "Iq Ref Time (Imag)":
                        refValuesName = "YScaleRefIqRefTime";
                        divValuesName = "YScaleDivIqRefTime";
                        refPositionValuesName = "YScaleRefPosIqRefTime";
                        autoScaleValuesName = "YScaleAutoIqRefTime";
                        refUnits = _iqPolarYAxisUnit;
                        divUnits = _iqPolarYAxisUnit;
                        visible = true;
                        break;
                    // Mag Error uses its normalize-dependent unit on both axes, so a normalized
                    // trace shows percent for the reference and per-division alike.
                    case "Mag Error":
                        refValuesName = "YScaleRefMag";
                        divValuesName = "YScaleDivMag";
                        refPositionValuesName = "YScaleRefPosMag";
                        autoScaleValuesName = "YScaleAutoMag";
                        refUnits = _magErrTrcYAxisUnit;
                        divUnits = _magErrTrcYAxisUnit;
                        visible = true;
                        break;
                    // Phase traces, both error and channel response, use degrees on both axes
                    // regardless of format or normalize state.
                    case "Phase Error":
                        refValuesName = "YScaleRefPhase";
                        divValuesName = "YScaleDivPhase";
                        refPositionValuesName = "YScaleRefPosPhase";
                        autoScaleValuesName = "YScaleAutoPhase";
                        refUnits = UnitTerminations.DegreeUnits;
                        divUnits = UnitTerminations.DegreeUnits;
                        visible = true;
                        break;
                    case "Error Vector Time":
                        refValuesName = "YScaleRefEvm";
                        divValuesName = "YScaleDivEvm";
                        refPositionValuesName = "YScaleRefPosEvm";
                        autoScaleValuesName = "YScaleAutoEvm";
                        refUnits = _evmTimeTrcYAxisUnit;
                        divUnits = _evmTimeTrcYAxisUnit;
                        visible = true;
                        break;
                    case "Error Vector Spectrum":
                        refValuesName = "YScaleRefEvmSpectrum";
                        divValuesName = "YScaleDivEvmSpectrum";
                        refPositionValuesName = "YScaleRefPosEvmSpectrum";
                        autoScaleValuesName = "YScaleAutoEvmSpectrum";
                        refUnits = _evmSpecTrcYRefUnit;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    case "Ch Freq Response (Amptd)":
                        refValuesName = "YScaleRefAmptdVsFreq";
                        divValuesName = "YScaleDivAmptdVsFreq";
                        refPositionValuesName = "YScaleRefPosAmptdVsFreq";
                        autoScaleValuesName = "YScaleAutoAmptdVsFreq";
                        refUnits = UnitTerminations.DbUnits;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    case "Ch Freq Response (Phase)":
                        refValuesName = "YScaleRefPhaseVsFreq";
                        divValuesName = "YScaleDivPhaseVsFreq";
                        refPositionValuesName = "YScaleRefPosPhaseVsFreq";
                        autoScaleValuesName = "YScaleAutoPhaseVsFreq";
                        refUnits = UnitTerminations.DegreeUnits;
                        divUnits = UnitTerminations.DegreeUnits;
                        visible = true;
                        break;
                    // Group delay is the only trace that uses time units, which SetUnit pairs with
                    // the time converter.
                    case "Ch Freq Response (Group Delay)":
                        refValuesName = "YScaleRefGroupDelayVsFreq";
                        divValuesName = "YScaleDivGroupDelayVsFreq";
                        refPositionValuesName = "YScaleRefPosGroupDelayVsFreq";
                        autoScaleValuesName = "YScaleAutoGroupDelayVsFreq";
                        refUnits = UnitTerminations.TimeUnits;
                        divUnits = UnitTerminations.TimeUnits;
                        visible = true;
                        break;
                    case "EQ Impulse Response":
                        refValuesName = "YScaleRefEqImpulse";
                        divValuesName = "YScaleDivEqImpulse";
                        refPositionValuesName = "YScaleRefPosEqImpulse";
                        autoScaleValuesName = "YScaleAutoEqImpulse";
                        refUnits = UnitTerminations.DbUnits;
                        divUnits = UnitTerminations.DbUnits;
                        visible = true;
                        break;
                    // Resets explicitly to the initial defaults, so any leaf name not listed hides
                    // the controls.
                    default:
                        refValuesName = string.Empty;
                        divValuesName = string.Empty;
                        refPositionValuesName = string.Empty;
                        autoScaleValuesName = string.Empty;
                        refUnits = Units.NoUnits;
                        divUnits = Units.NoUnits;
                        visible = false;
                        break;
                }
            }
            // The visibility of all four controls is toggled together, including AutoScale.
            ViewModelUtils.ToggleVMVisibility(visible, Values, "ReferenceLevel");
            ViewModelUtils.ToggleVMVisibility(visible, Values, "ScalePerDivision");
            ViewModelUtils.ToggleVMVisibility(visible, Values, "YRefPosition");
            ViewModelUtils.ToggleVMVisibility(visible, Values, "AutoScale");
            // Hidden controls keep their previous units and parameter binding; only a visible
            // result rebinds them.
            if (visible)
            {
                // For example, selecting Iq Meas Spectrum with normalize on gives a dB reference
                // level and dB per division, bound to YScaleRefIqMeasSpectrum and
                // YScaleDivIqMeasSpectrum.
                SetUnit("ReferenceLevel", refUnits, precision);
                SetUnit("ScalePerDivision", divUnits, precision);

                // Each panel control is bound to the Data parameter named by the chosen case, so
                // the same four controls edit different stored settings for each trace.
                ViewModelUtils.SetParameter(Values, "ReferenceLevel", Data, refValuesName);
                ViewModelUtils.SetParameter(Values, "ScalePerDivision", Data, divValuesName);
                ViewModelUtils.SetParameter(Values, "YRefPosition", Data, refPositionValuesName);
                ViewModelUtils.SetParameter(Values, "AutoScale", Data, autoScaleValuesName);
            }
        }

        /// <summary>
        /// Looks up the numeric control by key and replaces both its Units and its Converter, based
        /// on the first unit's string. The branches are tried in order and the first match wins.
        /// For example, new Units("dBHz") fails the NoUnits reference test and every shared unit
        /// set, reaches the dBHz branch, and gets a fresh dBHz unit set with _dBHzConverter.
        /// </summary>
        private void SetUnit(string paramValueKey, Units units, int precision = 2)
        {
            var param = (NumericParamValue) Values[paramValueKey];
            // NoUnits is matched by reference, before units[0] is read, and it clears the
            // converter.
            if (ReferenceEquals(units, Units.NoUnits))
            {
                param.Units = Units.NoUnits;
                param.Converter = null;
            }
            else if (units[0].UnitString == UnitTerminations.FrequencyUnits[0].UnitString)
            {
                param.Units = UnitTerminations.FrequencyUnits;
                param.Converter = _freqConverter;
            }
            else if (units[0].UnitString == UnitTerminations.TimeUnits[0].UnitString)
            {
                param.Units = UnitTerminations.TimeUnits;
                param.Converter = _timeConverter;
            }
            else if (units[0].UnitString == UnitTerminations.VoltUnits[0].UnitString)
            {
                param.Units = UnitTerminations.VoltUnits;
                param.Converter = _voltConverter;
            }
            else if (units[0].UnitString == UnitTerminations.DegreeUnits[0].UnitString)
            {
                param.Units = UnitTerminations.DegreeUnits;
                param.Converter = _degreeConverter;
            }
            else if (units[0].UnitString == UnitTerminations.PercentUnits[0].UnitString)
            {
                param.Units = UnitTerminations.PercentUnits;
                param.Converter = _percentConverter;
            }
            else if (units[0].UnitString == UnitTerminations.DbmUnits[0].UnitString)
            {
                param.Units = UnitTerminations.DbmUnits;
                param.Converter = _dBmConverter;
            }
            else if (units[0].UnitString == UnitTerminations.DbUnits[0].UnitString)
            {
                param.Units = UnitTerminations.DbUnits;
                param.Converter = _dBConverter;
            }
            else if (units[0].UnitString == "dBHz")
            {
                param.Units = new Units("dBHz");
                param.Converter = _dBHzConverter;
            }
            else if (units[0].UnitString == "dB%")
            {
                param.Units = new Units("dB%");
                param.Converter = _dBPercentConverter;
            }
            else
            {
                // Any other unit string raises a debug assertion and leaves the control's units
                // and converter unchanged.
                AssertUtil.DebugAssert("Unspecified units in YScalePanelViewModel.SetUnit()", false);
            }
        }
        #endregion
    }
}
