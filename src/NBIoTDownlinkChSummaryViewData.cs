/*
 * Provides the NB-IoT downlink version of the generic channel summary. The base class asks
 * CreateRow for each row index, and this class builds a row from the active carrier provider and
 * the auto-detect values the base already holds.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Lte;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal class NBIoTDownlinkChSummaryViewData : LteChSummaryViewData<NBIoTDownlinkChSummaryRow>
    {
        internal NBIoTDownlinkChSummaryViewData(IUiDataProvider<IDataDictionary> activeCcProvider,
            IViewValue rbAutoDetectEnabled, IViewValue rbAutoDetectMode, ComputedValue<int> rowCount)
            : base(
                activeCcProvider, rbAutoDetectEnabled, rbAutoDetectMode, rowCount)
        {
        }

        /// <summary>
        /// The auto-detect values are passed as live view values, and each row reads them at the
        /// moment it is constructed.
        /// </summary>
        protected override NBIoTDownlinkChSummaryRow CreateRow(int index)
        {
            return new NBIoTDownlinkChSummaryRow(_activeCcProvider, _rbAutoDetectEnabled, _rbAutoDetectMode, index);
        }
    }
}
