/*
 * Describes the trace data type for FM stereo saves: the Trace container, with its data index
 * taken from the stereo trace manager's current selection.
 */
using Agilent.SA.Measurements.ADemod;
using Xsa.Presentation.SaveRecall;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.AnalogDemod
{
    public class FmStereoSaveTraceDataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
    {
        private ISaveRecallSelectionViewDataManager<MarkerTrace_Stereo> _traceDataManager;
        private bool _isZeroBased;

        public FmStereoSaveTraceDataTypeEntry(ISaveRecallSelectionViewDataManager<MarkerTrace_Stereo> traceDataManager, bool isZeroBased = false)
            : base(MeasurementDataType.Trace, Agilent.SA.Serialize.DataContainerType.Trace)
        {
            _traceDataManager = traceDataManager;
            _isZeroBased = isZeroBased;
        }

        /// <summary>
        /// Read when the save runs, so it reflects the current selection.
        /// ADemodSaveMeasDataViewModel leaves _isZeroBased false, so the manager is asked for its
        /// non-zero-based index.
        /// </summary>
        public override int DataIndex
        {
            get
            {
                return _traceDataManager.GetSelectionIndex(_isZeroBased);
            }
        }
    }
}
