/*
 * Builds the two burst-information tables behind a WLAN EVM result view. The first table reads a
 * flat float array of per-burst records, five values each (burst type, modulation code, length,
 * power, EVM), which is recopied from a list parameter whenever the table refreshes its result
 * source. The second table is a fixed header/value grid whose rows depend on the ResultType given
 * at construction, with headers and values resolved by parallel switches over the row index.
 * Parameters are fetched once in GetData, and several are used only as formatters: a value is
 * written into them and their FormattedValue is read back. All cells are computed lazily by
 * lambdas, so the fields they read must be filled by Initialize before a table is queried.
 */
using Keysight.SA.Data;
using Agilent.SA.Types;
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(BurstInfoTableView))]
    internal class BurstInfoTableViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Picks the row layout of the second table; it is stored once in Initialize and never
        /// changed afterwards.
        /// </summary>
        public enum ResultType
        {
            Wlan11ac11af, // ofdm
            Wlan11n,
            Wlan11ah,
            Wlan11ax,
        }

        /// <summary>
        /// Shown where a raw power or EVM value is not positive, and for the 11ax HE-SIG-B row
        /// outside HE MU mode.
        /// </summary>
        private const string InvalidValue = "---";

        private LocalDataTable _burstInfoTable1;
        private LocalDataTable _burstInfoTable2;

        private LocalStringValueEx _ofdmDataBurstInfoTitle;

        private IEnumParameter _radioStd;
        private ResultType _resultType;
        /// <summary>
        /// This parameter and the next three serve as formatters: GetBurstInfoType, GetPower and
        /// GetEvm assign a value to them and then return their FormattedValue, so each call
        /// overwrites whatever value they held.
        /// </summary>
        private IEnumParameter _burstInfoType;
        private IEnumParameter _burstInfoType11ah;
        private IDoubleParameter _burstInfoPower;
        private IDoubleParameter _burstInfoEvm;
        private IEnumParameter _stdMode;
        /// <summary>
        /// Five floats per burst: offset 0 type code, 1 modulation code, 2 length in symbols, 3
        /// linear power, 4 linear EVM; refreshed by OnUpdateResultSource.
        /// </summary>
        private float[] _burstInfos;

        public LocalDataTable BurstInfoTable1
        {
            get { return (LocalDataTable)Values["BurstInfoTable1"]; }
        }
        public LocalDataTable BurstInfoTable2
        {
            get { return (LocalDataTable)Values["BurstInfoTable2"]; }
        }
 

        //Title
        public LocalStringValueEx OfdmDataBurstInfoTitle
        {
            get { return (LocalStringValueEx)Values["OfdmDataBurstInfoTitle"]; }
        }

        public BurstInfoTableViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, ResultType resultType)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs here only when the exact type is this class, so a derived class can
            // call the protected Initialize(resultType) from its own constructor once its own
            // state is ready.
            if (GetType() == typeof(BurstInfoTableViewModel))
            {
                Initialize(resultType);
            }
        }

        protected void Initialize(ResultType resultType)
        {
            // The base setup runs first; the result type is then stored before the tables are
            // built, because the row-count and cell lambdas of the second table switch on it.
            this.Initialize();
            _resultType = resultType;
            //Create or Get child
            _ofdmDataBurstInfoTitle = new LocalStringValueEx("OfdmDataBurstInfoTitle");
            _ofdmDataBurstInfoTitle.Value = SoftpanelResources.OfdmDataBurstInfo;
            AddValue(_ofdmDataBurstInfoTitle);

            //Get Data
            GetData();

            ConfigTable();
        }

        private void GetData()
        {
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            _burstInfoType = Data.SafeGet<IEnumParameter>(NameStrings.BurstInfoType);
            _burstInfoType11ah = Data.SafeGet<IEnumParameter>(NameStrings.BurstInfoType11ah);
            _burstInfoPower = Data.SafeGet<IDoubleParameter>(NameStrings.BurstInfoPower);
            _burstInfoEvm = Data.SafeGet<IDoubleParameter>(NameStrings.BurstInfoEvm);
            _stdMode = Data.SafeGet<IEnumParameter>("ofdm11acStdMode");
        }

        private void ConfigTable()
        {
            ConfigBurstInfo1Table();
            ConfigBurstInfo2Table();
        }

        private void OnUpdateResultSource()
        {
            // Copies the current burst list into _burstInfos each time the first table updates its
            // source, so all cell getters for that refresh index the same snapshot.
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>(NameStrings.OFDM11nBurstInfoV).Value,
                ref _burstInfos);
        }

        private void ConfigBurstInfo1Table()
        {
            _burstInfoTable1 = new LocalDataTable("BurstInfoTable1")
            {
                UpdateResultSource = OnUpdateResultSource,

                RowCountFunction = () => _burstInfos.Length / 5
            };
            AddValue(_burstInfoTable1);

            _burstInfoTable1.AddColumn(new TableResultColumn("BurstInfoType")
            {
                GetFunction = (i) => GetBurstInfoType(i),
                LabelFunction = () => SoftpanelResources.BurstInfoType
            });

            _burstInfoTable1.AddColumn(new TableResultColumn("ModFormat")
            {
                GetFunction = (i) => GetModFormat(i),
                LabelFunction = () => SoftpanelResources.ModulationFormat
            });

            _burstInfoTable1.AddColumn(new TableResultColumn("Length")
            {
                GetFunction = (i) => GetLength(i),
                LabelFunction = () => SoftpanelResources.Length + " (sym)"
            });

            _burstInfoTable1.AddColumn(new TableResultColumn("Power")
            {
                GetFunction = (i) => GetPower(i),
                LabelFunction = () => SoftpanelResources.Power + " (dBm)"
            });

            _burstInfoTable1.AddColumn(new TableResultColumn("Evm")
            {
                GetFunction = (i) => GetEvm(i),
                LabelFunction = () => SoftpanelResources.EVM + " (dB)"
            });
        }

        private void ConfigBurstInfo2Table()
        {
            // This table has no result-source callback; each cell reads its value straight from
            // Data through Utilities.GetFormattedValue at the moment it is requested.
            _burstInfoTable2 = new LocalDataTable("BurstInfoTable2")
            {
                RowCountFunction = () => GetBurstInfo2RowCount()
            };
            AddValue(_burstInfoTable2);

            // No LabelFunction is set: the first column holds the per-row header text and the
            // second holds the matching value.
            _burstInfoTable2.AddColumn(new TableResultColumn("BurstInfo2RowHeader")
            {
                GetFunction = (i) => GetBurstInfo2RowHeader(i)
            });

            _burstInfoTable2.AddColumn(new TableResultColumn("BurstInfo2Value")
            {
                GetFunction = (i) => GetBurstInfo2Value(i)
            });
        }

        private string GetRadioStdValue()
        {
            // Standards whose enum value is at most 10, or that are recognised as 11af or 11ax,
            // take the branch that maps the three TV-band widths to fixed labels; any other
            // standard is displayed through the 11ah standard parameter.
            if ((int)_radioStd.Value <= 10 || Utilities.Is11af(_radioStd) || Utilities.Is11ax(_radioStd))
            {
                if ((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.WLANRadioStdTV6MHz)
                {
                    return "11af 6 MHz";
                }
                else if ((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.WLANRadioStdTV7MHz)
                {
                    return "11af 7 MHz";
                }
                else if ((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.WLANRadioStdTV8MHz)
                {
                    return "11af 8 MHz";
                }
                else
                {
                    // Standards in this branch other than the TV-band ones show the formatted
                    // OFDM11nStd parameter.
                    return Utilities.GetFormattedValue(Data, NameStrings.OFDM11nStd);
                }
            }
            else
            {
                return Utilities.GetFormattedValue(Data, NameStrings.OFDM11ahStd);
            }
        }

        /// <summary>
        /// The row indices here must match those in GetBurstInfo2Value and the count from
        /// GetBurstInfo2RowCount for each result type; adding or moving a row means changing all
        /// three together.
        /// </summary>
        private string GetBurstInfo2RowHeader(int i)
        {
            switch (_resultType)
            {
                case ResultType.Wlan11ac11af:
                    switch (i)
                    {
                        case 0:
                            return SoftpanelResources.RadioStd;
                        case 1:
                            return SoftpanelResources.Stream;
                        case 2:
                            return SoftpanelResources.LSig;
                        case 3:
                            return GetSigATitle();
                        case 4:
                            return GetSigBTitle();
                        default:
                            // An index beyond the layout raises a debug assertion and yields an
                            // empty cell instead of throwing.
                            AssertUtil.DebugAssert("Unexpected Index(Row) of row header for burstinfo table 2.");
                            return "";
                    }
                case ResultType.Wlan11n:
                    switch (i)
                    {
                        case 0:
                            return SoftpanelResources.RadioStd;
                        case 1:
                            return SoftpanelResources.Stream;
                        case 2:
                            return SoftpanelResources.HtSig;
                        case 3:
                            return SoftpanelResources.LSig;
                        default:
                            AssertUtil.DebugAssert("Unexpected Index(Row) of row header for burstinfo table 2.");
                            return "";
                    }
                case ResultType.Wlan11ah:
                    switch (i)
                    {
                        case 0:
                            return SoftpanelResources.RadioStd;
                        case 1:
                            return SoftpanelResources.Stream;
                        case 2:
                            // Row 2's header follows the current 11ah standard: the two listed
                            // formats show SIG-A, any other shows SIG, mirroring the value chosen
                            // in GetBurstInfo2Value.
                            var in11ah = (Ofdm11ahStd)Data.SafeGet<IEnumParameter>(NameStrings.OFDM11ahStd).Value;
                            if (in11ah == Ofdm11ahStd.Len1Mhz8User || in11ah == Ofdm11ahStd.Len2Mhz4User)
                            {
                                return SoftpanelResources.SigA;
                            }
                            else
                            {
                                return SoftpanelResources.Sig;
                            }
                        default:
                            AssertUtil.DebugAssert("Unexpected Index(Row) of row header for burstinfo table 2.");
                            return "";
                    }
                case ResultType.Wlan11ax:
                    switch (i)
                    {
                        case 0:
                            return SoftpanelResources.RadioStd;
                        case 1:
                            return SoftpanelResources.HeSigA;
                        case 2:
                            return SoftpanelResources.HeSigB;
                        default:
                            AssertUtil.DebugAssert("Unexpected Index(Row) of row header for burstinfo table 2.");
                            return "";
                    }
                default:
                    AssertUtil.DebugAssert("Unknown result type for burstinfo table.");
                    return "";

            }
        }

        /// <summary>
        /// Picks the header label from the radio standard: 11af, then 11ac, and the HE label for
        /// any other standard.
        /// </summary>
        private string GetSigATitle()
        {
            if (Utilities.Is11af(_radioStd))
            {
                return SoftpanelResources.TvhtSigA;
            }
            else if (Utilities.Is11ac(_radioStd))
            {
                return SoftpanelResources.VhtSigA;
            }
            else // radioStd11ax
            {
                return SoftpanelResources.HeSigA;
            }
        }

        private string GetSigBTitle()
        {
            if (Utilities.Is11af(_radioStd))
            {
                return SoftpanelResources.TvhtSigB;
            }
            else if (Utilities.Is11ac(_radioStd))
            {
                return SoftpanelResources.VhtSigB;
            }
            else // radioStd11ax
            {
                return SoftpanelResources.HeSigB;
            }
        }

        /// <summary>
        /// Counts per type: 5 rows for 11ac/11af, 4 for 11n and 3 each for 11ah and 11ax; an
        /// unknown type asserts and yields an empty table.
        /// </summary>
        private int GetBurstInfo2RowCount()
        {
            switch (_resultType)
            {
                case ResultType.Wlan11ac11af:
                    return 5;
                case ResultType.Wlan11n:
                    return 4;
                case ResultType.Wlan11ah:
                    return 3;
                case ResultType.Wlan11ax:
                    return 3;
                default:
                    AssertUtil.DebugAssert("Unknown result type for burstinfo table.");
                    return 0;
            }
        }

        private string GetBurstInfo2Value(int i)
        {
            switch (_resultType)
            {
                case ResultType.Wlan11ac11af:
                    switch (i)
                    {
                        case 0:
                            return GetRadioStdValue();
                        case 1:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11nStreamsOut);
                        case 2:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11nLSIGStat);
                        case 3:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11acVHTSIGAStat);
                        case 4:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11acVHTSIGAStat); // we don't care about VHTSIGB
                        default:
                            AssertUtil.DebugAssert("Unexpected Index(Row) of row header for burstinfo table 2.");
                            return "";
                    }

                case ResultType.Wlan11n:
                    switch (i)
                    {
                        case 0:
                            return GetRadioStdValue();
                        case 1:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11nStreamsOut);
                        case 2:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11nHTSIGStat);
                        case 3:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11nLSIGStat);
                        default:
                            AssertUtil.DebugAssert("Unexpected Index(Row) of row header for burstinfo table 2.");
                            return "";
                    }


                case ResultType.Wlan11ah:
                    switch (i)
                    {
                        case 0:
                            return GetRadioStdValue();
                        case 1:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11nStreamsOut);
                        case 2:
                            var in11ah = (Ofdm11ahStd)Data.SafeGet<IEnumParameter>(NameStrings.OFDM11ahStd).Value;
                            if (in11ah == Ofdm11ahStd.Len1Mhz8User || in11ah == Ofdm11ahStd.Len2Mhz4User)
                            {
                                return Utilities.GetFormattedValue(Data, NameStrings.OFDM11ahSIGAStat);
                            }
                            else
                            {
                                return Utilities.GetFormattedValue(Data, NameStrings.OFDM11ahSIGStat);
                            }
                        default:
                            AssertUtil.DebugAssert("Unexpected Index(Row) of row header for burstinfo table 2.");
                            return "";
                    }

                case ResultType.Wlan11ax:
                    switch (i)
                    {
                        case 0:
                            return GetRadioStdValue();
                        case 1:
                            return Utilities.GetFormattedValue(Data, NameStrings.OFDM11axHESIGAStat);
                        case 2:
                            // HE-SIG-B status is read only in HE MU mode; every other mode shows
                            // "---".
                            var stdMode = (StdModeEnum)_stdMode.Value;
                            if (stdMode == StdModeEnum.Mode_HE_MU)
                            {
                                return Utilities.GetFormattedValue(Data, NameStrings.OFDM11axHESIGBStat);
                            }
                            else
                            {
                                return InvalidValue;
                            }
                        default:
                            AssertUtil.DebugAssert("Unexpected Index(Row) of row header for burstinfo table 2.");
                            return "";
                    }
                default:
                    AssertUtil.DebugAssert("Unknown result type for burstinfo table.");
                    return "";
            }
        }

        private string GetBurstInfoType(int i)
        {
            // Record i starts at offset i * 5; for example row 2 reads offsets 10 to 14, and its
            // float type code is truncated to int before being cast to the enum.
            int type = (int)_burstInfos[i * 5 + 0];
            string ret;
            // 11ah burst types use their own enum and parameter, so their labels come from a
            // separate formatter.
            if (Utilities.Is11ah(_radioStd))
            {
                _burstInfoType11ah.Value = (BurstInfoType11ah)type;
                ret = _burstInfoType11ah.FormattedValue;

            }
            else
            {
                _burstInfoType.Value = (BurstInfoType)type;
                ret = _burstInfoType.FormattedValue;
            }
            
            return ret;
        }

        private string GetModFormat(int i)
        {
            int modType = (int)_burstInfos[i * 5 + 1];

            // The integer modulation code is turned into display text by Utilities.GetModType.
            return Utilities.GetModType(modType);
        }

        private string GetLength(int i)
        {
            // The symbol count is truncated toward zero before being turned into text.
            return ((int)_burstInfos[i * 5 + 2]).ToString();
        }

        private string GetPower(int i)
        {
            // The logarithm needs a positive input, so zero or negative raw power shows "---"
            // instead.
            if (_burstInfos[i * 5 + 3] > 0.0f)
            {
                // Converts linear power to dBm as 10·log10(p) + 10; for example a raw 0.1 gives
                // 10·(−1) + 10 = 0 dBm, and a raw 1 gives 10 dBm.
                _burstInfoPower.Value = 10 * Math.Log10(_burstInfos[i * 5 + 3]) + 10;
                return _burstInfoPower.FormattedValue;
            }
            else
            {
                return InvalidValue;
            }
        }

        private string GetEvm(int i)
        {
            if (_burstInfos[i * 5 + 4] > 0.0f)
            {
                // Converts linear EVM to dB as 20·log10(e) − 40; for example a raw 1 gives −40 dB
                // and a raw 10 gives 20 − 40 = −20 dB.
                _burstInfoEvm.Value = 20 * Math.Log10(_burstInfos[i * 5 + 4]) - 40;
                return _burstInfoEvm.FormattedValue;
            }
            else
            {
                return InvalidValue;
            }
        }
    }
}
