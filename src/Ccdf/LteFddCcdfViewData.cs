/*
 * Builds the setup view data for the LTE FDD CCDF measurement as one MeasSetupViewData. The CCDF,
 * LTE radio, component-carrier, measurement-standard and global view data are merged into it, and
 * the result is published as MeasSetup. The override does not call the base method, so whatever
 * the base would have built is replaced.
 */
namespace Xsa.Presentation.Ccdf {
    using System;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Ccdf;
    using Keysight.XFramework.Common;

    /// <summary>
    /// CCDF LTE Fdd ViewData
    /// </summary>
    internal class LteFddCcdfViewData : LteCcdfViewData {
        #region Constructors
        /// <summary>
        /// constructor for LteFddCcdfViewData
        /// </summary>
        /// <param name="meas">IMeasurementEx</param>
        /// <param name="info">ValuesInfo</param>
        /// <param name="serviceContext">ServiceContext</param>
        public LteFddCcdfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) {
        }
        #endregion

        /// <summary>
        /// override AddMeasSetupViewData: add MeasSetupViewData/CcdfMeasSetupViewData/LteRadioViewData/LteCcViewData/LteMeasStandardViewData
        /// </summary>
        protected override void AddMeasSetupViewData() {
            // One ValuesInfo is shared by every view data below. Each key maps to itself, so the
            // names listed here pass through unchanged.
            var viewData = new ValuesInfo();
            viewData.KeyMap.Add(NameStrings.TargetCounts, NameStrings.TargetCounts);
            viewData.KeyMap.Add(NameStrings.MeasCycles, NameStrings.MeasCycles);
            viewData.KeyMap.Add(NameStrings.MeasInterval, NameStrings.MeasInterval);
            viewData.KeyMap.Add("IFGain", "IFGain");
            viewData.KeyMap.Add("IFGainAuto", "IFGainAuto");
            viewData.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            viewData.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");

            // MeasSetupViewData is the root, and each Merge folds another group into it. MeasSetup
            // is assigned only after all six groups are in.
            var vd = new MeasSetupViewData(this.Measurement, viewData, this.ServiceContext);
            vd.Merge(new CcdfMeasSetupViewData(this.Measurement, viewData, this.ServiceContext));
            vd.Merge(new LteRadioViewData(this.Measurement, viewData, this.ServiceContext));
            vd.Merge(new LteCcViewData(this.Measurement, viewData, this.ServiceContext));
            vd.Merge(new LteMeasStandardViewData(this.Measurement, viewData, this.ServiceContext));
            vd.Merge(new GlobalViewData(this.Measurement, viewData, ServiceContext));
            this.MeasSetup = vd;
        }
    }
}
