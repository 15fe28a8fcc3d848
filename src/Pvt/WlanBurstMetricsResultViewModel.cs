/*
 * Result-panel view model that shows Power vs Time burst metrics in three tables: mean power,
 * burst width, and a two-row ramp table giving start level, stop level and time for ramp up and
 * ramp down. Initialize reads the result parameters from Data into fields, sets result number 4
 * and the Metrics title and name, then builds the tables. Each cell is a GetFunction closure that
 * reads its field when the cell is asked for. GetOutputStringValue turns each parameter into its
 * formatted text, or into the invalid-result marker when the value is -999 or lower.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pvt
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The ViewModel of the burst metrics result panel.
    /// </summary>
    [View(typeof(WlanBurstMetricsView))]
    internal class WlanBurstMetricsResultViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Text shown when a result is invalid
        /// </summary>
        private const string InvalidResult = "---";

        private IBooleanParameter m_dirtyMarkerFlag;

        /// <summary>
        /// These result parameters are cached by GetDataFromDictionary; the table closures read
        /// these fields rather than Data, so they use the parameter objects fetched at
        /// initialization.
        /// </summary>
        private IAmplitudeParameter m_MeanPower;
        private ITimeParameter m_BurstWidthTime;
        private ITimeParameter m_RampUpTime;
        private ITimeParameter m_RampDownTime;
        private IAmplitudeParameter m_PowerOnStartLevel;
        private IAmplitudeParameter m_PowerOnStopLevel;
        private IAmplitudeParameter m_PowerDownStartLevel;
        private IAmplitudeParameter m_PowerDownStopLevel;

        /// <summary>
        /// The three table properties cast the entries that the Config methods add to Values, so
        /// they depend on ConfigTable having run first.
        /// </summary>
        public LocalDataTable MeanPowerTable
        {
            get { return (LocalDataTable)this.Values["MeanPowerTable"]; }
        }
                
        public LocalDataTable BurstWidthTable
        {
            get { return (LocalDataTable)this.Values["BurstWidthTable"]; }
        }       

        public LocalDataTable RampInfoTable
        {
            get { return (LocalDataTable)this.Values["RampInfoTable"]; }
        }

        public WlanBurstMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only for this exact type; because it is private, a derived class
            // does not get these tables through this constructor.
            if (this.GetType() == typeof(WlanBurstMetricsResultViewModel))
            {
                this.Initialize();
            }
        }

        // get result data from the Base Dictionary
        private void GetDataFromDictionary()
        {
            // DirtyMarker is read with a plain as-cast, which gives null if the entry is not a
            // boolean parameter, while the result parameters below go through SafeGet.
            this.m_dirtyMarkerFlag = base.Data["DirtyMarker"] as IBooleanParameter;            
            this.m_MeanPower = base.Data.SafeGet<IAmplitudeParameter>("PVT_MeanPower");
            this.m_BurstWidthTime = base.Data.SafeGet<ITimeParameter>("PVT_BurstWidthTime");
            this.m_RampUpTime = base.Data.SafeGet<ITimeParameter>("PVT_RampUp");
            this.m_RampDownTime = base.Data.SafeGet<ITimeParameter>("PVT_RampDown");           
            this.m_PowerOnStartLevel = base.Data.SafeGet<IAmplitudeParameter>("PVT_PowerOnStartLevel");
            this.m_PowerOnStopLevel = base.Data.SafeGet<IAmplitudeParameter>("PVT_PowerOnStopLevel");
            this.m_PowerDownStartLevel = base.Data.SafeGet<IAmplitudeParameter>("PVT_PowerDownStartLevel");
            this.m_PowerDownStopLevel = base.Data.SafeGet<IAmplitudeParameter>("PVT_PowerDownStopLevel");
        }

        /// <summary>
        /// Perform initial settings
        /// </summary>
        private void Initialize()
        {
            // The parameter fields are filled before base initialization and table setup, so they
            // are set by the time any cell closure can read them.
            this.GetDataFromDictionary();

            // Initialize the base class object
            base.Initialize();

            // Common operation between Result panels
            base.ResultNumber = 4;            
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.Metrics);
            this.Name.GetFunction = SoftpanelResources.Methods.Metrics;
            this.ConfigTable();
        }

        /// <summary>
        /// Configure values 
        /// </summary>
        private void ConfigTable()
        {
            this.ConfigMeanPowerTable();
            this.ConfigBurstWidthTable();
            this.ConfigRampInfoTable();
        }

        /// <summary>
        /// Configure values of Mean Power Table
        /// </summary>
        private void ConfigMeanPowerTable()
        {
            this.AddValue(new LocalDataTable("MeanPowerTable")
            {
                RowCountFunction = () => 1,
            });

            this.MeanPowerTable.AddColumn(new TableResultColumn("MeanPowerRowHeader")
            {
                GetFunction = (i) => SoftpanelResources.MeanPower,
            });
            
            this.MeanPowerTable.AddColumn(new TableResultColumn("MeanPowerResult")
            {
                GetFunction = (i) => this.GetOutputStringValue(this.m_MeanPower),
            });
        }


        private string GetOutputStringValue(IDoubleParameter inputParameter)
        {
            // The test is Value + 999 < 0.000001, which is true for -999 and for anything below
            // about -998.999999. For example, -999 gives 0 and shows "---", while -20 gives 979
            // and shows the formatted value.
            if (inputParameter.Value - (-999d) < 0.000001) 
            {
                return InvalidResult;
            }
            else
            {
                return inputParameter.FormattedValue;
            }
        }

        /// <summary>
        /// Configure values of Burst Width Table
        /// </summary>
        private void ConfigBurstWidthTable()
        {
            this.AddValue(new LocalDataTable("BurstWidthTable")
            {
                RowCountFunction = () => 1
            });

            this.BurstWidthTable.AddColumn(new TableResultColumn("BurstWidthRowHeader")
            {
                GetFunction = (i) => SoftpanelResources.BurstWidth,
            });
            
            this.BurstWidthTable.AddColumn(new TableResultColumn("BurstWidthResult")
            {
                GetFunction = (i) => this.GetOutputStringValue(this.m_BurstWidthTime),
            });
        }

        /// <summary>
        /// Configure values of Ramp Info Table
        /// </summary>
        private void ConfigRampInfoTable()
        {
            this.AddValue(new LocalDataTable("RampInfoTable")
            {
                RowCountFunction = () => 2,
            });

            this.RampInfoTable.AddColumn(new TableResultColumn("RampType")
            {
                LabelFunction = () => SoftpanelResources.Position,
                GetFunction = (i) => this.GetRampTypeName(i),
            });

            this.RampInfoTable.AddColumn(new TableResultColumn("StartLevel")
            {
                LabelFunction = () => SoftpanelResources.StartLevel,
                GetFunction = (i) => this.GetRampStartLevel(i),
            });
            this.RampInfoTable.AddColumn(new TableResultColumn("StopLevel")
            {
                LabelFunction = () => SoftpanelResources.StopLevel,
                GetFunction = (i) => this.GetRampStopLevel(i),
            });

            this.RampInfoTable.AddColumn(new TableResultColumn("RampTime")
            {
                LabelFunction = () => SoftpanelResources.Time,
                GetFunction = (i) => this.GetRampTime(i),
            });
        }

        private string GetRampTypeName(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.RampUp;
                case 1:
                    return SoftpanelResources.RampDown;
                default:
                    // Rows other than 0 and 1 lie outside the table's row count; they raise a
                    // debug assertion and yield an empty cell.
                    AssertUtil.DebugAssert("Unexpected Index(Row) of result value in RampInfo Table");
                    return "";
            }
        }

        /// <summary>
        /// Row 0 reads the power-on start level and row 1 the power-down start level, each passed
        /// through GetOutputStringValue.
        /// </summary>
        private string GetRampStartLevel(int i)
        {
            switch (i)
            {
                case 0:
                    return this.GetOutputStringValue(this.m_PowerOnStartLevel);
                case 1:
                    return this.GetOutputStringValue(this.m_PowerDownStartLevel);
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of result value in RampInfo Table");
                    return "";
            }
        }

        /// <summary>
        /// Row 0 reads the power-on stop level and row 1 the power-down stop level, in the same row
        /// order as the start levels.
        /// </summary>
        private string GetRampStopLevel(int i)
        {
            switch (i)
            {
                case 0:
                    return this.GetOutputStringValue(this.m_PowerOnStopLevel);
                case 1:
                    return this.GetOutputStringValue(this.m_PowerDownStopLevel);
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of result value in RampInfo Table");
                    return "";
            }
        }

        /// <summary>
        /// Row 0 is the ramp-up time and row 1 the ramp-down time, formatted like the levels,
        /// including the "---" case.
        /// </summary>
        private string GetRampTime(int i)
        {
            switch (i)
            {
                case 0:
                    return this.GetOutputStringValue(this.m_RampUpTime);
                case 1:
                    return this.GetOutputStringValue(this.m_RampDownTime);
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of result value in RampInfo Table");
                    return "";
            }
        }
    }
}
