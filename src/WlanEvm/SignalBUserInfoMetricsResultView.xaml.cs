/*
 * Shows a table with one row per user, built from a flat float array in which each user takes 20
 * consecutive values, and tracks whether the signal-B view should be visible from the standard
 * mode parameter. Initialize fetches the mode parameter, registers the table, and then adds a
 * dependency on that parameter whose change action updates IsSigBVisible. The table's refresh
 * callback copies the user-info list into _11acUserInfoV. The row count and every column getter
 * read that snapshot at the row index times 20 plus a fixed offset.
 */
using System.Windows;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Keysight.SA.Data;

using Agilent.SA.Measurements.WlanEvm;

using Keysight.Ccl.Api.UI;

using Agilent.SA.Application.ResourceCatalog;
using static Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [ViewAttribute(typeof(SignalBUserInfoMetricsResultView))]
    class SignalBUserInfoMetricsResultViewModel : ResultViewModelEx
    {
        #region Properties
        public LocalDataTable UserInfoTable
        {
            get
            {
                // Looks up the table by the same name it was given in ConfigUserInfoTable; the
                // as-cast yields null if the stored value is not a LocalDataTable.
                return Values[nameof(UserInfoTable)] as LocalDataTable;
            }
        }

        public bool IsSigBVisible
        {
            get;
            private set;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Snapshot refilled by OnUpdateResultSource; user i's values start at index i * 20.
        /// </summary>
        float[] _11acUserInfoV;
        IEnumParameter _stdMode;
        #endregion

        #region Constructors

        public SignalBUserInfoMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs here only when this exact type is constructed, not a subclass.
            if (GetType() == typeof(SignalBUserInfoMetricsResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            string title = HeSigBUserField;

            // Both delegates capture the same local title, so the window title and the name show
            // the same text.
            WindowTitle.LabelFunc = () => GetWindowTitle(title);
            Name.GetFunction = () => title;

            // _stdMode must be fetched before the DependencyValue below is built, because it is
            // passed in as the watched parameter.
            GetData();

            ConfigTable();

            AddValue(new DependencyValue(Data, "RadioStdModeDependency", _stdMode) { ChangedAction = RadioStdModeChangeAction });
        }

        private void RadioStdModeChangeAction()
        {
            // True only for Idle11ax; every other mode hides the view, and the notification lets
            // bound UI re-read the property.
            IsSigBVisible = (StdModeEnum)_stdMode.Value == StdModeEnum.Idle11ax;
            NotifyOfPropertyChange(() => IsSigBVisible);
        }

        #endregion

        #region Configuration
        void GetData()
        {
            _stdMode = Data.SafeGet<IEnumParameter>("ofdm11acStdMode");
        }

        void ConfigTable()
        {
            ConfigUserInfoTable();
        }

        void OnUpdateResultSource()
        {
            // Copies by ref into the field, so the row count and column getters read the refreshed
            // array.
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>(NameStrings.OFDM11acUserInfoV).Value, ref _11acUserInfoV);
        }
        #endregion

        #region UserInfoTable
        void ConfigUserInfoTable()
        {
            AddValue(new LocalDataTable(nameof(UserInfoTable))
            {
                UpdateResultSource = () => OnUpdateResultSource(),
                RowCountFunction = () => GetUserInfoCount(),
            });

            UserInfoTable.AddColumn(new TableResultColumn("UserId")
            {
                LabelFunction = () => User,
                GetFunction = (i) => GetUserId(i),
            });

            UserInfoTable.AddColumn(new TableResultColumn(nameof(StationId))
            {
                LabelFunction = () => SoftpanelResources.StationId,
                GetFunction = (i) => GetStationId(i),
            });

            UserInfoTable.AddColumn(new TableResultColumn(nameof(Nsts))
            {
                LabelFunction = () => SoftpanelResources.Nsts,
                GetFunction = (i) => GetNsts(i),
            });

            UserInfoTable.AddColumn(new TableResultColumn(nameof(TxBeamforming))
            {
                LabelFunction = () => SoftpanelResources.TxBeamforming,
                GetFunction = (i) => GetTxBeamforming(i),
            });

            UserInfoTable.AddColumn(new TableResultColumn(nameof(Mcs))
            {
                LabelFunction = () => SoftpanelResources.Mcs,
                GetFunction = (i) => GetMcs(i),
            });

            UserInfoTable.AddColumn(new TableResultColumn(nameof(Dcm))
            {
                LabelFunction = () => SoftpanelResources.Dcm,
                GetFunction = (i) => GetDcm(i),
            });

            UserInfoTable.AddColumn(new TableResultColumn(nameof(Coding))
            {
                LabelFunction = () => SoftpanelResources.Coding,
                GetFunction = (i) => GetCoding(i),
            });
        }

        int GetUserInfoCount()
        {
            // Integer division drops a partial trailing record; for example, 45 values give 2 rows
            // and the last 5 are ignored.
            return _11acUserInfoV.Length / 20;
        }

        string GetUserId(int i)
        {
            // The zero-based row index itself, so the first user shows "0".
            return i.ToString();
        }

        string GetMcs(int i)
        {
            // Offsets used in each record are 0 station id, 1 Nsts, 2 Tx beamforming, 3 MCS, 5 DCM
            // and 6 coding; for example, row 2 reads its MCS from index 43, truncated to int by
            // the cast.
            return ((int)_11acUserInfoV[i * 20 + 3]).ToString();
        }

        string GetStationId(int i)
        {
            return ((int)_11acUserInfoV[i * 20]).ToString();
        }

        string GetNsts(int i)
        {
            return ((int)_11acUserInfoV[i * 20 + 1]).ToString();
        }
        string GetTxBeamforming(int i)
        {
            int txValue = (int)_11acUserInfoV[i * 20 + 2];
            // A value of -999 is shown as Constants.InvalidResult instead of a number.
            if(txValue != -999)
            {
                return txValue.ToString();
            }
            else
            {
                return Constants.InvalidResult;
            }
        }

        string GetDcm(int i)
        {
            return ((int)_11acUserInfoV[i * 20 + 5]).ToString();
        }

        string GetCoding(int i)
        {
            int codingType = (int)_11acUserInfoV[i * 20 + 6];
            // Only 0 maps to "BCC"; any other value, such as 1 or 2, is shown as "LDPC".
            if (codingType == 0)
            {
                return "BCC";
            }
            return "LDPC";
        }
        #endregion
    }
}
