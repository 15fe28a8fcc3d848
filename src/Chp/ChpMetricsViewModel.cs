/*
 * Builds the channel power metrics panel as a two-row table of formatted results and pass/fail
 * flags, plus an LTE variant that adds one row per component carrier. Each table cell is a lambda
 * that reads the shared Data dictionary only when the view asks for that cell, so the text follows
 * the latest parameter values rather than values captured at setup. The constructor guard lets
 * only the most-derived class run Initialize, which calls the virtual AddViewValues. The LTE
 * override first builds the base table and then the carrier table. CarrierPowerVisible is created
 * lazily in Data, and its default differs by class.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Chp
{
    #region Usings
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Acpr;
    using Agilent.SA.Measurements.LteAdvCommon;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Windows.Media;

    #endregion Usings

    [View(typeof(ChpMetricsView))]
    public class ChpMetricsViewModel : ResultViewModelEx
    {
        #region Constructors

        /// <summary>
        /// Sets the result name, then runs Initialize only when this exact class is being built. A
        /// subclass constructor makes its own call instead, so AddViewValues runs once, after every
        /// constructor in the chain has finished, and CHPResults is not added twice.
        /// </summary>
        public ChpMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            this.ResultName = "Metrics";

            if (this.GetType() == typeof(ChpMetricsViewModel))
            {
                Initialize();
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Returns the flag stored in Data under CarrierPowerVisible. On the first read it creates
        /// the flag hidden (false) and stores it, so later reads get that same instance. Once the
        /// flag is stored, this default no longer applies.
        /// </summary>
        public virtual LocalBoolValue CarrierPowerVisible
        {
            get
            {
                if (Data.Contains("CarrierPowerVisible"))
                {
                    return Data.SafeGet<LocalBoolValue>("CarrierPowerVisible");
                }
                LocalBoolValue carrierPowerVisibleFlag = new LocalBoolValue(
                    "CarrierPowerVisible");
                carrierPowerVisibleFlag.Value = false;

                Data.Add("CarrierPowerVisible", carrierPowerVisibleFlag);
                return carrierPowerVisibleFlag;
            }
        }
        /// <summary>
        /// Adding chp main table visibility
        /// </summary>
        public LocalBoolValue ChpMainTableVisible
        {
            get;
            set;
        }
        /// <summary>
        /// Adding wlan chp table visibility
        /// </summary>
        public LocalBoolValue WlanChpTableVisible
        {
            get;
            set;
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Hides the base Initialize. A subclass constructor's call still lands here, and the
        /// virtual AddViewValues then dispatches to the most-derived override.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            AddViewValues();
        }

        /// <summary>
        /// This is the table added by AddViewValues. The cast reads it back from Values, so it
        /// exists only after AddViewValues has run.
        /// </summary>
        public LocalDataTable CHPResults
        {
            get { return (LocalDataTable)Values["CHPResults"]; }
        }

        /// <summary>
        /// Note! customized metrics view
        /// </summary>
        protected virtual void AddViewValues()
        {
            // The title and name are lambdas, so the resource text is looked up each time they are
            // read.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);

            Name.GetFunction = () => SoftpanelResources.Metrics;
            // The row count is fixed at two: row 0 is total channel power and row 1 is power
            // spectral density. The column lambdas and GetRowHeader handle exactly these two
            // indices.
            AddValue(new LocalDataTable("CHPResults") { RowCountFunction = () => { return 2; } });
            ChpMainTableVisible = new LocalBoolValue("ChpMainTableVisible");
            WlanChpTableVisible = new LocalBoolValue("WlanChpTableVisible");
            // The main table starts shown and the WLAN table starts hidden.
            ChpMainTableVisible.Value = true;
            WlanChpTableVisible.Value = false;
            ConfigMetricsResultTable();
        }

        private void ConfigMetricsResultTable()
        {
            // Column order sets the table layout: row header, value, then fail flag.
            this.CHPResults.AddColumn(new TableResultColumn("RowHeader") { GetFunction = (i) => { return GetRowHeader(i); } });
            this.CHPResults.AddColumn(
                new TableResultColumn("ResultColumn")
                {
                    GetFunction = (i) =>
                    {
                        string result = string.Empty;
                        switch (i)
                        {
                            case 0: result = GetChannelPowerWithIntegBwStr(); break;
                            case 1: result = GetPsdStr(); break;

                            // Any index other than 0 or 1 raises a debug assertion and leaves the
                            // cell empty.
                            default: AssertUtil.DebugAssert("Unexpected row index of the row for the values", false); break;
                        }
                        return result;
                    }
                });
            // The fail column is styled red for every row. Its text is either F or empty, as
            // chosen by GetPassFailResultStr.
            this.CHPResults.AddColumn(
                new TableResultColumn("FailColumn")
                {
                    GetFunction = (i) =>
                    {
                        string result = string.Empty;
                        switch (i)
                        {
                            case 0:
                                // Row 0 takes the channel power limit state and fail pair. Row 1
                                // below uses the PSD pair instead.
                                bool isChannelPowerLimitOn = Data.SafeGet<IBooleanParameter>("Power Limit State").Value;
                                bool channelPowerFail = Data.SafeGet<IBooleanParameter>("Power Limit Fail").Value;
                                result = GetPassFailResultStr(isChannelPowerLimitOn, channelPowerFail);
                                break;

                            case 1:
                                bool isPowerDensityLimitOn = Data.SafeGet<IBooleanParameter>("PSD Limit State").Value;
                                bool powerDensityFail = Data.SafeGet<IBooleanParameter>("PSD Limit Fail").Value;
                                result = GetPassFailResultStr(isPowerDensityLimitOn, powerDensityFail);
                                break;

                            default: AssertUtil.DebugAssert("Unexpected row index of the row for the fail flag", false); break;
                        }
                        return result;
                    },
                    StyleFunc = (i) => { return Brushes.Red; }
                });
        }

        /// <summary>
        /// Returns F only when the limit is enabled and the test failed. For example, limit on with
        /// fail true gives F, while limit off with fail true gives an empty cell.
        /// </summary>
        protected string GetPassFailResultStr(bool limitOnOff, bool fail)
        {
            if (limitOnOff & fail)
            {
                return "F";
            }
            return string.Empty;
        }
        public string GetChannelPowerWithIntegBwStr()
        {
            // The cell is the formatted power, a " / " separator, then the integration bandwidth
            // formatted by NumericStringFormatter. All of these are read at call time.
            string integBwStr = Data.SafeGet<IDoubleParameter>("ChannelPowerResult").FormattedValue + " / ";
            double integBW = Data.SafeGet<IFrequencyParameter>("Integ BW").Value;
            string integBwVal = NumericStringFormatter.ToFrequencyDigitsString(integBW, 3, false);
            return (integBwStr + integBwVal);
        }
        public string GetPsdStr()
        {
            string psd = Data.SafeGet<IDoubleParameter>("PowerSpecralDensityResult").FormattedValue + "/";
            // The enum value is typed dynamic so it can be compared directly with
            // PowerSpectralDensityUnit.DbmPerMhz at runtime.
            dynamic parameterValue = Data.SafeGet<IEnumParameter>("PSD Unit").Value;
            // Hz is the fallback suffix, and only DbmPerMhz switches it to MHz. The cell reads as
            // the formatted value, a slash, then the unit.
            string psdUnit = "Hz";
            if (parameterValue == PowerSpectralDensityUnit.DbmPerMhz)
            {
                psdUnit = "MHz";
            }

            return (psd + psdUnit);
        }

        /// <summary>
        /// Gives row labels from SoftpanelResources for rows 0 and 1. Any other index asserts in
        /// debug builds and returns an empty string.
        /// </summary>
        protected string GetRowHeader(int i)
        {
            string result = string.Empty;
            switch (i)
            {
                case 0: result = SoftpanelResources.TotalChannelPower; break;
                case 1: result = SoftpanelResources.TotalPowerSpectralDensity; break;

                default: AssertUtil.DebugAssert("Unexpected row index of the row header", false); break;
            }
            return result;
        }
        #endregion Methods
    }

    /// <summary>
    /// Adds a per-carrier power table below the two-row metrics table and shows the carrier power
    /// flag by default.
    /// </summary>
    public class LteChpMetricsViewModel : ChpMetricsViewModel
    {

        #region Constructors

        /// <summary>
        /// Uses the same guard as the base constructor: the base skipped Initialize for this type,
        /// so it runs here once and reaches the AddViewValues override.
        /// </summary>
        public LteChpMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if(this.GetType() == typeof(LteChpMetricsViewModel))
            {
                this.Initialize();
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Uses the same lazy creation as the base property, but a newly created flag starts
        /// visible (true).
        /// </summary>
        public override LocalBoolValue CarrierPowerVisible
        {
            get
            {
                if (Data.Contains("CarrierPowerVisible"))
                {
                    return Data.SafeGet<LocalBoolValue>("CarrierPowerVisible");
                }
                LocalBoolValue carrierPowerVisibleFlag = new LocalBoolValue(
                    "CarrierPowerVisible");
                carrierPowerVisibleFlag.Value = true;

                Data.Add("CarrierPowerVisible", carrierPowerVisibleFlag);
                return carrierPowerVisibleFlag;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Calls the base first, so CHPResults and the visibility flags exist before the carrier
        /// table is added.
        /// </summary>
        protected override void AddViewValues()
        {
            base.AddViewValues();
            ConfigCarrierPowerTable();
        }

        private void ConfigCarrierPowerTable()
        {
            IAmplitudeParameter ampUnitParameter;
            // The amplitude parameter is created once and kept in Data. Later calls find the
            // stored one and reuse it.
            if (!Data.Contains("UnitConversionForYAxisUnit"))
            {
                    ampUnitParameter = new Keysight.SA.Data.AmplitudeParameter
                    {
                        Key = "UnitConversionForYAxisUnit",
                        FormatString = "{0:A4}dBm",
                        SaveRecallType = SaveRecallType.None,
                        Accuracy = Keysight.Ccl.Api.UI.AccuracyFactory.Fixed(3)
                    };
                Data.Add("UnitConversionForYAxisUnit", ampUnitParameter);
            }

            // One converter is shared by every row of the carrier power column. Each cell sets its
            // Value and then reads FormattedValue.
            var ampUnitConverter = new AmplitudeUnitConverter(Data.SafeGet<IAmplitudeParameter>("UnitConversionForYAxisUnit"));
            var numCC = Data.SafeGet<IIntParameter>("NumComponentCarriers");
            // The row count is read from NumComponentCarriers each time the table asks, so the
            // table follows the carrier count without being rebuilt.
            AddValue(new LocalDataTable("CarrierPowerResults") { RowCountFunction = () => { return numCC.Value; } });
            this.CarrierPowerResults.AddColumn(new TableResultColumn("CarrierIndex") { LabelFunction = () => SoftpanelResources.ComponentCarrier, GetFunction = (i) => { return GetCarrierName(i); } });
            this.CarrierPowerResults.AddColumn(
                new TableResultColumn("CarrierPower")
                {
                    LabelFunction = () => SoftpanelResources.CarrierPower,
                    GetFunction = (i) =>
                    {
                        return GetCarrierPowerWithIntegBwStr(i, ampUnitConverter);
                    }
                });
        }

        public LocalDataTable CarrierPowerResults
        {
            get { return (LocalDataTable)Values["CarrierPowerResults"]; }
        }

        /// <summary>
        /// Maps indices 0 to 4 to the CC0 through CC4 labels. Any other index falls back to the CC0
        /// label.
        /// </summary>
        private string GetCarrierName(Int32 carrierIndex)
        {
            switch (carrierIndex)
            {
                case 0: return SoftpanelResources.CC0;
                case 1: return SoftpanelResources.CC1;
                case 2: return SoftpanelResources.CC2;
                case 3: return SoftpanelResources.CC3;
                case 4: return SoftpanelResources.CC4;
                default: return SoftpanelResources.CC0;
            }
        }

        private string GetCarrierPowerWithIntegBwStr(Int32 carrierIndex, AmplitudeUnitConverter ampUnitConverter)
        {
            var carrierPowerUnavailable = "---";

            // Element 3 of the MEAS/READ/FETC result list is read as an array of powers indexed by
            // carrier.
            var lteChpTotalPowers = Data.SafeGet<SAListParameterArray<float>>("MEAS/READ/FETC Results")[3];
            bool isCarrierMeasureOn = LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[carrierIndex].MeasureOn;
            
            // Shows "---" when the carrier's MeasureOn is off or the power array has no entry at
            // that index. For example, with three carriers and a two-element array, row 2 shows
            // "---".
            if (carrierIndex < lteChpTotalPowers.Value.Length && isCarrierMeasureOn)
            {
                // The Value is set and FormattedValue is read back-to-back on the shared
                // converter, so the amplitude parameter's format applies to this carrier's power.
                ampUnitConverter.Value = lteChpTotalPowers.Value[carrierIndex];
                var integBW = LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[carrierIndex].ChpIntegBw;
                string integBwVal = NumericStringFormatter.ToFrequencyDigitsString(integBW, 3, false);
                return (ampUnitConverter.FormattedValue + " / " + integBwVal);
            }
            return carrierPowerUnavailable;
        }

        #endregion Methods
    }
}
