/*
 * Holds one MpdcchSummaryRow per summary row, creating each row on first access. All rows share
 * the active carrier provider and standard parameter. The row count is captured once at
 * construction. IsDirty reports when the parameter has moved away from it, so the owner can
 * discard this object and build a new one.
 */
using System.Threading;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal class MpdcchSummaryViewData
    {
        protected IUiDataProvider<IDataDictionary> _activeCcProvider;
        protected NumericParamValue _rowCount;
        private IEnumParameter _standard;

        private int _rowCountCache;
        private MpdcchSummaryRow[] _rows;

        internal MpdcchSummaryViewData(IUiDataProvider<IDataDictionary> activeCcProvider, NumericParamValue rowCount, IEnumParameter standard)
        {
            _activeCcProvider = activeCcProvider;
            _rowCount = rowCount;
            _standard = standard;

            // The cached count fixes the array size. Later changes to the parameter never resize
            // it, and indexes at or beyond the cached count throw IndexOutOfRangeException.
            _rowCountCache = (int)_rowCount.Value;
            _rows = new MpdcchSummaryRow[_rowCountCache];
        }

        internal bool IsDirty
        {
            get { return _rowCountCache != (int)_rowCount.Value; }
        }

        internal MpdcchSummaryRow this[int index]
        {
            get
            {
                // EnsureInitialized builds the row on first read and returns the stored instance
                // afterwards. With this overload, concurrent first reads may each call CreateRow,
                // but only one result is kept.
                return LazyInitializer.EnsureInitialized(ref _rows[index], () => CreateRow(index));
            }
        }

        private MpdcchSummaryRow CreateRow(int index)
        {
            return new MpdcchSummaryRow(_activeCcProvider, index, _standard);
        }
    }
}
