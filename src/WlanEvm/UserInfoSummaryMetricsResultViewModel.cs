/*
 * Presents per-user WLAN modulation results as a table of strings, one row per user.
 * OnUpdateResultSource is registered as the table's update callback and copies the
 * OFDM11acUserInfoV list parameter into a flat float array. Each user takes a fixed block of
 * UserLength values, and every column getter reads one field at row index times UserLength plus a
 * field offset. The getters turn sentinel or negative values into Constants.InvalidResult and
 * format the rest with fixed decimals. Row count and all cell values depend on that array having
 * been filled first.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows.Media;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// The View attribute links this view model to UserInfoSummaryMetricsResultView.
    /// </summary>
    [View(typeof(UserInfoSummaryMetricsResultView))]
    internal class UserInfoSummaryMetricsResultViewModel : ResultViewModelEx
    {
        private const string UserInfoTableName = "UserInfoTable";
        /// <summary>
        /// Each user takes 20 consecutive floats. The offsets below index into that block, and the
        /// offsets not listed are not read here.
        /// </summary>
        private const int UserLength = 20;
        private const int McsPosition = 3;
        private const int ModulationFormatPosition = 4;
        private const int RuSizePosition = 7;
        private const int ToneIndexStartPosition = 8;
        private const int ToneIndexStopPosition = 9;
        private const int PowerPosition = 10;
        private const int EvmPosition = 11;
        private const int EvmFailIndicator = 12;
        private const int BitRatePosition = 13;
        private const int RuIdPosition = 14;
        private const int IqGainImbalancePosition = 15;
        private const int IqQuadratureErrorPosition = 16;
        private const int IqTimeSkewErrorPosition = 17;
        /// <summary>
        /// Sentinel for a missing value. Power and EVM treat anything at or below it as invalid,
        /// while the IQ gain and quadrature getters only do so from one unit lower.
        /// </summary>
        private const double ErrorNaNData = -999d;

        /// <summary>
        /// Flat copy of the user-info list, refreshed by OnUpdateResultSource. Every getter below
        /// reads from it.
        /// </summary>
        private float[] _11acUserInfoV;
        public LocalDataTable UserInfoTable =>
            (LocalDataTable)Values[UserInfoTableName];

        public UserInfoSummaryMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived class has to call
            // Initialize itself.
            if (GetType() == typeof(UserInfoSummaryMetricsResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            string title = SoftpanelResources.UserInformationSummary;

            // Both lambdas capture the same title string, so the window title and the Name value
            // are built from one lookup.
            WindowTitle.LabelFunc = () => { return GetWindowTitle(title); };

            Name.GetFunction = () => { return title; };

            ConfigTable();
        }

        private void ConfigTable()
        {
            ConfigUserInfoTable();
        }

        private void OnUpdateResultSource()
        {
            // Fetches the list parameter from Data, then copies its values into the array by ref,
            // so the field may be replaced with a new array.
            SAListParameter<float> parameter = Data.SafeGet<SAListParameter<float>>(NameStrings.OFDM11acUserInfoV);
            ListValue value = (ListValue)parameter.Value;
            WLANMeasUtilities.CopyToArray(value, ref _11acUserInfoV);
        }

        private void ConfigUserInfoTable()
        {
            // The row count is read from the current array length on each call, so it follows each
            // data refresh.
            AddValue(new LocalDataTable(UserInfoTableName)
            {
                UpdateResultSource = OnUpdateResultSource,
                RowCountFunction = () => { return GetUserInfoCount(); }
            });

            // The User column shows the zero-based row index, not a value stored in the data.
            UserInfoTable.AddColumn(
                new TableResultColumn ("UserId")
                {
                    LabelFunction = () => { return SoftpanelResources.User;},
                    GetFunction = (int i) => { return GetUserId(i); }
                }
                );

            UserInfoTable.AddColumn(
                new TableResultColumn("RuId")
                {
                    LabelFunction = () => { return SoftpanelResources.Ru; },
                    GetFunction = (int i) => { return GetRuId(i); }
                }
                );

            UserInfoTable.AddColumn(
                new TableResultColumn("Mcs")
                {
                    LabelFunction = () => { return SoftpanelResources.Mcs; },
                    GetFunction = (int i) => { return GetMcs(i); }
                }
                );

            UserInfoTable.AddColumn(
                new TableResultColumn("ModFormat")
                {
                    LabelFunction = () => { return SoftpanelResources.ModulationFormatTwoLines; },
                    GetFunction = (int i) => { return GetModulationFormat(i); }
                }
                );

            // Header appends the unit to a resource string, and the cells are formatted with one
            // decimal.
            UserInfoTable.AddColumn(
                new TableResultColumn("BitRate")
                {
                    LabelFunction = () => { return SoftpanelResources.DataRateTwoLine + "(Mbps)"; },
                    GetFunction = (int i) => { return GetBitRate(i); }
                }
                );

            // Power and EVM headers put their unit on a second line using a CRLF.
            UserInfoTable.AddColumn(
                new TableResultColumn("Power")
                {
                    LabelFunction = () => { return SoftpanelResources.Power + "\r\n(dBm)"; },
                    GetFunction = (int i) => { return GetPower(i); }
                }
                );

            UserInfoTable.AddColumn(
                new TableResultColumn("Evm")
                {
                    LabelFunction = () => { return SoftpanelResources.EVM + "\r\n(dB)"; },
                    GetFunction = (int i) => { return GetEvm(i); }
                }
                );
            // evm fail indicator
            UserInfoTable.AddColumn(
                new TableResultColumn("EvmFailIndicator")
                {
                    LabelFunction = () => { return string.Empty; },
                    GetFunction = (int i) => { return GetEvmFailIndicator(i); },
                    StyleFunc = (int i) => { return Brushes.Red; }
                }
                );
            UserInfoTable.AddColumn(
                new TableResultColumn("RuSize")
                {
                    LabelFunction = () => { return SoftpanelResources.RuSize; },
                    GetFunction = (int i) => { return GetRuSize(i); }
                }
                );

            UserInfoTable.AddColumn(
                new TableResultColumn("SubCarrierRange")
                {
                    LabelFunction = () => { return SoftpanelResources.SubCarrierRangeTwoLine; },
                    GetFunction = (int i) => { return GetSubCarrierRange(i); }
                }
                );
            // IQ impairment columns share the per-user block with the other fields, at offsets 15
            // to 17.
            UserInfoTable.AddColumn(
                new TableResultColumn("IqGainImbalance")
                {
                    LabelFunction = () => { return SoftpanelResources.IqGainInbalanceTwoLine + "(dB)"; },
                    GetFunction = (int i) => { return GetIqGainInbalance(i); }
                }
                );
            UserInfoTable.AddColumn(
                new TableResultColumn("IqQuadratureError")
                {
                    LabelFunction = () => { return SoftpanelResources.IqQuadratureError + "(deg)"; },
                    GetFunction = (int i) => { return GetIqQuadratureError(i); }
                }
                );
            UserInfoTable.AddColumn(
                new TableResultColumn("IqTimeSkewError")
                {
                    LabelFunction = () => { return SoftpanelResources.IqTimeSkewError + "(ps)"; },
                    GetFunction = (int i) => { return GetIqTimeSkewError(i); }
                }
                );
        }
        
        /// <summary>
        /// Integer division drops any partial block. For example, a length of 45 gives 2 rows, and
        /// the last 5 values are ignored.
        /// </summary>
        private int GetUserInfoCount()
        {
            return _11acUserInfoV.Length / UserLength;
        }

        private string GetUserId(int i)
        {
            return i.ToString();
        }

        /// <summary>
        /// RU id is stored zero-based and shown one-based. A stored 0 displays as "1", and any
        /// negative value displays as the invalid result.
        /// </summary>
        private string GetRuId(int i)
        {
            int n = (int)_11acUserInfoV[i * UserLength + RuIdPosition];
            if (n < 0)
            {
                return Constants.InvalidResult;
            }
            return (n + 1).ToString();
        }

        private string GetMcs(int i)
        {
            // A negative MCS marks the value as unavailable.
            int n = (int)_11acUserInfoV[i * UserLength + McsPosition];
            if (n < 0)
            {
                return Constants.InvalidResult;
            }
            return n.ToString();
        }

        private string GetModulationFormat(int i)
        {
            // The float is truncated to an int code, and Utilities.GetModType turns that code into
            // the displayed text.
            int n = (int)_11acUserInfoV[i * UserLength + ModulationFormatPosition];
            return Utilities.GetModType(n);
        }

        private string GetBitRate(int i)
        {
            // A negative rate is invalid. Otherwise one decimal is shown, so 433.33 becomes
            // "433.3".
            float n = _11acUserInfoV[i * UserLength + BitRatePosition];
            if (n < 0)
            {
                return Constants.InvalidResult;
            }
            return n.ToString("F1");
        }

        private string GetSubCarrierRange(int i)
        {
            // There is no validity check here. The start and stop tones are truncated to ints and
            // joined with " : ", for example "-122 : -3".
            int startTone = (int)_11acUserInfoV[i * UserLength + ToneIndexStartPosition];
            int stopTone = (int)_11acUserInfoV[i * UserLength + ToneIndexStopPosition];

            return startTone.ToString() + " : " + stopTone.ToString();
        }

        private string GetPower(int i)
        {
            double n = _11acUserInfoV[i * UserLength + PowerPosition];
            // The comparison uses <=, so a value of exactly -999 counts as invalid, while -40.126
            // is shown as "-40.13".
            if (n <= ErrorNaNData)
            {
                return Constants.InvalidResult;
            }
            return n.ToString("F2");
        }

        private string GetEvm(int i)
        {
            double n = _11acUserInfoV[i * UserLength + EvmPosition];
            if (n <= ErrorNaNData)
            {
                return Constants.InvalidResult;
            }
            return n.ToString("F2");
        }

        private string GetEvmFailIndicator(int i)
        {
            // Any nonzero flag shows "F". Together with the column's red style and empty header,
            // this gives a red marker beside the EVM value.
            int failIndicator = (int)_11acUserInfoV[i * UserLength + EvmFailIndicator];
            if (failIndicator != 0)
            {
                return "F";
            }
            else
            {
                return string.Empty;
            }
        }

        private string GetRuSize(int i)
        {
            // No invalid check is made. The stored size is truncated to an int and shown as is.
            return ((int)_11acUserInfoV[i * UserLength + RuSizePosition]).ToString();
        }

        private string GetIqGainInbalance(int i)
        {
            double n = _11acUserInfoV[i * UserLength + IqGainImbalancePosition];
            // The threshold here is -1000, so a stored -999 is shown as "-999.00" rather than as
            // the invalid result.
            if (n <= ErrorNaNData - 1)
            {
                return Constants.InvalidResult;
            }
            return n.ToString("F2");
        }

        private string GetIqQuadratureError(int i)
        {
            double n = _11acUserInfoV[i * UserLength + IqQuadratureErrorPosition];
            if (n <= ErrorNaNData - 1)
            {
                return Constants.InvalidResult;
            }
            return n.ToString("F2");
        }

        private string GetIqTimeSkewError(int i)
        {
            float n = _11acUserInfoV[i * UserLength + IqTimeSkewErrorPosition];
            // Only NaN is treated as invalid here. A -999 sentinel would be formatted as a number.
            if (float.IsNaN(n))
            {
                return Constants.InvalidResult;
            }
            // The array element is read again and widened to double before being formatted with
            // two decimals.
            return ((double)_11acUserInfoV[i * UserLength + IqTimeSkewErrorPosition]).ToString("F2");
        }
    }
}
