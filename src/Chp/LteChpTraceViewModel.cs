/*
 * Provides two channel-power graph variants. The LTE one keeps five bar entries. It fills as many
 * as the configured number of component carriers, taking each carrier's settings from the shared
 * carrier info list and its power from a results list, and hides the rest. The WLAN one keeps two
 * entries and uses the second only in the case Utilities.IsTwo80 detects, reading a frequency and
 * a power for each segment; otherwise it shows one bar like the base class. Both register the bar
 * on/off parameter as a dependency value whose change re-runs the bar update.
 */
using System.Collections.Generic;
using Agilent.SA.Measurements.LteAdvCommon;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{

    public class LteChpTraceViewModel : ChpTraceViewModel
    {
        public LteChpTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator,
            ServiceContext serviceContext) :
            base(viewData, info, parent, locator, serviceContext)
        {
            // Initialize is protected, so a derived type skips this call here and can run it
            // itself.
            if (GetType() == typeof(LteChpTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected override void InitializeBarGraphInfo()
        {
            // Five fixed entries, all hidden until UpdateBarResults shows those of active
            // carriers.
            ChpBarResults = new List<BarGraphInfo>(5);

            for (var i = 0; i < 5; i++)
                ChpBarResults.Add(new BarGraphInfo { Visible = false, LimitEnabled = false, ArrowMarginPercent = 1 });
            var onOffValue = Data.SafeGet<IBooleanParameter>(ChpParam.BarGraphOnOff);
            // A change of the on/off setting calls UpdateResults, so both bars and traces are
            // refreshed.
            AddValue(new DependencyValue(Data, ChpParam.BarGraphOnOff,
                true, onOffValue) { ChangedAction = UpdateResults });
        }

        protected override void UpdateBarResults()
        {
            var barOnOffParameter = Data.SafeGet<IBooleanParameter>(ChpParam.BarGraphOnOff);
            var numberOfCcParameter = Data.SafeGet<IIntParameter>(LteParamNames.NumComponentCarriers);
            // Element 3 of the results array holds one power value per carrier, indexed like the
            // carrier info list.
            var chpListValueArray = Data.SafeGet<SAListParameterArray<float>>("MEAS/READ/FETC Results")[3].Value;
            var numberOfCc = numberOfCcParameter.Value;
            // Carrier i fills bar entry i and reads carrier info entry i.
            for (var i = 0; i < numberOfCc; i++)
            {
                var freqInfo = LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i];
                var offset = freqInfo.CarrierFrequency;
                var intBw = freqInfo.ChpIntegBw;
                var measureOn = freqInfo.MeasureOn;
                // A carrier's bar and readout show only when the global bar setting is on and that
                // carrier has MeasureOn set.
                var barChecked = barOnOffParameter.Value && measureOn;

                var barGraphInfo = ChpBarResults[i];
                barGraphInfo.HorizontalPosition = offset;
                barGraphInfo.ReferenceBandwidth = intBw;
                barGraphInfo.UnitString = "dBm";
                // Falls back to 0 when the results list is shorter than the carrier count. For
                // example, with 3 carriers and 2 results, the third bar reads 0.
                barGraphInfo.ReadoutValue = i < chpListValueArray.Length ? chpListValueArray[i] : 0;
                barGraphInfo.PowerLevel = i < chpListValueArray.Length ? chpListValueArray[i] : 0;

                barGraphInfo.IsSelected = barChecked;
                barGraphInfo.BarVisible = barChecked;
                barGraphInfo.TextVisible = barChecked;
                barGraphInfo.Visible = true;
            }

            // Hides entries left from a larger earlier carrier count. For example, with 2
            // carriers, entries 2 to 4 are hidden. The loop does nothing when the count is 5.
            for (int i = numberOfCc; i < 5; i++)
            {
                var barGraphInfo = ChpBarResults[i];
                barGraphInfo.IsSelected = false;
                barGraphInfo.BarVisible = false;
                barGraphInfo.TextVisible = false;
                barGraphInfo.Visible = false;
            }

            NotifyOfPropertyChange(() => ChpBarResults);
        }
    }

    /// <summary>
    /// Shows one channel-power bar, or two when the radio standard is the two-segment case.
    /// </summary>
    public class WlanChpTraceViewModel : ChpTraceViewModel
    {
        /// <summary>
        /// Two entries are created so that a second segment bar always has a slot.
        /// </summary>
        protected override int MaxResultNumber => 2;

        private bool IsWlan8X8
        {
            get
            {
                // The standard is read again on each access, and UpdateBarResults reads this
                // property up to three times.
                var wlanRadStd = Data.SafeGet(WlanRsMeasurement.Key.WLANRadioStd) as IEnumParameter;
                return Utilities.IsTwo80(wlanRadStd);
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewData">view data</param>
        /// <param name="info">info</param> 
        /// <param name="parent">parent</param>
        /// <param name="locator">locator</param>
        /// <param name="serviceContext">ServiceContext instance</param>
        public WlanChpTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator,
            ServiceContext serviceContext) :
            base(viewData, info, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WlanChpTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected override void UpdateBarResults()
        {
            var barOnOffParameter = Data.SafeGet<IBooleanParameter>(ChpParam.BarGraphOnOff);
            var integrationBWParameter = Data.SafeGet<IFrequencyParameter>("Integ BW");

            // Two bars in the two-segment case (e.g. hPosArray holds both segment frequencies),
            // otherwise one.
            var count = IsWlan8X8 ? MaxResultNumber : 1;
            var hPosArray = new double[count];
            var readoutValueArray = new double[count];
            if (!IsWlan8X8)
            {
                var centerFreqParameter = Data.SafeGet<IFrequencyParameter>("Center Frequency UI");
                hPosArray[0] = centerFreqParameter.Value;
                var resultParameter = Data.SafeGet<IDoubleParameter>("ChannelPowerResult");
                readoutValueArray[0] = resultParameter.Value;
            }
            else
            {
                // In the two-segment case, each bar sits at its own segment's carrier frequency
                // and shows that segment's power.
                var carrierFreqch1 = Data.SafeGet("CarrierFreqSegment1") as IFrequencyParameter;
                var carrierFreqch2 = Data.SafeGet("CarrierFreqSegment2") as IFrequencyParameter;
                hPosArray[0] = carrierFreqch1.Value;
                hPosArray[1] = carrierFreqch2.Value;

                var resultParameter1 = Data.SafeGet(ChpParam.WlanFirstChannelPower) as IDoubleParameter;
                var resultParameter2 = Data.SafeGet(ChpParam.WlanSecondChannelPower) as IDoubleParameter;
                readoutValueArray[0] = resultParameter1.Value;
                readoutValueArray[1] = resultParameter2.Value;
            }
            // Both bars share the same integration bandwidth and the same on/off setting.
            for (var i = 0; i < count; i++)
            {
                var barGraphInfo = ChpBarResults[i];
                barGraphInfo.HorizontalPosition = hPosArray[i];
                barGraphInfo.ReferenceBandwidth = integrationBWParameter.Value;
                barGraphInfo.UnitString = "dBm";
                barGraphInfo.ReadoutValue = readoutValueArray[i];
                barGraphInfo.PowerLevel = readoutValueArray[i];
                barGraphInfo.IsSelected = barOnOffParameter.Value;
                barGraphInfo.BarVisible = barOnOffParameter.Value;
                barGraphInfo.TextVisible = barOnOffParameter.Value;
                barGraphInfo.Visible = true;
            }

            // Hides the second entry, which may still be visible from an earlier two-segment
            // update.
            if (!IsWlan8X8)
            {
                var barGraphInfo = ChpBarResults[1];
                barGraphInfo.IsSelected = false;
                barGraphInfo.BarVisible = false;
                barGraphInfo.TextVisible = false;
                barGraphInfo.Visible = false;
            }

            NotifyOfPropertyChange(() => ChpBarResults);
        }

        protected override void InitializeBarGraphInfo()
        {
            // With MaxResultNumber at 2, the base creates two visible entries, and
            // UpdateBarResults hides the second when it is not needed.
            base.InitializeBarGraphInfo();
            var onOffValue = Data.SafeGet<IBooleanParameter>(ChpParam.BarGraphOnOff);
            // A change of the on/off setting refreshes only the bars, not the traces.
            AddValue(new DependencyValue(Data, ChpParam.BarGraphOnOff,
                true, onOffValue) { ChangedAction = () => UpdateBarResults() });
        }
    }

}
