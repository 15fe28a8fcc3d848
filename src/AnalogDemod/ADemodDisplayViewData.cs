/*
 * Builds the analog demod display settings panel from the measurement's parameters. The
 * constructor reads the demodulation type once. AddParameters then turns each parameter found in
 * Data into a labelled enum, numeric, boolean or action value and registers it with AddValue. The
 * RMS-ratio controls share one rule: they are read-only unless the detector metric is RmsRatio,
 * and each control's Modifier re-applies that rule from the parameters passed to it. The stored
 * demod type picks the units and converter of the ratio reference value, and the Set Reference
 * button calls back into the measurement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.AnalogDemod
{
    internal class ADemodDisplayViewData : DisplayViewData
    {
        /// <summary>
        /// Formatting converters for the ratio reference value, one per unit family;
        /// GetRatioReferenceConverter picks one of them by _demodType.
        /// </summary>
        private NumericConverter percentConverter = new NumericConverter(new Units("%"), 3);
        private NumericConverter freqConverter = new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
        private NumericConverter radianConverter = new NumericConverter(new Units("rad"), 3);
        private NumericConverter degreeConverter = new NumericConverter(new Units("deg"), 3);
        /// <summary>
        /// Assigned only in the constructor, so the ratio reference units and converter follow the
        /// demod type as it was when this object was built.
        /// </summary>
        private DemodType _demodType;

        #region Private Methods

        public ADemodDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The demod type is captured before AddParameters runs because GetRatioReferenceUnits
            // and GetRatioReferenceConverter, called from it, switch on this field.
            IDemodMeasInfoProvider info1 = Measurement.GetInterface<IDemodMeasInfoProvider>();
            _demodType = info1.DemodType;
            // AddParameters is virtual, so this constructor calls it only for this exact type. A
            // derived class must call it itself, once its own state is ready, or these parameters
            // are not added here.
            if (this.GetType() == typeof(ADemodDisplayViewData))
            {
                AddParameters(info);
            }            
        }

        /// <summary>
        /// Each block adds a value only when its key is present. The panel therefore holds just the
        /// parameters the measurement supplies, registered in the order of the AddValue calls.
        /// </summary>
        protected virtual void AddParameters(ValuesInfo info)
        {
            IDictionary<string, string> keyMap = info.KeyMap;
            // With a null or empty key map nothing is added, including the SetReference button,
            // which is keyed off this map rather than Data.
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }

            // Maps each DetectorMetricState to its label; the selected state decides whether the
            // three RMS-ratio controls below are editable.
            if (Data.Contains("DetectorMetricState"))
            {
                Dictionary<object, LabelProvider> dictionary = new Dictionary<object, LabelProvider>();
                dictionary.Add(DetectorMetricState.Normal, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Normal });
                dictionary.Add(DetectorMetricState.PeakPlus, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.PeakPlusOnly });
                dictionary.Add(DetectorMetricState.PkToPk, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.PkToPkOnly });
                dictionary.Add(DetectorMetricState.RmsOnly, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.RMSOnly });
                dictionary.Add(DetectorMetricState.RmsRatio, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.RMSRatio });
                EnumParamValue enumParamValue = new EnumParamValue(Data, "DetectorMetricState", dictionary);
                enumParamValue.LabelFunc = SoftpanelResources.Methods.MetricsSettingsTitle;
                AddValue(enumParamValue);
            }

            if (Data.Contains("RmsRatioReferenceState"))
            {
                IEnumParameter detMetricsState = Data.SafeGet<IEnumParameter>("DetectorMetricState");

                // True is labelled Measured and false Manual; the reference value block below is
                // editable only when this is false.
                Dictionary<object, LabelProvider> refSetting = new Dictionary<object, LabelProvider>();
                refSetting.Add(true, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Measured });
                refSetting.Add(false, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Manual });

                EnumParamValue values = new EnumParamValue(Data, "RmsRatioReferenceState", refSetting);
                values.LabelFunc = SoftpanelResources.Methods.ReferenceSelection;
                // Set up front as well as in the Modifier, so the value starts with the right
                // read-only state.
                values.IsReadOnly = (DetectorMetricState)detMetricsState.Value != DetectorMetricState.RmsRatio;

                values.Modifier = new ValueModifier<ParamValue>((pv) =>
                {
                    pv.IsReadOnly = (DetectorMetricState)detMetricsState.Value != DetectorMetricState.RmsRatio;
                }, detMetricsState);
                values.DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMetricsSettings;
                AddValue(values);
            }

            if (Data.Contains("RmsRatioReferenceValue"))
            {
                IEnumParameter detMetricsState = Data.SafeGet<IEnumParameter>("DetectorMetricState");
                IBooleanParameter setRefState = Data.SafeGet<IBooleanParameter>("RmsRatioReferenceState");

                NumericParamValue numValue = new NumericParamValue(Data, "RmsRatioReferenceValue", null, true);
                numValue.LabelFunc = SoftpanelResources.Methods.RatioReference;
                numValue.Units = GetRatioReferenceUnits();
                numValue.Converter = GetRatioReferenceConverter();
                // The starting state checks only the metric; the reference-state condition is
                // applied through the Modifier.
                numValue.IsReadOnly = (DetectorMetricState)detMetricsState.Value != DetectorMetricState.RmsRatio;
                // Editable only when the metric is RmsRatio and the reference state is false
                // (Manual). For example, RmsRatio with Measured stays read-only, and PkToPk is
                // read-only whatever the reference state.
                numValue.Modifier = new ValueModifier<ParamValue>((pv) =>
                {
                    if ((DetectorMetricState)detMetricsState.Value != DetectorMetricState.RmsRatio)
                    {
                        pv.IsReadOnly = true;
                    }
                    else if (setRefState.Value == true)
                    {
                        pv.IsReadOnly = true;
                    }
                    else
                    {
                        pv.IsReadOnly = false;
                    }

                    // Unlike the other modifiers in this method, this one also calls NotifyChange
                    // after updating IsReadOnly.
                    pv.NotifyChange();
                }, setRefState, detMetricsState);
                AddValue(numValue);
            }

            // Checks info.KeyMap instead of Data because the button is an ActionValue built
            // without Data.
            if (info.KeyMap.ContainsKey("SetReference"))
            {
                IEnumParameter detMetricsState = Data.SafeGet<IEnumParameter>("DetectorMetricState");

                ActionValue setRefButton = new ActionValue("SetReference", null);
                setRefButton.LabelFunc = SoftpanelResources.Methods.SetReference;
                // Pressing the button runs OnSetRatioReference.
                setRefButton.Action = OnSetRatioReference;
                setRefButton.IsReadOnly = (DetectorMetricState)detMetricsState.Value != DetectorMetricState.RmsRatio;
                setRefButton.Modifier = new ValueModifier<ActionValue>((pv) =>
                {
                    pv.IsReadOnly = (DetectorMetricState)detMetricsState.Value != DetectorMetricState.RmsRatio;
                }, detMetricsState);
                setRefButton.DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMetricsSettings;
                AddValue(setRefButton);
            }

            if (Data.Contains("ModRateMetricState"))
            {
                // Constructed with OFFON labels, after which InitLabelType is set to YESNO.
                BooleanParamValue bOnOff = new BooleanParamValue(Data, "ModRateMetricState", null, BoolLabelType.OFFON);
                bOnOff.InitLabelType = BoolLabelType.YESNO;
                bOnOff.LabelFunc = SoftpanelResources.Methods.ModulationRate;
                AddValue(bOnOff);
            }

            if (Data.Contains("DistortionMetricState"))
            {
                BooleanParamValue bOnOff = new BooleanParamValue(Data, "DistortionMetricState", null, BoolLabelType.OFFON);
                bOnOff.InitLabelType = BoolLabelType.YESNO;
                bOnOff.LabelFunc = SoftpanelResources.Methods.SinadAndDistTHD;
                AddValue(bOnOff);
            }

            // Picks the display unit for distortion and THD results: percent or dB.
            if (Data.Contains("Distortion"))
            {
                Dictionary<object, LabelProvider> dictionary = new Dictionary<object, LabelProvider>();
                dictionary.Add(DistortionDisplay.DistortionPercent, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.PercentUnit });
                dictionary.Add(DistortionDisplay.DistortionDb, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.dBUnit });

                EnumParamValue values = new EnumParamValue(Data, "Distortion", dictionary);
                values.LabelFunc = SoftpanelResources.Methods.DistAndThdUnit;
                AddValue(values);
            }
            // Picks the display unit for carrier power: dBm or watts.
            if (Data.Contains("CarrierPowerUnit"))
            {
                Dictionary<object, LabelProvider> dictionary = new Dictionary<object, LabelProvider>();
                dictionary.Add(CarrierPowerDisplay.DisplaydBm, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.dBm});
                dictionary.Add(CarrierPowerDisplay.DisplayWatts, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Watt });

                EnumParamValue values = new EnumParamValue(Data, "CarrierPowerUnit", dictionary);
                values.LabelFunc = SoftpanelResources.Methods.CarrierPowerUnit;
                AddValue(values);
            }
        }

        /// <summary>
        /// Sets the SetRatioReference parameter to true just before asking the measurement to set
        /// the reference, and back to false right after, so it is true only for the duration of
        /// that call.
        /// </summary>
        private void OnSetRatioReference()
        {
            // The provider is looked up again when the button is pressed rather than kept from the
            // constructor.
            IDemodMeasInfoProvider info = Measurement.GetInterface<IDemodMeasInfoProvider>();
            Data.SafeGet<IBooleanParameter>("SetRatioReference").Value = true;
            info.SetRatioReference();
            Data.SafeGet<IBooleanParameter>("SetRatioReference").Value = false;
        }

        /// <summary>
        /// AM uses percent, PM radians, and FM and FM_Ratio frequency units; any other demod type
        /// leaves NoUnits.
        /// </summary>
        private Units GetRatioReferenceUnits()
        {
            Units units = Units.NoUnits;
            switch (_demodType)
            {
                case DemodType.AM:
                    units = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
                    break;

                case DemodType.PM:
                    units = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
                    break;

                case DemodType.FM:
                case DemodType.FM_Ratio:
                    units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    break;
            }

            return units;
        }

        /// <summary>
        /// Mirrors GetRatioReferenceUnits, but other demod types fall back to the frequency
        /// converter rather than a unitless one.
        /// </summary>
        private NumericConverter GetRatioReferenceConverter()
        {
            NumericConverter converter = freqConverter;
            
            switch (_demodType)
            {
                case DemodType.AM:
                    converter = percentConverter;
                    break;

                case DemodType.PM:
                    converter = radianConverter;
                    break;

                case DemodType.FM:
                case DemodType.FM_Ratio:
                    converter = freqConverter;
                    break;
            }

            return converter;
        }
        #endregion Private Methods
    }
}
