/*
 * Puts together the AM demod measurement's view data by calling the shared Add methods from the
 * base class, then adding an AM-specific setup panel and amplitude settings. The setup panel gets
 * an exclude list that hides the FM-only and stereo settings, and the amplitude panel is given
 * enum lists that include a percent unit, which FM does not have. All children are built in
 * Initialize after the base initialization.
 */
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.AnalogDemod
{
    class AmMeasViewData : ADemodMeasSharedViewData
    {
        public AmMeasViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // The base initialization runs first, so the children built below are created after
            // it; FmMeasViewData instead builds its children from its constructor.
            base.Initialize();

            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddSweepViewData();
            AddBwViewData();
            AddDisplayViewData();
            AddTriggerViewData();
            AddInputOutputViewData(false);
            AddMeasBarViewData();

            // Measurement setup is built last, after the measurement bar, and replaces nothing
            // built earlier.
            AddMeasSetupViewData();
        }

        private void AddMeasSetupViewData()
        {
            // The last seven keys match names that AdvancedViewData checks in ExcludeKeys, so
            // carrier auto-tracking, output scaling, the stereo SINAD bandwidths, reference
            // deviation and BLER count are all left out for AM.
            var info = new ValuesInfo
                           {
                               ExcludeKeys =
                                                 {
                                                     "Deemphasis",
                                                     "SignalingToneFreq",
                                                     "SignalingState",
                                                     "AutoCarrierFrequency",
                                                     "AutoCarrierPhase",
                                                     "AnalogOutScaleAdjustFactor",
                                                     "Mono Bandwidth",
                                                     "MPX Bandwidth",
                                                     "RefDeviation",
                                                     "BLERBlockCount"
                                                 },
                               KeyMap =
                                            {
                                                { "SimulationOnOff", "DiagDemodSim" },
                                                { "SimulationDataType", "DiagSimData" },
                                            },
                           };
            // MeasSetup receives the exclude list together with the simulation key pairs.
            MeasSetup = new ADemodMeasSetupViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Maps the generic amplitude keys to the first set of numbered names and points YAxisUnit
        /// at the AM-specific unit parameter.
        /// </summary>
        protected override void AddAmplitudeViewData()
        {
            var info = new ValuesInfo
                           {
                               KeyMap =
                                            {
                                                { "ReferenceLevel", "ReferenceLevel1" },
                                                { "ScalePerDivision", "YScalePerDiv1" },
                                                { "YRefPosition", "YReferencePosition1" },
                                                { "YAxisUnit", "AfSpectrumUnitAM"},//Different from FM
                                             },
                           };
            // Adds the remaining default amplitude key pairs from the measurement's data
            // dictionary on top of the four set above.
            Xsa.Presentation.Utils.AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary,true);
            // The same list object name is reused for each enum below, but each step creates a new
            // List, so every entry owns a separate list.
            var list = new List<object>{ScaleType.Log, ScaleType.Linear};//Rev Z only log
            info.EnumTypeLists.Add("YScaleType",list);

            //These are not in sync with UI, as the UI builds the labels instead of going through this type map.
            list = new List<object>{AfSpectrumUnitAM.Hz, AfSpectrumUnitAM.Watt, AfSpectrumUnitAM.Percent};//Different from FM
            // AM offers three Y axis units, one more (Percent) than FM's Hz and Watt.
            info.EnumTypeLists.Add("YAxisUnit", list);
 
            list = AmplitudePanelUtils.ConstructYRefPositionEntries();
            info.EnumTypeLists.Add("YRefPosition", list);

            // Mechanical attenuator steps are limited to 10 dB and 2 dB.
            list = new List<object> { MechAttenStep.Step10dB, MechAttenStep.Step2dB};
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", list);
           
            // ADemodAmptdViewData swaps in the demod Y-scale child, which reads the YAxisUnit list
            // registered above.
            Amplitude = new ADemodAmptdViewData(Measurement, info, ServiceContext);
        }
    }
}
