/*
 * Builds the grouped view data that the spurious emission screens bind to (frequency, amplitude,
 * trigger, meas setup, sweep, meas bar, input/output and display), with separate classes for
 * several variants. Each Initialize shown here runs the shared base setup first and then adds its
 * sections in a fixed order. Every section is built from the same Measurement and ServiceContext
 * and is configured through a ValuesInfo holding key maps, visibility flags and unit limits. A
 * meas setup section is made by merging several view-data objects into one. A static helper picks
 * data-dictionary keys based on whether a frequency offset entry exists and on the measurement
 * type.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Measurement;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// View data for the CALDEMEX variant. It has its own frequency, meas setup and display
    /// sections and inherits the rest of its sections from the shared spurious emission base.
    /// </summary>
    internal class CALDEMEXSpurViewData : SpuriousEmissionSharedViewData
    {
        public CALDEMEXSpurViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base (meas, info, serviceContext)
        { }

        /// <summary>
        /// Calls the base setup first and then adds the sections in order. Methods called here but
        /// not declared in this class, such as AddAmplitudeviewData and AddTriggerViewData, come
        /// from the base class.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.AddFrequencyViewData();
            this.AddAmplitudeviewData();
            this.AddTriggerViewData();
            this.AddMeasSetupViewData();
            this.AddSweepViewData();
            this.AddMeasBarViewData();
            this.AddInputOutputViewData(true);
            this.AddDisplayViewData();
        }

        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
            // CALDEMEX Spur uses RelativePowerUnits for Ref Value unit, so un.
        }

        private void AddFrequencyViewData()
        {
            // The frequency view gets a single key-map entry, from CenterFrequency to the "Center
            // Frequency UI" key. No visibility or unit entries are set.
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency",
               "Center Frequency UI");
            this.Frequency = new FrequencyViewData(this.Measurement, info, this.ServiceContext);
        }

        protected virtual void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // NoiseCorrectionsGui is visible only when the measurement's data dictionary contains
            // a NoiseCorrectionsAdaptive entry. For example, if Data lacks that key, the flag is
            // false.
            info.VisibleState.Add("NoiseCorrectionsGui", this.Data.Contains("NoiseCorrectionsAdaptive"));
            // One info object is shared by the meas setup view data and the three sections merged
            // into it, so the visibility flag above goes with all of them.
            SpurMeasSetupViewData viewData = new SpurMeasSetupViewData(this.Measurement, info, this.ServiceContext);
            viewData.Merge(new GlobalViewData(this.Measurement, info, this.ServiceContext));
            viewData.Merge(new MeasStandardViewData(this.Measurement, info, this.ServiceContext));
            viewData.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, this.ServiceContext));
            this.MeasSetup = viewData;
        }

        private void AddDisplayViewData()
        {
            // Display gets an empty ValuesInfo, so no key maps, visibility flags or unit limits
            // are set for it.
            this.Display = new DisplayViewData(this.Measurement, new ValuesInfo(), this.ServiceContext);
        }

    }

    /// <summary>
    /// View data for the Lte variant. It replaces the frequency, meas bar, meas setup and display
    /// sections with Lte-specific versions.
    /// </summary>
    internal class LteSpurViewData : SpuriousEmissionSharedViewData
    {
        public LteSpurViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base (meas, info, serviceContext)
        { }

        /// <summary>
        /// Uses the same section order as the CALDEMEX class. The frequency, meas bar, meas setup
        /// and display steps resolve to the methods declared below.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.AddFrequencyViewData();
            this.AddAmplitudeviewData();
            this.AddTriggerViewData();
            this.AddMeasSetupViewData();
            this.AddSweepViewData();
            this.AddMeasBarViewData();
            this.AddInputOutputViewData(true);
            this.AddDisplayViewData();
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // CarrierRefFreq is mapped to itself, and both center frequency step controls are
            // hidden.
            info.KeyMap.Add("CarrierRefFreq", "CarrierRefFreq");
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);
            this.Frequency = new FrequencyViewData(this.Measurement, info, this.ServiceContext);
        }

        protected override void AddMeasBarViewData()
        {
            // Starts from the common meas bar values, then lets the Lte utility add its key maps
            // from the current data dictionary before MeasBar is built from the combined info.
            ValuesInfo info = this.AddMeasBarCommonValueInfos();
            Xsa.Presentation.Utils.Lte.LteMeasSetupUtils.AddMeasBarSpecificKeyMaps(info, this.Data);
            MeasBarViewData viewData = new MeasBarViewData(this.Measurement, info, this.ServiceContext);
            this.MeasBar = viewData;
        }

        private void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Absolute power is limited to dBm-only units. The same info goes to the five merged
            // sections in order: Lte radio, Lte standard, LteCc, global, then advanced.
            info.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);
            SpurMeasSetupViewData viewData = new SpurMeasSetupViewData(this.Measurement, info, this.ServiceContext);
            viewData.Merge(new LteRadioViewData(this.Measurement, info, this.ServiceContext));
            viewData.Merge(new LteMeasStandardViewData(this.Measurement, info, this.ServiceContext));
            viewData.Merge(new LteCcViewData(this.Measurement, info, this.ServiceContext));
            viewData.Merge(new GlobalViewData(this.Measurement, info, this.ServiceContext));
            viewData.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, this.ServiceContext));
            this.MeasSetup = viewData;
        }

        private void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(this.Measurement, new ValuesInfo(), this.ServiceContext);
        }
    }

    internal class VmaSpurViewData : CommonSpurViewData
    {
        public VmaSpurViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base (meas, info, serviceContext)
        { }

        /// <summary>
        /// The base call runs first so that MeasSetup is in place when the static helper adds the
        /// Vma standard entries to it.
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            base.AddMeasSetupViewData();

            VmaMeasStandardViewData.AddMeasStandardViewData(this.MeasSetup);
        }
    }

    internal class WlanSpurViewData : CommonSpurViewData
    {
        public WlanSpurViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base (meas, info, serviceContext)
        { }

        /// <summary>
        /// Same pattern as the Vma class: the base meas setup is built first, then the Wlan helper
        /// extends that same MeasSetup object.
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            base.AddMeasSetupViewData();

            WlanMeasStandardViewData.AddMeasStandardViewData(this.MeasSetup);
        }
    }

    internal class MsrSpurViewData : CommonSpurViewData
    {
        public MsrSpurViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base (meas, info, serviceContext)
        { }

        /// <summary>
        /// Replaces the inherited frequency section and hides both center frequency step controls.
        /// </summary>
        protected override void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add(string.Empty, string.Empty);
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);

            this.Frequency = new FrequencyViewData(this.Measurement, info, this.ServiceContext);
        }
    }

    internal class SpurEmissionUtil
    {
        /// <summary>
        /// Reads the frequency parameter array through SafeGet, under whichever key
        /// GetAppropirateKeyName selects for this dictionary.
        /// </summary>
        public static IFrequencyParameterArray GetAppropirateFrequencyData(
            IDataDictionary data, string keyWithFreqOffset, string keyWithoutFreqOffset)
        {
            return data.SafeGet<IFrequencyParameterArray>(
                GetAppropirateKeyName(data, keyWithFreqOffset, keyWithoutFreqOffset));
        }

        /// <summary>
        /// Only the presence of the "Frequency Offset" entry is checked, not its value. For
        /// example, if the entry is present, the arguments ("OffsetKey", "PlainKey") yield
        /// "OffsetKey"; if it is absent, they yield "PlainKey".
        /// </summary>
        public static string GetAppropirateKeyName(
            IDataDictionary data, string keyWithFreqOffset, string keyWithoutFreqOffset)
        {
            bool freqOffsetKeyExists = data.Contains("Frequency Offset");
            if (!freqOffsetKeyExists)
            {
                return keyWithoutFreqOffset;
            }

            return keyWithFreqOffset;
        }

        /// <summary>
        /// MultiValueComplete selects the ExecutingRangeNumber key. Every other measurement type
        /// falls to DisplayRangeNumber.
        /// </summary>
        public static string GetMeasTypeDependentParameterKey(MeasTypeSelection measurementType)
        {
            if (measurementType == MeasTypeSelection.MultiValueComplete)
            {
                return SpuriousEmissionNameStrings.ExecutingRangeNumber;
            }
            else
            {
                return SpuriousEmissionNameStrings.DisplayRangeNumber;
            }
        }
    }
}
