/*
 * Reads the spectral flatness results from the measurement data and shows them as two tables: a
 * one-row radio format table and a four-row result table. The constructor runs Initialize, which
 * sets the title, stores the result parameters through GetData and then builds both tables in
 * ConfigTable. Each column's GetFunction takes a row index and passes it to a GetX method. In
 * those methods rows 0 and 1 read the A parameters (max to upper limit, min to lower limit) and
 * rows 2 and 3 read the same pair for B. The parameters are fetched once, but each call reads
 * their current Value or FormattedValue.
 */
using Agilent.SA.Measurements.SpectralFlatness;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.MAC;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;

using Agilent.SA.Vsa;
using Keysight.XFramework.Common;


namespace Xsa.Presentation.SpectralFlatness
{
    [View(typeof(MetricsResultView))]
    internal class MetricsResultViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Section A values, read by rows 0 and 1 of the result table; set in GetData and read by
        /// GetPeakPower and GetDeltaLimit.
        /// </summary>
        private IDoubleParameter _maxValueInUpperA;
        private IDoubleParameter _minValueInLowerA;
        private IDoubleParameter _maxDeltaToUpperA;
        private IDoubleParameter _minDeltaToLowerA;

        /// <summary>
        /// Section A subcarrier indices, shown in the Position column for rows 0 and 1.
        /// </summary>
        private IIntParameter _maxIndexInUpperA;
        private IIntParameter _minIndexInLowerA;

        /// <summary>
        /// Section B values, the counterpart of the A fields, read by rows 2 and 3.
        /// </summary>
        private IDoubleParameter _maxValueInUpperB;
        private IDoubleParameter _minValueInLowerB;
        private IDoubleParameter _maxDeltaToUpperB;
        private IDoubleParameter _minDeltaToLowerB;

        /// <summary>
        /// Section B subcarrier indices for rows 2 and 3.
        /// </summary>
        private IIntParameter _maxIndexInUpperB;
        private IIntParameter _minIndexInLowerB;

        /// <summary>
        /// Pass flags, one per result row; a false Value makes GetPassFail return "F" for that row.
        /// </summary>
        private IBooleanParameter _maxAPass;
        private IBooleanParameter _minAPass;
        private IBooleanParameter _maxBPass;
        private IBooleanParameter _minBPass;

        /// <summary>
        /// Radio format parameter whose integer Value is cast to OfdmRadioFormatInfo in
        /// GetRadioFormatInfo.
        /// </summary>
        private IIntParameter _raidoInfo; 

        #region LocalDataTable

        /// <summary>
        /// Looks up the table that ConfigRadioFormatInfoTable registers through AddValue, so the
        /// name string given there must equal this property's name.
        /// </summary>
        public LocalDataTable RadioFormatInfoTable
        {
            get { return (LocalDataTable)Values[nameof(RadioFormatInfoTable)]; }
        }

        /// <summary>
        /// Same lookup rule as above; the name passed in ConfigSpectralFlatnessResultTable must
        /// match this property's name.
        /// </summary>
        public LocalDataTable SpectralFlatnessResultTable
        {
            get { return (LocalDataTable)Values[nameof(SpectralFlatnessResultTable)]; }
        }

        #endregion

        /// <summary>
        /// Initialize runs here only when the runtime type is exactly MetricsResultViewModel, so a
        /// derived class gets no parameters or tables unless it sets them up itself.
        /// </summary>
        public MetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(MetricsResultViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// GetData runs before ConfigTable so the fields the column lambdas read are already set
        /// when the tables are created.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();
            string title = SoftpanelResources.Metrics;
            ResultNumber = 2;
            // The title label is built through GetWindowTitle each time it is requested, using the
            // resource string captured once above.
            this.WindowTitle.LabelFunc = () => GetWindowTitle(title);
            this.Name.GetFunction = () => title;

            GetData();

            ConfigTable();
        }

