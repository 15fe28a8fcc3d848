using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The measurement data page of the recall panel that recalls a file into the selected trace.</summary>
    public class RecallMeasDataTraceViewModel : RecallMeasurementDataViewModel
    {
        public RecallMeasDataTraceViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RecallMeasDataTraceViewModel))
            {
                Initialize();
            }
        }

        /// <summary>Offers the trace.</summary>
        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new RecallTraceDataTypeEntry(TraceViewDataManager));
            DefaultDataType = MeasurementDataType.Trace;
        }
    }
}
