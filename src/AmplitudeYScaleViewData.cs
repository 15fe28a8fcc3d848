/*
 * Builds the soft-panel values for an amplitude Y-scale view from a measurement's parameters. The
 * constructor runs a fixed sequence of helpers. Each helper adds its entry only when its parameter
 * is present, checked through a MappedParameter built from the data and the info's key map, or,
 * for the reference level offset, through the data itself. The Y-axis unit entry shows or hides
 * antenna amplitude units according to the current antenna unit. A nested converter rewrites that
 * entry's display text depending on whether amplitude corrections are applied.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Collects parameter-backed values for the amplitude Y scale. Each helper calls AddValue once
    /// or twice, so the sequence of calls in the constructor is the order in which values are
    /// added.
    /// </summary>
    internal class AmplitudeYScaleViewData : ViewData
    {
        public AmplitudeYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            IDictionary<string, string> keyMap = info.KeyMap;
            // With a null or empty key map the constructor returns before any helper runs, so none
            // of the values below is added.
            if (keyMap == null || keyMap.Count == 0) return;

            // This one instance is shared by the helpers for their existence checks.
            var mappedParameter = new MappedParameter(Data, info);

            AddRefLevel(info, mappedParameter);
            AddScalePerDiv(info, mappedParameter);
            AddDisplayScale(info, mappedParameter);
            AddYAxisUnit(info, mappedParameter);
            AddYAxisUnit2(info, mappedParameter);
            // Takes no info or mapping: it tests the data directly and passes null key maps to
            // what it creates.
            AddReferenceLevelOffset();
            AddYRefPosition(info, mappedParameter);
            AddYAutoScaling(info, mappedParameter);
            AddNumberOfDivisions(mappedParameter);
            AddAutoLevel(mappedParameter);
            AddPerMHz(info, mappedParameter);
        }

        private void AddPerMHz(ValuesInfo info, MappedParameter mappedParameter)
        {
            // Adds the per-MHz switch only when it is mapped, labelled with the State wording.
            if (!mappedParameter.ItemExists("PerMHzState")) { return; }

            var pv = new BooleanParamValue(this.Data, "PerMHzState", info.KeyMap, BoolLabelType.State);
            pv.LabelFunc = SoftpanelResources.Methods.PerMHz;
            AddValue(pv);
        }
        private void AddRefLevel(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("ReferenceLevel"))
            {
                // The default label is replaced when info supplies a label function under the same
                // key.
                Func<string> labelFunc = SoftpanelResources.Methods.RefValue;
                if (info.LabelFuncs.ContainsKey("ReferenceLevel"))
                {
                    labelFunc = info.LabelFuncs["ReferenceLevel"];
                }
                // Units stay fixed to the generic amplitude units unless info provides units for
                // ReferenceLevel. In that case those units are used and isFixedUnit becomes false.
                bool isFixedUnit = true;
                Units units = UnitTerminations.AmplitudeUnits;
                if (info.Units.ContainsKey("ReferenceLevel"))
                {
                    units = info.Units["ReferenceLevel"];
                    isFixedUnit = false;
                }
                AddValue(new NumericParamValue(this.Data, "ReferenceLevel", info.KeyMap, isFixedUnit) { LabelFunc = labelFunc, Units = units });
            }
        }

        private void AddAutoLevel(MappedParameter mappedParameter)
        {
            if (!mappedParameter.ItemExists("AutoLevel")) { return; }

            // Nothing is added when the lookup yields null.
            var level = this.Data.SafeGet<ImmediateAction>("AutoLevel");
            if (level != null)
            {
                // The action is offered only while the AUTOLEVEL feature switch is enabled.
                if (UnsupportedFeature.Enabled("AUTOLEVEL"))
                {
                    var cmd = new ActionValue("AutoLevel", null);
                    cmd.Action = () =>
                    {
                        IUndoRedoManager mgr = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                        Action action = () =>
                        {
                            // The stored callback is invoked with no arguments, and only if one is
                            // set.
                            if (level.CallbackDelegate != null)
                            {
                                level.CallbackDelegate.DynamicInvoke((object[])null);
                            }
                        };
                        // The action is wrapped in an undo/redo transaction only when an undo
                        // manager is available and disk access is allowed. In every other case it
                        // runs directly and no undo item is recorded.
                        if (mgr != null)
                        {
                            if (LicenseUtil.IsDiskAccessAllowed)
                            {
                                mgr.TransactChange(new SaveRecallUndoRedoItem(SoftpanelResources.AutoLevel, SoftpanelResources.Methods.AutoLevel, action), action);
                            }
                            else
                            {
                                action();
                            }
                        }
                        else
                        {
                            action();
                        }
                    };
                    cmd.LabelFunc = SoftpanelResources.Methods.AutoLevel;
                    // The value itself is marked not undoable; any undo record comes only from the
                    // TransactChange path above.
                    cmd.Undoable = false;
                    AddValue(cmd);
                }
            }
        }

        
        private void AddScalePerDiv(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("ScalePerDivision"))
            {
                // Scale per division is a fixed-unit numeric shown in dB units.
                var pv = new NumericParamValue(this.Data, "ScalePerDivision", info.KeyMap, true) { LabelFunc = SoftpanelResources.Methods.ScalePerDiv };
                pv.Units = UnitTerminations.DbUnits;
                AddValue(pv);
            }
        }

        private void AddDisplayScale(ValuesInfo info, MappedParameter mappedParameter)
        {
            // This checks the enum type list rather than the plain key, so the direct
            // EnumTypeLists lookup below is reached only when that list exists.
            if (mappedParameter.ItemExistsEnumTypeList("YScaleType"))
            {
                var pv = new EnumParamValue(this.Data, "YScaleType", info.EnumTypeLists["YScaleType"], info.KeyMap) { LabelFunc = SoftpanelResources.Methods.DisplayScale };
                AddValue(pv);
            }
        }

        /// <summary>
        /// Declared virtual so a subclass can supply a different Y-axis unit entry.
        /// </summary>
        protected virtual void AddYAxisUnit(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExistsEnumTypeList("YAxisUnit"))
            {
                // These three parameters are fetched once and shared by the visibility modifier
                // and the display converter below.
                var applyCorrections = this.Data.SafeGet<IBooleanParameter>("AmpcorApplyCorrections");
                var ampcorStateArray = this.Data.SafeGet<IBooleanParameterArray>("AmpcorState");
                var antennaUnit = this.Data.SafeGet<IEnumParameter>("AmpcorAntennaUnit");

                // As with the reference level, a label function from info takes precedence over
                // the default title.
                var labelFunc = SoftpanelResources.Methods.YAxisUnitTitle;
                if (info.LabelFuncs.ContainsKey("YAxisUnit"))
                {
                    labelFunc = info.LabelFuncs["YAxisUnit"];
                }

                var pv = new EnumParamValue(this.Data, "YAxisUnit", info.EnumTypeLists["YAxisUnit"], info.KeyMap) { LabelFunc = labelFunc };
                // First hides all five antenna amplitude units, then re-shows at most one, chosen
                // by the antenna unit. Example: A_m leaves dBu visible and the other four hidden.
                // An antenna unit not listed in the switch leaves all five hidden.
                pv.Modifier = new ValueModifier<ParamValue>(pv2 =>
                    {
                        var enumPv = (EnumParamValue)pv2;
                        enumPv.GetMemberInfo(AntennaAmplitudeUnit.dBu).IsVisible = false;
                        enumPv.GetMemberInfo(AntennaAmplitudeUnit.V).IsVisible = false;
                        enumPv.GetMemberInfo(AntennaAmplitudeUnit.A).IsVisible = false;
                        enumPv.GetMemberInfo(AntennaAmplitudeUnit.W).IsVisible = false;
                        enumPv.GetMemberInfo(AntennaAmplitudeUnit.dBuW).IsVisible = false;
                        switch ((AntennaUnit)antennaUnit.Value)
                        {
                            case AntennaUnit.V_m:
                            case AntennaUnit.T:
                                enumPv.GetMemberInfo(AntennaAmplitudeUnit.dBuW).IsVisible = true;
                                break;
                            case AntennaUnit.A_m:
                                enumPv.GetMemberInfo(AntennaAmplitudeUnit.dBu).IsVisible = true;
                                break;
                            case AntennaUnit.N_C:
                                enumPv.GetMemberInfo(AntennaAmplitudeUnit.V).IsVisible = true;
                                break;
                            case AntennaUnit.S_m:
                                enumPv.GetMemberInfo(AntennaAmplitudeUnit.A).IsVisible = true;
                                break;
                            case AntennaUnit.none:
                                enumPv.GetMemberInfo(AntennaAmplitudeUnit.W).IsVisible = true;
                                break;
                        }
                    }, applyCorrections, antennaUnit, ampcorStateArray);
                // Wraps the existing converter, so parsing is delegated to it unchanged and only
                // display text is altered.
                pv.Converter = new YAxisUnitConverter(pv.Converter, applyCorrections, ampcorStateArray, antennaUnit);
                AddValue(pv);
            }
        }

        private void AddYAxisUnit2(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (!mappedParameter.ItemExists("YAxisUnit2"))
                return;

            // Falls back to a null enum list when info has none for YAxisUnit2. The value reuses
            // the Y-axis unit title.
            var enumTypeList = info.EnumTypeLists.ContainsKey("YAxisUnit2") ? info.EnumTypeLists["YAxisUnit2"] : null;
            var yAxisUnit2 = new EnumParamValue(Data, "YAxisUnit2", enumTypeList, info.KeyMap);
            yAxisUnit2.LabelFunc = SoftpanelResources.Methods.YAxisUnitTitle;
            AddValue(yAxisUnit2);
        }

        
        private void AddReferenceLevelOffset()
        {
            // Tested through the data indexer rather than the key map, so this entry does not
            // depend on MappedParameter.
            if (this.Data["ReferenceLevelOffset"] != null)
            {
                var pv = new NumericParamValue(this.Data, "ReferenceLevelOffset", null, true) { LabelFunc = SoftpanelResources.Methods.RefLevelOffsetUxa };
                pv.Units = UnitTerminations.DbUnits;
                AddValue(pv);
                // Pairs the offset with its on/off state value.
                AddOnOffValue("ReferenceLevelOffsetState", null, null, null);
            }
        }

        private void AddYRefPosition(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("YRefPosition"))
            {
                // As with YAxisUnit2, a missing enum list is passed as null.
                var enumTypeList = info.EnumTypeLists.ContainsKey("YRefPosition") ? info.EnumTypeLists["YRefPosition"] : null;
                var yRefPos = new EnumParamValue(this.Data, "YRefPosition", enumTypeList, info.KeyMap);
                yRefPos.LabelFunc = SoftpanelResources.Methods.ReferencePosition;
                AddValue(yRefPos);
            }
        }

        private void AddYAutoScaling(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("YAutoScaling"))
            {
                // Labels use On/Off wording, while the initial label type is set to State.
                var pv = new BooleanParamValue(this.Data, "YAutoScaling", info.KeyMap, BoolLabelType.OnOff);
                pv.InitLabelType = BoolLabelType.State;
                pv.LabelFunc = SoftpanelResources.Methods.AutoScaling;
                AddValue(pv);
            }
        }

        private void AddNumberOfDivisions(MappedParameter mappedParameter)
        {
            if (!mappedParameter.ItemExists("NumberOfDivisions")) { return; }

            var data = this.Data.SafeGet<IIntParameter>("NumberOfDivisions");

            // Each ratio-table entry becomes an integer key labelled with the double's own text.
            // Example: 10.0 gives key 10 with label "10". Two entries that truncate to the same
            // integer would make Add throw.
            var dict = new Dictionary<object, LabelProvider>();
            foreach (double division in AmplitudeParamFactory.RatioTable)
            {
                dict.Add((int)division, new LabelProvider() { Label = division.ToString() });
            }

            // Built directly from the integer parameter and this label dictionary instead of from
            // a key lookup.
            var pv = new EnumParamValue(data, dict, null) { LabelFunc = SoftpanelResources.Methods.NumberOfDivisions };
            AddValue(pv);
        }

        /// <summary>
        /// Decorates another converter and changes only the plain display text of antenna amplitude
        /// units.
        /// </summary>
        private class YAxisUnitConverter : ValueConverter
        {
            private ValueConverter _baseConverter;
            private IBooleanParameter _applyCorrections;
            private IBooleanParameterArray _ampcorStateArray;
            private IEnumParameter _antennaUnit;

            public YAxisUnitConverter(ValueConverter baseConverter, IBooleanParameter applyCorrections, IBooleanParameterArray ampcorStateArray, IEnumParameter antennaUnit)
            {
                _baseConverter = baseConverter;
                _applyCorrections = applyCorrections;
                _ampcorStateArray = ampcorStateArray;
                _antennaUnit = antennaUnit;
            }

            /// <summary>
            /// Starts from the base converter's text. It is changed only when the format parameter
            /// is exactly ValueConverterFormatFlag.None; any other parameter returns the base text
            /// untouched.
            /// </summary>
            public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.CurrentCulture, object parameter = null)
            {
                var retStr = _baseConverter.ConvertToString(value, culture, parameter);
                if (parameter is ValueConverterFormatFlag && parameter.Equals(ValueConverterFormatFlag.None))
                {
                    // Corrections count as active only when ApplyCorrections is on and the first
                    // ampcor state is on. Both conditions must hold before the bracketed form is
                    // used.
                    if (_applyCorrections.Value && _ampcorStateArray[0].Value)
                    {
                        var antennaAmplitude = (AntennaAmplitudeUnit)value;
                        switch (antennaAmplitude)
                        {
                            case AntennaAmplitudeUnit.dBu:
                            case AntennaAmplitudeUnit.V:
                            case AntennaAmplitudeUnit.A:
                            case AntennaAmplitudeUnit.W:
                                // Produces the transducer short label followed by the base text in
                                // brackets, for example "<transducer> [<unit text>]".
                                retStr = string.Format("{0} [{1}]", SoftpanelResources.TransducerUnitShort, retStr);
                                break;
                            case AntennaAmplitudeUnit.dBuW:
                                // dBuW keeps its bracketed unit only for a V_m antenna. For any
                                // other antenna unit it reads as the transducer label with the
                                // bracketed "none" text.
                                if ((AntennaUnit)_antennaUnit.Value == AntennaUnit.V_m)
                                {
                                    retStr = string.Format("{0} [{1}]", SoftpanelResources.TransducerUnitShort, retStr);
                                }
                                else
                                {
                                    retStr = SoftpanelResources.TransducerUnitShort + " " + SoftpanelResources.NoneWithBrackets;
                                }
                                
                                break;
                        }
                    }
                    else
                    {
                        // Without active corrections, every one of the five antenna amplitude
                        // units displays as transducer none. Other unit values keep the base text.
                        var antennaAmplitude = (AntennaAmplitudeUnit)value;
                        switch (antennaAmplitude)
                        {
                            case AntennaAmplitudeUnit.V:
                            case AntennaAmplitudeUnit.A:
                            case AntennaAmplitudeUnit.W:
                            case AntennaAmplitudeUnit.dBu:
                            case AntennaAmplitudeUnit.dBuW:
                                retStr = SoftpanelResources.TransducerUnitShort + " " + SoftpanelResources.NoneWithBrackets;
                                break;
                        }
                    }
                }

                return retStr;
            }

            /// <summary>
            /// Parsing is passed straight through, so only the displayed form differs from the base
            /// converter.
            /// </summary>
            public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.CurrentCulture, object parameter = null)
            {
                return _baseConverter.ConvertFromString(value, type, culture, parameter);
            }
        }
    }
}