        /// <summary>
        /// Fetches every parameter the tables show by its NameStrings key and keeps the references
        /// in fields for the column getters.
        /// </summary>
        private void GetData()
        {
            // Raido Format
            _raidoInfo = this.Data.SafeGet<IIntParameter>(NameStrings.OFDMRaidoInfo);

            // Cali Info
            _maxValueInUpperA = this.Data.SafeGet<IDoubleParameter>(NameStrings.MaxValueInUpperA);
            _minValueInLowerA = this.Data.SafeGet<IDoubleParameter>(NameStrings.MinValueInLowerA);
            _maxDeltaToUpperA = this.Data.SafeGet<IDoubleParameter>(NameStrings.MaxDeltaToUpperA);
            _minDeltaToLowerA = this.Data.SafeGet<IDoubleParameter>(NameStrings.MinDeltaToLowerA);

            _maxValueInUpperB = this.Data.SafeGet<IDoubleParameter>(NameStrings.MaxValueInUpperB); 
            _minValueInLowerB = this.Data.SafeGet<IDoubleParameter>(NameStrings.MinValueInLowerB); 
            _maxDeltaToUpperB = this.Data.SafeGet<IDoubleParameter>(NameStrings.MaxDeltaToUpperB); 
            _minDeltaToLowerB = this.Data.SafeGet<IDoubleParameter>(NameStrings.MinDeltaToLowerB);

            // Subcarrier index parameters, paired with the value fields above by section and
            // direction.
            _maxIndexInUpperA = this.Data.SafeGet<IIntParameter>(NameStrings.MaxIndexInUpperA);
            _maxIndexInUpperB = this.Data.SafeGet<IIntParameter>(NameStrings.MaxIndexInUpperB);
            _minIndexInLowerA = this.Data.SafeGet<IIntParameter>(NameStrings.MinIndexInLowerA);
            _minIndexInLowerB = this.Data.SafeGet<IIntParameter>(NameStrings.MinIndexInLowerB);

            // PASS/FAIL Resualt
            _maxAPass = Data.SafeGet<IBooleanParameter>(NameStrings.MaxAPass);
            _maxBPass = Data.SafeGet<IBooleanParameter>(NameStrings.MaxBPass);
            _minAPass = Data.SafeGet<IBooleanParameter>(NameStrings.MinAPass);
            _minBPass = Data.SafeGet<IBooleanParameter>(NameStrings.MinBPass);
        }

        /// <summary>
        /// Builds the radio format table first, then the result table; each registers itself before
        /// its columns are added.
        /// </summary>
        private void ConfigTable()
        {
            ConfigRadioFormatInfoTable();
            ConfigSpectralFlatnessResultTable();
        }

        private void ConfigRadioFormatInfoTable()
        {
            // With a fixed row count of 1, the column getters only ever see index 0.
            this.AddValue(new LocalDataTable("RadioFormatInfoTable")
            {
                // Show 1 row
                RowCountFunction = () => 1
            });

            // Row header column; it ignores the row index and always returns the same resource
            // text.
            RadioFormatInfoTable.AddColumn(
                new TableResultColumn("RadioFormatInfoRowHeader")
                {
                    GetFunction = (i) =>
                    {
                        return SoftpanelResources.RadioFormatInfo;
                    },
                });
            // Value column; GetRadioFormatInfo decides between the format name and "Unknown
            // Format".
            RadioFormatInfoTable.AddColumn(
                new TableResultColumn("RadioFormatValue")
                {
                    GetFunction = (i) =>
                    {
                        return GetRadioFormatInfo(i);
                    },
                });
        }

        private void ConfigSpectralFlatnessResultTable()
        {
            // Four fixed rows: 0 and 1 are section A (max to upper, min to lower), and 2 and 3 are
            // the same pair for section B.
            this.AddValue(new LocalDataTable("SpectralFlatnessResultTable")
            {
                // Show 4 rows, 2 per section
                RowCountFunction = () => 4,
            });

            // Row label column; the text for each index comes from GetFlatnessResultName.
            SpectralFlatnessResultTable.AddColumn(
                new TableResultColumn("FlatnessResultType")
                {
                    LabelFunction = () => SoftpanelResources.SpectralFlatnessResult,
                    GetFunction = (i) =>
                    {
                        return GetFlatnessResultName(i);
                    },
                });

            // Measured value column, read from the max or min value parameter for the row.
            SpectralFlatnessResultTable.AddColumn(
                new TableResultColumn("PeakPower")
                {
                    LabelFunction = () => SoftpanelResources.DbWithoutBrackets,
                    GetFunction = (i) =>
                    {
                        return GetPeakPower(i);
                    },
                });

            // Header joins two resource strings; the cell is the distance to the limit for the
            // row.
            SpectralFlatnessResultTable.AddColumn(
                new TableResultColumn("DeltaLimit")
                {
                    LabelFunction = () => SoftpanelResources.deltaLimit + SoftpanelResources.Db,
                    GetFunction = (i) =>
                    {
                        return GetDeltaLimit(i);
                    },
                });

            // Shows the subcarrier index where each extreme value occurs.
            SpectralFlatnessResultTable.AddColumn(
                new TableResultColumn("Position")
                {
                    LabelFunction = () => SoftpanelResources.AtSubcarrier,
                    GetFunction = (i) =>
                    {
                        return GetPosition(i);
                    },
                });

            // Pass/fail column with an empty header; the style is red on every row, but only
            // failed rows have text ("F"), so passing rows show nothing.
            SpectralFlatnessResultTable.AddColumn(
                new TableResultColumn("Fail")
                {
                    LabelFunction = () => String.Empty,
                    GetFunction = (i) =>
                    {
                        return GetPassFail(i);
                    },
                    StyleFunc = (i) => System.Windows.Media.Brushes.Red,
                });


        }

