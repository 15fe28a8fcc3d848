/*
 * Extends the amplitude Y-scale view data so the Y-axis unit selector reflects antenna correction
 * settings. AddYAxisUnit caches five parameters from Data. When the mapped parameter lists a
 * YAxisUnit enum type, it builds an enum value whose modifier reruns whenever the corrections
 * flag, the ampcor state array, the antenna unit or the per-MHz state changes. Each run hides all
 * antenna units, then shows either the per-MHz or the non-per-MHz units plus the one antenna unit
 * matching the current setting, and finally copies disabled messages from the Y Axis Unit
 * parameter. A nested converter wraps the value's default converter and rewrites antenna unit
 * names in the default format into a transducer-unit form.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;

namespace Xsa.Presentation.Emi
{
    class EmiAmplitudeYScaleViewData : AmplitudeYScaleViewData
    {
        #region Fields

        /// <summary>
        /// These fields are filled in AddYAxisUnit, so they stay null until the base class calls
        /// it. The modifier and converter read their live values later.
        /// </summary>
        private IBooleanParameter _applyCorrections;
        private IBooleanParameterArray _ampcorStateArray;
        private IEnumParameter<AntennaUnit> _antennaUnit;
        private IBooleanParameter _perMHzState;
        private IAmplitudeUnitParameter _yAxisUnit;

        #endregion

        #region Ctor

        /// <summary>
        /// Defines a constructor.
        /// </summary>
        /// <param name="meas">The measurement.</param>
        /// <param name="info">The info.</param>
        /// <param name="serviceContext">The service context.</param>
        public EmiAmplitudeYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Add Y axis unit.
        /// </summary>
        /// <param name="info">ValuesInfo used to initialize the values.</param>
        /// <param name="mappedParameter">The mappedParameter for this measurement.</param>
        protected override void AddYAxisUnit(ValuesInfo info, MappedParameter mappedParameter)
        {
            // Fetched before the YAxisUnit check, so the fields are set even when no Y-axis value
            // ends up being added.
            _applyCorrections = Data.SafeGet<IBooleanParameter>("AmpcorApplyCorrections");
            _ampcorStateArray = Data.SafeGet<IBooleanParameterArray>("AmpcorState");
            _antennaUnit = Data.SafeGet<IEnumParameter<AntennaUnit>>("AmpcorAntennaUnit");
            _perMHzState = Data.SafeGet<IBooleanParameter>("PerMHzState");
            _yAxisUnit = Data.SafeGet<IAmplitudeUnitParameter>("Y Axis Unit");
            // Without a YAxisUnit enum type list in the mapped parameter, no Y-axis unit value is
            // added at all.
            if (mappedParameter.ItemExistsEnumTypeList("YAxisUnit"))
            {   
                var pv = new EnumParamValue(Data, "YAxisUnit", info.EnumTypeLists["YAxisUnit"], info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.YAxisUnitTitle,
                    Modifier = new ValueModifier<ParamValue>(ModifyUnitProperties, _applyCorrections, _ampcorStateArray, _antennaUnit, _perMHzState)
                };
                // Wraps the converter the value was built with. The original converter is kept for
                // unchanged labels and for parsing.
                pv.Converter = new YAxisUnitConverter(pv.Converter, _applyCorrections, _ampcorStateArray, _antennaUnit);
                AddValue(pv);
            }
        }

        /// <summary>
        /// The order matters. The reset hides all ten antenna units before UpdateEnumsVisibility
        /// reshows exactly one; reversing these calls would leave every antenna unit hidden.
        /// </summary>
        private void ModifyUnitProperties(ParamValue pv)
        {
            ResetAllAntennaUnitEnums((EnumParamValue)pv);
            UpdateEnumsVisibility((EnumParamValue)pv, _perMHzState.Value);
            UpdateEnumsDisabledMessage((EnumParamValue)pv);
        }

        /// <summary>
        /// Copies a disabled message only for members present in both this value and the Y Axis
        /// Unit parameter. Members missing from either are skipped.
        /// </summary>
        private void UpdateEnumsDisabledMessage(EnumParamValue pv)
        {
            // set disabled message
            foreach (AntennaAmplitudeUnit enumValue in Enum.GetValues(typeof(AntennaAmplitudeUnit)))
            {
                if (pv.GetMemberInfo(enumValue) != null && _yAxisUnit.GetEnumMemberInfo(enumValue) != null)
                {
                    pv.GetMemberInfo(enumValue).DisabledErrorMsg = _yAxisUnit.GetEnumMemberInfo(enumValue).DisabledErrorMessage;
                }
            }
        }

        /// <summary>
        /// For example, with perMHzState true and antenna unit UvPerM, the per-MHz non-antenna
        /// units are shown, the plain ones are hidden, and NanoVoltsPerMPerMHz is shown.
        /// </summary>
        private void UpdateEnumsVisibility(EnumParamValue pv, bool perMHzState)
        {
            // Set per MHz options 
            foreach (var perMhzUnit in PerMHzUtilities.GetNonAntennaPerMHzList())
            {
                pv.GetMemberInfo(perMhzUnit).IsVisible = perMHzState;
            }

            // Set non per MHz options
            foreach (var nonPerMHzUnit in PerMHzUtilities.GetNonAntennaCompatibleUnitList())
            {
                pv.GetMemberInfo(nonPerMHzUnit).IsVisible = !perMHzState;
            }

            // Make the current antenna unit visible
            var antennaAmplitudeUnit = GetAntennaAmplitudeUnitFromAntennaUnit(_antennaUnit.Value, perMHzState);
            // Runs after the reset, so exactly one antenna unit, chosen from the live antenna
            // setting, ends up visible.
            pv.GetMemberInfo(antennaAmplitudeUnit).IsVisible = true;
        }

        /// <summary>
        /// Hides all ten antenna members, five plain and five per-MHz.
        /// </summary>
        private void ResetAllAntennaUnitEnums(EnumParamValue pv)
        {
            // Set all the antenna options to hidden, and we will make the one that is relavent visible later.
            pv.GetMemberInfo(AntennaAmplitudeUnit.UVoltsPerAntFactor).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.NanoVoltsPerM).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.DbmVPerAntFactor).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.DbmAPerM).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.DbPerAntFactor).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.UVoltsPerAntFactorPerMHz).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.NanoVoltsPerMPerMHz).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.DbmVPerAntFactorPerMHz).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.DbmAPerMPerMHz).IsVisible = false;
            pv.GetMemberInfo(AntennaAmplitudeUnit.DbPerAntFactorPerMHz).IsVisible = false;
        }

        /// <summary>
        /// Dbmhz_Type2, Dbmhz_Type3 and any unlisted unit all map to the dB antenna-factor pair.
        /// For example, Dbm with isPerMHz true yields DbmAPerMPerMHz.
        /// </summary>
        private AntennaAmplitudeUnit GetAntennaAmplitudeUnitFromAntennaUnit(AntennaUnit antennaUnit, bool isPerMHz)
        {
            switch (antennaUnit)
            {
                case AntennaUnit.Dbmhz_Type2:
                case AntennaUnit.Dbmhz_Type3:
                    return isPerMHz ? AntennaAmplitudeUnit.DbPerAntFactorPerMHz : AntennaAmplitudeUnit.DbPerAntFactor;
                case AntennaUnit.UvPerMhz:
                    return isPerMHz ? AntennaAmplitudeUnit.UVoltsPerAntFactorPerMHz : AntennaAmplitudeUnit.UVoltsPerAntFactor;
                case AntennaUnit.UvPerM:
                    return isPerMHz ? AntennaAmplitudeUnit.NanoVoltsPerMPerMHz : AntennaAmplitudeUnit.NanoVoltsPerM;
                case AntennaUnit.UvPerAmp:
                    return isPerMHz ? AntennaAmplitudeUnit.DbmVPerAntFactorPerMHz : AntennaAmplitudeUnit.DbmVPerAntFactor;
                case AntennaUnit.Dbm:
                    return isPerMHz ? AntennaAmplitudeUnit.DbmAPerMPerMHz : AntennaAmplitudeUnit.DbmAPerM;
                default:
                    return isPerMHz ? AntennaAmplitudeUnit.DbPerAntFactorPerMHz : AntennaAmplitudeUnit.DbPerAntFactor;
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Holds the same parameter references as the outer class and reads their values at each
        /// conversion, so labels follow the current correction state.
        /// </summary>
        class YAxisUnitConverter : ValueConverter
        {
            private ValueConverter _baseConverter;
            private IBooleanParameter _applyCorrections;
            private IBooleanParameterArray _ampcorStateArray;
            private IEnumParameter<AntennaUnit> _antennaUnit;

            public YAxisUnitConverter(ValueConverter baseConverter, IBooleanParameter applyCorrections, IBooleanParameterArray ampcorStateArray, IEnumParameter<AntennaUnit> antennaUnit)
            {
                _baseConverter = baseConverter;
                _applyCorrections = applyCorrections;
                _ampcorStateArray = ampcorStateArray;
                _antennaUnit = antennaUnit;
            }

            /// <summary>
            /// The base string is always computed first. It is rewritten only when the parameter is
            /// a ValueConverterFormatFlag equal to its default value.
            /// </summary>
            public string ConvertToString(object value, ValueConverterCulture culture = default(ValueConverterCulture), object parameter = null)
            {
                string originalString = _baseConverter.ConvertToString(value, culture, parameter);
                // Any other parameter, including null, returns the base string unchanged.
                if (parameter is ValueConverterFormatFlag && parameter.Equals(default(ValueConverterFormatFlag)))
                {
                    // When corrections are applied and the first ampcor state entry is on, the
                    // eight non-dB antenna units show the transducer prefix with the base name in
                    // brackets.
                    if (_applyCorrections.Value && _ampcorStateArray[0].Value)
                    {
                        switch ((AntennaAmplitudeUnit)value)
                        {
                            case AntennaAmplitudeUnit.UVoltsPerAntFactor:
                            case AntennaAmplitudeUnit.NanoVoltsPerM:
                            case AntennaAmplitudeUnit.DbmVPerAntFactor:
                            case AntennaAmplitudeUnit.DbmAPerM:
                            case AntennaAmplitudeUnit.UVoltsPerAntFactorPerMHz:
                            case AntennaAmplitudeUnit.NanoVoltsPerMPerMHz:
                            case AntennaAmplitudeUnit.DbmVPerAntFactorPerMHz:
                            case AntennaAmplitudeUnit.DbmAPerMPerMHz:
                                originalString = SoftpanelResources.TransducerUnitShort + " [" + originalString + "]";
                                break;
                            case AntennaAmplitudeUnit.DbPerAntFactor:
                            case AntennaAmplitudeUnit.DbPerAntFactorPerMHz:
                                // The dB units keep their bracketed name only for Dbmhz_Type2. For
                                // Dbmhz_Type3 or any other antenna unit they show the transducer
                                // prefix with the none text.
                                if (_antennaUnit.Value == AntennaUnit.Dbmhz_Type2)
                                {
                                    originalString = SoftpanelResources.TransducerUnitShort + " [" + originalString + "]";
                                }
                                else
                                {
                                    originalString = SoftpanelResources.TransducerUnitShort + " " + SoftpanelResources.NoneWithBrackets;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // When corrections are off or the first ampcor state is off, all ten
                        // antenna units show the transducer none text. Values not listed pass
                        // through unchanged.
                        switch ((AntennaAmplitudeUnit)value)
                        {
                            case AntennaAmplitudeUnit.UVoltsPerAntFactor:
                            case AntennaAmplitudeUnit.NanoVoltsPerM:
                            case AntennaAmplitudeUnit.DbmVPerAntFactor:
                            case AntennaAmplitudeUnit.DbmAPerM:
                            case AntennaAmplitudeUnit.DbPerAntFactor:
                            case AntennaAmplitudeUnit.UVoltsPerAntFactorPerMHz:
                            case AntennaAmplitudeUnit.NanoVoltsPerMPerMHz:
                            case AntennaAmplitudeUnit.DbmVPerAntFactorPerMHz:
                            case AntennaAmplitudeUnit.DbmAPerMPerMHz:
                            case AntennaAmplitudeUnit.DbPerAntFactorPerMHz:
                                originalString = SoftpanelResources.TransducerUnitShort + " " + SoftpanelResources.NoneWithBrackets;
                                break;
                        }
                    }
                }

                return originalString;
            }

            /// <summary>
            /// Parsing delegates straight to the base converter, so the display rewrite above has
            /// no effect on conversion from text.
            /// </summary>
            public object ConvertFromString(string value, Type type, ValueConverterCulture culture = default(ValueConverterCulture), object parameter = null)
            {
                return _baseConverter.ConvertFromString(value, type, culture, parameter);
            }
        }

        #endregion
    }
}
