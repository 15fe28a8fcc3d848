/*
 * Builds the softkey panel data of the APD measurement. Initialize runs the base setup and then
 * one Add method per panel. Each Add method fills its own fresh ValuesInfo with key maps, excluded
 * keys, labels and enum lists, then assigns the matching panel property (Frequency, MeasSetup,
 * Amplitude and so on). Because no ValuesInfo is shared, a key two panels both need, such as the
 * mechanical attenuation, has to be mapped and labelled in each of them.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Apd;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Emi.Apd
{
    /// <summary>
    /// Builds the softkey panel data for the APD measurement.
    /// </summary>
    internal class ApdViewData : MeasurementViewDataEx
    {
        public ApdViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Each panel is built in turn after the base setup has run; the input/output data comes
        /// before the measurement bar.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddMeasSetupViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddInputOutputViewData();
            AddMeasBarViewData();
            // AddSweepViewData, AddTriggerViewData and AddInputOutputViewData are overrides, so
            // the base class may also call them; the rest are private and run only from here.
            AddSweepViewData();
            AddDisplayViewData();
            AddTriggerViewData();
        }

        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // The name "Center Frequency UI" is passed again at 790 when the RBW value is tied to
            // the frequency, so the two strings must stay equal.
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.KeyMap.Add("MetersToSignal", "MetersToSignal");
            info.KeyMap.Add("MetersToList", "MetersToList");
            info.ExcludeKeys.Add("Frequency Offset");
            info.LabelFuncs.Add("CenterFrequency", SoftpanelResources.Methods.Frequency);

            Frequency = new ApdFrequencyViewData(Measurement, info, ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("UseGlobalEMCStd", "UseGlobalEMCStd");
            info.ExcludeKeys.Add("DemodTime");
            MeasSetup = new ApdMeasSetupViewData(Measurement, info, ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel");
            // The amplitude runs along the X axis of the APD graph, so the scale is the X scale the
            // trace result also maps.
            info.KeyMap.Add("ScalePerDivision", NameStrings.XScalePerDiv);
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("PerMHzState", "PerMHzState");
            // The unit list comes with per-MHz entries, which fits the PerMHzState key mapped just
            // above.
            List<object> ampUnit = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntriesWithPerMHz();
            info.EnumTypeLists.Add("YAxisUnit", ampUnit);

            // Mapped and labelled here and again in AddMeasBarViewData, because each panel reads
            // only its own ValuesInfo.
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.Atten);

            info.KeyMap.Add("PreselectorCenter", "Preselector Center");
            info.KeyMap.Add("PreselectorAdjust", "Preselector Adjust");
            info.KeyMap.Add("InternalPreampBand", "Internal Preamp Band");
            info.KeyMap.Add("InternalPreamp", "Internal Preamp");
            info.LabelFuncs.Add("PreselectorCenter", SoftpanelResources.Methods.MWPreselCenter1);
            info.LabelFuncs.Add("PreselectorAdjust", SoftpanelResources.Methods.MWPreselAdjust1);
            // The preamp band entries are built from the measurement's Data at this point, not
            // from a fixed list.
            info.EnumTypeDictionary.Add("InternalPreampBand", AmplitudePanelUtils.ConstructPreampEntries(Data));

            Amplitude = new EmiAmplitudeViewData(Measurement, info, ServiceContext);
        }

        private void AddBwViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "RbwMode");
            info.KeyMap.Add("RbwFilterBw", "Resolution Bandwidth Filter Bandwidth");
            info.EnumTypes.Add("RbwFilterBw", typeof(RbwFilterBw));
            // RbwFilterBw gets both its enum type and a list of entries taken from Data, so the
            // panel offers only the filter bandwidths in that list.
            info.EnumTypeLists.Add("RbwFilterBw", EmiDisplayUtil.GetFilterBWEnum(Data));

            // The panel is kept in a local of its own type so that its Values can be read at 790.
            var bandwidth = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = bandwidth;
            // Relies on the "Rbw" key mapped above: the cast throws an InvalidCastException if
            // that value is not a NumericParamValue.
            RbwAnnotUtil.SetRbwNumericParam(Data, (NumericParamValue)bandwidth.Values["Rbw"], "Center Frequency UI");
        }

        private void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            info.ExcludeKeys.Add("PhaseAnnotation");
            info.ExcludeKeys.Add("IfGainAnnotation");
            // EMCStdAnnotation is mapped to null rather than added to the excluded keys.
            info.KeyMap.Add("EMCStdAnnotation", null);
            info.ExcludeKeys.Add("Average Number");
            info.ExcludeKeys.Add("Average State");
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.Atten);

            MeasBar = new ApdMeasBarViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// The APD sweep panel holds only the start/stop and pause/resume keys that
        /// ApdSweepViewData adds, so no sweep keys are mapped.
        /// </summary>
        protected override void AddSweepViewData()
        {
            Sweep = new ApdSweepViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        protected override void AddTriggerViewData()
        {
            // Trigger panel without the gate and periodic parts.
            AddTriggerWithoutGateAndPeriodicViewData();
        }

        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // Initialize calls this with no argument, so readOnlyState takes its default of true
            // there.
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), true, false, true);
        }
    }
}
