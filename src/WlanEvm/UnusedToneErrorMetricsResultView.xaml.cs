/*
 * Builds two tables for unused-tone-error results: a per-RU result table and a fixed five-row info
 * table. GetData fetches the parameter handles once during Initialize, before the tables are
 * configured, because the info table's getters and the active-RU checks read those handles
 * directly. The result table's refresh callback copies six list parameters into array fields. Its
 * row count and column getters index those arrays by the same row number, except the subcarrier
 * range, which reads 20-value user records. The info table has no refresh callback, so each value
 * is read from its parameter whenever it is asked for.
 */
using System.Windows;
using System.Windows.Media;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Keysight.SA.Data;

using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements.WlanEvm;

using Agilent.SA.Application.ResourceCatalog;
using static Agilent.SA.Application.ResourceCatalog.SoftpanelResources;

using Keysight.Ccl.Api.UI;

using System.Runtime.CompilerServices;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [ViewAttribute(typeof(UnusedToneErrorMetricsResultView))]
    class UnusedToneErrorMetricsResultViewModel : ResultViewModelEx
    {
        #region Properties
        public LocalDataTable UnusedToneErrorResultTable
        {
            get
            {
                // The key must match the name given when the table is added; the as-cast yields
                // null if the stored value is not a LocalDataTable.
                return Values["UnusedToneErrorResultTable"] as LocalDataTable;
            }
        }

        public LocalDataTable InfoTable
        {
            get
            {
                return Values["InfoTable"] as LocalDataTable;
            }
        }
        #endregion

        #region Fields
        IEnumParameter _radioStd;
        /// <summary>
        /// Per-RU arrays indexed by row number: error, limit, margin, distance and fail flag share
        /// that index, while _userInfoV holds 20 values per row.
        /// </summary>
        float[] _unusedToneErrorVsRuV;
        float[] _unusedToneErrorLimitMaskV;
        float[] _userInfoV;
        float[] _unusedToneErrorMarginV;
        bool[] _unusedToneErrorFailIndicatorV;
        IIntParameter _activeRuIndex;
        float[] _unusedToneErrorDistanceV = null;
        IntParameter _mcsofTriggerbasedPpdu = null;
        IAmplitudeParameter _maxPowerofMcs7 = null;
        IIntParameter _r = null;
        private IDoubleParameter _burstPower = null;
        private IDoubleParameter _usedToneErrorRms = null;
        #endregion

        #region Constructors

        public UnusedToneErrorMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs here only for this exact type, not a subclass.
            if (GetType() == typeof(UnusedToneErrorMetricsResultViewModel))
            {
                Initialize();
            }
        }

        void Initialize()
        {
            base.Initialize();

            string title = UnusedToneErrorMetrics;

            WindowTitle.LabelFunc = () => GetWindowTitle(title);
            Name.GetFunction = () => title;

            GetData();

            // Both tables are configured after GetData so that their getters find the parameter
            // handles already set.
            ConfigUnusedToneErrorResultTable();
            ConfigInfoTable();
        }
        #endregion

        #region Configuration
        void GetData()
        {
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            _activeRuIndex = Data.SafeGet<IIntParameter>("Ofdm11axActiveRuIndex");

            _mcsofTriggerbasedPpdu = Data.SafeGet<IntParameter>(Agilent.SA.Measurements.NoiseFigure.NameStrings.AxTriggerBasedMcs);
            _maxPowerofMcs7 = Data.SafeGet<IAmplitudeParameter>(Agilent.SA.Measurements.NoiseFigure.NameStrings.MaxPowerofMcs7);
            _r = Data.SafeGet<IIntParameter>("UnusedToneError_R");
            _usedToneErrorRms = Data.SafeGet<IDoubleParameter>("UsedToneErrorRms");

            _burstPower = Data.SafeGet<IDoubleParameter>(NameStrings.AvgBurstPowerAvg);
        }

        void OnUpdateResultSource()
        {
            // Each copy goes by ref into its field so the getters read the refreshed arrays; all
            // six are refreshed together so that rows stay aligned across columns.
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>("Ofdm11axUnusedToneErrorVsRuV").Value, ref _unusedToneErrorVsRuV);
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>("UnusedToneErrorLimitMask").Value, ref _unusedToneErrorLimitMaskV);

            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>(Agilent.SA.Measurements.NoiseFigure.NameStrings.OFDM11acUserInfoV).Value, ref _userInfoV);
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>("UnusedToneErrorMargin").Value, ref _unusedToneErrorMarginV);
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>("UnusedToneErrorDistanceV").Value, ref _unusedToneErrorDistanceV);
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<bool>>("UnusedToneErrorFailIndicator").Value, ref _unusedToneErrorFailIndicatorV);

        }
        #endregion
        #region UnusedToneErrorTable
        void ConfigUnusedToneErrorResultTable()
        {
            AddValue(new LocalDataTable(nameof(UnusedToneErrorResultTable))
            {
                UpdateResultSource = () => OnUpdateResultSource(),
                RowCountFunction = () => GetResultCount(),
            });

            UnusedToneErrorResultTable.AddColumn(new TableResultColumn("RuIndex")
            {
                LabelFunction = () => SoftpanelResources.Ru,
                GetFunction = (i) => i + 1,
            });

            UnusedToneErrorResultTable.AddColumn(new TableResultColumn(nameof(M))
            {
                LabelFunction = () => SoftpanelResources.M,
                GetFunction = (i) => GetUnusedToneErrorM(i),
            });

            UnusedToneErrorResultTable.AddColumn(new TableResultColumn(nameof(SubCarrierRange))
            {
                LabelFunction = () => SoftpanelResources.SubCarrierRange,
                GetFunction = (i) => GetSubCarrierRange(i),
            });

            UnusedToneErrorResultTable.AddColumn(new TableResultColumn(nameof(UnusedToneError))
            {
                LabelFunction = () => UnusedToneError + "(dB)",
                GetFunction = (i) => GetUnusedToneError(i),
            });

            UnusedToneErrorResultTable.AddColumn(new TableResultColumn(nameof(Limit))
            {
                LabelFunction = () => Limit + "(dB)",
                GetFunction = (i) => GetLimit(i),
            });

            UnusedToneErrorResultTable.AddColumn(new TableResultColumn(nameof(Margin))
            {
                LabelFunction = () => Margin + "(dB)",
                GetFunction = (i) => GetMargin(i),
            });

            UnusedToneErrorResultTable.AddColumn(new TableResultColumn(nameof(FailIndicator))
            {
                LabelFunction = () => string.Empty,
                GetFunction = (i) => GetFailIndicator(i),
                StyleFunc = (i) => Brushes.Red,
            });
        }
        #endregion

        #region InfoTable
        void ConfigInfoTable()
        {
            AddValue(new LocalDataTable(nameof(InfoTable))
            {
                RowCountFunction = () => 5,
            });

            InfoTable.AddColumn(new TableResultColumn("InfoTableRowHeader")
            {
                GetFunction = (i) => GetInfoTableRowHeader(i),
            });

            InfoTable.AddColumn(new TableResultColumn("InfoTableValue")
            {
                GetFunction = (i) => GetInfoTableValue(i),
            }); 
        }
        #endregion

        #region Private Methods, Class Helper
        int GetResultCount()
        {
            // A lone -999 element yields zero rows; any other array gives one row per element, so
            // [-999] gives 0 rows and [-30.5, -999] gives 2.
            if (_unusedToneErrorVsRuV.Length == 1 && _unusedToneErrorVsRuV[0] == -999)
            {
                return 0;
            }
            else
            {
                return _unusedToneErrorVsRuV.Length;
            }
        }

        string GetUnusedToneErrorM(int i)
        {
            return _unusedToneErrorDistanceV[i].ToString();
        }

        string GetSubCarrierRange(int i)
        {
            // With one value or fewer there are no user records to read, so "--" is shown.
            // Otherwise row i reads start and end from indexes i * 20 + 8 and i * 20 + 9, so row 1
            // reads 28 and 29, and values 3 and 10 show as "3 : 10".
            if(_userInfoV.Length > 1)
            {
                int start = (int)_userInfoV[i * 20 + 8];
                int end = (int)_userInfoV[i * 20 + 9];
                return start.ToString() + " : " + end.ToString();
            }
            return "--"; 
        }

        string GetUnusedToneError(int i)
        {
            // The active RU index is compared with the zero-based row, so a value of 2 blanks the
            // row displayed as RU 3. The same check in GetLimit and GetMargin blanks all three
            // columns together.
            if(_activeRuIndex.Value == i)
            {
                return "--";
            }
            // F2 rounds to two decimals, so -35.456 shows as "-35.46".
            return _unusedToneErrorVsRuV[i].ToString("F2");
        }

        string GetLimit(int i)
        {
            if (_activeRuIndex.Value == i)
            {
                return "--";
            }
            return _unusedToneErrorLimitMaskV[i].ToString("F2");
        }

        string GetMargin(int i)
        {
            if (_activeRuIndex.Value == i)
            {
                return "--";
            }
            return _unusedToneErrorMarginV[i].ToString("F2");
        }

        string GetFailIndicator(int i)
        {
            if (_unusedToneErrorFailIndicatorV[i])
            {
                return "F";
            }
            return string.Empty;
        }

        string GetInfoTableRowHeader(int i)
        {
            // Header order must match the case order in GetInfoTableValue so that each label sits
            // beside its value.
            switch (i)
            {
                case 0:
                    return Mcs;
                case 1:
                    return MaxPowerOfMcs71;
                case 2:
                    return "r";
                case 3:
                    return BurstPower;
                case 4:
                    return UsedToneErrorRms;
                default:
                    return string.Empty;
            }
        }

        string GetInfoTableValue(int i)
        {
            switch (i)
            {
                case 0:
                    // MCS and r are shown as plain integers, while burst power and used-tone RMS
                    // get two decimals and a unit suffix; for example, a burst power of -12.345
                    // shows as "-12.35dBm".
                    return _mcsofTriggerbasedPpdu.Value.ToString();
                case 1:
                    // The max power uses the parameter value's own ToString format before "dBm" is
                    // appended.
                    return _maxPowerofMcs7.Value.ToString() + "dBm";
                case 2:
                    return _r.Value.ToString();
                case 3:
                    return _burstPower.Value.ToString("F2") + "dBm";
                case 4:
                    return _usedToneErrorRms.Value.ToString("F2") + "dB";
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
