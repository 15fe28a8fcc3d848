/*
 * Shows a burst info table for the selected component carrier, one row per group of five floats in
 * the result vector: burst type, EVM/MER percent, power in dB, modulation format and RU.
 * UpdateBurstInfoResultSource pulls that vector and a comma-separated user name list from the base
 * class's current result dictionary. The row count and every column getter then index into the
 * stored array at row times five plus a fixed offset.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    using System;
    using System.Linq;

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Agilent.SA.Utils;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Model.Common;
    using System.Windows;


    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;



    [View(typeof(CustomOfdmBurstInfoResultView))]
    public class CustomOfdmBurstInfoResultViewModel : DemodMetricsResultViewModelBase
    {
        /// <summary>
        /// Labels for the fixed burst type codes 0 to 5 decoded in GetBurstType.
        /// </summary>
        private const string BurstTypePreamble = "Preamble";
        private const string BurstTypePilot = "Pilot";
        private const string BurstTypeData = "Data";
        private const string BurstTypeAll = "All";
        private const string BurstTypeZero = "Null";
        private const string BurstTypeUnk = "Unknown";

        private float[] _burstInfoResults;
        private string _userNames;

        public LocalDataTable BurstInfoResultTable { get { return (LocalDataTable)Values["BurstInfoResultTable"]; } }

        public CustomOfdmBurstInfoResultViewModel(
            IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type, so a derived class can run it once itself;
            // Initialize calls base.Initialize, which the base constructor skips for the same
            // reason.
            if (this.GetType() == typeof(CustomOfdmBurstInfoResultViewModel))
            {
                Initialize();
            }

            ResultName = "Burst Info";
        }

        protected void Initialize()
        {
            base.Initialize();

            AddViewValues();

            WindowTitle.LabelFunc = () => GetWindowTitle(() => "Burst Info");
            Name.GetFunction = () => "Burst Info";
        }

        private void AddViewValues()
        {
            ValueConverter pctConverter = new NumericConverter(new Units("%"), 2);
            ValueConverter dBConverter = new NumericConverter(new Units("dB"), 2);
            AddValue(new LocalDataTable("BurstInfoResultTable")
            {
                RowCountFunction = GetBurstInfoRowCount,
                UpdateResultSource = UpdateBurstInfoResultSource
            });

            BurstInfoResultTable.AddBand(new TableBand("EvmBand") { LabelFunction = () => { return "Evm/MER"; } });
            BurstInfoResultTable.AddBand(new TableBand("PowerBand") { LabelFunction = () => { return "Power"; } });
            BurstInfoResultTable.AddBand(new TableBand("ModFormatBand") { LabelFunction = () => { return "Mod Format"; } });
            BurstInfoResultTable.AddBand(new TableBand("RuBand") { LabelFunction = () => { return "RU"; } });

            BurstInfoResultTable.AddColumn(new TableResultColumn("RowHeader") { GetFunction = GetBurstType });

            // Offset 1 in each row of five holds EVM; e.g. row 2 reads index 11 and shows it with
            // two decimals and a % unit.
            BurstInfoResultTable.AddColumn(new TableResultColumn("EvmResult")
            {
                GetFunction = (int i) => { return pctConverter.ConvertToString((double)_burstInfoResults[i * 5 + 1]); },
            });
            BurstInfoResultTable.AddColumn(new TableResultColumn("PowerResult")
            {
                GetFunction = (int i) => { return dBConverter.ConvertToString((double)_burstInfoResults[i * 5 + 2]); },
            });
            BurstInfoResultTable.AddColumn(new TableResultColumn("ModFormatResult") { GetFunction = GetModFormat });
            // Offset 4 is returned as the raw float, with no unit formatting.
            BurstInfoResultTable.AddColumn(new TableResultColumn("RuResult")
            {
                GetFunction = (int i) => { return _burstInfoResults[i * 5 + 4]; },
            });
        }

        private string GetBurstType(int i)
        {
            // Adding 0.1 before truncating keeps a code stored as e.g. 2.9999 from dropping to 2:
            // it becomes 3.0999 and then 3.
            int attribute = (int)(_burstInfoResults[i * 5] + 0.1);
            switch (attribute)
            {
                case 0: return BurstTypeAll;
                case 1: return BurstTypeData;
                case 2: return BurstTypePilot;
                case 3: return BurstTypePreamble;
                case 4: return BurstTypeZero;
                case 5: return BurstTypeUnk;
                default:
                    // Codes from 6 up name users: code 7 gives index 1, the second entry of
                    // ResUsers, and if that list holds only one name the label falls back to
                    // User1.
                    int userIndex = attribute - 6;
                    var undNames = _userNames.Split(',');
                    return userIndex >= undNames.Length ? "User" + userIndex : undNames[userIndex];
            }
        }

        private object GetModFormat(int i)
        {
            // Offset 3 is cast straight to the ModFormat enum and shown by its GUI name.
            return EnumUtils.GetGuiName((ModFormat)_burstInfoResults[i * 5 + 3]);
        }

        void UpdateBurstInfoResultSource()
        {
            // Reads from whichever carrier dictionary the base class last selected, so a carrier
            // change takes effect on the next update.
            _userNames = _resultDic.SafeGet<StringParameter>("ResUsers").Value;
            _burstInfoResults = (float[])_resultDic.SafeGet<SAListParameter<Single>>("ResBurstInfoV").Value.ToArray();
        }

        int GetBurstInfoRowCount()
        {
            // Integer division drops a trailing partial row; e.g. 12 floats give 2 rows.
            return _burstInfoResults.Length / 5;
        }
    }
}
