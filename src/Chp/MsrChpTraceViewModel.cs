/*
 * Maintains the bar graph overlay for channel power, with one bar per configured carrier. Each bar
 * is placed at its carrier's frequency, sized by its integration bandwidth, and labeled with its
 * measured power. The bar list only grows: bars beyond the current carrier count are hidden, not
 * removed. A DependencyValue re-runs UpdateResults whenever the BarGraphOnOff setting changes.
 */
using System.Collections.Generic;
using System.Linq;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    internal sealed class MsrChpTraceViewModel : ChpTraceViewModel
    {
        public MsrChpTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            Initialize(info);

            AddValue(new DependencyValue(Data, "BarGraphOnOff", true, "BarGraphOnOff") { ChangedAction = UpdateResults });
        }

        #region Update

        protected override void InitializeBarGraphInfo()
        {
            // The list starts empty. EnsureBarGraphInfos casts it back to List to append entries,
            // so it must stay a List.
            ChpBarResults = new List<BarGraphInfo>();
        }

        protected override void UpdateBarResults()
        {
            int numberOfCarriers = Data.SafeGetValue<int>("NumOfCarriers");
            EnsureBarGraphInfos(numberOfCarriers);

            bool anyCarrierMeasured = Data.SafeGetValue<bool>("BarGraphOnOff");
            var carrierPowers = Data.SafeGet<SAListParameterArray<float>>("MEAS/READ/FETC Results")[3].Value;
            int numOfResults = carrierPowers.Length;

            for (int i = 0; i < numberOfCarriers; i++)
            {
                // Carriers with no result at their index get NaN as both readout and power level.
                double carrierPower = i < numOfResults ? carrierPowers[i] : double.NaN;
                bool barGraphOnOff = MsrEntireCarrierInfo.MsrCarrierInfoList[i].MeasureOn;

                BarGraphInfo bgi = ChpBarResults[i];
                bgi.HorizontalPosition = MsrEntireCarrierInfo.MsrCarrierInfoList[i].CarrierFrequency;
                bgi.ReferenceBandwidth = MsrEntireCarrierInfo.MsrCarrierInfoList[i].ChpIntegBw;
                bgi.ReadoutValue = carrierPower;
                bgi.PowerLevel = carrierPower;
                // The bar and its text appear only when the global switch and the carrier's
                // MeasureOn flag are both true. Visible is still set true for every active
                // carrier.
                bgi.BarVisible = anyCarrierMeasured && barGraphOnOff;
                bgi.TextVisible = anyCarrierMeasured && barGraphOnOff;
                bgi.Visible = true;
            }

            // If the carrier count drops from 5 to 3, entries 3 and 4 are hidden and kept for
            // reuse.
            for (int i = numberOfCarriers; i < ChpBarResults.Count; i++)
            {
                ChpBarResults[i].Visible = false;
            }

            // The entries were changed in place, so the collection property is raised explicitly
            // for the view to pick up the new values.
            NotifyOfPropertyChange(() => ChpBarResults);
        }

        /// <summary>
        /// With 2 existing bars and 5 required, this adds 3 bars that have limits and selection off
        /// and dBm units; it never removes bars.
        /// </summary>
        private void EnsureBarGraphInfos(int requiredNumberOfBars)
        {
            int currentNumberOfBars = ChpBarResults.Count;
            if (requiredNumberOfBars > currentNumberOfBars)
            {
                ((List<BarGraphInfo>)ChpBarResults).AddRange(Enumerable.Range(0, requiredNumberOfBars - currentNumberOfBars).Select(_ =>
                    new BarGraphInfo() { LimitEnabled = false, IsSelected = false, ArrowMarginPercent = 1, UnitString = "dBm" }));
            }
        }

        #endregion
    }
}
