using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The measurement data page that saves a trace, or recalls a file into a trace, with a trace
    /// selection. Subclasses add more data types.
    /// </summary>
    [View(typeof(SaveRecallMeasDataView))]
    public class SaveRecallTraceMeasDataViewModel : SaveRecallBaseDataViewModel<MeasurementDataType>
    {
        private readonly bool _isSave;
        private readonly bool _useSelectedTrace;
        private readonly int _numberOfTraces;

        /// <param name="isSave">True for the save page, false for the recall page.</param>
        /// <param name="useSelectedTrace">Whether the trace selection follows the engine's selected trace each time the page opens.</param>
        /// <param name="numberOfTraces">The number of traces offered; 0 keeps the selection's default number.</param>
        public SaveRecallTraceMeasDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext,
                                                bool isSave, bool useSelectedTrace, int numberOfTraces)
            : base(model, parent, viewLocator, serviceContext)
        {
            _isSave = isSave;
            _useSelectedTrace = useSelectedTrace;
            _numberOfTraces = numberOfTraces;
            if (GetType() == typeof(SaveRecallTraceMeasDataViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return _isSave; }
        }

        /// <summary>The trace selection of the save page; null on the recall page.</summary>
        protected ISaveRecallSelectionViewDataManager<TraceWAll> SaveTraceViewDataManager { get; private set; }

        /// <summary>The trace selection of the recall page; null on the save page.</summary>
        protected ISaveRecallSelectionViewDataManager<TraceWOAll> RecallTraceViewDataManager { get; private set; }

        /// <summary>The names of the traces by number; null keeps the numbers.</summary>
        protected virtual Func<int, string> TraceNamesFunc
        {
            get { return null; }
        }

        public override void Initialize()
        {
            if (IsSave)
            {
                var manager = new SaveTraceViewDataManager(ViewData, Data, AddValue, ValueNames.TraceSaveShadow, SoftpanelResources.Methods.SaveFromTrace)
                {
                    EntryLabelFunc = TraceNamesFunc,
                };
                if (_numberOfTraces > 0)
                {
                    manager.NumberOfEntries = _numberOfTraces;
                }
                SaveTraceViewDataManager = manager;
            }
            else
            {
                var manager = new RecallTraceViewDataManager(ViewData, Data, AddValue, ValueNames.TraceRecallShadow, SoftpanelResources.Methods.Trace)
                {
                    EntryLabelFunc = TraceNamesFunc,
                };
                if (_numberOfTraces > 0)
                {
                    manager.NumberOfEntries = _numberOfTraces;
                }
                RecallTraceViewDataManager = manager;
            }
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasurementData;
            if (IsSave)
            {
                SaveTraceViewDataManager.Initialize();
                InitializeSaveRecallPanel("SaveMeasDataSaveRecallPanel", "SaveMeasDataSaveToFile", SoftpanelResources.Methods.SaveAs_Slider);
            }
            else
            {
                RecallTraceViewDataManager.Initialize();
                InitializeSaveRecallPanel("RecallMeasDataSaveRecallPanel", "RecallMeasDataFromFile", SoftpanelResources.Methods.RecallFrom);
            }
        }

        /// <summary>Offers the trace.</summary>
        protected override void InitializeDataTypeDefinition()
        {
            if (IsSave)
            {
                AddDataTypeEntry(new SaveTraceDataTypeEntry(SaveTraceViewDataManager, _numberOfTraces));
            }
            else
            {
                AddDataTypeEntry(new RecallTraceDataTypeEntry(RecallTraceViewDataManager));
            }
            DefaultDataType = MeasurementDataType.Trace;
        }

        public override void Opening()
        {
            base.Opening();
            RefreshOnReentry();
        }

        /// <summary>Reads the trace selection again from the engine when the page opens, if it follows the selected trace.</summary>
        protected virtual void RefreshOnReentry()
        {
            if (!_useSelectedTrace)
            {
                return;
            }
            if (SaveTraceViewDataManager != null)
            {
                SaveTraceViewDataManager.RefreshOnReentry();
            }
            if (RecallTraceViewDataManager != null)
            {
                RecallTraceViewDataManager.RefreshOnReentry();
            }
        }
    }
}
