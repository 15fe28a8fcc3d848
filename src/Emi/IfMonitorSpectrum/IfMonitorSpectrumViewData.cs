/*
 * Builds the panel view data for the IF monitor spectrum measurement. Initialize runs the base
 * setup and then one Add method per panel. Each method fills a fresh ValuesInfo, mapping view keys
 * to measurement parameter names and adding labels, enum choices and excluded keys, then builds a
 * panel-specific view data object and stores it in a base-class property. The bandwidth step
 * depends on the parameter name that the frequency step maps to. Input/output is added twice,
 * first not read-only and last read-only; each call assigns InputOutput again.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Keysight.XFramework.Common;
using System.Collections.Generic;
using Xsa.Presentation.Utils;
using IFMonitorSpectrum = Agilent.SA.Measurements.IFMonitorSpectrum;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.TxSpur;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    /// <summary>
    /// IF Monitoring Spectrum ViewData
    /// Implementation of <see cref="MeasurementViewDataEx"/> for IfMonitorSpectrum measurement.
    /// </summary>
    internal class IfMonitorSpectrumViewData : MeasurementViewDataEx
    {
        public IfMonitorSpectrumViewData(IMeasurementEx meas,
                                        ValuesInfo info,
                                        ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // Base initialization runs first, so the panel properties set below are assigned after
            // it.
            base.Initialize();
            AddFrequencyViewData();
            AddMeasSetupViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddInputOutputViewData(false);
            AddMeasBarViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddTriggerViewData();
            // The second call assigns InputOutput again, so the read-only instance built here is
            // the one left after Initialize.
            AddInputOutputViewData(true);
        }

        private void AddBwViewData()
        {
            // construct key map and required info
            var info = new ValuesInfo();
            // KeyMap pairs a view key with a measurement parameter name.
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "RbwMode");
            info.LabelFuncs.Add("Rbw", SoftpanelResources.Methods.ResBWMeters);
            // RbwSpectrum takes its parameter name from the measurement's NameStrings, not from a
            // literal.
            info.KeyMap.Add("RbwSpectrum", IFMonitorSpectrum.NameStrings.IFRBW);


            var bandwidth = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = bandwidth;

            //For RbwAnnotUtil
            NumericParamValue rbwUIstuff = (NumericParamValue)bandwidth.Values["Rbw"];
            // Links the Rbw value to "Center Frequency UI", the parameter that
            // AddFrequencyViewData maps CenterFrequency to.
            RbwAnnotUtil.SetRbwNumericParam(Data, rbwUIstuff, "Center Frequency UI");

        }

        private void AddDisplayViewData()
        {
            var info = new ValuesInfo();
            // No keys are mapped here, so the display panel gets an empty ValuesInfo.
            Display = new DisplayViewData(Measurement,
                                           info,
                                           ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            // construct key map and required info
            var info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", IFMonitorSpectrum.NameStrings.ReferenceLevel);
            info.KeyMap.Add("ScalePerDivision", IFMonitorSpectrum.NameStrings.ScalePerDivison);
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");

            //per MHz state needed for y axis unit
            info.KeyMap.Add("PerMHzState", "PerMHzState");

            // Antenna-associated Y axis units, previously part of preselector panel but now align with Tune+Gui
            var yUnits = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntriesWithPerMHz();
            // EnumTypeLists supplies the selectable list of Y axis units for this key.
            info.EnumTypeLists.Add("YAxisUnit", yUnits);

            // Mechanical Attenuation is At 0dB if Auto optimize ref level..
            // or no need if not available.
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.Atten);

            // Preselector and preamp
            info.KeyMap.Add("PreselectorCenter", "Preselector Center");
            info.KeyMap.Add("PreselectorAdjust", "Preselector Adjust");
            info.KeyMap.Add("InternalPreampBand", "Internal Preamp Band");
            info.KeyMap.Add("InternalPreamp", "Internal Preamp");
            info.LabelFuncs.Add("PreselectorCenter", SoftpanelResources.Methods.MWPreselCenter1);
            info.LabelFuncs.Add("PreselectorAdjust", SoftpanelResources.Methods.MWPreselAdjust1);

            // Unlike the Y units, the preamp band entries are built from Data and passed through
            // EnumTypeDictionary.
            var bandEntries = AmplitudePanelUtils.ConstructPreampEntries(Data);
            info.EnumTypeDictionary.Add("InternalPreampBand", bandEntries);

            Amplitude = new EmiAmplitudeViewData(Measurement,
                                  info,
                                    ServiceContext);
        }

        override protected void AddTriggerViewData()
        {
            // The trigger panel is built without gate and periodic settings.
            AddTriggerWithoutGateAndPeriodicViewData();
        }

        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("UseGlobalEMCStd", "UseGlobalEMCStd");
            info.KeyMap.Add("TraceUpdateArray", "Trace Update");
            info.KeyMap.Add("TraceVisibleArray", "Trace Display");
            // The four excluded meter-related keys stay out of the setup panel; MetersToSignal and
            // MetersToList are mapped in the frequency panel instead.
            info.ExcludeKeys.Add("DemodTime");
            info.ExcludeKeys.Add("MetersToSignal");
            info.ExcludeKeys.Add("MetersToList");
            info.ExcludeKeys.Add("SnapToMeters");

            MeasSetup = new IfMonMeasSetupViewData(Measurement,
                                            info: info,
                                            serviceContext: ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            // construct key map and required info
            var info = new ValuesInfo();
            info.ExcludeKeys.Add("PhaseAnnotation");
            info.ExcludeKeys.Add("IfGainAnnotation");

            // A null parameter name is given for the EMC standard annotation key.
            info.KeyMap.Add("EMCStdAnnotation", null);      // MeasBar
            info.KeyMap.Add("Average Number", "Average Number");
            info.EnumTypes.Add("Average Type", typeof(AverageType));

            // Mechanical Attenuation no available if auto-opt.
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.Atten);

            // Average Type offers only these three values, in this order.
            var averageTypes = new List<object> { AverageType.Video, AverageType.Log, AverageType.RmsAverage };
            info.EnumTypeLists.Add("Average Type", averageTypes);
            // The method is passed as a delegate, so the meas bar can evaluate pass/fail
            // visibility each time it needs it.
            info.MiscItems.Add("PassFailVisible", (System.Func<bool>)IsPassFailAnnotationVisible);

            var measbar = new IfMonMeasBarViewData(Measurement,
                                                 info,
                                                 ServiceContext);
            MeasBar = measbar;
        }

        private void AddFrequencyViewData()
        {
            // construct key map and required info
            var info = new ValuesInfo();
            // The center frequency key maps to "Center Frequency UI", the same name the Rbw
            // annotation is linked to.
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.KeyMap.Add("MetersToSignal", IFMonitorSpectrum.NameStrings.MetersToSignal);
            info.KeyMap.Add("MetersToList", IFMonitorSpectrum.NameStrings.MetersToList);
            info.KeyMap.Add("LastSpan", "LastSpan");
            // Frequency Offset is excluded from this panel.
            info.ExcludeKeys.Add("Frequency Offset");

            info.LabelFuncs.Add("CenterFrequency", SoftpanelResources.Methods.Frequency);

            Frequency = new IfMonFrequencyViewData(Measurement,
                                                    info,
                                                    ServiceContext);
        }

        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // The same flags as the other EMI measurements: signal ID shown, its mode hidden, RF
            // preselector shown.
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), true, false, true);
        }

        protected override void AddSweepViewData()
        {
            // construct key map and required info
            var info = new ValuesInfo();
            // SweepMeasure is backed by the "Continuous Mode" parameter.
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart is mapped with a null parameter name.
            info.KeyMap.Add("Restart", null);

            Sweep = new IfMonitorSpectrumSweepViewData(Measurement,
                                    info,
                                    ServiceContext);
        }

        /// <summary>
        /// IsPassFailAnnotationVisible needs to be called multiple times for setting different
        /// values in measbar viewdata. We put the reset limit handler in this function to reduce
        /// unnecessary recalculation.
        /// </summary>
        private bool IsPassFailAnnotationVisible()
        {
            // Any measurement that is not a MonitorSpectrumMeasurement keeps this false result.
            bool retVal = false;

            if (Measurement is MonitorSpectrumMeasurement meas)
            {
                // Execute runs before CLimit is read, so the count comes from a freshly run limit
                // handler.
                meas.LimitHandler.Execute();
                var result = meas.LimitHandler.CLimit();

                // Any positive count makes the annotation visible; zero or a negative value hides
                // it. For example, a result of 2 returns true and 0 returns false.
                retVal = result > 0 ?  true : false;
            }

            return retVal;
        }
    }
}
