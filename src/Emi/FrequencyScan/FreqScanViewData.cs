/*
 * Builds the panel view data for a frequency scan measurement. Initialize runs the base setup,
 * then calls one builder per panel in a fixed order. Each builder fills a fresh ValuesInfo with
 * key mappings, excluded keys, enum lists and label functions. It then creates that panel's view
 * data and stores it in the matching inherited property. The builders share nothing but the
 * measurement, Data and ServiceContext, so keys used by two panels, such as attenuation and preamp
 * in Amplitude and MeasBar, are declared again in each.
 */
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.GPSA;
using NameStrings = Agilent.SA.Measurements.FrequencyScan.NameStrings;

using System;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    internal class FreqScanViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// Only forwards to the base; the panels are built in Initialize.
        /// </summary>
        public FreqScanViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext) { }

        protected override void Initialize()
        {
            // The base setup runs first, so the builders below run after it and can use the
            // members it prepares.
            base.Initialize();

            AddFrequencyViewData();
            AddMeasSetupViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddInputOutputViewData();	// Important to add before MeasBar!  (Add other items above this.)
            AddMeasBarViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddTriggerViewData();
        }

        /// <summary>
        /// Key maps pair a view key (left) with a measurement parameter name (right), so the
        /// bandwidth panel shows both the single RBW and the per-range scan RBW alongside the
        /// selected display range.
        /// </summary>
        void AddBwViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "RbwMode");
            info.KeyMap.Add("Current Scan Range", NameStrings.SelectedDisplayRange);
            info.KeyMap.Add("RbwFilterBw", "Resolution Bandwidth Filter Bandwidth");
            info.KeyMap.Add("RbwScan", NameStrings.RangeRBW);
            info.KeyMap.Add("RbwScanMode", NameStrings.RangeRBWMode);
            var type = typeof(RbwFilterBw);
            // RbwFilterBw gets both its enum type and a narrowed entry list built from Data, so
            // the panel offers only the filter bandwidths that list returns.
            info.EnumTypes.Add("RbwFilterBw", type);
            info.EnumTypeLists.Add("RbwFilterBw", EmiDisplayUtil.GetFilterBWEnum((Data)));
            info.LabelFuncs.Add("Rbw", SoftpanelResources.Methods.ResBWMeters);

            // The RBW values must exist before the annotation helpers below can be wired, so
            // construction comes first.
            var val = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = val;

            // The lookup uses the view key from KeyMap, not the parameter name, so renaming a key
            // means changing both places; the cast fails at run time if the value is not numeric.
            var rbw = (NumericParamValue)val.Values["Rbw"];
            // The single RBW annotation is tied to the same "Center Frequency UI" parameter the
            // frequency panel maps CenterFrequency to.
            RbwAnnotUtil.SetRbwNumericParam((Data), rbw, "Center Frequency UI");
            var rbwScan = (NumericParamValue)val.Values["RbwScan"];
            
            RbwAnnotUtil.SetRangeRbwNumericParam((Data), rbwScan);
        }
        
        void AddDisplayViewData()
        {
            // An empty ValuesInfo gives the display panel no mappings, exclusions or label
            // overrides of its own.
            var info = new ValuesInfo();
            Display = new DisplayViewData(Measurement, info, ServiceContext);
        }
        
        void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("PerMHzState", "PerMHzState");
            // The Y axis unit list comes from the antenna-unit entries that include the per-MHz
            // variants, matching the PerMHzState key mapped above.
            var entries = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntriesWithPerMHz();
            info.EnumTypeLists.Add("YAxisUnit", entries);

            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("Current Scan Range", NameStrings.SelectedDisplayRange);
            info.KeyMap.Add("AttenScan", NameStrings.RangeAtten);
            info.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.AttenMeters);
            info.LabelFuncs.Add("AttenScan", SoftpanelResources.Methods.AttenScan);

            info.KeyMap.Add("PreselectorCenter", "Preselector Center");
            info.KeyMap.Add("PreselectorAdjust", "Preselector Adjust");
            info.KeyMap.Add("InternalPreampBand", "Internal Preamp Band");
            info.KeyMap.Add("InternalPreamp", "Internal Preamp");
            info.KeyMap.Add("InternalPreampBandScan", NameStrings.RangeIntPreampBand);
            info.KeyMap.Add("InternalPreampScan", NameStrings.RangeIntPreampState);
            // One entry set from Data is shared by the band and band-scan keys, so both lists
            // always offer the same preamp bands.
            var preampEntries = AmplitudePanelUtils.ConstructPreampEntries(Data);
            info.EnumTypeDictionary.Add("InternalPreampBand", preampEntries);
            info.EnumTypeDictionary.Add("InternalPreampBandScan", preampEntries);
            info.LabelFuncs.Add("PreselectorCenter", SoftpanelResources.Methods.MWPreselCenter1);
            info.LabelFuncs.Add("PreselectorAdjust", SoftpanelResources.Methods.MWPreselAdjust1);
            info.LabelFuncs.Add("InternalPreampBand", SoftpanelResources.Methods.InternalPreampMeters);
            info.LabelFuncs.Add("InternalPreampBandScan", SoftpanelResources.Methods.InternalPreampScan);

            var val = new Emi.EmiAmplitudeViewData(Measurement, info, ServiceContext);
            Amplitude = val;
        }

        void AddMeasSetupViewData()
        {
            // Excluded keys keep the demodulation and channel-bandwidth settings and the preset
            // action out of the setup panel built here.
            var info = new ValuesInfo();
            info.KeyMap.Add("UseGlobalEMCStd", "UseGlobalEMCStd");
            info.KeyMap.Add("TraceUpdateArray", "Trace Update");
            info.KeyMap.Add("TraceVisibleArray", "Trace Display");
            info.ExcludeKeys.Add("DemodTime");
            info.ExcludeKeys.Add("AMChannelBW");
            info.ExcludeKeys.Add("FMChannelBW");
            info.ExcludeKeys.Add("PMChannelBW");
            info.ExcludeKeys.Add("Measurement Preset Immediate Action");

            MeasSetup = new FscMeasSetupViewData(Measurement, info, ServiceContext);
        }
        
        void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.KeyMap.Add("StartFrequency", "Start Frequency");
            info.KeyMap.Add("StartFrequencyState", NameStrings.StartFrequencyState);
            info.KeyMap.Add("StopFrequency", "Stop Frequency");
            info.KeyMap.Add("StopFrequencyState", NameStrings.StopFrequencyState);
            info.KeyMap.Add("MidSpanFrequency", NameStrings.MidSpanFrequency);
            info.KeyMap.Add("XScaleType", EMINameStrings.ScaleType);

            // Frequency Offset is kept out of this panel.
            info.ExcludeKeys.Add("Frequency Offset");
            info.LabelFuncs.Add("CenterFrequency", SoftpanelResources.Methods.FrequencyMeters);
            // This label is registered under a parameter-style key that is not in KeyMap.
            info.LabelFuncs.Add("Center Frequency Step", SoftpanelResources.Methods.MetersIncr);

            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        void AddMeasBarViewData()
        {
            // MeasBar builds its own ValuesInfo, so the attenuation and preamp entries repeated
            // from the amplitude builder must be kept in step by hand.
            var info = new ValuesInfo();
            info.ExcludeKeys.Add("PhaseAnnotation");
            info.ExcludeKeys.Add("IfGainAnnotation");
            // The EMC standard annotation key is mapped to null rather than to a parameter name.
            info.KeyMap.Add("EMCStdAnnotation", null);
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("AttenScan", NameStrings.RangeAtten);
            info.KeyMap.Add("Current Scan Range", NameStrings.SelectedDisplayRange);
            info.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.AttenMeters);
            info.LabelFuncs.Add("AttenScan", SoftpanelResources.Methods.AttenScan);
            info.KeyMap.Add("InternalPreampBandScan", NameStrings.RangeIntPreampBand);
            info.KeyMap.Add("InternalPreampScan", NameStrings.RangeIntPreampState);
            var preampEntries = AmplitudePanelUtils.ConstructPreampEntries(Data);
            info.EnumTypeDictionary.Add("InternalPreampBand", preampEntries);
            info.EnumTypeDictionary.Add("InternalPreampBandScan", preampEntries);
            info.LabelFuncs.Add("InternalPreampBand", SoftpanelResources.Methods.InternalPreampMeters);
            info.LabelFuncs.Add("InternalPreampBandScan", SoftpanelResources.Methods.InternalPreampScan);
            // Visibility is passed as a delegate, so the limit count is read each time it is
            // called rather than once during setup.
            info.MiscItems["PassFailVisible"] = (Func<bool>)(() => IsPassFailAnnotationVisible());
            // The average count is shown as the number of scans, and the average on/off state is
            // left out.
            info.KeyMap.Add("Average Number", NameStrings.NumberOfScans);
            info.ExcludeKeys.Add("Average State");
            info.LabelFuncs.Add("Average Number", SoftpanelResources.Methods.NumberOfScans);

            MeasBar = new FscMeasBarViewData(Measurement, info, ServiceContext);
        }
        /// <summary>
        /// Returns true only when the measurement is a FreqScanMeasurement and its limit handler
        /// reports more than zero; a count of 0, or any other measurement type, keeps the
        /// annotation hidden.
        /// </summary>
        bool IsPassFailAnnotationVisible()
        {
            bool passFailVisible = false;

            FreqScanMeasurement fsm =Measurement as FreqScanMeasurement;

            if (fsm != null)
            {
                int clmt = fsm.LimitHandler.CLimit();
                passFailVisible = clmt > 0;
            }
            return passFailVisible ;
        }

        protected override void AddTriggerViewData()
        {
            // Replaces the default trigger setup with the variant that has no gate and no periodic
            // settings.
            AddTriggerWithoutGateAndPeriodicViewData();
        }

        /// <summary>
        /// InputView is fundamentally identical to keystroke in terms of commands, etc.  Just had a different location becuase of the dialog.
        /// </summary>
        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // Only readOnlyState varies; the other three flags are fixed for this measurement.
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), true, false, true);
        }
    }
}
