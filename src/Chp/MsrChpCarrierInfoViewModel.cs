/*
 * Builds a carrier info dialog that holds two tables: a per-carrier grid and a fixed three-row
 * totals table. The grid's power and integration bandwidth columns are filled by getters that read
 * the measurement result array and the shared carrier list by row index. The totals table combines
 * total carrier power, power spectral density and RF bandwidth from data parameters. Each cell is
 * computed when the table asks for it by row index, so it reflects the data at that moment. In the
 * constructor, the carrier table must exist before its column getters are attached by name.
 */
using System;
using System.Globalization;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    /// <summary>
    /// Result View Model for the Carrier Info dialog.
    /// </summary>
    [View(typeof(MsrChpCarrierInfoView))]
    internal sealed class MsrChpCarrierInfoViewModel : ResultViewModelEx
    {
        #region Constructor

        public MsrChpCarrierInfoViewModel(IViewDataEx viewData, ViewModelBase parent, Locator locator) :
            base(viewData, parent, locator, ((Screen)parent).ServiceContext)
        {
            Initialize();

            AddChild(CarrierInfoTable = new MsrCarrierInfoTableViewModel(viewData, this, ViewLocator.CreateChild("CarrierInfo")), true);

            // The column names must match columns defined by MsrCarrierInfoTableViewModel; the
            // getters replace whatever that table would otherwise show for them.
            CarrierInfoTable.GetColumn("CarrierPower").GetFunction = GetCarrierPower;
            CarrierInfoTable.GetColumn("IntegBW").GetFunction = GetIntegBw;

            AddTotalPowerTable();
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.CarrierInfo);
            Name.GetFunction = SoftpanelResources.Methods.CarrierInfo;
        }

        #endregion

        #region local variable

        public LocalDataTable TotalPowerTable { get; set; }

        public MsrCarrierInfoTableViewModel CarrierInfoTable { get; }

        #endregion

        #region grid

        private object GetCarrierPower(int rowIndex)
        {
            // Entry 3 of the result list is read as an array holding one power value per carrier
            // index.
            var columnPower = Data.SafeGet<SAListParameterArray<float>>("MEAS/READ/FETC Results")[3].Value;

            // A row shows "---" when its carrier is not measured or the result array has no value
            // at that index. The carrier list is indexed first, so rowIndex must be valid for that
            // list.
            if (!MsrEntireCarrierInfo.MsrCarrierInfoList[rowIndex].MeasureOn || rowIndex >= columnPower.Length)
            {
                return "---";
            }
            // Invariant culture keeps the decimal point fixed; a power of -12.345 becomes "-12.35
            // dBm".
            return string.Format(CultureInfo.InvariantCulture, "{0:f2} dBm", columnPower[rowIndex]);
        }

        private object GetIntegBw(int rowIndex)
        {
            return MsrEntireCarrierInfo.MsrCarrierInfoList[rowIndex].ChpIntegBWText;
        }

        #endregion

        #region total power grid

        private void AddTotalPowerTable()
        {
            // The row count is fixed at 3. The header and value getters share one row mapping (0
            // total carrier power, 1 PSD, 2 RF bandwidth), so a change to one switch must be
            // matched in the other.
            LocalDataTable table = new LocalDataTable("TotalPowerTable")
            {
                RowCountFunction = () => 3
            };
            TotalPowerTable = table;
            AddValue(table);
            TotalPowerTable.AddColumn(new TableResultColumn("Header") { GetFunction = GetTotalPowerHeader });
            TotalPowerTable.AddColumn(new TableResultColumn("Value") { GetFunction = GetTotalPowerValue });
        }

        private object GetTotalPowerHeader(int rowIndex)
        {
            // Any index other than 1 or 2 falls to the default branch, which is how row 0 gets the
            // total carrier power header.
            switch (rowIndex)
            {
                case 1:
                    return SoftpanelResources.TotalPSD;

                case 2:
                    return SoftpanelResources.RFBW;

                default:
                    return SoftpanelResources.TotalCarPwr;
            }
        }

        private object GetTotalPowerValue(int rowIndex)
        {
            switch (rowIndex)
            {
                case 1:
                    // Any PSD unit other than PerHz gets the " / MHz" suffix.
                    string psdUnit = Data.SafeGetValue<Enum>("PSD Unit").Equals(PowerSpectralDensityUnit.PerHz) ? " / Hz" : " / MHz";
                    return Data.SafeGet<IDoubleParameter>("PowerSpecralDensityResult").FormattedValue + psdUnit;

                case 2:
                    return GetFourDigitsString(MsrEntireCarrierInfo.RFBW);

                default:
                    // Joins the formatted total power and the integration bandwidth text with " /
                    // ".
                    string integBW = GetFourDigitsString(Data.SafeGetValue<double>("Integ BW"));
                    string totalcarrierpower = Data.SafeGet<IDoubleParameter>("ChannelPowerResult").FormattedValue;
                    return string.Format("{0} / {1}", totalcarrierpower, integBW);
            }
        }

        /// <summary>
        /// NaN returns only the formatter's text with no unit. Any other value gets a space and the
        /// frequency unit chosen from that same value.
        /// </summary>
        private static string GetFourDigitsString(double value)
        {
            if (double.IsNaN(value))
            {
                return NumericStringFormatter.ToFourDigitsStringWithNanHandling(value, true);
            }
            return NumericStringFormatter.ToFourDigitsStringWithNanHandling(value, true) + " " + NumericStringFormatter.FreqUnitString(value);
        }
        #endregion
    }
}