        /// <summary>
        /// The MaxDeviation parameter is fetched again on each call rather than stored. A deviation
        /// of exactly -999 or NaN returns "Unknown Format"; any other value returns the GUI name of
        /// the stored format enum.
        /// </summary>
        private string GetRadioFormatInfo(int i)
        {
            string resultValue = "";

            switch (i)
            {
                case 0:
                    // Check really record.
                    var deviation = Data.SafeGet<IDoubleParameter>(NameStrings.MaxDeviation).Value;
                    // The double is compared by exact equality, so a value such as -999.0001 does
                    // not match and still shows a format name.
                    if (deviation == -999 || Double.IsNaN(deviation))
                    {
                        return "Unknown Format"; 
                    }
                    // The integer is cast to the enum with no range check before its GUI name is
                    // looked up.
                    resultValue = EnumUtils.GetGuiName((OfdmRadioFormatInfo)_raidoInfo.Value, null);
                    break;

                default:
                    // Any index other than 0 triggers a debug assertion and falls through to
                    // return an empty string.
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Radio Info", false);
                    break;
            }

            return resultValue;
        }

        /// <summary>
        /// Row labels for the four result rows, in the same section and direction order that the
        /// other getters use.
        /// </summary>
        public string GetFlatnessResultName(int i)
        {
            string resultValue = "";

            switch (i)
            {
                case 0:
                    resultValue = SoftpanelResources.Section1MaxPointToUpperLimit;
                    break;

                case 1:
                    resultValue = SoftpanelResources.Section1MinPointToLowerLimit;
                    break;
                 
                 
                case 2:
                    resultValue = SoftpanelResources.Section2MaxPointToUpperLimit;
                    break;
                 
                 
                case 3:
                    resultValue = SoftpanelResources.Section2MinPointToLowerLimit;
                    break;

                default:
                    // An index outside 0 to 3 asserts in debug builds and returns an empty string,
                    // as in each getter below.
                    AssertUtil.DebugAssert("Unexpected Index(Row) of FlatnessResultName", false);
                    break;
            }

            return resultValue;
        }

        /// <summary>
        /// Returns the parameter's FormattedValue, so number formatting and units come from the
        /// parameter, not from this view model.
        /// </summary>
        public string GetPeakPower(int i)
        {
            string resultValue = "";

            switch (i)
            { 
                case 0:
                    resultValue = _maxValueInUpperA.FormattedValue;
                    break;
                case 1:
                    resultValue = _minValueInLowerA.FormattedValue;
                    break;
                case 2:
                    resultValue = _maxValueInUpperB.FormattedValue;
                    break;
                case 3:
                    resultValue = _minValueInLowerB.FormattedValue;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Flatness PeakPower", false);
                    break;
            }

            return resultValue;
        }

        /// <summary>
        /// Row-to-parameter mapping matches GetPeakPower: max-to-upper and min-to-lower for A, then
        /// the same for B.
        /// </summary>
        public string GetDeltaLimit(int i)
        {
            string resultValue = "";

            switch (i)
            {
                case 0:
                    resultValue = _maxDeltaToUpperA.FormattedValue;
                    break;

                case 1:
                    resultValue = _minDeltaToLowerA.FormattedValue;
                    break;

                case 2:
                    resultValue = _maxDeltaToUpperB.FormattedValue;
                    break;
                case 3:
                    resultValue = _minDeltaToLowerB.FormattedValue;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Flatness DeltaLimit", false);
                    break;
            }

            return resultValue;
        }

        /// <summary>
        /// Subcarrier positions as formatted strings, following the same row order.
        /// </summary>
        public string GetPosition(int i)
        {
            string resultValue = "";

            switch (i)
            {
                case 0:
                    resultValue = _maxIndexInUpperA.FormattedValue;
                    break;
                case 1:
                    resultValue = _minIndexInLowerA.FormattedValue;
                    break;
                case 2:
                    resultValue = _maxIndexInUpperB.FormattedValue;
                    break;
                case 3:

                    resultValue = _minIndexInLowerB.FormattedValue;
                    break;

                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Flatness position", false);
                    break;
            }

            return resultValue;
        }

        /// <summary>
        /// A false flag gives "F" and a true flag gives an empty string. For example, if _minAPass
        /// is false and the others are true, only row 1 shows "F".
        /// </summary>
        public string GetPassFail(int i)
        {
            string resultValue = "";

            switch (i)
            {
                case 0:
                    if(_maxAPass.Value == false)
                        resultValue = "F";
                    else
                        resultValue = String.Empty;
                    break;

                case 1:
                    if (_minAPass.Value == false)
                        resultValue = "F";
                    else
                        resultValue = String.Empty;
                    break;

                case 2:
                    if (_maxBPass.Value == false)
                        resultValue = "F";
                    else
                        resultValue = String.Empty;
                    break;
                case 3:
                    if (_minBPass.Value == false)
                        resultValue = "F";
                    else
                        resultValue = String.Empty;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Flatness PASS/FAIL", false);
                    break;
            }

            return resultValue;
        }
    }
}
