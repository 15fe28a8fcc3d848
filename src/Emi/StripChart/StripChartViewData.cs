/*
 * Assembles the strip chart measurement's panel view data. Initialize runs the base setup and then
 * builds each panel section in a fixed order. Each section gets a ValuesInfo that maps panel keys
 * to measurement parameter names, hides entries that do not apply, and supplies labels and
 * enumeration lists. The measurement bar's pass/fail annotation is shown only while the
 * measurement has limits active.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.StripChart;
using Xsa.Presentation.Utils;
using NameStrings = Agilent.SA.Measurements.StripChart.NameStrings;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Emi.StripChart
{
    class StripChartViewData : MeasurementViewDataEx
    {
        public StripChartViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // The base setup runs before any section is added, and the sections are then created
            // one after another.
            base.Initialize();
            AddFrequencyViewData();
            AddMeasSetupViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddInputOutputViewData();
            AddMeasBarViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddTriggerViewData();
        }

        private void AddBwViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Each entry maps a panel key to the measurement's parameter name for that key.
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "RbwMode");
            info.KeyMap.Add("RbwFilterBw", "Resolution Bandwidth Filter Bandwidth");

            Type rbwFilterBwType = typeof(RbwFilterBw);
            info.EnumTypes.Add("RbwFilterBw", rbwFilterBwType);
            // The filter bandwidth choices are read from the measurement data rather than taken
            // from the full enum.
            info.EnumTypeLists.Add("RbwFilterBw", EmiDisplayUtil.GetFilterBWEnum(Data));

            var bandwidthView = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = bandwidthView;
            var rbw = (NumericParamValue)bandwidthView.Values["Rbw"];
            // Ties the RBW value to the center frequency parameter, after the bandwidth view has
            // created it.
            RbwAnnotUtil.SetRbwNumericParam(Data, rbw, "Center Frequency UI");
        }

        private void AddDisplayViewData()
        {
            ValuesInfo info = new ValuesInfo();
            Display = new DisplayViewData(Measurement, info, ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("PerMHzState", "PerMHzState");

            // The Y axis unit list is a fixed list that includes per-MHz units.
            List<object> ampUnit = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntriesWithPerMHz();
            info.EnumTypeLists.Add("YAxisUnit", ampUnit);

            // Attenuation is presented as the mechanical attenuator alone, under the shorter Atten
            // label.
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.LabelFuncs.Add("MechanicalAttenWithoutAuto", () => SoftpanelResources.Methods.Atten());

            info.KeyMap.Add("PreselectorCenter", "Preselector Center");
            info.KeyMap.Add("PreselectorAdjust", "Preselector Adjust");
            info.KeyMap.Add("InternalPreampBand", "Internal Preamp Band");
            info.KeyMap.Add("InternalPreamp", "Internal Preamp");
            info.LabelFuncs.Add("PreselectorCenter", () => SoftpanelResources.Methods.MWPreselCenter1());
            info.LabelFuncs.Add("PreselectorAdjust", () => SoftpanelResources.Methods.MWPreselAdjust1());

            // The preamp band choices are built from what the measurement data offers.
            var lookup = AmplitudePanelUtils.ConstructPreampEntries(Data);
            info.EnumTypeDictionary.Add("InternalPreampBand", lookup);

            Amplitude = new EmiAmplitudeViewData(Measurement, info, ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("UseGlobalEMCStd", "UseGlobalEMCStd");
            // Removes meter coupling, demodulation and channel bandwidth settings that do not
            // apply to the strip chart setup panel.
            info.ExcludeKeys.Add("MetersToSignal");
            info.ExcludeKeys.Add("MetersToList");
            info.ExcludeKeys.Add("SnapToMeters");
            info.ExcludeKeys.Add("Emi Couple Meters To Selected Marker");
            info.ExcludeKeys.Add("DemodTime");
            info.ExcludeKeys.Add("AMChannelBW");
            info.ExcludeKeys.Add("FMChannelBW");
            info.ExcludeKeys.Add("PMChannelBW");
            MeasSetup = new SchMeasSetupViewData(Measurement, info, ServiceContext);
        }

        protected override void AddTriggerViewData()
        {
            AddTriggerWithoutGateAndPeriodicViewData();
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.ExcludeKeys.Add("Frequency Offset");
            // Span is hidden, so only center frequency and its step are shown.
            info.VisibleState.Add("Span", false);
            info.LabelFuncs.Add("CenterFrequency", () => SoftpanelResources.Methods.Frequency());
            info.LabelFuncs.Add("Center Frequency Step", () => SoftpanelResources.Methods.FreqIncr());

            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.ExcludeKeys.Add("PhaseAnnotation");
            info.ExcludeKeys.Add("IfGainAnnotation");

            // EMC Std being shown by EMI's Measurement Setup
            info.KeyMap.Add("EMCStdAnnotation", null);

            info.ExcludeKeys.Add("Average Number");
            info.ExcludeKeys.Add("Average State");
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.LabelFuncs.Add("MechanicalAttenWithoutAuto", () => SoftpanelResources.Methods.Atten());

            // The bar calls this function to decide whether to show pass/fail.
            info.MiscItems.Add("PassFailVisible", new Func<bool>(IsPassFailAnnotationVisible));

            SchMeasBarViewData measBarView = new SchMeasBarViewData(Measurement, info, ServiceContext);
            MeasBar = measBarView;
        }

        protected override void AddSweepViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Binds the panel's sweep, x scale and maximum duration keys to the strip chart's
            // parameter names.
            info.KeyMap.Add("SweepMeasure", NameStrings.StripChartCont);
            info.KeyMap.Add("XScaleRef", NameStrings.XRefLevel);
            info.KeyMap.Add("XScalePerDiv", NameStrings.XScalePerDiv);
            info.KeyMap.Add("MaxDuration", NameStrings.SchMaxDuration);

            // Gives both x-scale entries time unit terminations.
            info.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            info.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);

            Sweep = new StripChartSweepViewData(Measurement, info, ServiceContext);
        }

        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), true, false, true);
        }

        private bool IsPassFailAnnotationVisible()
        {
            bool isVisible = false;

            StripChartMeasurement schMeas = Measurement as StripChartMeasurement;
            if (schMeas != null)
            {
                int limit = schMeas.LimitHandler.CLimit();
                // Pass/fail is visible only when the limit count is positive, and it stays hidden
                // if the measurement is not a strip chart.
                isVisible = limit > 0;
            }

            return isVisible;
        }
    }
}
