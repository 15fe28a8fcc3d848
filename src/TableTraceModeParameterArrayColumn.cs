/*
 * Supplies a table column whose cells edit each row's trace mode. Each cell combines the update,
 * visible and view-blank parameter arrays into one enumerated cell value.
 */
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation
{
    public class TableTraceModeParameterArrayColumn : TableViewParameterArrayColumn
    {
        private readonly IBooleanParameterArray _traceUpdate;
        private readonly IBooleanParameterArray _traceVisible;
        private IEnumParameterArray _viewBlank;

        public TableTraceModeParameterArrayColumn(string name, IDataDictionary dataDictionary, IBooleanParameterArray traceUpdate, IBooleanParameterArray traceVisible) :
            base(name, dataDictionary)
        {
            _traceUpdate = traceUpdate;
            _traceVisible = traceVisible;
            // The view-blank array is looked up once in the dictionary and cast; the update and
            // visible arrays come from the caller instead.
            _viewBlank = (IEnumParameterArray)dataDictionary["TraceViewBlank"];
        }

        /// <summary>
        /// Called per row: each cell gets a new TraceModeParamValue built from the column name,
        /// that row index and the shared arrays.
        /// </summary>
        protected override CellViewValue CreateCellViewValue(int rowIndex)
        {
            return new EnumCellViewValue(
                this,
                new Xsa.Presentation.TraceModeParamValue(
                    Name,
                    rowIndex,
                    _traceUpdate,
                    _traceVisible,
                    _viewBlank));
        }
    }
}
