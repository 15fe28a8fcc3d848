/*
 * Abstract base for LTE CCDF view data. Its `Initialize` builds, in order: display, frequency,
 * amplitude, bandwidth, common trigger, measurement setup, sweep, input/output, trigger and
 * measurement bar. The measurement setup is abstract and comes from the subclass, and the display
 * step is virtual. The frequency panel uses LTE frequency view data with carrier reference and
 * offset keys. The measurement bar adds LTE-specific key maps and merges the CCDF count values.
 */
using Agilent.SA.Measurements.Ccdf;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Utils;
using Xsa.Presentation.Utils.Lte;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Ccdf
{
    abstract class LteCcdfViewData : CcdfSharedViewData
    {
        /// <summary>
        /// Each LTE variant must supply its own measurement setup panel, which is built partway
        /// through `Initialize`.
        /// </summary>
        protected abstract void AddMeasSetupViewData();

        #region Constructors

        public LteCcdfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        #endregion

        #region ViewData

        /// <summary>
        /// The display is created first here. `AddCommonTriggerViewData` runs before
        /// `AddMeasSetupViewData`, and `AddTriggerViewData` runs later, after sweep and
        /// input/output.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            AddDisplayViewData();

            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();

            AddCommonTriggerViewData(false, true, true, true, false);
            AddMeasSetupViewData();
            AddSweepViewData();
            AddInputOutputViewData();
            AddTriggerViewData();
            AddMeasBarViewData();
        }

        /// <summary>
        /// Virtual; `LteTddCcdfViewData` replaces it with a display that maps the slot view state.
        /// </summary>
        virtual protected void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo displayInfo = new ValuesInfo();
            displayInfo.KeyMap.Add("CarrierRefFreq", "CarrierRefFreq");
            // `"CenterFrequency"` maps to `"Center Frequency"` here, whereas the Caldemex variant
            // maps it to `"Center Frequency UI"`.
            displayInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            displayInfo.KeyMap.Add("CenterFrequencyAuto", "CenterFrequencyAuto");
            displayInfo.KeyMap.Add("CenterFreqOffset", "CenterFreqOffset");
            // Supplies the label function for the carrier reference frequency entry.
            displayInfo.LabelFuncs.Add("CarrierRefFreq", SoftpanelResources.Methods.CarrierRefFreq);

            Frequency = new LteFreqViewData(Measurement, displayInfo, ServiceContext);
        }

        private void AddBwViewData()
        {
            ValuesInfo bwInfo = new ValuesInfo();
            bwInfo.KeyMap.Add("InformationBw", NameStrings.InformationBw);
            BandWidth = new BandwidthViewData(Measurement, bwInfo, ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo measBarInfo = new ValuesInfo();
            measBarInfo.KeyMap.Add("Pause", null);
            measBarInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            measBarInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            measBarInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            // Declares `Detector` as the enum type for the `"Detector"` key.
            measBarInfo.EnumTypes.Add("Detector", typeof(Detector));
            measBarInfo.ExcludeKeys.Add("Average Number");
            measBarInfo.AddSigIdVisibleState(false);

            MeasBarViewData.SetUsingExtGainBtsMs(this, measBarInfo);

            // The LTE-specific key maps are added to `measBarInfo` before the `MeasBarViewData`
            // constructor reads it.
            LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(measBarInfo, this.Data, false);
            MeasBarViewData measBarViewData = new MeasBarViewData(Measurement, measBarInfo, ServiceContext);
            // Merges the current/target count annotation and the target count, as the Caldemex
            // variant also does.
            measBarViewData.Merge(new CcdfMeasBarCountViewData(Measurement, measBarInfo, ServiceContext));
            MeasBar = measBarViewData;
        }

        #endregion ViewData
    }
}
