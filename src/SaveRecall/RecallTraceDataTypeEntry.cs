using Agilent.SA.Serialize;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The trace entry of a recall page: it recalls into the trace the trace selection picks.</summary>
    public class RecallTraceDataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
    {
        private readonly ISaveRecallSelectionViewDataManager<TraceWOAll> _traceDataManager;
        private readonly bool _isZeroBased;

        /// <param name="traceDataManager">The page's trace selection.</param>
        /// <param name="isZeroBased">Whether the serializer counts the traces from 0.</param>
        public RecallTraceDataTypeEntry(ISaveRecallSelectionViewDataManager<TraceWOAll> traceDataManager, bool isZeroBased = false)
            : base(MeasurementDataType.Trace, DataContainerType.Trace)
        {
            _traceDataManager = traceDataManager;
            _isZeroBased = isZeroBased;
        }

        public override int DataIndex
        {
            get { return _traceDataManager.GetSelectionIndex(_isZeroBased); }
        }
    }
}
