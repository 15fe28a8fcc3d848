/*
 * Save/recall data-type entry for analog demodulation traces. Its index is not fixed when it is
 * built; it is read from the trace selection manager each time DataIndex is asked for.
 */
using Agilent.SA.Serialize;
using Xsa.Presentation.SaveRecall;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.AnalogDemod
{
    public class ADemodSaveTraceDataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
    {
        ISaveRecallSelectionViewDataManager<Agilent.SA.Measurements.ADemod.MarkerTrace> _traceDataManager;
        bool _isZeroBased;

        #region Constructors (1) 

        public ADemodSaveTraceDataTypeEntry(ISaveRecallSelectionViewDataManager<Agilent.SA.Measurements.ADemod.MarkerTrace> traceDataManager, bool isZeroBased = false)
            : base(default(MeasurementDataType), DataContainerType.Trace, 0, null)
        {
            _traceDataManager = traceDataManager;
            _isZeroBased = isZeroBased;
        }

        #endregion Constructors 

        #region Properties (1) 
        public override int DataIndex
        {
            // Each read asks the manager for the current selection and passes the zero-based flag
            // given to the constructor, which defaults to false.
            get { return _traceDataManager.GetSelectionIndex(_isZeroBased); }
        }
        #endregion Properties 

        
    }
}
