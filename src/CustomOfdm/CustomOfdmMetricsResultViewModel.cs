/*
 * Shows the demodulation error summary as four two-column tables: EVM, frequency and timing
 * errors, IQ impairments, and transmit power. Each table is a local data table with a fixed row
 * count. Its first column calls a header method and its second a result method, both switching on
 * the row index. Result methods read named DoubleParameter entries from _resultDic and return
 * their formatted text, sometimes with a unit appended. AddViewValues creates the tables and
 * registers them under string keys, and only then does ConfigTables look them up through the typed
 * properties, so that order must hold.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [ViewAttribute(typeof(CustomOfdmMetricsResultView))]
    public class CustomOfdmMetricsResultViewModel : DemodMetricsResultViewModelBase
    {
        #region Public Properties

        /// <summary>
        /// Each property casts the value that AddViewValues registers under the same key, so the
        /// keys here and there must match.
        /// </summary>
        public LocalDataTable EvmResultTable
        {
            get { return (LocalDataTable) Values["EVMResults"]; }
        }

        public LocalDataTable ErrorResultTable
        {
            get { return (LocalDataTable) Values["ErrorResults"]; }
        }

        public LocalDataTable IqResultTable
        {
            get { return (LocalDataTable) Values["IQResults"]; }
        }

        public LocalDataTable TxPowerTable
        {
            get { return (LocalDataTable) Values["TxPowerResults"]; }
        }

        #endregion

        /// <summary>
        /// Initialize runs only when the constructed type is exactly this class, so a derived type
        /// must call Initialize itself. ResultName is set afterwards in both cases.
        /// </summary>
        public CustomOfdmMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base (viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(CustomOfdmMetricsResultViewModel))
            {
                Initialize();
            }
            // Set the name for the Result
            ResultName = "Error Summary";
        }

        /// <summary>
        /// Runs the base setup first and then this class's values. For this exact type it is called
        /// once, from the constructor.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            AddViewValues();
        }

        private void AddViewValues()
        {
            // The title is produced on demand by WinTitle, which hands the metrics-result resource
            // to GetWindowTitle.
            WindowTitle.LabelFunc = WinTitle;
            Name.GetFunction = () => SoftpanelResources.Resources.MetricsResult;
            // Each row count must equal the number of cases in the matching header and result
            // switches. Any other index reaches the default branch and its debug assertion.
            AddValue(new LocalDataTable("EVMResults")
            {
                // Row Headers are: EVM/MER, EVM/Peak, Pilot EVM,Data EVM, Preamble EVM
                RowCountFunction = () => 5
            });
            AddValue(new LocalDataTable("ErrorResults")
            {
                // Row Headers are: Freq Error, Symbol Clock Error, CPE, Sync Correction
                RowCountFunction = () => 4
            });
            AddValue(new LocalDataTable("IQResults")
            {
                // Row Headers are: IQ Offset, IQ Quadrature Error, IQ Gain Imbalance, IQ Timing Skew
                RowCountFunction = () => 4
            });
            AddValue(new LocalDataTable("TxPowerResults")
            {
                // Row Headers are: Tx Power (CCx) and Tx Power (Total)
                RowCountFunction = () => 2
            });

            // Must follow the AddValue calls above, because the table properties fetch the tables
            // from Values by key.
            ConfigTables();
        }

        private void ConfigTables()
        {
            // Headers and results use the same row index, so row 2 of this table pairs the Pilot
            // Evm header with ResPilotEvm.
            EvmResultTable.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => GetEvmHeaders(i) });
            EvmResultTable.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = GetEvmResults });

            ErrorResultTable.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => GetErrorHeaders(i) });
            ErrorResultTable.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = GetErrorResults });

            IqResultTable.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => GetIqHeaders(i) });
            IqResultTable.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = GetIqResults });

            TxPowerTable.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => GetTxPowerHeaders(i) });
            // Unlike the other tables, this result column reads no parameter, and every row shows
            // the constant text "-999 dBm".
            TxPowerTable.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = i => -999 + " dBm"});
        }

        /// <summary>
        /// Rows 0 to 4 map to the RMS, peak, pilot, data and preamble EVM entries. The percent
        /// suffix is appended after the switch, so it applies to every row. If execution continues
        /// past the assertion, an unexpected index returns just " %".
        /// </summary>
        private string GetEvmResults(int index)
        {
            string res = string.Empty;
            switch (index)
            {
                case 0:
                    // EVM/MER
                    res = _resultDic.SafeGet<DoubleParameter>("ResRmsEvm").FormattedValue;
                    break;
                case 1:
                    // EVM/Peak
                    res = _resultDic.SafeGet<DoubleParameter>("ResPkEvm").FormattedValue;
                    break;
                case 2:
                    // Pilot EVM
                    res = _resultDic.SafeGet<DoubleParameter>("ResPilotEvm").FormattedValue;
                    break;
                case 3:
                    // Data EVM
                    res = _resultDic.SafeGet<DoubleParameter>("ResDataEvm").FormattedValue;
                    break;
                case 4:
                    // Preamble EVM
                    res = _resultDic.SafeGet<DoubleParameter>("ResPbmlEvm").FormattedValue;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return res + " %";
        }

        /// <summary>
        /// Header labels follow the same row order as GetEvmResults. Past the assertion, an
        /// out-of-range index returns an empty string.
        /// </summary>
        private string GetEvmHeaders(int i)
        {
            string rowhdr = string.Empty;
            switch (i)
            {
                case 0:
                    rowhdr = "EVM/MER";
                    break;
                case 1:
                    rowhdr = "EVM/Peak";
                    break;
                case 2:
                    rowhdr = "Pilot Evm";
                    break;
                case 3:
                    rowhdr = "Data Evm";
                    break;
                case 4:
                    rowhdr = "Pmbl Evm";
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return rowhdr;
        }

        /// <summary>
        /// Units are added per row: index 1 gets ppm and index 2 gets %, while rows 0 and 3 show
        /// the formatted value alone. For example, a symbol clock formatted value of "1.5" becomes
        /// "1.5 ppm".
        /// </summary>
        private string GetErrorResults(int index)
        {
            string res = string.Empty;
            switch (index)
            {
                case 0:
                    res = _resultDic.SafeGet<DoubleParameter>("ResFreqError").FormattedValue;
                    break;
                case 1:
                    res = _resultDic.SafeGet<DoubleParameter>("ResSymClkError").FormattedValue + " ppm";
                    break;
                case 2:
                    res = _resultDic.SafeGet<DoubleParameter>("ResCpe").FormattedValue + " %";
                    break;
                case 3:
                    res = _resultDic.SafeGet<DoubleParameter>("ResSyncCorrection").FormattedValue;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return res;
        }

        /// <summary>
        /// Row order matches GetErrorResults: frequency error, symbol clock error, CPE, then sync
        /// correction.
        /// </summary>
        private string GetErrorHeaders(int i)
        {
            string rowhdr = string.Empty;
            switch (i)
            {
                case 0:
                    rowhdr = "Freq Error";
                    break;
                case 1:
                    rowhdr = "Sym Clk Error";
                    break;
                case 2:
                    rowhdr = "CPE";
                    break;
                case 3:
                    rowhdr = "Sync Corr";
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return rowhdr;
        }

        /// <summary>
        /// Only row 1, the quadrature error, gets a suffix (deg). The offset, gain imbalance and
        /// time skew rows show the formatted value alone.
        /// </summary>
        private string GetIqResults(int index)
        {
            string res = string.Empty;
            switch (index)
            {
                case 0:
                    res = _resultDic.SafeGet<DoubleParameter>("ResIqOffset").FormattedValue;
                    break;
                case 1:
                    res = _resultDic.SafeGet<DoubleParameter>("ResIqQuadError").FormattedValue + " deg";
                    break;
                case 2:
                    res = _resultDic.SafeGet<DoubleParameter>("ResIqGainImb").FormattedValue;
                    break;
                case 3:
                    res = _resultDic.SafeGet<DoubleParameter>("ResIqTimeSkew").FormattedValue;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return res;
        }

        /// <summary>
        /// Row order matches GetIqResults: offset, quadrature error, gain imbalance, then time
        /// skew.
        /// </summary>
        private string GetIqHeaders(int i)
        {
            string rowhdr = string.Empty;
            switch (i)
            {
                case 0:
                    rowhdr = "IQ Offset";
                    break;
                case 1:
                    rowhdr = "IQ Qual Error";
                    break;
                case 2:
                    rowhdr = "IQ Gain Imb";
                    break;
                case 3:
                    rowhdr = "IQ Time Skew";
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return rowhdr;
        }


        /// <summary>
        /// Row 0 names the selected carrier by converting _selectedCc to an integer, so a value of
        /// 2 gives "Tx Pwr (CC2)". The text is rebuilt on every call, so it follows the current
        /// selection.
        /// </summary>
        private string GetTxPowerHeaders(int i)
        {
            string rowhdr = string.Empty;
            switch (i)
            {
                case 0:
                    rowhdr = "Tx Pwr (CC" + Convert.ToInt32(_selectedCc.Value) + ")";
                    break;
                case 1:
                    rowhdr = "Tx Pwr (Total)";
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of the row header");
                    break;
            }
            return rowhdr;
        }

        /// <summary>
        /// Passes the resource as a function rather than as its current text.
        /// </summary>
        private string WinTitle()
        {
            return GetWindowTitle(() => SoftpanelResources.Resources.MetricsResult);
        }
    }
}
