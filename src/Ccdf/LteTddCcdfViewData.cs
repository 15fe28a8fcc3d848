/*
 * LTE TDD variant of the LTE CCDF view data. Its display panel maps the slot view state through
 * `LteTddCcdfDisplayViewData`. Its measurement setup is a plain `MeasSetupViewData` with CCDF
 * setup, LTE radio, component carrier, LTE standard and global view data merged into it, all built
 * on one `ValuesInfo`.
 */
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Ccdf
{
    class LteTddCcdfViewData : LteCcdfViewData
    {
        #region Constructors

        public LteTddCcdfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        #endregion

        #region ViewData

        protected override void AddDisplayViewData()
        {
            var valuesInfo = new ValuesInfo();
            // An identity mapping for the slot view state, the same parameter that
            // `CcdfSlotTraceViewModel` watches.
            valuesInfo.KeyMap.Add(NameStrings.SlotViewState, NameStrings.SlotViewState);
            Display = new LteTddCcdfDisplayViewData(Measurement, valuesInfo, ServiceContext);
        }

        protected override void AddMeasSetupViewData()
        {
            ValuesInfo measInfo = new ValuesInfo();
            measInfo.KeyMap.Add(NameStrings.TargetCounts, NameStrings.TargetCounts);
            measInfo.KeyMap.Add(NameStrings.MeasCycles, NameStrings.MeasCycles);
            measInfo.KeyMap.Add(NameStrings.MeasInterval, NameStrings.MeasInterval);
            // Mapping this key lets `CcdfMeasSetupViewData.AddMeasOffset` add the meas offset
            // entry for this variant.
            measInfo.KeyMap.Add("LTETDD_CCDF_Meas_Meas Offset", "LTETDD_CCDF_Meas_Meas Offset");
            measInfo.KeyMap.Add("IFGain", "IFGain");
            measInfo.KeyMap.Add("IFGainAuto", "IFGainAuto");
            measInfo.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            measInfo.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");

            // Here the root is a plain `MeasSetupViewData`, unlike the Caldemex variant, whose
            // root is a `CcdfMeasSetupViewData`.
            MeasSetupViewData measViewData = new MeasSetupViewData(Measurement, measInfo, ServiceContext);
            // The merged `CcdfMeasSetupViewData` runs its default `AddMeasStandard`, so the WCDMA
            // standard values and the radio standard enum are included alongside the LTE standard
            // merged below.
            measViewData.Merge(new CcdfMeasSetupViewData(Measurement, measInfo, ServiceContext));
            measViewData.Merge(new LteRadioViewData(Measurement, measInfo, ServiceContext));
            measViewData.Merge(new LteCcViewData(Measurement, measInfo, ServiceContext));
            measViewData.Merge(new LteMeasStandardViewData(Measurement, measInfo, ServiceContext));
            measViewData.Merge(new GlobalViewData(Measurement, measInfo, ServiceContext));
            MeasSetup = measViewData;
        }

        #endregion ViewData
    }
}
