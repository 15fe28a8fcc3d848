/*
 * Builds the view data behind each panel of the power control measurement. Initialize runs the
 * base setup, then one Add method per panel. Most of these fill a ValuesInfo with key maps from
 * generic panel keys to this measurement's parameter names. They also add units, enum choices and
 * excluded keys before building the panel's view data. The measurement setup view data merges a
 * GlobalViewData into a PowerControlMeasSetupViewData, the type MeasSetupHardkeyPanelViewModel
 * casts its view data to.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.PowerStep;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC.PhysicsEnums;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.PowerControl
{
    internal class PowerControlViewData : MeasurementViewDataEx
    {
        public PowerControlViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        { }

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddMeasSetupViewData();
            AddTriggerViewData();
            AddInputOutputViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddMeasBarViewData();
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            var valInfo = new ValuesInfo();

            // Center frequency is bound to the Center Frequency UI parameter; the meas bar uses
            // the same mapping.
            valInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");            

            Frequency = new FrequencyViewData(Measurement, valInfo, ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            var valInfo = new ValuesInfo();
            // The reference level key points at the RF envelope Y reference and accepts only dBm
            // units.
            valInfo.KeyMap.Add("ReferenceLevel", NameStringDisplay.YRefValue_RFEnv);
            valInfo.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            valInfo.KeyMap.Add("ScalePerDivision", NameStringDisplay.YScalePerDiv_RFEnv);
            valInfo.KeyMap.Add("YRefPosition", NameStringDisplay.YRefPosition_RFEnv);
            valInfo.KeyMap.Add("YAutoScaling", NameStringDisplay.YAutoScale_RFEnv);
            // The default amplitude key map is added after the explicit RF envelope entries.
            AmplitudePanelUtils.AddDefaultKeyMap(valInfo, this.Measurement.DataDictionary, false);

            // The Y reference position offers only Center, Top and Bottom.
            var positionAllSupportedValue = new List<object>();
            positionAllSupportedValue.Add(EnumYRefPosition.Center);
            positionAllSupportedValue.Add(EnumYRefPosition.Top);
            positionAllSupportedValue.Add(EnumYRefPosition.Bottom);
            valInfo.EnumTypeLists.Add("YRefPosition", positionAllSupportedValue);

            // Mechanical attenuation step offers only Coupled and Uncoupled.
            valInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", new List<object>() { MechAttenStep.Coupled, MechAttenStep.Uncoupled });

            Amplitude = new AmplitudeViewData(Measurement, valInfo, ServiceContext);
        }

        private void AddBwViewData()
        {
            var valInfo = new ValuesInfo();
            valInfo.KeyMap.Add("InformationBw", "Info BW");

            valInfo.KeyMap.Add("RbwFilterType", "Filter Type");
            valInfo.EnumTypes.Add("RbwFilterType", typeof(RBWType));

            // create the bandwidth view data
            var bwViewData = new BandwidthViewData(Measurement, valInfo, ServiceContext);
            BandWidth = bwViewData;

            // Labels are supplied only for Gaussian and FlatTop filter types.
            var filterTypeMap = new Dictionary<object, LabelProvider>
            {
                {RBWType.Gaussian, new LabelProvider(EnumDisplayNames.Methods.FilterTypeGaussian)},
                {RBWType.FlatTop, new LabelProvider(EnumDisplayNames.Methods.FilterTypeFlattop) },
            };

            // Shares valInfo's key map, so "RbwFilterType" resolves to the "Filter Type"
            // parameter.
            var filterType = new EnumParamValue(Data, "RbwFilterType", filterTypeMap, valInfo.KeyMap);
            filterType.LabelFunc = SoftpanelResources.Methods.InfoBwFilterType;
            // The filter type value is added to the bandwidth view data after it is built.
            bwViewData.AddValue(filterType);
        }

        private void AddMeasSetupViewData()
        {
            var valInfo = new ValuesInfo();
            // The same ValuesInfo is used for both the power control setup data and the merged
            // global data.
            var pctViewData = new PowerControlMeasSetupViewData(Measurement, valInfo, ServiceContext);

            pctViewData.Merge(new GlobalViewData(Measurement, valInfo, ServiceContext));
            MeasSetup = pctViewData;
        }

        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // Input and output view data use an empty ValuesInfo and ignore readOnlyState.
            InputOutput = new InputOutputViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        protected override void AddSweepViewData()
        {
            var valInfo = new ValuesInfo();

            valInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            valInfo.KeyMap.Add("Restart", null);
            valInfo.KeyMap.Add("Pause", null);
            // The X scale keys point at the RF envelope X axis parameters.
            valInfo.KeyMap.Add("XScaleRef", NameStringDisplay.XRefValue_RFEnv);
            valInfo.KeyMap.Add("XScalePerDiv", NameStringDisplay.XScalePerDiv_RFEnv);
            valInfo.KeyMap.Add("XScaleRefPos", NameStringDisplay.XRefPosition_RFEnv);
            valInfo.KeyMap.Add("XScaleAuto", NameStringDisplay.XAutoScale_RFEnv);

            //Time units for the X scale.
            valInfo.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            valInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);

            Sweep = new SweepViewData(Measurement, valInfo, ServiceContext);
        }

        protected void AddMeasBarViewData()
        {
            var valInfo = new ValuesInfo();
            valInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");            
            // UsingGateState is set to true for the meas bar.
            valInfo.MiscItems.Add("UsingGateState", true);
            valInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");            
            valInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            valInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            valInfo.KeyMap.Add("IfGainState", "IfPathSelectable");
            valInfo.KeyMap.Add("Pause", null);
            // NfeAnnotation is kept off the meas bar.
            valInfo.ExcludeKeys.Add("NfeAnnotation");
            // Runs before MeasBarViewData is built, so whatever it adds to valInfo is present at
            // construction.
            MeasBarViewData.SetUsingExtGainBtsMs(this, valInfo);
            MeasBar = new MeasBarViewData(Measurement, valInfo, ServiceContext);
        }
    }
}
