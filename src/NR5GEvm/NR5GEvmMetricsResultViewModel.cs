/*
 * Shows an error summary as three fixed two-column tables: EVM with five rows, frequency and
 * timing errors with four, and IQ impairments with four. Each table pairs a row-header getter with
 * a value getter that switch on the same row index. The value getter reads a named DoubleParameter
 * from _resultDic and uses its FormattedValue text. Units are appended here only for some rows;
 * the rest show the formatted text unchanged. The row counts in AddViewValues, the header cases
 * and the value cases must stay in step, because an index outside the cases only raises a debug
 * assertion and yields no value.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NR5GEvm
{
    [View(typeof(NR5GEvmMetricsResultView))]
    public class NR5GEvmMetricsResultViewModel : MccDemodMetricsResultViewModelBase
    {
        #region Constructors
        public NR5GEvmMetricsResultViewModel(IViewDataEx viewData,
                                                                        IViewModel parent,
                                                                        Locator locator,
                                                                        ServiceContext serviceContext)
                : base(viewData, parent, locator, serviceContext, 16)
        {
            // Initialize runs only when this exact type is constructed; a subclass is left to call
            // it itself.
            if (GetType() == typeof(NR5GEvmMetricsResultViewModel))
            {
                Initialize();
            }
            ResultName = "Error Summary";
        }
        #endregion /Constructors

        #region Properties
        /// <summary>
        /// Each table property casts the entry registered under its key in AddViewValues, so the
        /// key strings here and there must match.
        /// </summary>
        public LocalDataTable EvmResultTable
        {
            get { return (LocalDataTable)Values["EVMResults"]; }
        }

        public LocalDataTable ErrorResultTable
        {
            get { return (LocalDataTable)Values["ErrorResults"]; }
        }

        public LocalDataTable IqResultTable
        {
            get { return (LocalDataTable)Values["IQResults"]; }
        }
        #endregion Properties

        #region Initialize
        protected void Initialize()
        {
            base.Initialize();

            AddViewValues();
        }
        #endregion Initialize

        #region Private Method
        private void AddViewValues()
        {
            WindowTitle.LabelFunc = GetErrorSummaryWindowTitle;
            Name.GetFunction = () => { return "Error Summary"; };

            // Row counts are fixed and must equal the number of cases in the matching header and
            // value getters: 5 for EVM, 4 for the error and IQ tables.
            AddValue(new LocalDataTable("EVMResults")
            {
                RowCountFunction = () => { return 5; }
            });
            AddValue(new LocalDataTable("ErrorResults")
            {
                RowCountFunction = () => { return 4; }
            });
            AddValue(new LocalDataTable("IQResults")
            {
                RowCountFunction = () => { return 4; }
            });

            // Columns are added only after all three tables are registered, because ConfigTables
            // reaches them through the properties, which read them back from Values.
            ConfigTables();
        }

        private void ConfigTables()
        {
            // Both columns of each table are called with the same row index, so header row i
            // always labels value row i.
            EvmResultTable.AddColumn(
                new TableResultColumn("RowHeader")
                {
                    GetFunction = i => GetEvmHeaders(i)
                }
            );
            EvmResultTable.AddColumn(
                new TableResultColumn("ResultColumn")
                {
                    GetFunction = GetEvmResults
                }
            );

            ErrorResultTable.AddColumn(
                new TableResultColumn("RowHeader")
                {
                    GetFunction = i => GetErrorHeaders(i)
                }
            );
            ErrorResultTable.AddColumn(
                new TableResultColumn("ResultColumn")
                {
                    GetFunction = GetErrorResults
                }
            );

            IqResultTable.AddColumn(
                new TableResultColumn("RowHeader")
                {
                    GetFunction = i => GetIqHeaders(i)
                }
            );
            IqResultTable.AddColumn(
                new TableResultColumn("ResultColumn")
                {
                    GetFunction = GetIqResults
                }
            );
        }

        #region Protected Method
        #region Result Tables

        /// <summary>
        /// Row order must match GetEvmHeaders: row 0 is ResRmsEvm under "EVM/MER", row 4 is
        /// ResPbmlEvm under "Pmbl Evm".
        /// </summary>
        private string GetEvmResults(int index)
        {
            string resultStr = string.Empty;

            switch (index)
            {
                case 0:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResRmsEvm").FormattedValue;
                    break;
                case 1:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResPkEvm").FormattedValue;
                    break;
                case 2:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResPilotEvm").FormattedValue;
                    break;
                case 3:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResDataEvm").FormattedValue;
                    break;
                case 4:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResPbmlEvm").FormattedValue;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }

            // The percent unit is appended to every EVM row, so an unexpected index returns " %"
            // alone rather than an empty string.
            return resultStr + " %";
        }

        /// <summary>
        /// After the debug assertion, an index outside 0 to 4 gets an empty header.
        /// </summary>
        private string GetEvmHeaders(int i)
        {
            string strResults = string.Empty;

            switch (i)
            {
                case 0:
                    strResults = "EVM/MER";
                    break;
                case 1:
                    strResults = "EVM/Peak";
                    break;
                case 2:
                    strResults = "Pilot Evm";
                    break;
                case 3:
                    strResults = "Data Evm";
                    break;
                case 4:
                    strResults = "Pmbl Evm";
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return strResults;
        }

        /// <summary>
        /// Units are appended per row: ResSymClkError gets " ppm" and ResCpe gets " %", while
        /// ResFreqError and ResSyncCorrection show their formatted text unchanged.
        /// </summary>
        private string GetErrorResults(int index)
        {

            string resultStr = string.Empty;
            switch (index)
            {
                case 0:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResFreqError").FormattedValue;
                    break;
                case 1:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResSymClkError").FormattedValue + " ppm";
                    break;
                case 2:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResCpe").FormattedValue + " %";
                    break;
                case 3:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResSyncCorrection").FormattedValue;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return resultStr;
        }

        /// <summary>
        /// Each case pairs with the same case in GetErrorResults: row 2 "CPE" labels ResCpe shown
        /// with " %".
        /// </summary>
        private string GetErrorHeaders(int i)
        {
            string strResults = string.Empty;

            switch (i)
            {
                case 0:
                    strResults = "Freq Error";
                    break;
                case 1:
                    strResults = "Sym Clk Error";
                    break;
                case 2:
                    strResults = "CPE";
                    break;
                case 3:
                    strResults = "Sync Corr";
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return strResults;
        }


        /// <summary>
        /// Only row 1, ResIqQuadError, gets " deg" appended; the other rows show FormattedValue
        /// unchanged, and an unexpected index yields an empty string.
        /// </summary>
        private string GetIqResults(int index)
        {
            string resultStr = string.Empty;
            switch (index)
            {
                case 0:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResIqOffset").FormattedValue;
                    break;
                case 1:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResIqQuadError").FormattedValue + " deg";
                    break;
                case 2:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResIqGainImb").FormattedValue;
                    break;
                case 3:
                    resultStr = _resultDic.SafeGet<DoubleParameter>("ResIqTimeSkew").FormattedValue;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return resultStr;
        }
        /// <summary>
        /// Headers follow the same row order as GetIqResults: row 1 "IQ Qual Error" labels
        /// ResIqQuadError.
        /// </summary>
        private string GetIqHeaders(int i)
        {
            string strResults = string.Empty;
            switch (i)
            {
                case 0:
                    strResults = "IQ Offset";
                    break;
                case 1:
                    strResults = "IQ Qual Error";
                    break;
                case 2:
                    strResults = "IQ Gain Imb";
                    break;
                case 3:
                    strResults = "IQ Time Skew";
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return strResults;
        }
        #endregion /Result Tables

        #region Window Title
        /// <summary>
        /// The title is composed by the base GetWindowTitle from the fixed "Error Summary" text,
        /// the same text Name returns.
        /// </summary>
        private string GetErrorSummaryWindowTitle()
        {
            return GetWindowTitle(() => { return "Error Summary"; });
        }
        #endregion 

        #endregion /Protected Method

        #endregion /Private Method
    }
}
