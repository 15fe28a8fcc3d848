using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// Carrier info result of the ACP measurement: the total power table and one row per carrier
    /// with its power and power spectral density.
    /// </summary>
    [View(typeof(AcpCarrierInfoView))]
    public class AcpCarrierInfoViewModel : CarrierInfoViewModelBase
    {
        private IAcpResultsHolder _acpResultsHolder;

        public AcpCarrierInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Derived classes call Initialize themselves, so it runs once, after their own
            // construction.
            if (GetType() == typeof(AcpCarrierInfoViewModel))
            {
                Initialize();
            }
        }

        public LocalDataTable TotalPowerResults { get { return (LocalDataTable)Values["TotalPowerResults"]; } }

        public LocalDataTable CarrierResults { get { return (LocalDataTable)Values["CarrierResults"]; } }

        protected override void ConfigureTables()
        {
            var measType = Data.SafeGet<IEnumParameter>("AcpMeasurementType");
            var psdUnit = Data.SafeGet<IEnumParameter>("PSD Unit");

            AddValue(new LocalDataTable("TotalPowerResults")
            {
                RowCountFunction = () => 2
            });
            TotalPowerResults.AddColumn(new TableResultColumn("TotalPowerHeader")
            {
                GetFunction = (i) => AcpResultUtils.GetTotalPowerHeader(i)
            });
            TotalPowerResults.AddColumn(new TableResultColumn("TotalPower")
            {
                GetFunction = (i) => AcpResultUtils.GetTotalPower(i, Measurement, (MeasurementType)measType.Value, false)
            });

            // The holder is read again on each refresh, so the rows follow the latest results.
            _acpResultsHolder = Measurement.GetInterface<IAcpTraceAndNumericResults>().AcpResults;
            AddValue(new LocalDataTable("CarrierResults")
            {
                RowCountFunction = () => AcpResultUtils.IsCarrierResultAvailable(_acpResultsHolder) ? (int)_acpResultsHolder.CarrierResults.Length : 0,
                UpdateResultSource = () => _acpResultsHolder = Measurement.GetInterface<IAcpTraceAndNumericResults>().AcpResults,
            });
            // Carrier numbers are shown one-based.
            CarrierResults.AddColumn(new TableResultColumn("CarrierIndex")
            {
                GetFunction = (i) => (i + 1)
            });
            CarrierResults.AddColumn(new TableResultColumn("CarrierPower")
            {
                LabelFunction = SoftpanelResources.Methods.CarrierPwr,
                GetFunction = (i) => GetCarrierPower(i)
            });
            CarrierResults.AddColumn(new TableResultColumn("CarrierPSD")
            {
                LabelFunction = SoftpanelResources.Methods.CarrierPSD,
                GetFunction = (i) => GetCarrierPsd(i, (MeasurementType)measType.Value, (PowerSpectralDensityUnit)psdUnit.Value)
            });
        }

        /// <summary>
        /// The power is dashed out until the data is ready, and when it is NaN; otherwise it is
        /// shown with two decimals, for example "-10.25 dBm".
        /// </summary>
        private string GetCarrierPower(int rowIndex)
        {
            if (!_acpResultsHolder.IsDataReady)
            {
                return StringDashOut;
            }

            double power = _acpResultsHolder.CarrierResults[rowIndex].ResultPower;
            return double.IsNaN(power) ? StringDashOut : power.ToString("F2") + " dBm";
        }

        /// <summary>
        /// The PSD is only measured for the Normal measurement type, and is shown per Hz or per
        /// MHz as the PSD Unit parameter says.
        /// </summary>
        private string GetCarrierPsd(int rowIndex, MeasurementType measType, PowerSpectralDensityUnit unit)
        {
            if (measType != MeasurementType.Normal || !_acpResultsHolder.IsDataReady)
            {
                return StringDashOut;
            }

            bool isPerMHz = unit == PowerSpectralDensityUnit.dBmPerMHz;
            double psd = isPerMHz ? _acpResultsHolder.CarrierResults[rowIndex].PsdInDbmPerMHz : _acpResultsHolder.CarrierResults[rowIndex].PsdInDbmPerHz;
            return double.IsNaN(psd) ? StringDashOut : psd.ToString("F2") + (isPerMHz ? " dBm/MHz" : " dBm/Hz");
        }
    }
}
