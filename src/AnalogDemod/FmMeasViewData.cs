/*
 * Puts together the FM demod measurement's view data from the shared Add methods, with an FM
 * amplitude panel, an FM sweep panel that adds X-axis scaling, and a setup panel that carries a
 * limit table. The limit view data is built with the same ValuesInfo as the setup panel, attached
 * to it, and merged into this view data. Unlike AM, every child is built directly from the
 * constructor.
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
    class FmMeasViewData : ADemodMeasSharedViewData
    {
        public FmMeasViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Runs after the base constructor has completed, so the inherited Measurement and
            // ServiceContext are already set.
            AddViewData();
        }

        private void AddViewData()
        {
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddSweepViewData();
            AddBwViewData();
            AddDisplayViewData();
            AddTriggerViewData();
            AddInputOutputViewData(false);
            AddMeasBarViewData();

            AddMeasSetupViewData();
        }

        private void AddMeasSetupViewData()
        {
            // Leaves out fewer keys than AM: deemphasis, signaling, auto carrier frequency and
            // output scaling stay visible, while auto carrier phase, the stereo bandwidths,
            // reference deviation and BLER count are hidden.
            var info = new ValuesInfo
                           {
                               ExcludeKeys =
                                                 {
                                                     "AutoCarrierPhase",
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
            MeasSetup = new ADemodMeasSetupViewData(Measurement, info, ServiceContext);
            // Shares the info object with MeasSetup, so both see the same exclusions and key map.
            var limitViewData = new ADemodLimitViewData(Measurement, info, ServiceContext);
            ((ADemodMeasSetupViewData)MeasSetup).LimitViewData = limitViewData;
            // Also merges the limit values into this view data so they are reachable from it as
            // well as through the setup panel.
            Merge(limitViewData, null, null);
        }

        /// <summary>
        /// Same layout as the AM version, except that YAxisUnit points at the FM unit parameter.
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
                                                { "YAxisUnit", "AfSpectrumUnitFM"},//Different from AM
                                             },
                           };
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);

            var list = new List<object>{ScaleType.Log, ScaleType.Linear}; //Rev Z only log
            info.EnumTypeLists.Add("YScaleType", list);

            // FM offers only Hz and Watt; there is no Percent option as in AM.
            list = new List<object> { AfSpectrumUnitFM.Hz, AfSpectrumUnitFM.Watt };
            info.EnumTypeLists.Add("YAxisUnit", list);

            list = AmplitudePanelUtils.ConstructYRefPositionEntries();
            info.EnumTypeLists.Add("YRefPosition", list);

            list = new List<object> { MechAttenStep.Step10dB,  MechAttenStep.Step2dB };
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", list);
            
            Amplitude = new ADemodAmptdViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Overrides the shared sweep map to add X-axis scale keys.
        /// </summary>
        protected override void AddSweepViewData()
        {
           // The four X-scale keys map to the fourth set of numbered names, and MiscItems gives
           // the reference and per-division values time terminations so they take time units.
           var info = new ValuesInfo
                           {
                               KeyMap =
                                            {
                                                { "DemodWfmSweepTime", "Sweep Time" },
                                                { "SweepTime", "DemodTime" },
                                                { "SweepTimeAuto", "DemodTimeAuto" },
                                                { "SweepMeasure", "Continuous Mode"},
                                                //Not supported
                                                { "Restart", null },
                                                { "Pause", null },
                                                //These are hard coded in the UI, the new SystemServices does not know about it.
                                                { "XScaleRef", "XReferenceLevel4" },
                                                { "XScalePerDiv", "XScalePerDiv4" },
                                                { "XScaleRefPos", "XReferencePosition4" },
                                                { "XAxisCoupled", "XAxisCoupled" },
                                            },
                               LabelFuncs =
                                                {
                                                    { "SweepTime", SoftpanelResources.Methods.MeasTime },
                                                },
                               MiscItems =
                                               {
                                                   { "XScaleRef", UnitTerminations.TimeTerminations},
                                                   { "XScalePerDiv", UnitTerminations.TimeTerminations},
                                               }
                           };

            // Builds the same demod sweep child as the base method, so the waveform offset and
            // point values are added here too.
            Sweep = new ADemodSweepViewData(Measurement, info, ServiceContext);
        }
    }
}
