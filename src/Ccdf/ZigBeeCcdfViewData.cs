/*
 * Assembles the ZigBee CCDF view data. Initialize runs the base setup and then builds each view
 * data group in turn. Each private helper fills a ValuesInfo with key mappings and assigns one
 * property, such as Frequency, BandWidth, MeasSetup, MeasBar or Display.
 */
namespace Xsa.Presentation.Ccdf {
    using System;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Ccdf;
    using Keysight.XFramework.Common;

    /// <summary>
    /// CCDF ZigBee ViewData
    /// </summary>
    internal class ZigBeeCcdfViewData : CcdfSharedViewData {
        #region Constructors
        /// <summary>
        /// constructor for ZigBeeCcdfViewData
        /// </summary>
        /// <param name="meas">IMeasurementEx</param>
        /// <param name="info">ValuesInfo</param>
        /// <param name="serviceContext">ServiceContext</param>
        public ZigBeeCcdfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) {
        }
        #endregion

        /// <summary>
        /// override Initialize: initialize frequency/amplitude/bandwidth/meas setup/trigger/input output/sweep/meas bar/display
        /// </summary>
        protected override void Initialize() {
            // The base initialization runs first. Each Add call then sets its own group, so the
            // order below is the order in which the groups are created.
            base.Initialize();

            this.AddFrequencyViewData();
            this.AddAmplitudeViewData();
            this.AddBwViewData();
            this.AddMeasSetupViewData();
            this.AddTriggerViewData();
            this.AddInputOutputViewData(true);
            this.AddSweepViewData();
            this.AddMeasBarViewData();
            this.AddDisplayViewData();
        }

        /// <summary>
        /// AddDisplayViewData: add DisplayViewData
        /// </summary>
        private void AddDisplayViewData() {
            // An empty ValuesInfo gives the display no key mappings or exclusions.
            this.Display = new DisplayViewData(this.Measurement, new ValuesInfo(), this.ServiceContext);
        }

        /// <summary>
        /// add FrequencyViewData
        /// </summary>
        private void AddFrequencyViewData() {
            var viewData = new ValuesInfo();
            // Only center frequency is mapped, to the measurement name Center Frequency.
            viewData.KeyMap.Add("CenterFrequency", "Center Frequency");
            var data = new FrequencyViewData(this.Measurement, viewData, this.ServiceContext);
            this.Frequency = data;
        }
        /// <summary>
        /// AddBwViewData: add BandwidthViewData
        /// </summary>
        private void AddBwViewData() {
            var viewData = new ValuesInfo();
            // Information bandwidth is the only bandwidth parameter, and it is read through
            // NameStrings.InformationBw.
            viewData.KeyMap.Add("InformationBw", NameStrings.InformationBw);

            var data = new BandwidthViewData(this.Measurement, viewData, this.ServiceContext);
            this.BandWidth = data;
        }

        /// <summary>
        /// AddMeasSetupViewData: add ZigBeeMeasSetupViewData/GlobalViewData/MeasSetupAdvancedViewData
        /// </summary>
        private void AddMeasSetupViewData() {
            // This is the same identity key map as the other CCDF setups. One ValuesInfo serves
            // all three view data, with ZigBeeMeasSetupViewData as the root that the Global and
            // MeasSetupAdvanced view data are merged into.
            var viewData = new ValuesInfo();
            viewData.KeyMap.Add(NameStrings.TargetCounts, NameStrings.TargetCounts);
            viewData.KeyMap.Add(NameStrings.MeasCycles, NameStrings.MeasCycles);
            viewData.KeyMap.Add(NameStrings.MeasInterval, NameStrings.MeasInterval);
            viewData.KeyMap.Add("IFGain", "IFGain");
            viewData.KeyMap.Add("IFGainAuto", "IFGainAuto");
            viewData.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            viewData.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");

            var vd = new ZigBeeMeasSetupViewData(this.Measurement, viewData, this.ServiceContext);
            vd.Merge(new GlobalViewData(this.Measurement, viewData, ServiceContext));
            vd.Merge(new MeasSetupAdvancedViewData(this.Measurement, viewData, this.ServiceContext));
            this.MeasSetup = vd;
        }

        /// <summary>
        /// AddMeasBarViewData: add MeasBarViewData and CcdfMeasBarCountViewData
        /// </summary>
        private void AddMeasBarViewData() {
            // Each entry pairs a key with a measurement parameter name. For example,
            // CenterFrequency reads Center Frequency UI, and IfGainState reads IfPathSelectable.
            var viewData = new ValuesInfo();
            viewData.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            viewData.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            viewData.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            viewData.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            viewData.KeyMap.Add("IfGainState", "IfPathSelectable");
            // Average Number and NfeAnnotation are listed as excluded keys. Pause is mapped to
            // null rather than to a parameter name.
            viewData.ExcludeKeys.Add("Average Number");
            viewData.KeyMap.Add("Pause", null);
            viewData.ExcludeKeys.Add("NfeAnnotation");
            viewData.KeyMap.Add("Range", "BBIQ Range Auto");
            viewData.KeyMap.Add("IRange", "BBIQ I Range");
            viewData.KeyMap.Add("QRange", "BBIQ Q Range");
            viewData.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            // These two helpers write further settings into the same ValuesInfo, so they come
            // before the constructors below that take it.
            InputExtViewData.AddSigIdVisibleState(viewData, false, false);
            MeasBarViewData.SetUsingExtGainBtsMs(this, viewData);

            // Both view data share viewData. The count view data is merged into the meas bar view
            // data, and only the meas bar view data is assigned to MeasBar.
            var measBarViewData = new MeasBarViewData(this.Measurement, viewData, this.ServiceContext);
            var countViewData = new CcdfMeasBarCountViewData(this.Measurement, viewData, this.ServiceContext);
            measBarViewData.Merge(countViewData);
            this.MeasBar = measBarViewData;
        }
    }
}
