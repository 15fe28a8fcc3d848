/*
 * Builds the CCDF Metrics result pane. Initialize registers a title string and three tables as
 * named values: average power, power at six probability levels and peak power. Each table column
 * holds a function from row index to text. Those functions read parameters from the measurement
 * data each time a row is asked for, not once at setup. Typed properties fetch the values back by
 * the names used to register them. Two helpers format a parameter with a {0:F2} pattern and a dB
 * or dBm suffix.
 */
using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Ccdf
{    
    /// <summary>
    /// The View attribute pairs this view model with CcdfMetricsView.
    /// </summary>
    [View(typeof(CcdfMetricsView))]
    public class CcdfMetricsViewModel : ResultViewModelEx
    {
        #region Initialization
        public CcdfMetricsViewModel(IViewDataEx viewData,
                                IViewModel parent,
                                Locator locator,
                                ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            ResultName = "Metrics";

            // Initialize runs only when the object is exactly this type, so a subclass constructor
            // runs its own setup instead.
            if (this.GetType() == typeof(CcdfMetricsViewModel))
            {
                Initialize();
            }
        }
        #endregion      

        #region Methods
        private void Initialize()
        {
            // Base setup runs first; the title, name and tables are added after it.
            base.Initialize();
            // Title and name are stored as functions, so they are evaluated when read rather than
            // fixed here.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);

            Name.GetFunction = () => SoftpanelResources.Methods.Metrics();

            //TableTitle
            LocalStringValue lsv = new LocalStringValue("PeakTitle")
            {
                Value = SoftpanelResources.Peak
            };

            // Registered under "PeakTitle", the key the PeakTitle property casts back out of
            // Values, so the two strings must match.
            AddValue(lsv);

            //Average Power Results
            LocalDataTable averagePowerList = new LocalDataTable("AveragePowerResults")
            {
                RowCountFunction = () => 2
            };

            // Row 0 shows the AveragePowDbm parameter with " dBm". Every other index shows
            // AveragePowPercent with " % at 0 dB". With a row count of 2, that other index is row
            // 1.
            TableResultColumn avgPowResultCol = new TableResultColumn("AveragePower")
            {
                LabelFunction = () => SoftpanelResources.Methods.AveragePower(),
                GetFunction = i => (i == 0)
                ? Data.SafeGet<IAmplitudeParameter>(NameStrings.AveragePowDbm).FormatValue("{0:F2}") + " dBm"
                : Data.SafeGet<IDoubleParameter>(NameStrings.AveragePowPercent).FormatValue("{0:F2}") + " % at 0 dB"
            };

            averagePowerList.AddColumn(avgPowResultCol);

            AddValue(averagePowerList);

            //At % Results
            LocalDataTable atPercentList = new LocalDataTable("AtPercentResults")
            {
                RowCountFunction = () => 6
            };

            // Row-header column: indexes 0 to 5 return the labels from TenPercent down to
            // OneTenThousandthPercent, and any other index returns an empty string.
            TableResultColumn atPercentColumn = new TableResultColumn("RowHeaderAtPercent")
            {
                GetFunction = i =>
                {
                    switch (i)
                    {
                        case 0: return SoftpanelResources.Methods.TenPercent();
                        case 1: return SoftpanelResources.Methods.OnePercent();
                        case 2: return SoftpanelResources.Methods.OneTenthPercent();
                        case 3: return SoftpanelResources.Methods.OneHundredthPercent();
                        case 4: return SoftpanelResources.Methods.OneThousandthPercent();
                        case 5: return SoftpanelResources.Methods.OneTenThousandthPercent();
                        default: return "";
                    }
                }
            };

            atPercentList.AddColumn(atPercentColumn);

            // Value column: each index reads the parameter for the same level as the header column
            // and formats it as relative power in dB. The two switches must keep the same order so
            // each label sits beside its own value.
            TableResultColumn resultAtPercentColumn = new TableResultColumn("ResultAtPercent")
            {
                GetFunction = i =>
                {
                    switch (i)
                    {
                        case 0: return GetRelativePowerResultValue(NameStrings.TenPerValue);
                        case 1: return GetRelativePowerResultValue(NameStrings.OnePerValue);
                        case 2: return GetRelativePowerResultValue(NameStrings.OneTenthPerValue);
                        case 3: return GetRelativePowerResultValue(NameStrings.OneHundredthPerValue);
                        case 4: return GetRelativePowerResultValue(NameStrings.OneThousandthPerValue);
                        case 5: return GetRelativePowerResultValue(NameStrings.TenThousandthPerValue);
                        default: return "";
                    }
                }
            };

            // Both columns share one 6-row table, so row i pairs header i with result i; for
            // example, row 2 pairs the OneTenthPercent label with the OneTenthPerValue result.
            atPercentList.AddColumn(resultAtPercentColumn);

            AddValue(atPercentList);

            //Peak Power Results
            LocalDataTable peakPowerList = new LocalDataTable("PeakPowerResults")
            {
                RowCountFunction = () => 2
            };

            // Row 0 is peak power relative in dB and row 1 is absolute in dBm; the difference lies
            // only in which helper formats it.
            TableResultColumn peakPowerColumn = new TableResultColumn("PeakPower")
            {
                GetFunction = i => (i == 0)
                ? GetRelativePowerResultValue(NameStrings.PeakRelValue)
                : GetAbsolutePowerResultValue(NameStrings.PeakAbsValue)
            };

            peakPowerList.AddColumn(peakPowerColumn);

            AddValue(peakPowerList);
        }

        #region Property
        /// <summary>
        /// Each property looks its value up by the key Initialize registered and casts it, so it
        /// reads only what Initialize added.
        /// </summary>
        public LocalStringValue PeakTitle
        {
            get
            {
                return (LocalStringValue)Values["PeakTitle"];
            }
        }

        public LocalDataTable AveragePowerResults
        {
            get
            {
                return (LocalDataTable) Values["AveragePowerResults"];
            }
        }

        public LocalDataTable AtPercentResults
        {
            get
            {
                    return (LocalDataTable) Values["AtPercentResults"];
            }
        }

        public LocalDataTable PeakPowerResults
        {
            get
            {
                return (LocalDataTable)Values["PeakPowerResults"];
            }
        }      
        #endregion

        #region private method
        /// <summary>
        /// Return string Value of relative power in the metrics measurement data object.
        /// </summary>
        /// <param name="dataObjKeyName">the data object key name passed from UI view data</param>
        /// <returns>relative power measurement value (with default format: {0:F2})</returns>
        private string GetRelativePowerResultValue(string dataObjKeyName)
        {
            // Looks the parameter up by key in the measurement data and formats it with the {0:F2}
            // pattern (two decimals), then appends " dB".
            IDoubleParameter relativePower = base.Data.SafeGet<IDoubleParameter>(dataObjKeyName);
            return relativePower.FormatValue("{0:F2}") + " dB";
        }

        /// <summary>
        /// Return string Value of absolute power in the metrics measurement data object.
        /// </summary>
        /// <param name="dataObjKeyName">the data object key name passed from UI view data</param>
        /// <returns>absolute power measurement value (with default format: {0:F2})</returns>
        private string GetAbsolutePowerResultValue(string dataObjKeyName)
        {
            // Same lookup and format as the relative helper, but with a " dBm" suffix for an
            // absolute power.
            IDoubleParameter absolutePower = base.Data.SafeGet<IDoubleParameter>(dataObjKeyName);
            return absolutePower.FormatValue("{0:F2}") + " dBm";
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// String constants naming the metrics results: two average-power names, six probability-level
    /// names and two peak names, each equal to its own identifier.
    /// </summary>
    public class ResultNameStrings
    {
        public const String AveragePowDbm = "AveragePowDbm";   
        public const String AveragePowPercent = "AveragePowPercent";
    
        public const String TenPerValue = "TenPerValue";
        public const String OnePerValue = "OnePerValue";
        public const String OneTenthPerValue = "OneTenthPerValue";
        public const String OneHundredthPerValue = "OneHundredthPerValue";
        public const String OneThousandthPerValue = "OneThousandthPerValue";
        public const String OneTenThousandthPerValue = "OneTenThousandthPerValue";
 
        public const String PeakRelValue = "PeakRelValue";
        public const String PeakAbsValue = "PeakAbsValue";
    }
}
