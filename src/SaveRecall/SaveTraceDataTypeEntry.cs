using Agilent.SA.Serialize;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The trace entry of a save page: it saves the trace the trace selection picks.</summary>
    public class SaveTraceDataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
    {
        private readonly ISaveRecallSelectionViewDataManager<TraceWAll> _traceDataManager;
        private readonly bool _isZeroBased;

        /// <param name="traceDataManager">The page's trace selection.</param>
        /// <param name="numberOfTraces">The number of traces the selection offers; 0 keeps the selection's own number.</param>
        /// <param name="isZeroBased">Whether the serializer counts the traces from 0.</param>
        public SaveTraceDataTypeEntry(ISaveRecallSelectionViewDataManager<TraceWAll> traceDataManager, int numberOfTraces = 0, bool isZeroBased = false)
            : base(MeasurementDataType.Trace, DataContainerType.Trace)
        {
            _traceDataManager = traceDataManager;
            _isZeroBased = isZeroBased;
            if (numberOfTraces > 0)
            {
                _traceDataManager.NumberOfEntries = numberOfTraces;
            }
        }

        public override int DataIndex
        {
            get { return _traceDataManager.GetSelectionIndex(_isZeroBased); }
        }
    }
}
