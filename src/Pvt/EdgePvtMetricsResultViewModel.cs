/*
 * Builds the metrics result pane for an EDGE power-versus-time measurement. Initialization
 * registers, through AddValue, a set of localized labels, read-only result strings and two
 * editable enum parameters. Each result holds a GetFunction lambda that reads its measurement
 * parameter from Data when the value is read, so the pane shows whatever Data holds at that
 * moment. Amplitudes are formatted by a no-unit converter with a literal "dBm" appended, and any
 * reading not above -999 is shown as "---". Several results depend on other settings, such as
 * reference power type, limit test state, radio device or burst sync type, and show "---" when
 * those do not apply.
 */
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Pvt;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
    /// <summary>
    /// Result pane view model of pvt like "Pvt", "EDGE-PVT" or something else.
    /// </summary>
    [View(typeof(EdgePvtMetricsView))]
    internal class EdgePvtMetricsResultViewModel : ResultViewModelEx
    {
        #region Members

        /// <summary>
        /// Sentinel for missing readings. The checks are written as !(x &gt; InvalidData), so -999,
        /// anything below it and NaN all count as missing.
        /// </summary>
        private const double InvalidData = -999;
        /// <summary>
        /// Text shown in place of any missing or not-applicable result.
        /// </summary>
        private const string InvalidString = "---";
        /// <summary>
        /// Formats amplitudes as bare numbers; callers append the unit text themselves.
        /// </summary>
        private ValueConverter _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
        /// <summary>
        /// Formats the times used for burst width, first error point and the midamble bounds.
        /// </summary>
        private ValueConverter _timeValueConverter = new TimeConverter(3);

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the EdgePvtMetricsResultViewModel class.
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="parent"></param>
        /// <param name="locator"></param>
        /// <param name="serviceContext"></param>
        public EdgePvtMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type. A derived class gets no
            // values added here and has to initialize itself.
            if (GetType() == typeof(EdgePvtMetricsResultViewModel))
                Initialize();
        }

        private void Initialize()
        {
            base.Initialize();
            ResultNumber = 2;
            // The title is a function rather than a fixed string, so it is recomputed each time
            // the label is read.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);
            Name.GetFunction = SoftpanelResources.Methods.Metrics;
            AddValues();
        }

        #endregion

        /// <summary>
        /// Labels, then results, then parameter values, all added to the same value collection
        /// through AddValue.
        /// </summary>
        private void AddValues()
        {
            AddLabelValues();
            AddResultValues();
            AddParameterValues();
        }

        private void AddLabelValues()
        {
            // Each label is registered under its own key with a resource function, so its text is
            // looked up when read rather than fixed at construction.
            var value = new LocalLabel("MeanTransmitPowerLabel") { LabelFunc = SoftpanelResources.Methods.MeanTransmitPower }; AddValue(value);
            value = new LocalLabel("FirstErrorPointLabel") { LabelFunc = SoftpanelResources.Methods.FirstErrorPoint }; AddValue(value);
            value = new LocalLabel("MidamblePowerLabel") { LabelFunc = SoftpanelResources.Methods.MidamblePower }; AddValue(value);
            value = new LocalLabel("EstimatedCarrierPowerLabel") { LabelFunc = SoftpanelResources.Methods.EstimatedCarrierPwr }; AddValue(value);
            value = new LocalLabel("TailbitsPowerLabel") { LabelFunc = SoftpanelResources.Methods.TailbitsPower }; AddValue(value);
            value = new LocalLabel("RefPowerTypeLabel") { LabelFunc = SoftpanelResources.Methods.ReferencePowerType }; AddValue(value);
            value = new LocalLabel("CurrentDataLabel") { LabelFunc = SoftpanelResources.Methods.CurrentData }; AddValue(value);
            value = new LocalLabel("BurstWidthLabel") { LabelFunc = SoftpanelResources.Methods.BurstWidth }; AddValue(value);
            value = new LocalLabel("MaxPointPowerLabel") { LabelFunc = SoftpanelResources.Methods.MaxPointPower }; AddValue(value);
            value = new LocalLabel("MinPointPowerLabel") { LabelFunc = SoftpanelResources.Methods.MinPointPower }; AddValue(value);
            value = new LocalLabel("ModulationSchemeLabel") { LabelFunc = SoftpanelResources.Methods.ModulationScheme }; AddValue(value);
            value = new LocalLabel("HsrFilterLabel") { LabelFunc = SoftpanelResources.Methods.HSRFilter }; AddValue(value);
            value = new LocalLabel("PclLabel") { LabelFunc = SoftpanelResources.Methods.PCL }; AddValue(value);
            value = new LocalLabel("TscLabel") { LabelFunc = SoftpanelResources.Methods.Tsc }; AddValue(value);
        }

        private void AddResultValues()
        {
            // Each result's lambda runs when the value is read, so every read fetches the current
            // parameter from Data. Amplitude readings go through GetFixedUnitFormattedValue.
            var value = new ResultValueEx("MeanTransmitPower"); value.GetFunction = () => GetFixedUnitFormattedValue(Data.SafeGet<IAmplitudeParameter>("PVT_AveragedPwr").Value, "dBm"); AddValue(value);
            value = new ResultValueEx("FirstErrorPoint"); value.GetFunction = () => GetFirstErrorPoint(); AddValue(value);
            value = new ResultValueEx("MidamblePower"); value.GetFunction = () => GetFixedUnitFormattedValue(Data.SafeGet<IAmplitudeParameter>("PVT_MaskRefPwrMidamble").Value, "dBm"); AddValue(value);
            // The midamble region is a separate result that combines the start and end times.
            value = new ResultValueEx("MidamblePowerRegion"); value.GetFunction = () => GetMidambleRegion(); AddValue(value);
            value = new ResultValueEx("EstimatedCarrierPower"); value.GetFunction = () => GetEstimatedCarrierPower(); AddValue(value);
            value = new ResultValueEx("TailbitsPower"); value.GetFunction = () => GetTailbitsPower(); AddValue(value);
            value = new ResultValueEx("CurrentMeanTransmitPower"); value.GetFunction = () => GetFixedUnitFormattedValue(Data.SafeGet<IAmplitudeParameter>("PVT_CurrentRefPwr").Value, "dBm"); AddValue(value);
            value = new ResultValueEx("BurstWidth"); value.GetFunction = () => GetTime("PVT_FirstBurstWidthTime"); AddValue(value);
            value = new ResultValueEx("MaxPointPower"); value.GetFunction = () => GetFixedUnitFormattedValue(Data.SafeGet<IAmplitudeParameter>("PVT_CurrentMaxPwr").Value, "dBm"); AddValue(value);
            value = new ResultValueEx("MinPointPower"); value.GetFunction = () => GetFixedUnitFormattedValue(Data.SafeGet<IAmplitudeParameter>("PVT_CurrentMinPwr").Value, "dBm"); AddValue(value);
            value = new ResultValueEx("ModulationScheme"); value.GetFunction = () => GetModulationScheme(); AddValue(value);
            value = new ResultValueEx("PCL"); value.GetFunction = () => GetPcl(); AddValue(value);
            value = new ResultValueEx("TSC"); value.GetFunction = () => GetTsc(); AddValue(value);
        }

        private void AddParameterValues()
        {
            // The reference power type parameter is bound directly to Data. Its value also decides
            // whether GetEstimatedCarrierPower or GetTailbitsPower shows a number.
            EnumParamValue enumParam = new EnumParamValue(Data.SafeGet<IEnumParameter>("PvT_MaskRefPowerType")) { LabelFunc = SoftpanelResources.Methods.ReferencePowerType }; base.AddValue(enumParam);
            // Only the Zero and One members are offered as choices for the HSR pulse shape filter.
            System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>() { GsmHsrPulseShapeFilter.Zero, GsmHsrPulseShapeFilter.One };
            enumParam = new EnumParamValue(Data, "HsrPulseShapeFilter", items); enumParam.LabelFunc = SoftpanelResources.Methods.HsrPulseShapingFilter; base.AddValue(enumParam);
        }

        private string GetFixedUnitFormattedValue(double value, string unit)
        {
            // For example, -999 or NaN gives "---", while -998.9 is formatted and gets " dBm"
            // appended.
            if (!(value > InvalidData)) return InvalidString;
            return (string)_noUnitValueConverter.ConvertToString(value, ValueConverterCulture.UI) + " " + unit;
        }

        private string GetTime(string key)
        {
            IDoubleParameter time = Data.SafeGet<IDoubleParameter>(key);
            // Missing times become "---" instead of being passed to the time converter.
            if (!(time.Value > InvalidData)) return InvalidString;
            return (string)_timeValueConverter.ConvertToString(time.Value, ValueConverterCulture.UI);
        }

        private string GetFirstErrorPoint()
        {
            // The first error time is shown only when the limit test is on and "Calculate Climits
            // Fail" is true. A disabled or passing test shows "---".
            if (Data.SafeGet<IBooleanParameter>("PvT_LimitTest").Value &&
                Data.SafeGet<IBooleanParameter>("Calculate Climits Fail").Value)
                return GetTime("PVT_FirstErrorTime");
            return InvalidString;
        }

        private string GetMidambleRegion()
        {
            // Each bound is formatted on its own, so one side can read "---" while the other shows
            // a time, as in "(--- :: end)".
            return "(" + GetTime("PVT_MidambleStartTime") + " :: " + GetTime("PVT_MidambleEndTime") + ")";
        }

        private string GetEstimatedCarrierPower()
        {
            // A number is shown only for the ECP reference type; every other type gives "---".
            GsmMaskRefPowerType type = (GsmMaskRefPowerType)(Data.SafeGet<IEnumParameter>("PvT_MaskRefPowerType").Value);
            if (type == GsmMaskRefPowerType.ECP)
                return GetFixedUnitFormattedValue(Data.SafeGet<IAmplitudeParameter>("PVT_EstimatedCarrierPwr").Value, "dBm");
            return InvalidString;
        }

        private string GetTailbitsPower()
        {
            // A number is shown only for the Tail reference type; every other type gives "---".
            GsmMaskRefPowerType type = (GsmMaskRefPowerType)(Data.SafeGet<IEnumParameter>("PvT_MaskRefPowerType").Value);
            if (type == GsmMaskRefPowerType.Tail)
                return GetFixedUnitFormattedValue(Data.SafeGet<IAmplitudeParameter>("PVT_MaskRefPwrTailbits").Value, "dBm");
            return InvalidString;
        }

        private string GetCurrentMeanTracsmitPower()
        {
            // Shows the current reference power only when averaging is on and the average count is
            // not 1.
            if (Data.SafeGet<IBooleanParameter>("Average State").Value &&
                Data.SafeGet<IIntParameter>("Average Number").Value != 1)
                return GetFixedUnitFormattedValue(Data.SafeGet<IAmplitudeParameter>("PVT_CurrentRefPwr").Value, "dBm");
            return InvalidString;
        }

        private string GetModulationScheme()
        {
            // The raw burst mode value is cast to GsmBurstMode and turned into display text by
            // GsmCommonUtilities.
            return GsmCommonUtilities.ConvertEnumIntoDisplayableString((GsmBurstMode)Data.SafeGet<IEnumParameter>("PVT_GsmBurstMode").Value);
        }

        private string GetPcl()
        {
            string result = InvalidString;
            // PCL is reported only for the BTS radio device; other devices show "---".
            if ((RadioDevice)(Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value) == RadioDevice.BTS)
            {
                IBooleanParameter PclAutorange = Data.SafeGet<IBooleanParameter>("PwrCtrlLvlStateAutorange");
                // With autorange on, the auto-detected level is shown followed by the
                // AutoSpaceRange text. Otherwise the manual PwrCtrlLvl value is shown with no
                // suffix.
                result = PclAutorange.Value ? Data.SafeGet<IIntParameter>("PVT_AutoPowerCtrlLvl").Value.ToString() :
                                              Data.SafeGet<IIntParameter>("PwrCtrlLvl").Value.ToString();
                result += PclAutorange.Value ? " " + SoftpanelResources.AutoSpaceRange : "";
            }
            return result;
        }

        private string GetTsc()
        {
            string result = InvalidString;
            int tsc = Data.SafeGet<IIntParameter>("PVT_DetectedTsc").Value;
            // Decoding happens only when burst sync is by TSC and the detected value is above
            // -999; otherwise the result stays "---".
            if ((GsmBurstSyncType)Data.SafeGet<IEnumParameter>("Burst Sync").Value == GsmBurstSyncType.Tsc &&
                tsc > InvalidData)
            {
                // Values of 1000 and up pack two set/TSC pairs in decimal digits. The first set is
                // in the hundred-thousands, the first TSC in the next two digits, the second set
                // in the hundreds and the second TSC in the last two. For example, 203105 gives
                // firstSet 2, firstTsc 3, secondSet 1 and secondTsc 5, shown as "3 (Set2), 5
                // (Set1)".
                if (tsc >= 1000)
                {
                    int firstSet = tsc / 100000;
                    int firstTsc = (tsc - firstSet * 100000) / 1000;
                    int secondSet = (tsc - firstSet * 100000 - firstTsc * 1000) / 100;
                    int secondTsc = tsc - firstSet * 100000 - firstTsc * 1000 - secondSet * 100;
                    result = firstTsc + " (Set" + firstSet.ToString() + "), " + secondTsc + " (Set" + secondSet.ToString() + ")";
                }
                else if ((GsmBurstMode)Data.SafeGet<IEnumParameter>("PVT_GsmBurstMode").Value == GsmBurstMode.Aqpsk)
                {
                    // For AQPSK, values of 200 and up mean set 2 with 200 subtracted: 7 gives "7
                    // (Set1)" and 205 gives "5 (Set2)".
                    int tscSet = tsc < 200 ? 1 : 2;
                    int tscValue = tscSet == 1 ? tsc : tsc - 200;
                    result = tscValue + " (Set" + tscSet + ")";
                }
                else
                {
                    // Any other burst mode below 1000 shows the raw number.
                    result = tsc.ToString();
                }
            }
            return result;
        }
    }
}
