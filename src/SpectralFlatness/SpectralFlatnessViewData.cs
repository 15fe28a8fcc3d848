/*
 * Builds the view data for the spectral flatness measurement, one panel at a time. Each panel gets
 * a ValuesInfo that maps UI keys to measurement parameter names, lists the allowed enum choices,
 * and sets units, label functions or value converters. Initialize runs the panel builders in a
 * fixed order, and that order matters: AddBwViewData sets BandWidth before AddMeasSetupViewData
 * merges BandWidth into the measurement setup data.
 */
using Agilent.SA.Measurements.SpectralFlatness;
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;
using Keysight.XFramework;
using Keysight.XFramework.Common;


namespace Xsa.Presentation.SpectralFlatness
{
    class SpectralFlatnessViewData : MeasurementViewDataEx
    {
        public SpectralFlatnessViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            Initialize();
        }

        /// <summary>
        /// The base setup runs first. The bandwidth panel must be built before the measurement
        /// setup panel, because the setup panel merges BandWidth.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            
            AddDisplayViewData();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddTriggerViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddInputOutputViewData(true);
            AddMeasBarViewData();
        }

        /// <summary>
        /// Amplitude keys point at the _RfEnv Y-axis parameters, and the reference level is given
        /// dB units. AddDefaultKeyMap then receives this info together with the measurement's data
        /// dictionary.
        /// </summary>
        private void AddAmplitudeViewData()
        {
            ValuesInfo amplitudeInfo = new ValuesInfo();
            amplitudeInfo.KeyMap.Add("ReferenceLevel", NameStrings.YRefLevel_RfEnv);
            amplitudeInfo.KeyMap.Add("ScalePerDivision", NameStrings.YScalePerDiv_RfEnv);
            amplitudeInfo.KeyMap.Add("YRefPosition", NameStrings.YRefPosition_RfEnv);
            amplitudeInfo.KeyMap.Add("YAutoScaling", NameStrings.YAutoScale_RfEnv);
            amplitudeInfo.Units.Add("ReferenceLevel", UnitTerminations.DbUnits);
            AmplitudePanelUtils.AddDefaultKeyMap(amplitudeInfo, Measurement.DataDictionary, true);

            // YRef Position
            List<object> enumlist = AmplitudePanelUtils.ConstructYRefPositionEntries();
            // The Y reference position choices come from the shared amplitude helper.
            amplitudeInfo.EnumTypeLists.Add("YRefPosition", enumlist);

            ////// Input Attenuation //////
            List<object> mechAtten = new List<object>();
            // The mechanical attenuator step choices are limited to Step5 and Step10.
            mechAtten.Add(Agilent.SA.Types.MechAttenStep.Step5);
            mechAtten.Add(Agilent.SA.Types.MechAttenStep.Step10);
            amplitudeInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAtten);

            Amplitude = new AmplitudeViewData(Measurement, amplitudeInfo, ServiceContext);
        }

        /// <summary>
        /// The holdoff flag is true only when the measurement data contains a "Trigger Holdoff
        /// Type" parameter; it is passed as the third argument.
        /// </summary>
        protected override void AddTriggerViewData()
        {
            bool isHoldoff = Data.Contains("Trigger Holdoff Type", false);
            AddCommonTriggerViewData(false, true, isHoldoff, true, false);
        }

        /// <summary>
        /// All four merged view data objects share one empty ValuesInfo. BandWidth is cast through
        /// object to ViewData, so it must already be set by AddBwViewData.
        /// </summary>
        private void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();
            MeasSetupViewData measSetup = new MeasSetupViewData(Measurement, info, ServiceContext);
            measSetup.Merge(new SpectralFlatnessMeasSetupViewData(Measurement, info, ServiceContext), null, null);
            measSetup.Merge(new WlanMeasStandardViewData(Measurement, info, ServiceContext), null, null);
            measSetup.Merge(new GlobalViewData(Measurement, info, ServiceContext), null, null);
            measSetup.Merge((ViewData)(object)BandWidth, null, null);
            MeasSetup = measSetup;
        }

        private void AddDisplayViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // The display panel uses the measurement-specific display view data with an empty
            // ValuesInfo.
            Display = new SpectralFlatnessDisplayViewData(Measurement, info, ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Maps the CenterFrequency key to the measurement's "Center Frequency" parameter.
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        private void AddBwViewData()
        {
            // The RBW filter type is limited to Gaussian and Flattop. Each choice gets its own
            // label function through EnumTypeDictionary, keyed by the same "RbwFilterType" name.
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("InformationBw", NameStrings.InfoBw);

            info.KeyMap.Add("RbwFilterType", NameStrings.FilterType);
            info.EnumTypes.Add("RbwFilterType", typeof(Agilent.SA.MAC.PhysicsEnums.RBWType));

            var rbwTypeList = new List<object>();
            rbwTypeList.Add(Agilent.SA.MAC.PhysicsEnums.RBWType.Gaussian);
            rbwTypeList.Add(Agilent.SA.MAC.PhysicsEnums.RBWType.Flattop);
            info.EnumTypeLists.Add("RbwFilterType", rbwTypeList);

            var lablekeyMap = new Dictionary<object, LabelProvider>();
            lablekeyMap.Add(Agilent.SA.MAC.PhysicsEnums.RBWType.Gaussian, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeGaussian });
            lablekeyMap.Add(Agilent.SA.MAC.PhysicsEnums.RBWType.Flattop, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.FilterTypeFlattop });
            info.EnumTypeDictionary.Add("RbwFilterType", lablekeyMap);
            
            BandWidth = new BandwidthViewData(Measurement, info, ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo infoMeasbar = new ValuesInfo();
            // A null mapping leaves the Pause key unbound to any parameter.
            infoMeasbar.KeyMap.Add("Pause", null);                // no use
            infoMeasbar.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            infoMeasbar.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            infoMeasbar.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");

            // Detector values are treated as the Agilent.SA.Types.Detector enum.
            infoMeasbar.EnumTypes.Add("Detector", typeof(Agilent.SA.Types.Detector));

            // Amplifier
            MeasBarViewData.SetUsingExtGainBtsMs(this, infoMeasbar);

            // Center frequency in the meas bar reads the same parameter name as the frequency
            // panel.
            infoMeasbar.KeyMap.Add("CenterFrequency", "Center Frequency");

            // No NFE annotation
            infoMeasbar.ExcludeKeys.Add("NfeAnnotation");

            // pass/fail is always visible
            infoMeasbar.MiscItems.Add("PassFailVisible", new Func<bool>(() => { return true; }));
            // The meas bar is built last in Initialize, after the other panels have been set.
            MeasBar = new MeasBarViewData(Measurement, infoMeasbar, ServiceContext);
        }

        /// <summary>
        /// X-axis keys point at the _RfEnv X parameters, and the reference and per-division values
        /// carry carrier units.
        /// </summary>
        protected override void AddSweepViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            info.KeyMap.Add("Restart", null); // no use
            info.KeyMap.Add("Pause", null);   // no use


            info.KeyMap.Add("XScaleRef", NameStrings.XRefLevel_RfEnv);
            info.MiscItems.Add("XScaleRef", new string[] { SoftpanelResources.CarrierUnits });

            info.KeyMap.Add("XScalePerDiv", NameStrings.XScalePerDiv_RfEnv);
            info.MiscItems.Add("XScalePerDiv", new string[] { SoftpanelResources.CarrierUnits });

            info.KeyMap.Add("XScaleRefPos", NameStrings.XRefPosition_RfEnv);
            info.KeyMap.Add("XScaleAuto", NameStrings.XAutoScale_RfEnv);

            // The converters are assigned after SweepViewData is built, and they assume those
            // entries are NumericParamValue. Reference values show no decimals and per-division
            // values show one; for example, 12.34 shows as "12" and "12.3".
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
            ((NumericParamValue)Sweep.Values["XScaleRef"]).Converter = new SingleUnitConverter(SoftpanelResources.CarrierUnits, "{0:F0}");
            ((NumericParamValue)Sweep.Values["XScalePerDiv"]).Converter = new SingleUnitConverter(SoftpanelResources.CarrierUnits, "{0:F1}");
        }
    }
}
