/*
 * A settings panel view model for the X-axis scale controls of demodulation traces. When the
 * selected result changes, OnSelectedResultChanged maps the trace's leaf name to a set of data
 * keys and flags. It then shows or hides the controls, sets their labels, picks units and
 * converters for XScaleRef and XScalePerDiv, and binds each control to its per-trace data key. The
 * constructor attaches an XAxisUnit change handler that switches those two controls between symbol
 * and time units, and Activated re-runs that handler when an IqErrorTraceViewModel is selected.
 * All steps share the base class's Values entries and the three converter fields.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Types;
using ValueConverter = Keysight.XFramework.Common.ValueConverter;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    using Agilent.SA.Application.ResourceCatalog;


    /// <summary>
    /// The View attribute pairs this view model with DDemodSweepXScalePanelView; the base panel is
    /// built with an XScale child locator and the parent's ServiceContext.
    /// </summary>
    [View(typeof(DDemodSweepXScalePanelView))]
    internal class DDemodSweepXScalePanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// One converter of each kind is held per panel and assigned to both XScaleRef and
        /// XScalePerDiv, so switching units swaps references to these shared instances; SetUnit, by
        /// contrast, builds a new converter on every call.
        /// </summary>
        private NumericConverter _symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits, 2);
        /// <summary>
        /// The frequency converter takes its own units list built from a string, separate from the
        /// UnitTerminations.FrequencyUnits that SetFreqUnit assigns to the parameter's Units.
        /// </summary>
        private NumericConverter _freqConverter = new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
        /// <summary>
        /// The field is typed NumericConverter but holds a TimeConverter, so TimeConverter must
        /// derive from NumericConverter for this assignment to compile.
        /// </summary>
        private NumericConverter _timeConverter = new TimeConverter(2);

        public DDemodSweepXScalePanelViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild(SoftpanelResources.XScale), parent.ServiceContext)
        {
            // Initialize runs before the values are added from viewData, and both run before any
            // Values lookup in this constructor.
            Initialize();

            // The lookups that follow expect entries named XAxisUnit, XScaleRef and XScalePerDiv
            // in Values.
            ValueUtils.AddValuesByName(this, viewData);

            // The as-cast yields null when XAxisUnit is missing or is not an EnumParamValue; in
            // that case no handler is attached, and later code that reads XAxisUnit checks for
            // null the same way.
            EnumParamValue xAxisTimeUnit = Values["XAxisUnit"] as EnumParamValue;
            if (xAxisTimeUnit != null)
            {
                // The lambda captures xAxisTimeUnit and looks up XScaleRef and XScalePerDiv each
                // time it runs, so it acts on whatever entries Values holds at call time.
                // Activated and the user's unit change both end up here.
                xAxisTimeUnit.OnChange = () =>
                {
                    // These as-casts are not null-checked, so the handler requires both entries to
                    // be NumericParamValue instances when it runs.
                    NumericParamValue xScaleRef = Values["XScaleRef"] as NumericParamValue;
                    NumericParamValue xScalePerDiv = Values["XScalePerDiv"] as NumericParamValue;

                    // Only TraceTimeUnit.Symbols selects symbol units; every other XAxisUnit value
                    // falls to the time branch.
                    if (xAxisTimeUnit.Value.Equals(TraceTimeUnit.Symbols))
                    {
                        xScaleRef.Units = UnitTerminations.SymbolsUnits;
                        xScaleRef.Converter = _symbolConverter;

                        xScalePerDiv.Units = UnitTerminations.SymbolsUnits;
                        xScalePerDiv.Converter = _symbolConverter;
                    }
                    else
                    {
                        // Both controls always get the same unit family, so reference and width
                        // stay in matching units after each switch.
                        xScaleRef.Units = UnitTerminations.TimeUnits;
                        xScaleRef.Converter = _timeConverter;

                        xScalePerDiv.Units = UnitTerminations.TimeUnits;
                        xScalePerDiv.Converter = _timeConverter;
                    }
                };
            }
        }

        protected override void Activated(object view)
        {
            // The base activation runs first, then the units are reapplied on top of it.
            base.Activated(view);

            //Need to check if we are navigated to IQ Error trace because "Time"
            //and "Proc..." radio buttons use XScale Panel but do not have symbol X axis.
            if (NavigationService.SelectedResult is IqErrorTraceViewModel)
            {
                var xAxisTimeUnit = Values["XAxisUnit"] as EnumParamValue;
                if (xAxisTimeUnit != null)
                {
                    // The handler set in the constructor is invoked directly, without any value
                    // change, so XScaleRef and XScalePerDiv take their units from the current
                    // XAxisUnit selection.
                    xAxisTimeUnit.OnChange();
                }
            }
        }

        /// <summary>
        /// Every local starts at its "not available" default, so an empty selection skips the
        /// switch and reaches the visibility step with all X-scale controls hidden and nothing
        /// rebound.
        /// </summary>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            bool isXScaleAvailable = false;
            bool isFrequencyParam = false;
            bool isSwitchableParam = false;
            bool isEyeDiag = false;
            bool isXUnitAvailable = false;

            string refValKey = string.Empty;
            string scaleWidthKey = string.Empty;
            string refPositionKey = string.Empty;
            string autoKey = string.Empty;
            string xUnitKey = string.Empty;
            string inheritXunit = string.Empty;
            string defaultUnit = string.Empty;

            // BB-650 Added when the selection is Empty
            if (e.Selection != Locator.Empty)
            {
                // The match is an exact string comparison on the leaf token name; any name not
                // listed, including a differently spelled one, takes the default branch.
                switch (e.Selection.LeafTokenName)
                {
                    //TimeTraces
                    case "Raw Main Time":
                        // The time-envelope traces set isSwitchableParam, which later fixes
                        // XScaleRef and XScalePerDiv to time units through SetTimeUnit. XAxisUnit
                        // stays hidden for these traces.
                        refValKey = "XScaleRefIqRawEnvelope";
                        scaleWidthKey = "XScaleWidthIqRawEnvelope";
                        refPositionKey = "XScaleRefPosIqRawEnvelope";
                        autoKey = "XScaleAutoIqRawEnvelope";
                        xUnitKey = "XScaleTimeUnitIqRawEnvelope";
                        inheritXunit = "s";
                        defaultUnit = "s";
                        isXScaleAvailable = true;
                        isFrequencyParam = false;
                        isSwitchableParam = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Search Time":
                        refValKey = "XScaleRefIqSearchTimeEnvelope";
                        scaleWidthKey = "XScaleWidthIqSearchTimeEnvelope";
                        refPositionKey = "XScaleRefPosIqSearchTimeEnvelope";
                        autoKey = "XScaleAutoIqSearchTimeEnvelope";
                        xUnitKey = "XScaleTimeUnitIqSearchTimeEnvelope";
                        inheritXunit = "s";
                        defaultUnit = "s";
                        isXScaleAvailable = true;
                        isFrequencyParam = false;
                        isSwitchableParam = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Time":
                        refValKey = "XScaleRefIqTimeEnvelope";
                        scaleWidthKey = "XScaleWidthIqTimeEnvelope";
                        refPositionKey = "XScaleRefPosIqTimeEnvelope";
                        autoKey = "XScaleAutoIqTimeEnvelope";
                        xUnitKey = "XScaleTimeUnitIqTimeEnvelope";
                        inheritXunit = "s";
                        defaultUnit = "s";
                        isXScaleAvailable = true;
                        isFrequencyParam = false;
                        isSwitchableParam = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;

                    //Frequency traces
                    case "Spectrum":
                        // Spectrum-type traces set isFrequencyParam, so both controls get
                        // frequency units and the shared frequency converter. The "Hz" strings are
                        // not read on that path.
                        refValKey = "XScaleRefInstSpectrum";
                        scaleWidthKey = "XScaleWidthInstSpectrum";
                        refPositionKey = "XScaleRefPosInstSpectrum";
                        autoKey = "XScaleAutoInstSpectrum";
                        xUnitKey = "XScaleTimeUnitInstSpectrum";
                        inheritXunit = "Hz";
                        defaultUnit = "Hz";
                        isFrequencyParam = true;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;

                    //IQ traces
                    case "Iq Meas Time (I Eye)":
                    case "Iq Meas Time (Q Eye)":
                    case "Iq Ref Time (I Eye)":
                    case "Iq Ref Time (Q Eye)":
                        // All four eye-diagram traces share one key set. isEyeDiag shows
                        // EyeTraceInterval and switches the reference labels to their symbol
                        // wording.
                        refValKey = "XScaleRefEyeDiagram";
                        scaleWidthKey = "XScaleWidthEyeDiagram";
                        refPositionKey = "XScaleRefPosEyeDiagram";
                        autoKey = "XScaleAutoEyeDiagram";
                        xUnitKey = "XScaleTimeUnitEyeDiagram";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isXScaleAvailable = true;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isEyeDiag = true;
                        isXUnitAvailable = false;
                        break;
                    case "Iq Meas Time (IQ)":
                    case "Iq Meas Time (Const)":
                        // Constellation traces use symbol units with XAxisUnit hidden, so
                        // SetSwitchableParams falls back to SetUnit with SymbolsUnitFull as a
                        // fixed unit.
                        refValKey = "XScaleRefIqMeasConstln";
                        scaleWidthKey = "XScaleWidthIqMeasConstln";
                        refPositionKey = "XScaleRefPosIqMeasConstln";
                        autoKey = "XScaleAutoIqMeasConstln";
                        xUnitKey = "XScaleTimeUnitIqMeasConstln";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Iq Ref Time (IQ)":
                    case "Iq Ref Time (Const)":
                        refValKey = "XScaleRefIqRefConstln";
                        scaleWidthKey = "XScaleWidthIqRefConstln";
                        refPositionKey = "XScaleRefPosIqRefConstln";
                        autoKey = "XScaleAutoIqRefConstln";
                        xUnitKey = "XScaleTimeUnitIqRefConstln";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Iq Meas Time (Real)":
                    case "Iq Meas Time (Imag)":
                        // Real and Imag traces set isXUnitAvailable, so XAxisUnit is shown and
                        // bound to this trace's time-unit key. XScaleRef and XScalePerDiv then
                        // follow its Symbols or time value instead of the fixed unit string.
                        refValKey = "XScaleRefIqMeasTime";
                        scaleWidthKey = "XScaleWidthIqMeasTime";
                        refPositionKey = "XScaleRefPosIqMeasTime";
                        autoKey = "XScaleAutoIqMeasTime";
                        xUnitKey = "XScaleTimeUnitIqMeasTime";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = true;
                        break;
                    case "Iq Ref Time (Real)":
                    case "Iq Ref Time (Imag)":
                        refValKey = "XScaleRefIqRefTime";
                        scaleWidthKey = "XScaleWidthIqRefTime";
                        refPositionKey = "XScaleRefPosIqRefTime";
                        autoKey = "XScaleAutoIqRefTime";
                        xUnitKey = "XScaleTimeUnitIqRefTime";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = true;
                        break;
                    case "Iq Meas Spectrum":
                        refValKey = "XScaleRefIqMeasSpectrum";
                        scaleWidthKey = "XScaleWidthIqMeasSpectrum";
                        refPositionKey = "XScaleRefPosIqMeasSpectrum";
                        autoKey = "XScaleAutoIqMeasSpectrum";
                        xUnitKey = "XScaleTimeUnitIqMeasSpectrum";
                        inheritXunit = "Hz";
                        defaultUnit = "Hz";
                        isFrequencyParam = true;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Iq Ref Spectrum":
                        refValKey = "XScaleRefIqRefSpectrum";
                        scaleWidthKey = "XScaleWidthIqRefSpectrum";
                        refPositionKey = "XScaleRefPosIqRefSpectrum";
                        autoKey = "XScaleAutoIqRefSpectrum";
                        xUnitKey = "XScaleTimeUnitIqRefSpectrum";
                        inheritXunit = "Hz";
                        defaultUnit = "Hz";
                        isFrequencyParam = true;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Mag Error":
                        refValKey = "XScaleRefMagErr";
                        scaleWidthKey = "XScaleWidthMagErr";
                        refPositionKey = "XScaleRefPosMagErr";
                        autoKey = "XScaleAutoMagErr";
                        // The data keys are read by name from Data, so each string here must match
                        // the data's key exactly; this trace's time-unit key does not follow the
                        // Err suffix used by its other keys.
                        xUnitKey = "XScaleTimeUnitMag";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = true;
                        break;
                    case "Phase Error":
                        refValKey = "XScaleRefPhaseErr";
                        scaleWidthKey = "XScaleWidthPhaseErr";
                        refPositionKey = "XScaleRefPosPhaseErr";
                        autoKey = "XScaleAutoPhaseErr";
                        xUnitKey = "XScaleTimeUnitPhase";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = true;
                        break;
                    case "Error Vector Time":
                        // Like Mag Error and Phase Error, this trace allows the unit switch. For
                        // example, with XAxisUnit set to Symbols, both controls get SymbolsUnits
                        // and the shared symbol converter.
                        refValKey = "XScaleRefEvm";
                        scaleWidthKey = "XScaleWidthEvm";
                        refPositionKey = "XScaleRefPosEvm";
                        autoKey = "XScaleAutoEvm";
                        xUnitKey = "XScaleTimeUnitEvm";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = true;
                        break;
                    case "Error Vector Spectrum":
                        refValKey = "XScaleRefEvmSpectrum";
                        scaleWidthKey = "XScaleWidthEvmSpectrum";
                        refPositionKey = "XScaleRefPosEvmSpectrum";
                        autoKey = "XScaleAutoEvmSpectrum";
                        xUnitKey = "XScaleTimeUnitEvmSpectrum";
                        inheritXunit = "Hz";
                        defaultUnit = "Hz";
                        isFrequencyParam = true;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Ch Freq Response (Amptd)":
                        refValKey = "XScaleRefAmptdVsFreq";
                        scaleWidthKey = "XScaleWidthAmptdVsFreq";
                        refPositionKey = "XScaleRefPosAmptdVsFreq";
                        autoKey = "XScaleAutoAmptdVsFreq";
                        xUnitKey = "XScaleTimeUnitAmptdVsFreq";
                        inheritXunit = "Hz";
                        defaultUnit = "Hz";
                        isFrequencyParam = true;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Ch Freq Response (Phase)":
                        refValKey = "XScaleRefPhaseVsFreq";
                        scaleWidthKey = "XScaleWidthPhaseVsFreq";
                        refPositionKey = "XScaleRefPosPhaseVsFreq";
                        autoKey = "XScaleAutoPhaseVsFreq";
                        xUnitKey = "XScaleTimeUnitPhaseVsFreq";
                        inheritXunit = "Hz";
                        defaultUnit = "Hz";
                        isFrequencyParam = true;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "Ch Freq Response (Group Delay)":
                        refValKey = "XScaleRefGroupDelayVsFreq";
                        scaleWidthKey = "XScaleWidthGroupDelayVsFreq";
                        refPositionKey = "XScaleRefPosGroupDelayVsFreq";
                        autoKey = "XScaleAutoGroupDelayVsFreq";
                        xUnitKey = "XScaleTimeUnitGroupDelayVsFreq";
                        inheritXunit = "Hz";
                        defaultUnit = "Hz";
                        isFrequencyParam = true;
                        isSwitchableParam = false;
                        isXScaleAvailable = true;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                    case "EQ Impulse Response":
                        refValKey = "XScaleRefEqImpulse";
                        scaleWidthKey = "XScaleWidthEqImpulse";
                        refPositionKey = "XScaleRefPosEqImpulse";
                        autoKey = "XScaleAutoEqImpulse";
                        xUnitKey = "XScaleTimeUnitEqImpulse";
                        inheritXunit = SoftpanelResources.SymbolsUnitFull;
                        defaultUnit = SoftpanelResources.SymbolsUnitFull;
                        isXScaleAvailable = true;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isEyeDiag = false;
                        isXUnitAvailable = true;
                        break;
                    // The default branch resets every value explicitly, matching the initial
                    // defaults, so an unknown trace hides all controls exactly as an empty
                    // selection does.
                    default:
                        refValKey = string.Empty;
                        scaleWidthKey = string.Empty;
                        refPositionKey = string.Empty;
                        autoKey = string.Empty;
                        xUnitKey = string.Empty;
                        inheritXunit = string.Empty;                        
                        defaultUnit = string.Empty;
                        isFrequencyParam = false;
                        isSwitchableParam = false;
                        isXScaleAvailable = false;
                        isEyeDiag = false;
                        isXUnitAvailable = false;
                        break;
                }
            }

            // Visibility is updated for every selection, including the empty and default cases, so
            // controls from a previously selected trace do not stay visible.
            ViewModelUtils.ToggleVMVisibility(isXScaleAvailable, Values, "XScaleRef");
            ViewModelUtils.ToggleVMVisibility(isXScaleAvailable, Values, "XScalePerDiv");
            ViewModelUtils.ToggleVMVisibility(isXScaleAvailable, Values, "XScaleRefPos");
            ViewModelUtils.ToggleVMVisibility(isXScaleAvailable, Values, "XScaleAuto");
            ViewModelUtils.ToggleVMVisibility(isXUnitAvailable, Values, "XAxisUnit");
            // EyeTraceInterval is shown only for the four eye-diagram traces.
            ViewModelUtils.ToggleVMVisibility(isEyeDiag, Values, "EyeTraceInterval");

            // When X scale is not available, no labels, units or data bindings change, and the
            // controls keep their previous bindings while hidden.
            if (isXScaleAvailable)
            {
                // The scale control always gets the Width label on this path, while the reference
                // value and position labels depend on whether the trace is an eye diagram.
                UpdateScalePerDivLabel(true);
                UpdateRefValueLabel(isEyeDiag);
                UpdateRefPositionLabel(isEyeDiag);

                // The checks run in order: the switchable-time flag wins, then the frequency flag,
                // then the symbol-based path. For example, "Raw Main Time" takes the first branch
                // even though XAxisUnit is hidden for it.
                if (isSwitchableParam)
                {
                    SetTimeUnit("XScaleRef");
                    SetTimeUnit("XScalePerDiv");
                }
                else if (isFrequencyParam)
                {
                    SetFreqUnit("XScaleRef");
                    SetFreqUnit("XScalePerDiv");
                }
                else
                {
                    // XAxisUnit is bound to the trace's key here, before SetSwitchableParams reads
                    // its Value, and it is bound again further down.
                    if (isXUnitAvailable && Values["XAxisUnit"] is EnumParamValue)
                    {
                        ViewModelUtils.SetParameter(Values, "XAxisUnit", Data, xUnitKey);
                    }
                    // XScaleRef receives inheritXunit and XScalePerDiv receives defaultUnit; every
                    // case sets them to the same string. The flag decides between following
                    // XAxisUnit and using that fixed unit.
                    SetSwitchableParams("XScaleRef", inheritXunit, isXUnitAvailable);
                    SetSwitchableParams("XScalePerDiv", defaultUnit, isXUnitAvailable);
                }

                // Units and converters are set above, before the four controls are bound to this
                // trace's data keys.
                ViewModelUtils.SetParameter(Values, "XScaleRef", Data, refValKey);
                ViewModelUtils.SetParameter(Values, "XScalePerDiv", Data, scaleWidthKey);
                ViewModelUtils.SetParameter(Values, "XScaleRefPos", Data, refPositionKey);
                ViewModelUtils.SetParameter(Values, "XScaleAuto", Data, autoKey);

                if (isXUnitAvailable)
                {
                    // The same null guard as the constructor's applies, so a missing or
                    // differently typed XAxisUnit entry is skipped rather than bound.
                    var xAxisTimeUnit = Values["XAxisUnit"] as EnumParamValue;
                    if (xAxisTimeUnit != null)
                    { 
                        ViewModelUtils.SetParameter(Values, "XAxisUnit", Data, xUnitKey);
                    }
                }
            }
        }

        // BB-59
        private void UpdateScalePerDivLabel(bool isWidth)
        {
            // A direct cast is used here instead of the as-casts used elsewhere, so this method
            // requires XScalePerDiv to be a NumericParamValue.
            var xScalePerDiv = (NumericParamValue)Values["XScalePerDiv"];
            if (isWidth)
            {
                // LabelFunc is given a method group from SoftpanelResources.Methods, not a fixed
                // string.
                xScalePerDiv.LabelFunc = SoftpanelResources.Methods.Width;
            }
            else
            {
                xScalePerDiv.LabelFunc = SoftpanelResources.Methods.ScalePerDiv;
            }
        }

        private void UpdateRefValueLabel(bool isEyeDiagram)
        {
            // The eye-diagram flag passed in from OnSelectedResultChanged chooses between the
            // symbol-reference wording and the plain reference-value wording.
            var xScaleRef = (NumericParamValue)Values["XScaleRef"];
            if (isEyeDiagram)
            {
                xScaleRef.LabelFunc = SoftpanelResources.Methods.RefSymbol;
            }
            else
            {
                xScaleRef.LabelFunc = SoftpanelResources.Methods.RefValue;
            }
        }

        private void UpdateRefPositionLabel(bool isEyeDiagram)
        {
            // XScaleRefPos is cast to EnumParamValue, unlike the numeric XScaleRef and
            // XScalePerDiv entries, and receives a position label chosen the same way.
            var xScaleInterval = (EnumParamValue)Values["XScaleRefPos"];
            if (isEyeDiagram)
            {
                xScaleInterval.LabelFunc = SoftpanelResources.Methods.RefSymbolPosition;
            }
            else
            {
                xScaleInterval.LabelFunc = SoftpanelResources.Methods.ReferencePosition;
            }
        }

        /// <summary>
        /// The shared time converter is assigned here, so the time traces and the time branch of
        /// the unit switch produce the same formatting.
        /// </summary>
        private void SetTimeUnit(string paramValueKey)
        {
            var paramVal = (NumericParamValue)Values[paramValueKey];
            paramVal.Units = UnitTerminations.TimeUnits;
            paramVal.Converter = _timeConverter;
        }

        /// <summary>
        /// This is called only for the frequency-trace cases, once for XScaleRef and once for
        /// XScalePerDiv.
        /// </summary>
        private void SetFreqUnit(string paramValueKey)
        {
            var paramVal = (NumericParamValue)Values[paramValueKey];
            paramVal.Units = UnitTerminations.FrequencyUnits;
            paramVal.Converter = _freqConverter;
        }

        /// <summary>
        /// This builds a single-unit Units object and a SingleUnitConverter from the given unit
        /// string. The "{0:F2}" format is standard .NET fixed-point with two decimals, so 0.5
        /// becomes "0.50" with that unit.
        /// </summary>
        private void SetUnit(string paramValueKey, string unit)
        {
            var paramVal = (NumericParamValue)Values[paramValueKey];
            paramVal.Units = new Units(unit);
            // A new converter is allocated on each call, so parameters set here never share a
            // converter with each other or with the fields.
            paramVal.Converter = new SingleUnitConverter(unit, "{0:F2}");
        }

        /// <summary>
        /// Callers pass isXUnitAvailable as the flag. The unit argument is used only when the flag
        /// is false or XAxisUnit is absent, and is ignored on the switchable branch.
        /// </summary>
        private void SetSwitchableParams(string paramValueKey, string unit, bool isSwitchableParam)
        {
            var xAxisTimeUnit = Values["XAxisUnit"] as EnumParamValue;
            // Both conditions must hold for the switchable branch. For example, "Iq Ref Time (IQ)"
            // passes false and gets a fixed symbol unit, while "EQ Impulse Response" passes true
            // and follows XAxisUnit.
            if (xAxisTimeUnit != null & isSwitchableParam)
            {
                var paramVal = (NumericParamValue)Values[paramValueKey];

                // This repeats the constructor's handler logic for a single parameter: Symbols
                // selects the shared symbol converter, and any other value selects time.
                if (xAxisTimeUnit.Value.Equals(TraceTimeUnit.Symbols))
                {
                    paramVal.Units = UnitTerminations.SymbolsUnits;
                    paramVal.Converter = _symbolConverter;
                }
                else
                {
                    paramVal.Units = UnitTerminations.TimeUnits;
                    paramVal.Converter = _timeConverter;
                }
            }
            else
            {
                // This fallback also runs when XAxisUnit is missing even though the flag is true,
                // so such traces still get a usable fixed unit.
                SetUnit(paramValueKey, unit);
            }
        }
    }
}
