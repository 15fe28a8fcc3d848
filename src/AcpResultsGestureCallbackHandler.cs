using System;
using Agilent.SA.Measurements.Acpr;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    /// Class that implements IAcpResultsGestureCallback
    /// </summary>
    internal class AcpResultsGestureCallbackHandler : IAcpResultsGestureCallback
    {
        /// <summary>
        /// Results are read through the provider on every call, so row selection always uses the
        /// latest measurement.
        /// </summary>
        private readonly AcpResultsProvider _resultsProvider;
        /// <summary>
        /// This must be set through SetSelectedIndexValue before any Select call, because the row
        /// selectors write to it without a null check.
        /// </summary>
        private LocalIntValue _selectedIndex;

        /// <summary>
        /// Gets or sets whether to select carrier row by taping the response
        /// </summary>
        public bool IsSelectedIndexForCarrier { get; set; }

        /// <summary>
        /// Gets or sets whether to select offset row by taping the response
        /// </summary>
        public bool IsSelectedIndexForOffset { get; set; }

        /// <summary>
        /// AcpResultsCallbackHandler constructor
        /// </summary>
        /// <param name="resultsProvider">IAcpTraceAndNumericResults</param>
        public AcpResultsGestureCallbackHandler(AcpResultsProvider resultsProvider)
        {
            IsSelectedIndexForCarrier = false;
            IsSelectedIndexForOffset = false;
            _resultsProvider = resultsProvider;
        }

        /// <summary>
        /// Setter of _selectedIndix
        /// </summary>
        /// <param name="selectedIndex">Selected Index</param>
        public void SetSelectedIndexValue(LocalIntValue selectedIndex)
        {
            _selectedIndex = selectedIndex;
        }

        /// <summary>
        /// Selecting the row of the Offset Table or Carrier Table
        /// </summary>
        /// <param name="index">Index of the raw which to be selected</param>
        public void SelectTableRow(int index)
        {
            // Offset selection takes precedence. If both flags are set, carrier rows are never
            // selected, and if neither is set the tap does nothing.
            if (IsSelectedIndexForOffset)
            {
                SelectOffsetTableRow(index);
            }
            else if (IsSelectedIndexForCarrier)
            {
                SelectCarrierTableRow(index);
            }
        }

        /// <summary>
        /// Selecting offset table row by clicking graph.
        /// </summary>
        /// <param name="index">The offset table row index selected.</param>
        public void SelectOffsetTableRow(int index)
        {
            var offsetResults = _resultsProvider.OffsetResultsHolders;
            var numOfOffsets = offsetResults.Length;                //Number of Offsets
            var carrierResults = _resultsProvider.CarrierResultsHolders;
            var numOfCarriers = carrierResults.Length;
            var barDataCollection = _resultsProvider.BarDataCollection;
            // The 12 reserved slots are the 6 lower and 6 upper offset slots, so this count is the
            // bar count without the maximum of 6 offsets on each side.
            var barDataCollectionCount = barDataCollection.Count - 12;

            // An index of -1 from a missed hit test fails both range checks, so the selection is
            // left unchanged.
            if (AcpResultUtils.IsLowerOffset(index, numOfOffsets))
            {
                //Lower Offset Table
                _selectedIndex.Value = 5 - index;
            }
            else if (AcpResultUtils.IsUpperOffset(index, numOfOffsets, numOfCarriers, barDataCollectionCount))
            {
                //Upper Offset Table
                _selectedIndex.Value = index - (6 + numOfCarriers);
            }
        }

        /// <summary>
        /// Selecting carrier table row by clicking graph.
        /// </summary>
        /// <param name="index">The carrier table row index selected.</param>
        public void SelectCarrierTableRow(int index)
        {
            var carrierResults = _resultsProvider.CarrierResultsHolders;
            var numOfCarriers = carrierResults.Length;

            if (AcpResultUtils.IsCarrier(index, numOfCarriers))
            {
                // Carrier bars start after the 6 lower offset slots, so bar 6 is carrier row 0.
                _selectedIndex.Value = index - 6;
            }
        }

        /// <summary>
        /// Perform Hit test to select a row on Acpr result table.
        /// </summary>
        /// <remarks>
        /// For offsets and carriers
        /// </remarks>
        /// <param name="startValue">Start value.</param>
        /// <param name="stopValue">Stop value.</param>
        /// <returns>Index of the bar that is hit, or -1 if no bar is hit.</returns>
        public int HitTest(double startValue, double stopValue)
        {
            var barData = _resultsProvider.BarDataCollection;
            if (barData != null)
            {
                // Bars are scanned in Hashtable order, which is not guaranteed. If several visible
                // bars fall in the range, the one returned is arbitrary.
                foreach (var b in barData.Values)
                {
                    var bar = b as ResultBarDataHolder;
                    if (bar != null &&
                        bar.Visible && startValue <= bar.xPosition && bar.xPosition <= stopValue)
                    {
                        return bar.Index;
                    }
                }
            }
           
            return -1;
        }
    }
}
