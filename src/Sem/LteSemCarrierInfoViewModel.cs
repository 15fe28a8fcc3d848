/*
 * Builds the display strings for an LTE spectrum emission mask carrier table. Carrier settings
 * come from LteAdvEntireCarrierInfo.LteAdvCarrierInfoList and results come from named parameters
 * in the measurement data store. Each override fills one base-class hook: the
 * integration-bandwidth column, per-carrier power, per-carrier PSD, channel power over the
 * integration bandwidth, and total PSD. Every hook falls back to StringDashOut when a value does
 * not apply, such as an unmeasured carrier, an index past the result array, a negative-infinity
 * result, or a power reference type that excludes totals.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvCommon;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.MAC.Sem;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Lte SEM carrier information view model.
    /// </summary>
    [View(typeof(LteSemCarrierInfoView))]
    public class LteSemCarrierInfoViewModel : LteCarrierInfoViewModelBase
    {
        /// <summary>
        /// Lte SEM carrier information view model constructor.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">ViewModel parent.</param>
        /// <param name="locator">Locator.</param>
        /// <param name="serviceContext">Service context.</param>
        public LteSemCarrierInfoViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // The exact-type check means a derived class skips Initialize here, so Initialize does
            // not run before the derived constructor body.
            if (this.GetType() == typeof(LteSemCarrierInfoViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Set up carrier nbw column to the table result.
        /// </summary>
        protected override void ConfigureNbwResultColumn()
        {
            // The row index i is also the index into LteAdvCarrierInfoList, so row i shows carrier
            // i's SEM integration bandwidth formatted to four digits.
            this.CarrierResults.AddColumn(new TableResultColumn("NbwResult")
            {
                LabelFunction = SoftpanelResources.Methods.IntegBw,
                GetFunction = i => NumericStringFormatter.ToFrequencyFourDigitsString(LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].SEM_IntegBW, false)
            });
            return;
        }

        /// <summary>
        /// Get the carrier power result.
        /// </summary>
        /// <param name="carrierIndex">Carrier index.</param>
        /// <returns>Result string.</returns>
        protected override string GetCarrierPower(int carrierIndex)
        {
            // Starts as the dash so that any failed check below leaves the cell showing a dash.
            var resultString = StringDashOut;
            var carrierPowers = this.Data.SafeGet<IAmplitudeParameterArray>("SemCarrierPowers");
            // A carrier is reported if it is switched on for measurement itself, or if
            // MeasAllRefCarriers is set, which covers every carrier.
            var measureStatus = LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[carrierIndex].MeasureOn ||
                                this.Data.SafeGet<IBooleanParameter>("MeasAllRefCarriers").Value;
            // The power array can be shorter than the carrier list, so the index is checked
            // against its Size. Negative infinity counts as no result. For example, carrierIndex 3
            // with an array of Size 2 gives the dash.
            if ((carrierIndex < carrierPowers.Size) && measureStatus && !double.IsNegativeInfinity(carrierPowers[carrierIndex].Value))
            {
                resultString = carrierPowers[carrierIndex].FormattedValue;
            }

            return resultString;
        }

        /// <summary>
        /// Get the PSD result.
        /// </summary>
        /// <param name="carrierIndex">Carrier index.</param>
        /// <returns>Result string.</returns>
        protected override string GetCarrierPsd(int carrierIndex)
        {
            var resultString = StringDashOut;
            var carrierPsds = this.Data.SafeGet<IAmplitudeParameterArray>("SemCarrierPSDs");
            var typeParm = this.Data.SafeGet<IEnumParameter>("MeasType");
            var measureStatus = LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[carrierIndex].MeasureOn ||
                                this.Data.SafeGet<IBooleanParameter>("MeasAllRefCarriers").Value;
            // The PSD is shown only when MeasType selects the Psd reference. In Peak mode the cell
            // stays dashed even if the array holds values.
            if ((carrierIndex < carrierPsds.Size) && measureStatus &&
                ((RefType)typeParm.Value == RefType.Psd) && !double.IsNegativeInfinity(carrierPsds[carrierIndex].Value))
            {
                // Formats to two decimals with a fixed unit; for example, -85.237 becomes "-85.24
                // dBm/Hz".
                resultString = carrierPsds[carrierIndex].Value.ToString("N2") + " dBm/Hz";
            }

            return resultString;
        }
        
        /// <summary>
        /// Get the channel power with integration bandwidth.
        /// </summary>
        /// <returns>Result string.</returns>
        protected override string GetChannelPowerWithIntegBw()
        {
            var refTypeEnum = this.Data.SafeGet<IEnumParameter>("PowerReferenceType");
            var refType = (PowerRefTypeStateFactory.PowerRefType)refTypeEnum.Value;

            // The SpecificCarrier, Absolute and Left reference types produce no combined channel
            // power. Every other type falls through to the total.
            if (refType == PowerRefTypeStateFactory.PowerRefType.SpecificCarrier ||
                refType == PowerRefTypeStateFactory.PowerRefType.Absolute ||
                refType == PowerRefTypeStateFactory.PowerRefType.Left)
            {
                return StringDashOut;
            }

            var totalpwrResult = this.Data.SafeGet<IAmplitudeParameter>("CarrierTotalPower");
            var totalPsd = this.Data.SafeGet<IFrequencyParameter>("CarrierTotalPsdBandwidth");
            // Builds "power/bandwidth" from the formatted total power, a slash, and the four-digit
            // bandwidth string.
            var strResult = totalpwrResult.FormattedValue + "/";
            strResult = strResult + NumericStringFormatter.ToFrequencyFourDigitsString(totalPsd.Value, false);
            return strResult;
        }

        /// <summary>
        /// Get the total PSD with integration bandwidth.
        /// </summary>
        /// <returns>Result string.</returns>
        protected override string GetTotalPsd()
        {
            var refTypeEnum = this.Data.SafeGet<IEnumParameter>("PowerReferenceType");
            var refMethodEnum = this.Data.SafeGet<IEnumParameter>("MeasType");
            var refType = (PowerRefTypeStateFactory.PowerRefType)refTypeEnum.Value;
            // Uses the same reference-type exclusion as GetChannelPowerWithIntegBw, so the two
            // total cells are dashed together.
            if (refType == PowerRefTypeStateFactory.PowerRefType.SpecificCarrier ||
                refType == PowerRefTypeStateFactory.PowerRefType.Absolute ||
                refType == PowerRefTypeStateFactory.PowerRefType.Left)
            {
                return StringDashOut;
            }

            // Outside the Psd method there is no total PSD to show, so the method returns the
            // dash.
            if ((RefType)refMethodEnum.Value == RefType.Psd)
            {
                var totalPsd = this.Data.SafeGet<IAmplitudeParameter>("CarrierTotalPsd");
                // Appends "/Hz" to the formatted amplitude text to express it as a density.
                return string.Format("{0}/{1}", totalPsd.FormattedValue, "Hz");
            }

            return StringDashOut;
        }
    }
}
