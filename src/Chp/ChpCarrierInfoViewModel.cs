/*
 * Builds the carrier information table of the LTE channel power measurement, turning the
 * measurement's result arrays into per-carrier power and PSD strings plus total channel power and
 * total PSD. AddCarrierInfoViewSubValues must run before the per-carrier getters, because it
 * creates the _ampUnitConverter they share. That converter wraps one amplitude parameter stored in
 * Data, and each getter overwrites its value before reading the formatted text. A carrier whose
 * result is missing or whose MeasureOn is false is shown as StringDashOut.
 */
using System.Linq;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvCommon;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Types;

using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    [View(typeof(ChpCarrierInfoView))]
    public class ChpCarrierInfoViewModel : LteCarrierInfoViewModelBase
    {
        /// <summary>
        /// Shared formatter for carrier power and PSD; it only holds the value of the most recent
        /// call.
        /// </summary>
        private AmplitudeUnitConverter _ampUnitConverter;

        public ChpCarrierInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived view model does not run it
            // from this base constructor before its own construction finishes.
            if (GetType() == typeof(ChpCarrierInfoViewModel))
            {
                Initialize();
            }
        }

        protected override void AddCarrierInfoViewSubValues()
        {
            // The parameter is created only when Data lacks it, so later calls reuse the same
            // entry instead of adding the key again.
            if (!Data.Contains("UnitConversionForYAxisUnit"))
            {
                var unitParameter = new AmplitudeParameter
                {
                    Key = "UnitConversionForYAxisUnit",
                    FormatString = "{0:A4}dBm",
                    SaveRecallType = SaveRecallType.Value,
                    Accuracy = AccuracyFactory.Fixed(3),
                };

                // The parameter is stored as IAmplitudeParameter so the
                // SafeGet<IAmplitudeParameter> below can find it.
                IAmplitudeParameter unitConversionForYAxisUnit = unitParameter;
                Data.Add("UnitConversionForYAxisUnit", unitConversionForYAxisUnit);
            }

            // The converter uses the stored parameter's format and accuracy, so every carrier
            // value is rendered the same way.
            _ampUnitConverter = new AmplitudeUnitConverter(Data.SafeGet<IAmplitudeParameter>("UnitConversionForYAxisUnit"));
        }

        protected override void ConfigureNbwResultColumn()
        {
            // Each row shows that carrier's ChpIntegBw, looked up by the row index i.
            CarrierResults.AddColumn(new TableResultColumn("NbwResult")
            {
                LabelFunction = SoftpanelResources.Methods.IntegBw,
                GetFunction = i => LteAdvEntireCarrierInfo
                            .LteAdvCarrierInfoList[i].ChpIntegBw.ToFrequencyFourDigitsString(false),
            });
        }

        protected override string GetCarrierPower(int carrierIndex)
        {
            var measResult = Data.SafeGet<SAListParameterArray<float>>("MEAS/READ/FETC Results");
            const int indexOfCarrierPower = 3;
            // Element 3 of the result array holds one power value per carrier, in carrier order.
            var powerList = measResult[indexOfCarrierPower];

            var isInstalled = LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[carrierIndex].MeasureOn;
            // If the result list is shorter than the carrier list, the extra carriers fall through
            // to the dash. For example, with two power values, carrier index 2 gets StringDashOut.
            if (carrierIndex < powerList.Value.Length && isInstalled)
            {
                _ampUnitConverter.Value = powerList.Value[carrierIndex];
                return _ampUnitConverter.FormattedValue;
            }

            return StringDashOut;
        }

        protected override string GetCarrierPsd(int carrierIndex)
        {
            var measResult = Data.SafeGet<SAListParameterArray<float>>("MEAS/READ/FETC Results");
            const int indexOfCarrierPsd = 4;
            // Element 4 of the result array holds one PSD value per carrier, in carrier order.
            var psdList = measResult[indexOfCarrierPsd];

            var isInstalled = LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[carrierIndex].MeasureOn;
            if (carrierIndex < psdList.Value.Length && isInstalled)
            {
                var psdUnit = Data.SafeGet<IEnumParameter>("PSD Unit");
                var isPowerUnitWatt = (PowerSpectralDensityUnit)psdUnit.Value == PowerSpectralDensityUnit.WPerMHz;

                _ampUnitConverter.Value = psdList.Value[carrierIndex];
                if (isPowerUnitWatt)
                {
                    // Adding 60 dB turns a per-Hz density into a per-MHz one, since 10·log10(10^6)
                    // = 60. For example, -80 per Hz becomes -20 per MHz.
                    _ampUnitConverter.Value += 60;
                }

                // The suffix follows the same unit choice as the +60 shift, so the number and its
                // unit always match.
                return string.Format("{0}/{1}", _ampUnitConverter.FormattedValue, isPowerUnitWatt ? "MHz" : "Hz");
            }

            return StringDashOut;
        }

        protected override string GetChannelPowerWithIntegBw()
        {
            // Gives the formatted channel power, a slash, then the integration bandwidth as a
            // frequency string.
            string dBmResult = Data.SafeGet<IDoubleParameter>("ChannelPowerResult").FormattedValue + "/";
            double integBw = Data.SafeGet<IFrequencyParameter>("Integ BW").Value;
            string integBwUnitStr = integBw.ToFrequencyDigitsString(3, false);
            return dBmResult + integBwUnitStr;
        }

        protected override string GetTotalPsd()
        {
            string dbResult = Data.SafeGet<IDoubleParameter>("PowerSpecralDensityResult").FormattedValue + "/";
            object psUnit = Data.SafeGet<IEnumParameter>("PSD Unit").Value;
            // Only the unit suffix is chosen here; the value is shown as the PSD result parameter
            // formats it.
            string psUnitStr = (PowerSpectralDensityUnit)psUnit == PowerSpectralDensityUnit.WPerMHz ? "MHz" : "Hz";
            return dbResult + psUnitStr;
        }
    }
}
