using Agilent.SA.Types;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>Helpers shared by the save and recall pages.</summary>
    public static class SaveRecallUtils
    {
        /// <summary>The kind of file a data type is saved as: trace data for traces, a save file otherwise.</summary>
        public static SaveRecallKind ToSaveRecallKind(MeasurementDataType dataType)
        {
            switch (dataType)
            {
                case MeasurementDataType.Trace:
                case MeasurementDataType.Traces:
                case MeasurementDataType.TraceData:
                    return SaveRecallKind.kTraceData;
                default:
                    return SaveRecallKind.Save;
            }
        }
    }
}
