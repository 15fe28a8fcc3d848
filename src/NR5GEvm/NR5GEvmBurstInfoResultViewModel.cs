/*
 * Presents burst results as a table with one row per burst and columns for type, EVM, power,
 * modulation format and RU. When the table asks for an update, UpdateBurstInfoResultSorce copies
 * the flat float list "ResBurstInfoV" from _resultDic into a field. It also copies the
 * comma-separated user names from the measurement parameter set chosen by _selectedCc. The row
 * count and every column getter index that cached array in blocks of five values per row, so they
 * depend on the update having filled it. GetBurstType turns the numeric type code into a fixed
 * label or, for codes of 6 and up, into a user name.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Common;
using Agilent.SA.Dsp;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NR5GEvm
{
    [View(typeof(NR5GEvmBurstInfoResultView))]
    public class NR5GEvmBurstInfoResultViewModel : MccDemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Flat result buffer with five floats per row: type code, EVM in %, power in dB,
        /// modulation format code and RU value; row i starts at i * 5.
        /// </summary>
        private float[] _burstInfoResults;
        /// <summary>
        /// Comma-separated user names; the name at position n is shown for burst type code n + 6.
        /// </summary>
        private string _userNames;

        /// <summary>
        /// Labels for the fixed burst type codes: 0 All, 1 Data, 2 Pilot, 3 Preamble, 4 Null, 5
        /// Unknown.
        /// </summary>
        private const string BurstTypeAllPreamble = "Preamble";
        private const string BurstTypeAllPilot = "Pilot";
        private const string BurstTypeAllData = "Data";
        private const string BurstTypeAll = "All";
        private const string BurstTypeZero = "Null";
        private const string BurstTypeUnk = "Unknown";

        #region Constructors
        public NR5GEvmBurstInfoResultViewModel(IViewDataEx viewData,
                                                                        IViewModel parent,
                                                                        Locator viewLocator,
                                                                        ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext, 16)
        {
            // Initialize runs here only when this exact type is constructed, so a derived class is
            // left to call it itself.
            if (GetType() == typeof(NR5GEvmBurstInfoResultViewModel))
            {
                Initialize();
            }
            ResultName = "Burst Info";
        }
        #endregion /Constructors

        #region Properties
        public LocalDataTable BurstInfoResultTable
        {
            get { return (LocalDataTable)Values["BurstInfoResultTable"]; }
        }

        #endregion Properties

        #region Initialize
        protected void Initialize()
        {
            base.Initialize();

            AddViewValues();
            WindowTitle.LabelFunc = GetBurstInfoWindowTitle;
            Name.GetFunction = () => { return "Burst Info"; };
        }
        #endregion Initialize


        #region Private Method
        private void AddViewValues()
        {
            var pctConverter = new NumericConverter(new Units("%"), 2);
            var dBConverter = new NumericConverter(new Units("dB"), 2);

            AddValue(new LocalDataTable("BurstInfoResultTable")
            {
                RowCountFunction = GetBurstInfoRowCount,
                UpdateResultSource = UpdateBurstInfoResultSorce
            });

            BurstInfoResultTable.AddBand(new TableBand("EvmBand")
            {
                LabelFunction = () => { return ("Evm/MER"); }
            });
            BurstInfoResultTable.AddBand(new TableBand("PowerBand")
            {
                LabelFunction = () => { return ("Power"); }
            });
            BurstInfoResultTable.AddBand(new TableBand("ModFormatBand")
            {
                LabelFunction = () => { return ("Mod Format"); }
            }); 
            BurstInfoResultTable.AddBand(new TableBand("RuBand")
            {
                LabelFunction = () => { return ("RU"); }
            });

            // Column Header
            BurstInfoResultTable.AddColumn(
                new TableResultColumn("RowHeader")
                {
                    GetFunction = GetBurstType
                }
            );

            // Each value column reads one offset inside its row's five-float block: row 2 uses
            // _burstInfoResults[11] for EVM and [12] for power.
            BurstInfoResultTable.AddColumn(
                new TableResultColumn("EvmResult")
                {
                    GetFunction = i => pctConverter.ConvertToString((double)_burstInfoResults[i * 5 + 1])
                }
                );
            BurstInfoResultTable.AddColumn(
                new TableResultColumn("PowerResult")
                {
                    GetFunction = i => dBConverter.ConvertToString((double)_burstInfoResults[i * 5 + 2])
                }
                );
            BurstInfoResultTable.AddColumn(
                new TableResultColumn("ModFormatResult")
                {
                    GetFunction = GetModFormat
                }
                );
            // RU is returned as the raw float, with no unit or converter applied.
            BurstInfoResultTable.AddColumn(
                new TableResultColumn("RuResult")
                {
                    GetFunction = i => _burstInfoResults[i * 5 + 4]
                }
                );
        }
        #endregion Private Method

        #region Protected Method
        private string GetBurstType(int i)
        {
            // Adding 0.1 before truncation keeps a code stored as, say, 2.9999 from becoming 2:
            // 3.0999 truncates to 3.
            int burstType = (int)(_burstInfoResults[i * 5] + 0.1);
            switch (burstType)
            {
                case 0:
                    return BurstTypeAll;
                case 1:
                    return BurstTypeAllData;
                case 2:
                    return BurstTypeAllPilot;
                case 3:
                    return BurstTypeAllPreamble;
                case 4:
                    return BurstTypeZero;
                case 5:
                    return BurstTypeUnk;
                default:
                    // Codes above 5 index the user name list: code 8 gives index 2, the third
                    // name.
                    int userIndex = burstType - 6;
                    string[] userNameArray = _userNames.Split(',');
                    return userNameArray[userIndex];
            }
        }

        private object GetModFormat(int i)
        {
            // The float is cast to the ModFormat enum, which drops any fraction, and is shown by
            // the name GetGuiName returns.
            return ((ModFormat)_burstInfoResults[i * 5 + 3]).GetGuiName();
        }

        private void UpdateBurstInfoResultSorce()
        {
            // Refreshes the cached buffer that GetBurstInfoRowCount and every column getter read.
            _burstInfoResults = (float[])_resultDic.SafeGet<SAListParameter<float>>("ResBurstInfoV").Value.ToArray();

            var index = (int)_selectedCc.Value;
            // The parameter set key is built from the selected index: index 2 reads
            // "MccMeasParamSet2".
            var measParamSet = (IDataDictionary)Data["MccMeasParamSet" + index];
            _userNames = measParamSet.SafeGet<StringParameter>("NR5GEvmUserNames").Value;
        }

        private int GetBurstInfoRowCount()
        {
            // Integer division drops an incomplete trailing block: 17 floats give 3 rows.
            return _burstInfoResults.Length / 5;
        }

        #endregion /Protected Method

        #region Window Title
        /// <summary>
        /// The title is composed by the base GetWindowTitle from the fixed "Burst Info" text, the
        /// same text Name returns.
        /// </summary>
        private string GetBurstInfoWindowTitle()
        {
            return GetWindowTitle(() => { return "Burst Info"; });
        }
        #endregion 
    }
}
