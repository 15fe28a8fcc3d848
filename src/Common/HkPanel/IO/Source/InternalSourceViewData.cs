/*
 * Builds the settings panel for an internal signal source as a list of panel values added in
 * order. The constructor first collects capability flags from the internal-source control service,
 * the product family from the configuration service, and two external-trigger flags from the
 * measurement's "PlatformDatabase" hashtable. It then calls AddParameters, which adds the
 * top-level source values. When a source data dictionary exists, AddParameters also calls
 * AddSourceSetup to add the grouped amplitude, frequency, modulation, ARB, trigger, routing and IQ
 * sections. Most entries appear only if the dictionary contains their key, and enum choices are
 * limited to members whose Order is not NotAvailable. Trigger-dependent entries carry modifiers
 * that read the stored trigger-type or trigger-source parameter, and an RF output port selector
 * built from platform-database flags is added last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Keysight.SA.InstConfInterfaces;
using Agilent.SA.Utils;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    /// <summary>
    /// Panel view data for the internal source; every value is created during construction, and
    /// later behaviour comes from the actions and modifiers attached to those values.
    /// </summary>
    public sealed class InternalSourceViewData : Keysight.XFramework.ViewData
    {
        /// <summary>
        /// Source parameter dictionary taken from the internal-source service. It stays null when
        /// the service is absent; in that case AddParameters skips all source entries and adds only
        /// the preset action.
        /// </summary>
        private IDataDictionary _intSrcDataDictionary;
        /// <summary>
        /// Assigned in AddSourceSetup only when "ArbTriggerSource" exists. It is kept as a field
        /// because the modifier lambdas for the delay and polarity entries read its Value whenever
        /// they run.
        /// </summary>
        private IEnumParameter _arbTriggerSource;
        /// <summary>
        /// Assigned only when "ArbTriggerType" exists. The three trigger-arm modifiers read its
        /// Value to choose which arm selector is visible.
        /// </summary>
        private IEnumParameter _arbTriggerType;
        /// <summary>
        /// Stays at the enum's default value when the configuration service is unavailable. It is
        /// compared against N5182EXT when trigger sources are filtered.
        /// </summary>
        private ProductFamilyEnum _productFamily;
        /// <summary>
        /// From the platform database. When false, ExternalTrig2 is left out of the trigger-source
        /// choices; when both flags are false, the external delay entries are not added.
        /// </summary>
        private bool _ext2Allowed;
        /// <summary>
        /// From the platform database. When false, ExternalTrig4 is left out of the trigger-source
        /// choices.
        /// </summary>
        private bool _ext4Allowed;

        /// <summary>
        /// The capability flags default to true and are overwritten from the service when it
        /// exists. They are read in AddSourceSetup, which runs only when the dictionary is
        /// non-null.
        /// </summary>
        private bool _isAlcSupported = true;
        private bool _isRFBlankingAllowed = true;
        private bool _isTriggerOutPolarityAllowed = true;
        private bool _isMultiSegmentSupported = true;
        private bool _isBBFreqOffsetSupported = true;
        /// <summary>
        /// Defaults to false, so the IQ adjustment section is hidden unless the service reports it
        /// as available.
        /// </summary>
        private bool _iqAdjustmentAvail;

        /// <summary>
        /// The order matters: capability fields and the platform-database flags must be set before
        /// AddParameters, because AddSourceSetup reads them while building entries.
        /// </summary>
        public InternalSourceViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The service lookup can return null; the null check keeps the dictionary null and the
            // flags at their defaults.
            var isrc = InstrumentServiceProvider.GetService<IInternalSourceCtrl>();
            if (isrc != null)
            {
                _intSrcDataDictionary = isrc.DataDictionary;
                _isAlcSupported = isrc.GetSrcAlcSupportedState;
                _isRFBlankingAllowed = isrc.IsRFBlankingAllowed;
                _isTriggerOutPolarityAllowed = isrc.IsTriggerOutPolarityAllowed;
                _isMultiSegmentSupported = isrc.IsMultiSegmentSupported;
                _isBBFreqOffsetSupported = isrc.IsBBFreqOffsetSupported;
                _iqAdjustmentAvail = isrc.IqAdjustmentAvail;
            }

            // Only the product family is read from the configuration service; it is used to filter
            // external trigger sources.
            var xsa = InstrumentServiceProvider.GetService<Keysight.SA.InstConfInterfaces.IxSAConfiguration>();
            if (xsa != null)
            {
                _productFamily = xsa.CurrentFamilyConfigName;
            }

            // The platform database must be a hashtable holding both trigger keys as boxed bools.
            // A missing key returns null, and unboxing null to bool throws.
            Hashtable pdb = meas.DataDictionary.SafeGet<Hashtable>("PlatformDatabase");
            _ext2Allowed = (bool)pdb["External2 Trigger Available"];
            _ext4Allowed = (bool)pdb["External4 Trigger Available"];

            // Adds all source and setup values before the output-port selector, so the selector
            // comes after them in the value list.
            AddParameters();
			
            // The selector is added only when the base Data holds "RF Output Port" as an enum
            // parameter. Its choices come from the platform database, not from the parameter's own
            // members.
            var rfoutport = Data["RF Output Port"] as IEnumParameter;
            if (rfoutport != null)
            {
                // Visibility is computed once here from the platform database and the licensed
                // product family; nothing shown recomputes it later.
                var enumParam = new EnumParamValue(Data, "RF Output Port", CreateOutputPortTable(pdb), null)
                {
                    LabelFunc = SoftpanelResources.Methods.RfOutputPort,
                    IsVisible = IsRfOutputPortVisible(pdb)
                };
                AddValue(enumParam);
            }
        }

        /// <summary>
        /// Adds the top-level source controls when their keys exist, then the grouped setup
        /// sections, and always adds the source preset action last, even without a source
        /// dictionary.
        /// </summary>
        private void AddParameters()
        {
            // The units are parsed locally; AddSourceSetup parses its own set again.
            var freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            var dbmUnits = Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);

            BooleanParamValue boolVal;
            NumericParamValue numVal;

            if (_intSrcDataDictionary != null)
            {
                // Each entry is gated on its key being present, so instruments that lack a
                // parameter simply show fewer entries.
                if (_intSrcDataDictionary.Contains("RFOutputState"))
                {
                    boolVal = new BooleanParamValue(_intSrcDataDictionary, "RFOutputState") { InitLabelType = BoolLabelType.OnOff };
                    boolVal.LabelFunc = SoftpanelResources.Methods.RFOutput;
                    AddValue(boolVal);
                }
                if (_intSrcDataDictionary.Contains("ModulationState"))
                {
                    boolVal = new BooleanParamValue(_intSrcDataDictionary, "ModulationState")
                              {InitLabelType = BoolLabelType.OnOff};
                    boolVal.LabelFunc = SoftpanelResources.Methods.SourceModulationPresetOff;
                    AddValue(boolVal);
                }

                if (_intSrcDataDictionary.Contains("Frequency"))
                {
                    // The entry is gated on "Frequency" being present but is bound to the
                    // "UIFrequency" key. AddSourceSetup adds a second entry bound to the
                    // "Frequency" parameter itself.
                    numVal = new NumericParamValue(_intSrcDataDictionary, "UIFrequency", null, true);
                    numVal.LabelFunc = SoftpanelResources.Methods.Frequency;
                    numVal.Units = freqUnits;
                    AddValue(numVal);
                }

                if (_intSrcDataDictionary.Contains("Amplitude"))
                {
                    // As with frequency, the check uses "Amplitude" while the binding uses
                    // "UIAmplitude"; the setup section adds a separate "Amplitude" entry.
                    numVal = new NumericParamValue(_intSrcDataDictionary, "UIAmplitude", null, true);
                    numVal.LabelFunc = SoftpanelResources.Methods.SourceAmplitude;
                    numVal.Units = dbmUnits;
                    AddValue(numVal);
                }

                // Runs only when the dictionary exists, because AddSourceSetup dereferences it
                // without a null check.
                AddSourceSetup();
            }

            // The service is looked up when the action runs, not at construction, so it uses
            // whatever source service is registered at click time.
            var action = new ActionValue("SourcePreset", null);
            action.LabelFunc = SoftpanelResources.Methods.SourcePreset;
            action.Action = () =>
                            {
                                var source = InstrumentServiceProvider.GetService<IInternalSourceCtrl>();
                                if (source == null)
                                {
                                    return;
                                }
                                // Binding the method group to a delegate lets the same preset call
                                // be run directly or handed to the undo manager.
                                Action preset = source.SourcePreset;

                                //licensing key
                                if (!LicenseUtil.IsDiskAccessAllowed)
                                {
                                    preset();
                                    return;
                                }

                                // Otherwise the preset is run through the undo/redo manager. The
                                // same delegate is given both to the save/recall undo item and as
                                // the change to execute.
                                var manager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                                manager.TransactChange(
                                    new SaveRecallUndoRedoItem(SoftpanelResources.SourcePreset,
                                                               SoftpanelResources.Methods.SourcePreset, preset), preset);
                            };
            // The action value itself is not undoable; any undo record comes only from the
            // transaction above.
            action.Undoable = false;

            AddValue(action);
        }

        /// <summary>
        /// Adds the setup entries in this call order: amplitude, frequency, modulation, ARB basic
        /// control, marker polarity, triggers, marker routing, and IQ adjustments. It assumes
        /// _intSrcDataDictionary is non-null, which AddParameters guarantees.
        /// </summary>
        private void AddSourceSetup()
        {
            var freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            var dbmUnits = Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);
            var percentUnits = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
            var radianUnits = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
            var timeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            var iqUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);

            // Section labels are added unconditionally, so a heading appears even when none of its
            // keyed entries exist.
            var localLabel = new LocalLabel("Amplitude Setup");
            localLabel.LabelFunc = SoftpanelResources.Methods.AmplitudeSetup;
            AddValue(localLabel);

            NumericParamValue numVal;
            if (_intSrcDataDictionary.Contains("Amplitude"))
            {
                // This overload binds directly to the parameter object fetched with SafeGet,
                // rather than to the dictionary plus a key.
                numVal = new NumericParamValue(_intSrcDataDictionary.SafeGet<IParameter>("Amplitude"), "Amplitude", true)
                         {LabelFunc = SoftpanelResources.Methods.SourceAmplitude, Units = dbmUnits};
                AddValue(numVal);
            }
            // Always added. At run time it fetches the source service and does nothing if the
            // service is missing.
            var action = new ActionValue("SetReferencePower", null);
            action.LabelFunc = SoftpanelResources.Methods.SetSourceReferencePower;
            action.Action = () =>
                            {
                                var source = InstrumentServiceProvider.GetService<IInternalSourceCtrl>();
                                if (source != null)
                                {
                                    source.SetAmplitudeReference();
                                }
                            };
            action.Undoable = false;
            AddValue(action);

            if (_intSrcDataDictionary.Contains("AmplitudeReference"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "AmplitudeReference", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourcePowerRef, Units = dbmUnits};
                AddValue(numVal);
                // The on/off state is added only together with the reference value, under the same
                // "AmplitudeReference" key check.
                AddOnOffValue("AmplitudeReferenceState", null, null);
            }
            if (_intSrcDataDictionary.Contains("AmplitudeOffset"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "AmplitudeOffset", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourceAmplitudeOffset, Units = dbmUnits};
                AddValue(numVal);
            }

            localLabel = new LocalLabel("Frequency Setup");
            localLabel.LabelFunc = SoftpanelResources.Methods.FrequencySetup;
            AddValue(localLabel);

            if (_intSrcDataDictionary.Contains("Frequency"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary.SafeGet<IParameter>("Frequency"), "Frequency", true)
                         {LabelFunc = SoftpanelResources.Methods.Frequency, Units = freqUnits};
                AddValue(numVal);
            }

            if (_intSrcDataDictionary.Contains("ChannelNumber"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "ChannelNumber", null, true)
                         {LabelFunc = SoftpanelResources.Methods.Channel, Units = Units.NoUnits};
                AddValue(numVal);
            }

            // Works like the reference-power action: it is resolved at click time and is a no-op
            // without the service.
            action = new ActionValue("SetReferenceFrequency", null);
            action.LabelFunc = SoftpanelResources.Methods.SetSourceReferenceFrequency;
            action.Action = () =>
                            {
                                var source = InstrumentServiceProvider.GetService<IInternalSourceCtrl>();
                                if (source != null)
                                {
                                    source.SetFreqReference();
                                }
                            };
            action.Undoable = false;
            AddValue(action);

            if (_intSrcDataDictionary.Contains("FreqReference"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "FreqReference", null, true)
                         {LabelFunc = SoftpanelResources.Methods.FreqReference, Units = freqUnits};
                AddValue(numVal);
                // As with amplitude, the reference state is tied to the presence of
                // "FreqReference".
                AddOnOffValue("FreqReferenceState", null, null);
            }

            if (_intSrcDataDictionary.Contains("FreqOffset"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "FreqOffset", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourceFreqOffset, Units = freqUnits};
                AddValue(numVal);
            }

            localLabel = new LocalLabel("Modulation Setup");
            localLabel.LabelFunc = SoftpanelResources.Methods.ModulationSetup;
            AddValue(localLabel);

            if (_intSrcDataDictionary.Contains("AMModulationState"))
            {
                // The AM, FM and PM state entries are added without a label function or label
                // type, unlike ArbState.
                AddValue(new BooleanParamValue(_intSrcDataDictionary, "AMModulationState"));
            }

            if (_intSrcDataDictionary.Contains("AMDepth"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "AMDepth", null, true)
                         {LabelFunc = SoftpanelResources.Methods.AMModulationDepth, Units = percentUnits};
                AddValue(numVal);
            }

            if (_intSrcDataDictionary.Contains("AMModulationRate"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "AMModulationRate", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourceAMModulationRate, Units = freqUnits};
                AddValue(numVal);
            }
            if (_intSrcDataDictionary.Contains("FMModulationState"))
            {
                AddValue(new BooleanParamValue(_intSrcDataDictionary, "FMModulationState"));
            }
            if (_intSrcDataDictionary.Contains("FMDeviation"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "FMDeviation", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourceFMDeviation, Units = freqUnits};
                AddValue(numVal);
            }
            if (_intSrcDataDictionary.Contains("FMModulationRate"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "FMModulationRate", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourceFMModulationRate, Units = freqUnits};
                AddValue(numVal);
            }
            if (_intSrcDataDictionary.Contains("PMModulationState"))
            {
                AddValue(new BooleanParamValue(_intSrcDataDictionary, "PMModulationState"));
            }
            if (_intSrcDataDictionary.Contains("PMDeviation"))
            {
                // PM deviation uses radian units; the PM and FM rates use frequency units.
                numVal = new NumericParamValue(_intSrcDataDictionary, "PMDeviation", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourcePMDeviation, Units = radianUnits};
                AddValue(numVal);
            }
            if (_intSrcDataDictionary.Contains("PMModulationRate"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "PMModulationRate", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourcePMModulationRate, Units = freqUnits};
                AddValue(numVal);
            }

            localLabel = new LocalLabel("ARB Setup");
            localLabel.LabelFunc = SoftpanelResources.Methods.SourceArbSetup;
            AddValue(localLabel);

            localLabel = new LocalLabel("Basic Control");
            localLabel.LabelFunc = SoftpanelResources.Methods.SourceArbBasicControl;
            AddValue(localLabel);

            BooleanParamValue boolVal;
            if (_intSrcDataDictionary.Contains("ArbState"))
            {
                boolVal = new BooleanParamValue(_intSrcDataDictionary, "ArbState")
                          {
                              InitLabelType = BoolLabelType.OnOff,
                              LabelFunc = SoftpanelResources.Methods.SourceArbState
                          };
                AddValue(boolVal);
            }
            if (_intSrcDataDictionary.Contains("SampleRate"))
            {
                // "SampleRate" must be an IFrequencyParameter. Otherwise data is null and reading
                // MinValue throws.
                var data = _intSrcDataDictionary["SampleRate"] as IFrequencyParameter;
                // The entry is set to ReadOnly visibility. Separately, when the range collapses to
                // a single value (for example, min equal to max), a modifier also forces
                // IsReadOnly; with a real range the modifier is null.
                numVal = new NumericParamValue(_intSrcDataDictionary, "SampleRate", null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.SampleRate,
                    Units = freqUnits,    
                    Visibility = VisibilityType.ReadOnly,
                    Modifier = data.MinValue == data.MaxValue ? new ValueModifier<ParamValue>(pv => { pv.IsReadOnly = true; }) : null
                };
                AddValue(numVal);
            }

            if (_intSrcDataDictionary.Contains("RunTimeScaling"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "RunTimeScaling", null, true)
                         {LabelFunc = SoftpanelResources.Methods.RunTimeScaling, Units = percentUnits};
                AddValue(numVal);
            }

            if (_intSrcDataDictionary.Contains("BaseBandFreqOffset"))
            {
                // When the service reports that baseband frequency offset is unsupported, the
                // entry is shown but forced read-only.
                numVal = new NumericParamValue(_intSrcDataDictionary, "BaseBandFreqOffset", null, true)
                         {LabelFunc = SoftpanelResources.Methods.BaseBandFreqOffset, Units = freqUnits, 
                             Modifier = !_isBBFreqOffsetSupported ? new ValueModifier<ParamValue>(pv => { pv.IsReadOnly = true; }) : null };
                AddValue(numVal);
            }

            if (_intSrcDataDictionary.Contains("RMS"))
            {
                numVal = new NumericParamValue(_intSrcDataDictionary, "RMS", null, true)
                         {LabelFunc = SoftpanelResources.Methods.SourceArbRMS, Units = Units.NoUnits};
                AddValue(numVal);
            }

            // A single choice list is reused by every enum entry below. It is cleared before each
            // new set of choices, except for "ArbALCRouting", which takes the list as it stands at
            // that point.
            var options = new List<object>();

            // When trigger-out polarity is not allowed, the marker-polarity label and all four
            // marker entries are skipped, and options stays empty.
            if (_isTriggerOutPolarityAllowed)
            {
                localLabel = new LocalLabel("ArbMarkerPolarity");
                localLabel.LabelFunc = SoftpanelResources.Methods.SourceArbMarkerPolarity;
                AddValue(localLabel);

                // SafeGet's result is null-checked here, so a missing marker-1 parameter just
                // leaves the choice list empty.
                var markerPolarity = _intSrcDataDictionary.SafeGet<IEnumParameter>("ArbMkr1Polarity");

                if (markerPolarity != null)
                foreach (EnumMemberInfo markerPol in markerPolarity.Members.GetEnumMemberInfo())
                {
                    // Members whose Order is NotAvailable are hidden from the choices; the same
                    // filter is used for every enum list in this method.
                    if (markerPol.Order != (int)SortOrder.NotAvailable)
                    {
                        options.Add(markerPol.EnumValue);
                    }
                }

                EnumParamValue enumVal;
                // The choices come from marker 1's members and are shared by markers 2 to 4, so
                // every marker entry offers the same polarity values.
                if (_intSrcDataDictionary.Contains("ArbMkr1Polarity"))
                {
                    enumVal = new EnumParamValue(_intSrcDataDictionary, "ArbMkr1Polarity", options, null)
                              {LabelFunc = SoftpanelResources.Methods.Marker1Polarity};
                    AddValue(enumVal);
                }
                if (_intSrcDataDictionary.Contains("ArbMkr2Polarity"))
                {
                    enumVal = new EnumParamValue(_intSrcDataDictionary, "ArbMkr2Polarity", options, null)
                              {
                                  LabelFunc = SoftpanelResources.Methods.Marker2Polarity
                              };
                    AddValue(enumVal);
                }
                if (_intSrcDataDictionary.Contains("ArbMkr3Polarity"))
                {
                    enumVal = new EnumParamValue(_intSrcDataDictionary, "ArbMkr3Polarity", options, null)
                              {LabelFunc = SoftpanelResources.Methods.Marker3Polarity};
                    AddValue(enumVal);
                }
                if (_intSrcDataDictionary.Contains("ArbMkr4Polarity"))
                {
                    enumVal = new EnumParamValue(_intSrcDataDictionary, "ArbMkr4Polarity", options, null)
                              {LabelFunc = SoftpanelResources.Methods.Marker4Polarity};
                    AddValue(enumVal);
                }
            }

            EnumParamValue enumValue;
            // When "ArbTriggerType" exists, the code also requires "ArbContTrigArm",
            // "ArbSingleTrigArm" and "ArbSegAdvTrigArm". Their SafeGet results are used without
            // null checks.
            if (_intSrcDataDictionary.Contains("ArbTriggerType"))
            {
                options.Clear();
                _arbTriggerType = _intSrcDataDictionary.SafeGet<IEnumParameter>("ArbTriggerType");
                foreach (EnumMemberInfo arbTrigType in _arbTriggerType.Members.GetEnumMemberInfo())
                {
                    if (arbTrigType.Order != (int) SortOrder.NotAvailable)
                    {
                        // Without multi-segment support, the segment-advance trigger type is
                        // dropped from the choices, so it cannot be selected from this panel.
                        if (!_isMultiSegmentSupported && (ArbTriggerType)arbTrigType.EnumValue == ArbTriggerType.ArbSegmentAdvanceTrigger)
                        {
                            continue;
                        }
                        options.Add(arbTrigType.EnumValue);
                    }
                }

                enumValue = new EnumParamValue(_intSrcDataDictionary, "ArbTriggerType", options, null)
                            {LabelFunc = SoftpanelResources.Methods.TriggerType};
                AddValue(enumValue);


                options.Clear();
                IEnumParameter contTrigArm = _intSrcDataDictionary.SafeGet<IEnumParameter>("ArbContTrigArm");
                foreach (EnumMemberInfo contTrig in contTrigArm.Members.GetEnumMemberInfo())
                {
                    if (contTrig.Order != (int) SortOrder.NotAvailable)
                    {
                        options.Add(contTrig.EnumValue);
                    }
                }
                // Each arm selector's visibility compares the current trigger type with a
                // different value. For example, with ContinuousSweep selected, only the
                // continuous-arm entry is visible and the single and segment-advance entries are
                // hidden.
                enumValue = new EnumParamValue(_intSrcDataDictionary, "ArbContTrigArm", options, null)
                            {
                                LabelFunc = SoftpanelResources.Methods.SourceArbContinuousTrigger,
                                Modifier = new ValueModifier<ParamValue>(paramValue =>
                                                                         paramValue.IsVisible =
                                                                         (ArbTriggerType)_arbTriggerType.Value == ArbTriggerType.ContinuousSweep,
                                                                         _arbTriggerType)
                            };
                AddValue(enumValue);

                options.Clear();
                IEnumParameter singleTrigArm = _intSrcDataDictionary.SafeGet<IEnumParameter>("ArbSingleTrigArm");
                foreach (EnumMemberInfo singleTrig in singleTrigArm.Members.GetEnumMemberInfo())
                {
                    if (singleTrig.Order != (int) SortOrder.NotAvailable)
                    {
                        options.Add(singleTrig.EnumValue);
                    }
                }
                // Visible only when the trigger type is Single.
                enumValue = new EnumParamValue(_intSrcDataDictionary, "ArbSingleTrigArm", options, null)
                            {
                                LabelFunc = SoftpanelResources.Methods.SingleTrigger,
                                Modifier = new ValueModifier<ParamValue>(paramValue =>
                                                                         paramValue.IsVisible =
                                                                         (ArbTriggerType)_arbTriggerType.Value == ArbTriggerType.Single,
                                                                         _arbTriggerType)
                            };
                AddValue(enumValue);
                
                options.Clear();
                IEnumParameter segAdvTrigArm = _intSrcDataDictionary.SafeGet<IEnumParameter>("ArbSegAdvTrigArm");
                foreach (EnumMemberInfo segAdvTrig in segAdvTrigArm.Members.GetEnumMemberInfo())
                {
                    if (segAdvTrig.Order != (int) SortOrder.NotAvailable)
                    {
                        options.Add(segAdvTrig.EnumValue);
                    }
                }
                // Visible only when the trigger type is segment advance.
                enumValue = new EnumParamValue(_intSrcDataDictionary, "ArbSegAdvTrigArm", options, null)
                            {
                                LabelFunc = SoftpanelResources.Methods.SourceArbSegAdvTrig,
                                Modifier = new ValueModifier<ParamValue>(paramValue =>
                                                                         paramValue.IsVisible = (ArbTriggerType)_arbTriggerType.Value == ArbTriggerType.ArbSegmentAdvanceTrigger,
                                                                         _arbTriggerType)
                            };
                AddValue(enumValue);
            }

            if (_intSrcDataDictionary.Contains("ArbTriggerSource"))
            {
                options.Clear();
                _arbTriggerSource = _intSrcDataDictionary.SafeGet<IEnumParameter>("ArbTriggerSource");
                // Trigger sources are filtered by name text, which lets a "Contains(\"External\")"
                // test cover every external member.
                foreach (EnumMemberInfo arbTrigSource in _arbTriggerSource.Members.GetEnumMemberInfo())
                {
                    if (arbTrigSource.Order != (int) SortOrder.NotAvailable)
                    {
                        // N5182EXT has external, not allowed.
                        if (arbTrigSource.EnumValue.ToString().Contains("External") &&
                            ProductFamilyEnum.N5182EXT == _productFamily)
                        {
                            if (arbTrigSource.EnumValue.ToString() != ArbTriggerSource.ExternalTrig2.ToString())
                            {
                                continue;
                            }
                        }
                        // On any product family, ExternalTrig2 requires the platform database's
                        // External2 flag, and ExternalTrig4 requires the External4 flag.
                        if (arbTrigSource.EnumValue.ToString() == ArbTriggerSource.ExternalTrig2.ToString() &&
                            !_ext2Allowed)
                        {
                            continue;
                        }
                        if (arbTrigSource.EnumValue.ToString() == ArbTriggerSource.ExternalTrig4.ToString() &&
                            !_ext4Allowed)
                        {
                            continue;
                        }
                        options.Add(arbTrigSource.EnumValue);
                    }
                }
                enumValue = new EnumParamValue(_intSrcDataDictionary, "ArbTriggerSource", options, null)
                            {LabelFunc = SoftpanelResources.Methods.TriggerSource};
                AddValue(enumValue);

                // Both delay entries are added only when the delay-time key exists and at least
                // one external trigger is allowed. The state entry is bound to
                // "ArbExtTrigDelayState" without its own key check.
                if (_intSrcDataDictionary.Contains("ArbExtTrigDelayTime") &&
                    (_ext2Allowed || _ext4Allowed))
                {
                    // The delay state is read-only unless the selected trigger source is
                    // ExternalTrig2 or ExternalTrig4. For example, with a non-external source,
                    // both delay entries become read-only.
                    boolVal = new BooleanParamValue(_intSrcDataDictionary, "ArbExtTrigDelayState")
                              {
                                  InitLabelType = BoolLabelType.OnOff,
                                  Modifier =
                                      new ValueModifier<ParamValue>(
                                      paramValue =>
                                      paramValue.IsReadOnly =
                                      ((ArbTriggerSource)_arbTriggerSource.Value !=
                                       ArbTriggerSource.ExternalTrig2) && ((ArbTriggerSource)_arbTriggerSource.Value != ArbTriggerSource.ExternalTrig4),
                                      _arbTriggerSource)
                              };
                    AddValue(boolVal);
                    // Uses the same read-only rule as the delay state, so the time and its on/off
                    // always lock together.
                    numVal = new NumericParamValue(_intSrcDataDictionary, "ArbExtTrigDelayTime", null, true)
                             {
                                 LabelFunc = SoftpanelResources.Methods.ArbExtTrigDelayTime,
                                 Units = timeUnits,
                                 Modifier =
                                     new ValueModifier<ParamValue>(
                                     paramValue =>
                                     paramValue.IsReadOnly =
                                     ((ArbTriggerSource)_arbTriggerSource.Value !=
                                      ArbTriggerSource.ExternalTrig2) && ((ArbTriggerSource)_arbTriggerSource.Value != ArbTriggerSource.ExternalTrig4),
                                     _arbTriggerSource)
                             };
                    AddValue(numVal);
                }
                options.Clear();
                // The polarity choices are built before the key check, and a null SafeGet result
                // leaves the list empty.
                IEnumParameter extTrigPolarity = _intSrcDataDictionary.SafeGet<IEnumParameter>("ArbExtTrigPolarity");
                if (extTrigPolarity != null)
                foreach (EnumMemberInfo extPolarity in extTrigPolarity.Members.GetEnumMemberInfo())
                {
                    if (extPolarity.Order != (int) SortOrder.NotAvailable)
                    {
                        options.Add(extPolarity.EnumValue);
                    }
                }
                if (_intSrcDataDictionary.Contains("ArbExtTrigPolarity"))
                {
                    // Visible only when the trigger source is ExternalTrig2; with ExternalTrig4
                    // selected, the polarity entry is hidden even though the delay entries stay
                    // editable.
                    enumValue = new EnumParamValue(_intSrcDataDictionary, "ArbExtTrigPolarity", options, null)
                                {
                                    LabelFunc = SoftpanelResources.Methods.ArbExtTrigPolarity,
                                    Modifier =
                                        new ValueModifier<ParamValue>(
                                        paramValue =>
                                        paramValue.IsVisible =
                                        (ArbTriggerSource)_arbTriggerSource.Value ==
                                        ArbTriggerSource.ExternalTrig2,
                                        _arbTriggerSource)
                                };
                    AddValue(enumValue);
                }
            }

            localLabel = new LocalLabel("ArbMarkerRouting");
            localLabel.LabelFunc = SoftpanelResources.Methods.MarkerRouting;
            AddValue(localLabel);

            if (_intSrcDataDictionary.Contains("ArbRfBlankRouting"))
            {
                options.Clear();
                IEnumParameter arbRfBlankRouting = _intSrcDataDictionary.SafeGet<IEnumParameter>("ArbRfBlankRouting");
                foreach (EnumMemberInfo arbBlankRouting in arbRfBlankRouting.Members.GetEnumMemberInfo())
                {
                    if (arbBlankRouting.Order != (int) SortOrder.NotAvailable)
                    {
                        options.Add(arbBlankRouting.EnumValue);
                    }
                }
                // When RF blanking is not allowed, the routing entry is shown but read-only.
                enumValue = new EnumParamValue(_intSrcDataDictionary, "ArbRfBlankRouting", options, null)
                            {
                                LabelFunc = SoftpanelResources.Methods.SourceArbPulseRFBlank,
                                Modifier =
                                    !_isRFBlankingAllowed ?
                                                          new ValueModifier<ParamValue>(pv => { pv.IsReadOnly = true; }) : null
                            };
                AddValue(enumValue);
            }
            if (_intSrcDataDictionary.Contains("ArbALCRouting"))
            {
                // Takes options without clearing it. It therefore offers the "ArbRfBlankRouting"
                // members when that key exists, and otherwise whatever list was last filled. Its
                // read-only rule is also tied to _isRFBlankingAllowed.
                enumValue = new EnumParamValue(_intSrcDataDictionary, "ArbALCRouting", options, null)
                            {
                                LabelFunc = SoftpanelResources.Methods.SourceArbALCRouting,
                                Modifier =
                                    !_isRFBlankingAllowed ?
                                                          new ValueModifier<ParamValue>(pv => { pv.IsReadOnly = true; }) : null
                            };
                AddValue(enumValue);
            }

            // The whole IQ adjustment section, including its label, appears only when the service
            // reports IQ adjustment as available.
            if (_iqAdjustmentAvail)
            {
                localLabel = new LocalLabel("ArbIqAdjustments");
                localLabel.LabelFunc = SoftpanelResources.Methods.SourceArbIQAdjustments;
                AddValue(localLabel);

                if (_intSrcDataDictionary.Contains("IqAdjustmentState"))
                {
                    boolVal = new BooleanParamValue(_intSrcDataDictionary, "IqAdjustmentState")
                              {
                                  InitLabelType = BoolLabelType.OnOff,
                                  LabelFunc = SoftpanelResources.Methods.SourceArbIQAdjustments
                              };
                    AddValue(boolVal);
                }

                if (_intSrcDataDictionary.Contains("IqGainBalance"))
                {
                    // Gain balance uses dB units, and IQ delay uses time units.
                    numVal = new NumericParamValue(_intSrcDataDictionary, "IqGainBalance", null, true)
                             {LabelFunc = SoftpanelResources.Methods.SourceArbIQGain, Units = iqUnits};
                    AddValue(numVal);
                }
                if (_intSrcDataDictionary.Contains("IqDelay"))
                {
                    numVal = new NumericParamValue(_intSrcDataDictionary, "IqDelay", null, true)
                             {LabelFunc = SoftpanelResources.Methods.SourceArbIQDelay, Units = timeUnits};
                    AddValue(numVal);
                }
            }
        }

        /// <summary>
        /// Maps each available output port to its display label, using platform-database flags.
        /// Apart from "ExtMpaGpsRfioSwitchAvailable", every key read here must be present as a
        /// boxed bool, or unboxing throws. Each port enum value is added at most once, so
        /// Dictionary.Add never meets a duplicate key.
        /// </summary>
        private Dictionary<object, LabelProvider> CreateOutputPortTable(Hashtable pdb)
        {
            bool fourRfios = IoUtils.FourFullDuplexRFIOAvailable(pdb);
            bool rfio = (bool)pdb["RFIOAvailable"];
            bool rfioHd = (bool)pdb["RFIOHDAvailable"];
            bool rfioFd = (bool)pdb["RFIOFDAvailable"];
            // This is the only optional key; ContainsKey makes a missing entry count as false.
            bool extMpaGpsSwitch = pdb.ContainsKey("ExtMpaGpsRfioSwitchAvailable") && (bool)pdb["ExtMpaGpsRfioSwitchAvailable"];
            bool gpsOut = false;
            bool ifioAsRfio = IoUtils.IsIfioAsRfio;
            bool ifio1 = (bool)pdb["IFInputOutput1Available"];
            bool ifio2 = (bool)pdb["IFInputOutput2Available"];
            bool headportsA1 = (bool)pdb["RFOutputHeadA1Available"];
            bool headportsA2 = (bool)pdb["RFOutputHeadA2Available"];
            bool headportsA3 = (bool)pdb["RFOutputHeadA3Available"];
            bool headportsB1 = (bool)pdb["RFOutputHeadB1Available"];
            bool headportsB2 = (bool)pdb["RFOutputHeadB2Available"];
            bool headportsB3 = (bool)pdb["RFOutputHeadB3Available"];

            // The GPS output is offered for an embedded multiport adapter. Otherwise, it is
            // offered only when the external switch exists, the adapter is licensed and "Multiport
            // Adapter Used" is true.
            if (IoUtils.IsEmbeddedMpa)
            {
                gpsOut = true;
            }
            else if (extMpaGpsSwitch && IoUtils.MPAdapterIsLicensed)
            {
                // The adapter-used parameter is read from the base Data at construction, so later
                // changes to it do not change the table built here.
                var tap = Data.SafeGet<IBooleanParameter>("Multiport Adapter Used");
                if (tap.Value)
                {
                    gpsOut = true;
                }
            }

            var sigSrcOptions = new Dictionary<object, LabelProvider>();
            // When IF ports act as RF I/O, the plain RF output and RFIO 1 and 2 are left out, and
            // None is added at the end. For example, with RFIOAvailable true, four full-duplex
            // RFIOs absent and IF-as-RFIO off, the table starts with RfOutput, Rfio1 and Rfio2.
            if (!fourRfios && !ifioAsRfio)
            {
                sigSrcOptions.Add(RfOutputPort.RfOutput, new LabelProvider(EnumDisplayNames.Methods.RfOutput));
            }
            if (rfio && !ifioAsRfio)
            {
                sigSrcOptions.Add(RfOutputPort.Rfio1, new LabelProvider(EnumDisplayNames.Methods.RFIO1));
            }
            if (rfio && !ifioAsRfio)
            {
                sigSrcOptions.Add(RfOutputPort.Rfio2, new LabelProvider(EnumDisplayNames.Methods.RFIO2));
            }
            if (gpsOut)
            {
                sigSrcOptions.Add(RfOutputPort.GpsOutput, new LabelProvider(EnumDisplayNames.Methods.GPSOutput));
            }
            // With four full-duplex RFIOs present, RfOutput is left out and Rfio3 and Rfio4 are
            // added. Rfio1 and Rfio2 still depend on RFIOAvailable.
            if (fourRfios)
            {
                sigSrcOptions.Add(RfOutputPort.Rfio3, new LabelProvider(EnumDisplayNames.Methods.RFIO3));
            }
            if (fourRfios)
            {
                sigSrcOptions.Add(RfOutputPort.Rfio4, new LabelProvider(EnumDisplayNames.Methods.RFIO4));
            }
            if (rfioHd)
            {
                sigSrcOptions.Add(RfOutputPort.RfioHighDynamic, new LabelProvider(EnumDisplayNames.Methods.RFIOHD));
            }
            if (rfioFd)
            {
                sigSrcOptions.Add(RfOutputPort.RfioFinalDysim, new LabelProvider(EnumDisplayNames.Methods.RFIOFD));
            }
            if (ifio1)
            {
                sigSrcOptions.Add(RfOutputPort.IFio1, new LabelProvider(EnumDisplayNames.Methods.IFIO1));
            }
            if (ifio2)
            {
                sigSrcOptions.Add(RfOutputPort.IFio2, new LabelProvider(EnumDisplayNames.Methods.IFIO2));
            }
            // Each remote-head port is added independently from its own availability flag.
            if (headportsA1)
            {
                sigSrcOptions.Add(RfOutputPort.Head1RfPortA1, new LabelProvider(EnumDisplayNames.Methods.A1));
            }
            if (headportsA2)
            {
                sigSrcOptions.Add(RfOutputPort.Head1RfPortA2, new LabelProvider(EnumDisplayNames.Methods.A2));
            }
            if (headportsA3)
            {
                sigSrcOptions.Add(RfOutputPort.Head1RfPortA3, new LabelProvider(EnumDisplayNames.Methods.A3));
            }
            if (headportsB1)
            {
                sigSrcOptions.Add(RfOutputPort.Head2RfPortB1, new LabelProvider(EnumDisplayNames.Methods.B1));
            }
            if (headportsB2)
            {
                sigSrcOptions.Add(RfOutputPort.Head2RfPortB2, new LabelProvider(EnumDisplayNames.Methods.B2));
            }
            if (headportsB3)
            {
                sigSrcOptions.Add(RfOutputPort.Head2RfPortB3, new LabelProvider(EnumDisplayNames.Methods.B3));
            }
            if (ifioAsRfio)
            {
                sigSrcOptions.Add(RfOutputPort.None, new LabelProvider(EnumDisplayNames.Methods.None));
            }

            // The insertion order above is the order in which the choices are listed.
            return sigSrcOptions;
        }

        /// <summary>
        /// Returns true only when the platform database reports a signal source and the licensed
        /// product family has the internal-generator attribute. Unboxing throws if
        /// "SignalSourceAvailable" is missing.
        /// </summary>
        private bool IsRfOutputPortVisible(Hashtable pdb)
        {           
            if ((bool)pdb["SignalSourceAvailable"] &&
                    ProductNames.ProductFamilyHasAttribute(LicenseUtil.InstrumentProductFamily, XFamilyMarket.InternalGenerator))
                return true;

            return false;
        }
    }
}
